/*
 * When the thread's trigger touches an object tagged needle, it tells StitchingScript to thread
 * that needle, then moves the thread object back to its start point and hides it.
 */
using UnityEngine;

public class threadCheck : MonoBehaviour {

    StitchingScript stitchscript;
    public GameObject threadOb;
	void Start () {
        stitchscript = GameObject.Find("StitchingScene").GetComponent<StitchingScript>();

    }
	
	void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag=="needle")
        {
            stitchscript.CollideNeedle();
            threadOb.transform.position = new Vector2(-6.3f,0.52f);
            threadOb.SetActive(false);
           
        }
    }
}
