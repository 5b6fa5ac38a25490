/*
 * Drives one stitching machine: its animator switches between idle and running, and its trigger
 * collider checks off the cloth dots in order. ClothMovement.startCount is the shared index of the
 * next dot. A hit on that dot turns it green, enlarges it and moves it to another sorting layer.
 * GotoNextProcess then restores the dot, advances the index and switches the guide hand to the
 * animation for the next dot. After the eighth dot it plays the win sound and particles and, two
 * seconds later, swaps the stitching scene for the button-fixing scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StitchingMachineHit : MonoBehaviour
{

    ClothMovement clothmovement;
    GameManager GameScript;
    StitchingScript stichingScript;

    int movemntCount;

    Animator anim;

    void Awake()
    {
          anim= GetComponent<Animator>();
        clothmovement = GameObject.Find("cloth").GetComponent<ClothMovement>();
        GameScript = GameObject.Find("World").GetComponent<GameManager>();
        stichingScript = GameObject.Find("StitchingScene").GetComponent<StitchingScript>();
    }
    void OnEnable()
    {

        movemntCount = clothmovement.startCount;
        gotoIdle();
    }
    public void gotoIdle()
    {
        anim.SetBool("startAnim",false);


    }
    public void gotoAnim()
    {
        anim.SetBool("startAnim", true);

    }
    void GotoNextProcess()
    {
        stichingScript.reachPoint = false;
        // Undoes the larger scale and sorting layer that OnTriggerEnter2D gave the current dot;
        // this has to happen before startCount moves on, or it would touch the next dot instead.
        clothmovement.dots[clothmovement.startCount].GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
        clothmovement.dots[clothmovement.startCount].transform.localScale = new Vector2(1f,1f);
        stichingScript.hand.SetActive (true);
		// Each value of startCount after this increment selects the hint animation for the next
		// dot; each branch clears the flag set at the step before and sets the next one, so
		// reaching 2 clears stitchingHand3 and sets stitchingHand4.
		clothmovement.startCount++;
        if(clothmovement.startCount==1)
        {
			stichingScript.hand.SetActive (true);
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand3",true);
		}
		if(clothmovement.startCount==2)
		{
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand3",false);
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand4",true);
		}
		if(clothmovement.startCount==3)
		{
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand4",false);
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand5",true);
		}
		if(clothmovement.startCount==4)
		{
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand5",false);
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand3",true);
		}
		if(clothmovement.startCount==5)
		{
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand3",false);
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand6",true);
		}
		if(clothmovement.startCount==6)
		{
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand6",false);
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand7",true);
		}
		if(clothmovement.startCount==7)
		{
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand7",true);
		}
		// Eight dots finish the seam: the hand is hidden, the win sound, particles and effect
		// object at the origin are started, and the scene switch runs two seconds later.
		if(clothmovement.startCount==8 )
		{
			stichingScript.hand.SetActive (false);
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand7",false);
			AudioSource.PlayClipAtPoint (GameScript.WonSnd, transform.position);
            GameScript.MainSceneparticle.Play();
            GameScript.MainSceneparticleObj.SetActive(true);
            GameScript.MainSceneparticleObj.transform.position = new Vector2(0, 0);
            Invoke ("GoToNextSceneButtonFixing", 2f);

        }
	}

    /// <summary>
    /// Only the dot at the current startCount counts; touching any other dot, including ones
    /// already done, does nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject == clothmovement.dots[clothmovement.startCount])
        {

			stichingScript.hand.SetActive (false);
			stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand2",false);
			stichingScript.hand.SetActive (false);
            stichingScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand3",false);
			clothmovement.dots[0].GetComponent<SpriteRenderer>().color = Color.green;
           
            col.gameObject.GetComponent<SpriteRenderer>().color = Color.green;
            clothmovement.dots[clothmovement.startCount].transform.localScale = new Vector2(1.5f,1.5f);
            clothmovement.dots[clothmovement.startCount].GetComponent<SpriteRenderer>().sortingLayerName = "DragLayers";

            // The first dot advances at once. Later dots set reachPoint and wait two seconds
            // before advancing, and reachPoint stays true until GotoNextProcess clears it.
            if (clothmovement.startCount != 0)
            {
                stichingScript.reachPoint = true;
				Invoke("GotoNextProcess",2f);
			}
                
            else
                GotoNextProcess();


        }
    }
    /// <summary>
    /// Called through Invoke by its name, so renaming it breaks the delayed scene change.
    /// </summary>
    void GoToNextSceneButtonFixing()
    {
        GameScript.ButtonFixingScene.SetActive(true);
        GameScript.StitchingScene.SetActive(false);

        GameScript.wholeState = "GotoButtonFixingScene";
    }
}
