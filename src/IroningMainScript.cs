/*
 * Runs the ironing mini-game: chooses which garment's wrinkle object to show, then animates each
 * ironing pass that IronScript starts. A pass moves the iron up and down for a fixed time, hides
 * one wrinkle child and advances a three-stage progress bar. Once both wrinkle children are hidden
 * it plays the win effects and sound, sets Finished and shows the next button after a delay.
 * IronScript reads and writes the public flags and positions here, so both scripts rely on them
 * staying in step.
 */
using UnityEngine;

public class IroningMainScript : MonoBehaviour {
	private GameManager Gamescript;
	public bool Finished;
	public GameObject wringles1;
	public GameObject nextBtn;
	public GameObject iron1,iron2;
	/// <summary>
	/// Timers for the two wrinkles, reset by IronScript on each press and compared against 3 below.
	/// </summary>
	public float count1=0,count2=0;
	public ParticleSystem particle1;
	public GameObject particleObj;
	/// <summary>
	/// IronAnims is true while a pass runs; cntStart1 and cntStart2 tell which wrinkle that pass
	/// belongs to.
	/// </summary>
	public bool IronAnims,cntStart1,cntStart2;
	public float ypos,xpos;
	public bool back,front;
	/// <summary>
	/// irons is the iron IronScript last handled; Update moves this object during a pass.
	/// </summary>
	public GameObject irons,IronHand;
	public GameObject particleob;
	public ParticleSystem particleobPart;
	// Use this for initialization
	void Awake () {
		Gamescript = GameObject.Find ("World").GetComponent<GameManager> ();
	}
	/// <summary>
	/// Resets every flag and both irons each time the scene is enabled, so the game can be replayed
	/// from the start.
	/// </summary>
	void OnEnable () {
		Finished = false;
		cntStart1 = false;
		cntStart2 = false;
		IronAnims = false;
		back = false;
		front = false;
		iron1.transform.position = new Vector2 (6.9f, -1.8f);
		iron2.transform.position = new Vector2 (6.85f, 1.7f);
		iron1.transform.localScale = new Vector2 (0.5f, 0.5f);
		iron2.transform.localScale = new Vector2 (0.5f, 0.5f);
		Gamescript.BTIron.SetActive(false);
		Gamescript.BBIron.SetActive(false);
		Gamescript.BBIron1.SetActive(false);
		IronHand.SetActive(true);
		IronHand.GetComponent<Animator>().SetBool("IronHandAnim",true);
		nextBtn.SetActive (false);

		// Types below 3 use BTIron. Otherwise dressPattern picks BBIron (below 5) or BBIron1. Both
		// children of the chosen object are the two wrinkles.
		if (Gamescript.dressType < 3) {
			Gamescript.BTIron.SetActive(true);
			Gamescript.BTIron.transform.GetChild(0).gameObject.SetActive (true);
			Gamescript.BTIron.transform.GetChild(1).gameObject.SetActive (true);

			wringles1 = Gamescript.BTIron;
			
		} else if (Gamescript.dressType > 2) {
			if(Gamescript.dressPattern< 5){
				Gamescript.BBIron.SetActive(true);
				wringles1 = Gamescript.BBIron;
				Gamescript.BBIron.transform.GetChild(0).gameObject.SetActive (true);
				Gamescript.BBIron.transform.GetChild(1).gameObject.SetActive (true);
			}else{
				Gamescript.BBIron1.SetActive(true);
				wringles1 = Gamescript.BBIron1;
				Gamescript.BBIron1.transform.GetChild(0).gameObject.SetActive (true);
				Gamescript.BBIron1.transform.GetChild(1).gameObject.SetActive (true);
			}
			
		}
		// Bar stage 0 is shown at the start; each finished wrinkle moves it on by one stage.
		Gamescript.BarForironing[0].SetActive(true);
		Gamescript.BarForironing[1].SetActive(false);
		Gamescript.BarForironing[2].SetActive(false);
	}
	void Update () {
		if (IronAnims && !Finished) {
			if(cntStart1){
				// At 2 units per second, count1 reaches 3 after about 1.5 s, e.g. about 90 frames
				// at 60 fps.
				count1+=2*Time.deltaTime;
			
				// The bounds depend on xpos, so ypos swings between xpos+0.3 and xpos+0.6 in steps
				// of 0.05 per frame. With xpos = 1 and ypos = 0 it climbs to just past 1.6, then
				// falls to just under 1.3, and repeats.
				if(ypos > xpos+0.6f){
					back = true;
					front = false;
				}
				if(ypos < xpos+0.3f){
					front = true;
					back =false;
				}
				if(front){
					ypos += 0.05f;
				}
				if(back){
					ypos -= 0.05f;
				}
				irons.transform.position = new Vector2 (xpos,ypos);
				// The first finished wrinkle switches bar 0 to bar 1, and the second switches bar
				// 1 to bar 2, whichever wrinkle comes first.
				if(count1 >=3){
					if(Gamescript.BarForironing[1].activeSelf){
						Gamescript.BarForironing[1].SetActive(false);
						Gamescript.BarForironing[2].SetActive(true);
					}else{
						Gamescript.BarForironing[0].SetActive(false);
						Gamescript.BarForironing[1].SetActive(true);
					}
				
					// Hiding child 0 marks wrinkle1 as done; the completion check below tests both
					// children.
					wringles1.transform.GetChild(0).gameObject.SetActive (false);
					cntStart1 = false;
					iron1.transform.position = new Vector2 (6.9f, -1.8f);
					iron2.transform.position = new Vector2 (6.85f, 1.7f);
					iron1.transform.localScale = new Vector2 (0.5f, 0.5f);
					iron2.transform.localScale = new Vector2 (0.5f, 0.5f);
					particleObj.SetActive (false);
					particleobPart.Play();
					particleob.transform.position = new Vector2 (wringles1.transform.GetChild(0).gameObject.transform.position.x, wringles1.transform.GetChild(0).gameObject.transform.position.y);
					// Both wrinkle children hidden means the garment is done: win effects play and
					// Finished stops all further input and animation.
					if(!wringles1.transform.GetChild(1).gameObject.activeSelf && !wringles1.transform.GetChild(0).gameObject.activeSelf){
						IronHand.SetActive(false);
						IronHand.GetComponent<Animator>().SetBool("IronHandAnim",false);
						particleObj.SetActive (false);
						
						Gamescript.MainSceneparticle.Play();
						Gamescript.MainSceneparticleObj.SetActive(true);
						Gamescript.MainSceneparticleObj.transform.position = new Vector2(0,0);
						
						AudioSource.PlayClipAtPoint(Gamescript.WonSnd,transform.position);
						iron1.transform.position = new Vector2 (6.9f, -1.8f);
						iron2.transform.position = new Vector2 (6.85f, 1.7f);
						iron1.transform.localScale = new Vector2 (0.5f, 0.5f);
						iron2.transform.localScale = new Vector2 (0.5f, 0.5f);
						Finished = true;
						// The next button appears 2 s later here; the wrinkle2 path uses 1 s.
						Invoke ("GoToNextScene", 2.0f);	
					}else{
						IronHand.SetActive(true);
						IronHand.GetComponent<Animator>().SetBool("IronHandAnim",true);
						// Clearing IronAnims lets IronScript accept drags and triggers again for
						// the remaining wrinkle.
						IronAnims = false;
					}
				}
			}
			// Mirrors the wrinkle1 pass using count2 and child 1.
			if(cntStart2){
				count2+=2*Time.deltaTime;
				
				if(ypos > xpos+0.6f){
					back = true;
					front = false;
				}
				if(ypos < xpos+0.3f){
					front = true;
					back =false;
				}
				if(front){
					ypos += 0.05f;
				}
				if(back){
					ypos -= 0.05f;
				}
				irons.transform.position = new Vector2 (xpos,ypos);
				if(count2 >=3){
					if(Gamescript.BarForironing[1].activeSelf){
						Gamescript.BarForironing[1].SetActive(false);
						Gamescript.BarForironing[2].SetActive(true);
					}else{
						Gamescript.BarForironing[0].SetActive(false);
						Gamescript.BarForironing[1].SetActive(true);
					}
					wringles1.transform.GetChild(1).gameObject.SetActive (false);
					cntStart2 = false;
					particleobPart.Play();
					particleob.transform.position = new Vector2 (wringles1.transform.GetChild(1).gameObject.transform.position.x, wringles1.transform.GetChild(1).gameObject.transform.position.y);
					iron1.transform.position = new Vector2 (6.9f, -1.8f);
					iron2.transform.position = new Vector2 (6.85f, 1.7f);
					iron1.transform.localScale = new Vector2 (0.5f, 0.5f);
					iron2.transform.localScale = new Vector2 (0.5f, 0.5f);
					particleObj.SetActive(false);
					if(!wringles1.transform.GetChild(1).gameObject.activeSelf && !wringles1.transform.GetChild(0).gameObject.activeSelf){
						IronHand.SetActive(false);
						IronHand.GetComponent<Animator>().SetBool("IronHandAnim",false);
						particleObj.SetActive (false);
						
						Gamescript.MainSceneparticle.Play();
						Gamescript.MainSceneparticleObj.SetActive(true);
						Gamescript.MainSceneparticleObj.transform.position = new Vector2(0,0);
						
						AudioSource.PlayClipAtPoint(Gamescript.WonSnd,transform.position);
						iron1.transform.position = new Vector2 (6.9f, -1.8f);
						iron2.transform.position = new Vector2 (6.85f, 1.7f);
						iron1.transform.localScale = new Vector2 (0.5f, 0.5f);
						iron2.transform.localScale = new Vector2 (0.5f, 0.5f);
						Finished = true;
						Invoke ("GoToNextScene", 1.0f);	
					}else{
						IronHand.SetActive(true);
						IronHand.GetComponent<Animator>().SetBool("IronHandAnim",true);
						IronAnims = false;
					}
				}
			}
		}
	}
	/// <summary>
	/// Called through Invoke by name, so renaming this method breaks the delayed call.
	/// </summary>
	void GoToNextScene(){
		IronHand.SetActive (false);
		nextBtn.SetActive (true);
	}
}
