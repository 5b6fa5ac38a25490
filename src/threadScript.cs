/*
 * Lets the player drag the thread with the mouse. While it is held, the thread follows the cursor
 * at its first camera distance, shifted 2.5 units to the right. On release it snaps back to the
 * start position saved on enable. Its colour is copied from StitchingScript.threadColor each time
 * it is enabled.
 */
using UnityEngine;

public class threadScript : MonoBehaviour
{

	StitchingScript stitchscript;
	public Vector3 Pos;

	public bool dragging;

	float distance;

	void Awake()
	{
		stitchscript=GameObject.Find("StitchingScene").GetComponent<StitchingScript>();

	}



	void OnEnable()
	{
		dragging = false;
		transform.position = new Vector2 (-6.3f, 0.52f);
		Pos = transform.position;
		gameObject.GetComponent<SpriteRenderer>().color = stitchscript.threadColor;
	}

	void OnMouseDown()
	{
		// Measured once per press and used as the ray length, so the thread keeps that distance
		// from the camera while dragged.
		distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		dragging = true;

	}
	
	void OnMouseUp()
	{
		dragging = false;
		transform.position = Pos;	

	}


	void Update()
	{
		if(dragging == true)
		{
			Ray rayPoint = Camera.main.ScreenPointToRay(Input.mousePosition);

			Vector3 rayPoint1 = rayPoint.GetPoint(distance);

			transform.position=new Vector2(rayPoint1.x + 2.5f , rayPoint1.y ) ;

		}
	}




}
