/*
 * Runs the threading stage of the stitching scene. OnEnable resets it to the empty machine with
 * needles and cloths hidden and the first hand hint playing. VisibleThread shows the cloth pattern
 * chosen in GameManager, sets the thread colour and shows the matching needle. CollideNeedle runs
 * when the thread touches a needle: it swaps in the threaded needle, and half a second later
 * Update starts shrinking that needle until the machine for that colour and the cloth appear.
 * ColorVal (1 to 3) indexes the needle arrays at ColorVal - 1 and Machine at ColorVal, because
 * Machine[0] is the empty machine.
 */
using UnityEngine;

public class StitchingScript : MonoBehaviour {
    public Color threadColor = Color.red;

    public GameObject[] Machine, Needle, NeedleWithThread;

    public GameObject EffectAnim;

    public GameObject Cloth,thread;
    public int ColorVal;

    bool scaliNeedle;

    public bool reachPoint;

    public GameObject MainEffect;

    public GameObject[] Cloths;
    /// <summary>
    /// Static, so one value is shared by every instance; it becomes true only when the cloth
    /// appears after threading.
    /// </summary>
    public static bool clothstarted = false;

    public StitchingMachineHit stichingmachine;

    public GameObject hand;

    GameManager GameScript;

    public bool Appearthreads;

	void OnEnable()
	{
		GameScript = GameObject.Find ("World").GetComponent<GameManager> ();

		GameScript.MainCashBox.rectTransform.anchoredPosition = new Vector2 (757, 348);
		clothstarted = false;
		scaliNeedle = false;
		// Expects at least three entries in Needle and NeedleWithThread, one per thread colour;
		// the scale reset lets the shrink in Update start again from 1.
		for(int i=0;i<3;i++)
		{
			Needle[i].SetActive(false);
			NeedleWithThread[i].transform.localScale = new Vector2(1, 1);
		}
		Cloth.SetActive(false);
		reachPoint = false;
        hand.SetActive(true);
        Appearthreads = false;
		hand.GetComponent<Animator> ().SetBool ("stitchingHand1",true);
		ColorVal = 0;
        // Cloths[0] is shown and whitened first, then the loop hides every cloth, so all cloths
        // start hidden and pattern 1 starts from an untinted cloth.
        Cloths[0].SetActive(true);
        Cloths[0].GetComponent<SpriteRenderer>().color = Color.white;
        for (int t = 0; t < Cloths.Length; t++)
        {
            Cloths[t].SetActive(false);
        }

        for(int x=1;x<Machine.Length;x++)
        {
            Machine[x].SetActive(false);
        }
        Machine[0].SetActive(true);
    }

    public void VisibleThread(int ColorVals)
    {

		hand.SetActive (true);
		hand.GetComponent<Animator> ().SetBool ("stitchingHand8",false);
        Appearthreads = true;



        GameScript = GameObject.Find("World").GetComponent<GameManager>();
		hand.SetActive (true);
		hand.GetComponent<Animator> ().SetBool ("stitchingHand2",true);

        // Pattern 1 uses one cloth tinted with clothColor; patterns 2 to 7 each show the cloth at
        // index pattern - 1 with its own colours.
        if (GameScript.colorPattern == 1)
        {
            Cloths[0].SetActive(true);
            Cloths[0].GetComponent<SpriteRenderer>().color=GameScript.clothColor;
        }
        if (GameScript.colorPattern == 2)
        {
            Cloths[1].SetActive(true);
        }
        if (GameScript.colorPattern == 3)
        {
            Cloths[2].SetActive(true);
        }
        if (GameScript.colorPattern == 4)
        {
            Cloths[3].SetActive(true);
        }
        if (GameScript.colorPattern == 5)
        {
            Cloths[4].SetActive(true);
        }
        if (GameScript.colorPattern == 6)
        {
            Cloths[5].SetActive(true);
        }
        if (GameScript.colorPattern == 7)
        {
            Cloths[6].SetActive(true);
        }


        // ColorVals is expected in 1 to 3 (red, yellow, green); the same value picks
        // Needle[ColorVal - 1] here and the machine below.
        ColorVal = ColorVals;
		if (ColorVal == 1) {
			threadColor = Color.red;
        }
        if (ColorVal == 2) {
			threadColor = Color.yellow;
        }
        if (ColorVal == 3) {
			threadColor = Color.green;
        }
        thread.SetActive (true);
        Needle[ColorVal - 1].SetActive(true);
        MainEffect=Instantiate(EffectAnim);
        // The spawned effect keeps the prefab's position but is moved down by 2 units.
        MainEffect.transform.position = new Vector2(MainEffect.transform.position.x, MainEffect.transform.position.y-2f);
        // Keeps the StitchingMachineHit of Machine[ColorVal], which is the same machine that
        // Update turns on once threading is done.
        if (ColorVal == 1)
        {
          stichingmachine= Machine[1].GetComponent<StitchingMachineHit>();
        }
        if (ColorVal == 2)
        {
            stichingmachine = Machine[2].GetComponent<StitchingMachineHit>();
        }
        if (ColorVal == 3)
        {
            stichingmachine = Machine[3].GetComponent<StitchingMachineHit>();
        }
    }

    public void CollideNeedle()
    {
		for(int i=0;i<3;i++)
		{
			Needle[i].SetActive(false);
		}
		hand.SetActive (false);
		hand.GetComponent<Animator> ().SetBool ("stitchingHand2",false);
        NeedleWithThread[ColorVal-1].SetActive(true);
		Destroy (MainEffect);
        // ScalingNeedle runs by name after 0.5 s and only raises the flag that Update acts on.
        Invoke("ScalingNeedle",0.5f);
    }

    void ScalingNeedle()
    {
        scaliNeedle = true;

    }
    void Update()
    {
        if(scaliNeedle)
        {
            // Shrinks by 0.1 per frame, not per second, so starting from scale 1 it takes about
            // seven frames to reach 0.3, however long those frames are.
            NeedleWithThread[(ColorVal - 1)].transform.localScale = new Vector2(NeedleWithThread[ColorVal - 1].transform.localScale.x-0.1f, NeedleWithThread[ColorVal - 1].transform.localScale.y - 0.1f);
            // At 0.3 the threaded needle is replaced by Machine[ColorVal] and the cloth; clearing
            // scaliNeedle stops the shrinking.
            if (NeedleWithThread[ColorVal - 1].transform.localScale.x <= 0.3f)
            {
				Machine[0].SetActive (false);
				Machine [ColorVal].SetActive (true);
                NeedleWithThread[ColorVal - 1].SetActive(false);
                Cloth.SetActive(true);

				clothstarted = true;
                scaliNeedle = false;
            }
        }

    }
}
