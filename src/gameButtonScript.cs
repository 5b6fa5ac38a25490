/*
 * Routes clicks and the Escape key across the tailoring game's scenes, and saves the decorated
 * dress as a picture. One script sits on many clickable objects, and OnMouseDown picks its action
 * by comparing the clicked object's name with fixed strings. Most actions toggle scene objects and
 * set the string states `mainState` and `wholeState` on the shared GameManager, which other
 * scripts read to move the flow forward. Every back path, from a button or from Escape, ends in a
 * goback helper that returns to the customer scene and resets `dressType` and `dressPattern` to 0.
 * Start must run first, because every handler uses the component references it caches.
 */
using UnityEngine;
using System.Collections;
using admob;
using UnityEngine.UI;
using System;
using System.IO;
using UnityEngine.Advertisements;

public class gameButtonScript : MonoBehaviour
{
	/// <summary>
	/// Cached in Start from the GameManager on the object named "World", or from scene objects it
	/// holds, so clicks skip repeated lookups.
	/// </summary>
	private GameManager GameScript;
	private StitchingScript stichScript;
	private MeasureTape MeasureScript;
	private FixingButtonScript FixingBtnScript;
	private DecorativeItems DecorateScript;
	private CashCounter CashCounterScript;
	private ChalkScript ChalkMainScript;
	private ScissorScript ScissorMainScript;
	private IroningMainScript IronmainScript;
	void Start ()
	{
		// Throws if no object named "World" exists or it has no GameManager; every later reference
		// depends on this line.
		GameScript = GameObject.Find("World").GetComponent<GameManager>();
		MeasureScript = GameScript.tape.GetComponent<MeasureTape>();
		FixingBtnScript = GameScript.ButtonFixingScene.GetComponent<FixingButtonScript>();
		stichScript = GameScript.StitchingScene.GetComponent<StitchingScript>();
		DecorateScript = GameScript.DecorativeScene.GetComponent<DecorativeItems>();
		CashCounterScript =GameScript.CashCounterScene.GetComponent<CashCounter>();
		ChalkMainScript = GameScript.chalk.GetComponent<ChalkScript>();
		ScissorMainScript = GameScript.scissor.GetComponent<ScissorScript>();
		IronmainScript = GameScript.IroningScene.GetComponent<IroningMainScript>();
	}

	/// <summary>
	/// Unity calls this when the collider on this object is clicked. The blocks below are separate
	/// `if`s, so one name can match several of them, as "closeBtn" and "backBtn" do.
	/// </summary>
	void OnMouseDown ()
	{
		// While the game is paused, every click on any of these objects is ignored.
		if (!GameScript.Paused) {
			// Shared close/back steps run first; the name-specific blocks below then add the flag
			// that tells the two apart.
			if (this.gameObject.name == "closeBtn" || this.gameObject.name == "backBtn") {
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
				GameScript.mainState = "GameStage";
				GameScript.shade.SetActive (false);
				GameScript.LoadInterstitial();
				ClearPopup();
			}
			if (this.gameObject.name == "backBtn") {
				GameScript.mainState = "GameStage";
				GameScript.backPressed = true;
				GameScript.wholeState = "CustomerScene";
			}

			if ( this.gameObject.name == "closeBtn") {
				GameScript.mainState = "GameStage";
				GameScript.wholeState = "CustomerScene";
				GameScript.closePressed = true;
			}
			//Clothes Selection Box
			if (this.gameObject.name == "Box1") {
				AddingAd();
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
				GameScript.wholeState = "FabricPart";
				GameScript.fabricPos = 1;
				GameScript.dressType=GameScript.dresstype;
				GameScript.dressPattern = 1;
				GameScript.ColorCutSelection.SetActive (true);
				ClearPopup();
			} else if( this.gameObject.name == "Box2") {
				AddingAd();
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
				GameScript.wholeState = "FabricPart";
				GameScript.fabricPos = 1;
				GameScript.dressType=GameScript.dresstype;
				GameScript.dressPattern = 2;
				GameScript.ColorCutSelection.SetActive (true);
				ClearPopup();
			} else if( this.gameObject.name == "Box3") {
				AddingAd();
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
				GameScript.wholeState = "FabricPart";
				GameScript.fabricPos = 1;
				GameScript.dressType=GameScript.dresstype;
				GameScript.dressPattern = 3;
				GameScript.ColorCutSelection.SetActive (true);
				ClearPopup();
			} else if( this.gameObject.name == "Box4") {
				AddingAd();
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
				GameScript.wholeState = "FabricPart";
				GameScript.fabricPos = 1;
				GameScript.dressType=GameScript.dresstype;
				GameScript.dressPattern = 4;
				GameScript.ColorCutSelection.SetActive (true);
				ClearPopup();
			}else if( this.gameObject.name == "Box5") {
				AddingAd();
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
				GameScript.wholeState = "FabricPart";
				GameScript.fabricPos = 1;
				GameScript.dressType=GameScript.dresstype;
				GameScript.dressPattern = 5;
				GameScript.ColorCutSelection.SetActive (true);
				ClearPopup();
			}else if( this.gameObject.name == "Box6") {
				AddingAd();
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
				GameScript.wholeState = "FabricPart";
				GameScript.fabricPos = 1;
				GameScript.dressType=GameScript.dresstype;
				GameScript.dressPattern = 6;
				GameScript.ColorCutSelection.SetActive (true);
				// Only Box6 also shows the first child of ColorCutSelection.
				GameScript.ColorCutSelection.transform.GetChild(0).gameObject.SetActive(true);
				ClearPopup();
			}
			if (this.gameObject.name == "FromcolorbackBtn") {
				BannerAd();
				gobackFromFabricScene();
			}

			//DRAWING_______
			if (this.gameObject.name == "fromDrawingbackBtn" && ! ChalkMainScript.nextscenes) {		
				BannerAd();
				gobackFromDrawingScene();

			}

			//CUTTING SCENE
			if(this.gameObject.name == "FromCuttingbackBtn") {
				BannerAd();
				gobackFromCuttingScene();
			}
			if (this.gameObject.name == "CuttingnextBtn") {
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));	
				// ScissorMainScript.GoBack runs on the forward path too, before the cutting scene
				// is hidden.
				ScissorMainScript.GoBack();	
				GameScript.CuttingScene.SetActive (false);
				GameScript.StitchingScene.SetActive (true);
				GameScript.wholeState = "GotoStitchingScene";
			}

			//Button Fixing
			if (this.gameObject.name == "FrombuttonFixingbackBtn" && ! FixingBtnScript.StitchStarted && !FixingBtnScript.StitchToBackPos) {
				BannerAd();
				gobackFromButtonFixingScene();
			}
			if (this.gameObject.name == "ButtonFixingnextBtn") {
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));	
				GameScript.ButtonFixingScene.SetActive (false);
				GameScript.IroningScene.SetActive(true);
				GameScript.wholeState = "GotoIroningScene";
			}

			//Ironing
			if(this.gameObject.name == "FromIroningbackBtn" && ! IronmainScript.cntStart1 && !IronmainScript.cntStart2) {
				BannerAd();
				gobackfromIroningScene();
			}
			if(this.gameObject.name == "IronNextBtn") {
				// The ad is tried only on Android: the AdMob interstitial if ready, otherwise a
				// Unity Ads video if ready. The scene moves to decorating either way, ad or not.
				if(Application.platform == RuntimePlatform.Android)
				{
					if(Admob.Instance().isInterstitialReady())
					{	
						Admob.Instance().showInterstitial();
					}else if(Advertisement.IsReady()){
						Advertisement.Show();
					}
				}
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));	
					GameScript.IroningScene.SetActive (false);
					GameScript.DecorativeScene.SetActive (true);
					GameScript.wholeState = "GotoDecorativeScene";
			}

			//Decorative
			if (this.gameObject.name == "FromDecorativebackBtn") {
				BannerAd();
				gobackfromDecorativeScene();
			}

			//Stitching_____
			if (!stichScript.Appearthreads) {
				if (this.gameObject.name == "StitchingBox1") {
					// Deactivating and reactivating the hand resets its Animator, so the hint
					// animation swaps cleanly from "stitchingHand1" to "stitchingHand8".
					stichScript.hand.SetActive (false);
					stichScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand1", false);
					stichScript.hand.SetActive (true);
					stichScript.hand.GetComponent<Animator> ().SetBool ("stitchingHand8", true);
					GameScript.ExpandBox.SetActive (true);
				}
				// need1–need3 pass thread number 1–3 to VisibleThread and close the expanded box.
				if (this.gameObject.name == "need1") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));	
					stichScript.VisibleThread (1);
					GameScript.ExpandBox.SetActive (false);
				}
				if (this.gameObject.name == "need2") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));	
					stichScript.VisibleThread (2);
					GameScript.ExpandBox.SetActive (false);
				}
				if (this.gameObject.name == "need3") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));	
					stichScript.VisibleThread (3);
					GameScript.ExpandBox.SetActive (false);
				}
			}

			// Finishes the dress and computes its score. Blocked while a save is pending so the
			// screenshot is not taken after the scene is torn down.
			if (this.gameObject.name == "DecorMainNextBtn" && ! DecorateScript.saveOption) {
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));

				// Choosing the same pattern as `checkDressNum` uses the first Range bounds; any
				// other choice uses the second bounds.
				if(GameScript.checkDressNum == GameScript.dressPattern)
				{
					GameScript.calculatescore = UnityEngine.Random.Range(80, 20);
				}
				else
				{
					GameScript.calculatescore = UnityEngine.Random.Range(30, 20);
				}
				// Bonuses are added to the base score: 20 when the cloth length matches, 20 for
				// exactly one decoration, 40 otherwise. Example: wrong pattern, right length, two
				// items gives the Range(30, 20) value plus 20 plus 40.
				if(GameScript.currentLength == GameScript.lengths){
					GameScript.calculatescore+=20;
				}
				if (DecorateScript.DecorateItem.Count == 1) {
					GameScript.calculatescore+=20;
				} else {
					GameScript.calculatescore+=40;
				}

				// Destroys every placed decoration object before the dress is reset and the scene
				// closes.
				for(var i = 0; i <DecorateScript.DecorateItem.Count; i++)
				{
					Destroy(DecorateScript.DecorateItem[i]);
				}

				DecorateScript.DressBackToNormalPos();
				GameScript.MainDress.SetActive (false);
				GameScript.DecorativeScene.SetActive (false);
				GameScript.MainGameObjects.SetActive (true);
				GameScript.mainState = "GameStage";
				GameScript.GameSceneHand.SetActive(true);
				GameScript.GameSceneHand.GetComponent<Animator>().SetBool("baganim",true);
				GameScript.MainDayBox.SetActive (true);
				GameScript.MainGameHero.GetComponent<Animator>().SetBool ("anim", true);
				GameScript.shade.SetActive (false);
				DecorateScript.SaveBtn.SetActive (false);
				GameScript.closePressed = true;
				DecorateScript.shade1.SetActive (false);
				BannerAd();
				GameScript.CustState="Null";
				// "GotoGivePacket" is the state that the CustBag block below requires before it
				// will accept a click.
				GameScript.wholeState = "GotoGivePacket";
			}	

			// `saveOption` stops a second capture from starting and blocks both Next buttons while
			// saving. takeScreenShot sets it back to false only when the target file already
			// exists.
			if (this.gameObject.name == "save" && !DecorateScript.saveOption) {
				DecorateScript.saveOption = true;
				DecorateScript.DecorateMainNext.SetActive (false);
				DecorateScript.DecorateNext.SetActive (false);
				// Started by name, so the string must match the coroutine's method name exactly.
				StartCoroutine ("takeScreenShot");
			}

			// Handing over the bag only works after DecorMainNextBtn has set `wholeState` to
			// "GotoGivePacket".
			if (this.gameObject.name == "CustBag" && GameScript.wholeState == "GotoGivePacket") {
				GameScript.CustBag.SetActive (false);
				GameScript.GameSceneHand.SetActive (false);
				GameScript.CustState = "GettBag";
			}

			if (this.gameObject.name == "CashCounterNextBtn") {
				BannerAd();
				AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
				Destroy (GameScript.CustInSelection);
				CashCounterScript.cashTextOb.SetActive (false);
				GameScript.CashCounterScene.SetActive (false);
				GameScript.MainGameObjects.SetActive (true);
				GameScript.mainState = "GameStage";
				GameScript.MainDayBox.SetActive (true);
				GameScript.MainGameHero.GetComponent<Animator>().SetBool ("anim", true);
				GameScript.wholeState = "FromCashCounter";
			}

			//BUTTON FIXING__________
			     
			if (!FixingBtnScript.FixStarted && !FixingBtnScript.Finished) {
				// Opening is refused while either expand box is already showing. This also keeps
				// the dress from being shifted left again on a second click.
				if (this.gameObject.name == "boxbuttonFix" && !GameScript.Expandbox1Forbutton.activeSelf && !GameScript.Expandbox2ForZip.activeSelf) {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					FixingBtnScript.buttonHand1.SetActive (false);
					FixingBtnScript.buttonHand1.GetComponent<Animator> ().SetBool ("buttonFixingHand1", false);
					// `fancyzips` picks the panel: 1 opens the button box and moves the dress 4
					// units left, 2 opens the zip box and moves it 2 units left. Any other value
					// shows neither panel.
					if (GameScript.fancyzips == 1) {
						GameScript.Expandbox1Forbutton.SetActive (true);
						GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 4, GameScript.MainDress.transform.position.y);
					}
					if (GameScript.fancyzips == 2) {
						GameScript.Expandbox2ForZip.SetActive (true);
						GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2, GameScript.MainDress.transform.position.y);
					}
					FixingBtnScript.buttonHand1.SetActive (true);
					FixingBtnScript.buttonHand1.GetComponent<Animator> ().SetBool ("stitchingHand6", true);
				}
				// zib1–zib3 pass zip number 1–3 to ZibFunc, then both expand boxes close.
				if (gameObject.name == "zib1") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibFunc (this.gameObject, 1);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}
				if (gameObject.name == "zib2") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibFunc (this.gameObject, 2);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}
				if (gameObject.name == "zib3") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibFunc (this.gameObject, 3);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}

				// zipbut1–zipbut6 pass button number 1–6 to ZibButFunc, then both expand boxes
				// close.
				if (gameObject.name == "zipbut1") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibButFunc (this.gameObject, 1);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}
				if (gameObject.name == "zipbut2") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibButFunc (this.gameObject, 2);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}
				if (gameObject.name == "zipbut3") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibButFunc (this.gameObject, 3);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}
				if (gameObject.name == "zipbut4") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibButFunc (this.gameObject, 4);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}
				if (gameObject.name == "zipbut5") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibButFunc (this.gameObject, 5);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}
				if (gameObject.name == "zipbut6") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
					FixingBtnScript.ZibButFunc (this.gameObject, 6);
					GameScript.Expandbox1Forbutton.SetActive (false);
					GameScript.Expandbox2ForZip.SetActive (false);
				}
			}

			//DECORATIVE CHECKING

			if (!DecorateScript.DragCall && DecorateScript.itemCount < 2 && !DecorateScript.Finished) {
				// box1–box4 hide all four expand panels, show panel 0–3 and set `ItemNums` to 1–4.
				// The hand is cycled off and on so its Animator restarts on "stitchingHand6".
				if (this.gameObject.name == "box1") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					for (int i = 0; i < 4; i++) {
						DecorateScript.ExpandItems [i].SetActive (false);
					}
					DecorateScript.DecorateHand.SetActive (false);
					DecorateScript.DecorateHand.GetComponent<Animator> ().SetBool ("DecorateHandAnim", false);
					DecorateScript.DecorateHand.SetActive (true);
					DecorateScript.DecorateHand.GetComponent<Animator> ().SetBool ("stitchingHand6", true);
					DecorateScript.ExpandItems [0].SetActive (true);
					DecorateScript.ItemNums = 1;
				}
				if (this.gameObject.name == "box2") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					for (int i = 0; i < 4; i++) {
						DecorateScript.ExpandItems [i].SetActive (false);
					}
					DecorateScript.DecorateHand.SetActive (false);
					DecorateScript.DecorateHand.GetComponent<Animator> ().SetBool ("DecorateHandAnim", false);
					DecorateScript.DecorateHand.SetActive (true);
					DecorateScript.DecorateHand.GetComponent<Animator> ().SetBool ("stitchingHand6", true);
					DecorateScript.ExpandItems [1].SetActive (true);
					DecorateScript.ItemNums = 2;
				}
				if (this.gameObject.name == "box3") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					for (int i = 0; i < 4; i++) {
						DecorateScript.ExpandItems [i].SetActive (false);
					}
					DecorateScript.DecorateHand.SetActive (false);
					DecorateScript.DecorateHand.GetComponent<Animator> ().SetBool ("DecorateHandAnim", false);
					DecorateScript.DecorateHand.SetActive (true);
					DecorateScript.DecorateHand.GetComponent<Animator> ().SetBool ("stitchingHand6", true);
					DecorateScript.ExpandItems [2].SetActive (true);
					DecorateScript.ItemNums = 3;
				}
				if (this.gameObject.name == "box4") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					for (int i = 0; i < 4; i++) {
						DecorateScript.ExpandItems [i].SetActive (false);
					}
					DecorateScript.DecorateHand.SetActive (false);
					DecorateScript.DecorateHand.GetComponent<Animator> ().SetBool ("DecorateHandAnim", false);
					DecorateScript.DecorateHand.SetActive (true);
					DecorateScript.DecorateHand.GetComponent<Animator> ().SetBool ("stitchingHand6", true);
					DecorateScript.ExpandItems [3].SetActive (true);
					DecorateScript.ItemNums = 4;
				}


				// decorBox1–decorBox6 start a drag of item 1–6 from the currently open panel.
				if (this.gameObject.name == "decorBox1") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					DecorateScript.DragItems (gameObject, 1);
				}
				if (this.gameObject.name == "decorBox2") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					DecorateScript.DragItems (gameObject, 2);
				}
				if (this.gameObject.name == "decorBox3") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					DecorateScript.DragItems (gameObject, 3);
				}
				if (this.gameObject.name == "decorBox4") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					DecorateScript.DragItems (gameObject, 4);
				}
				if (this.gameObject.name == "decorBox5") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					DecorateScript.DragItems (gameObject, 5);
				}
				if (this.gameObject.name == "decorBox6") {
					AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0, 0, -10));
					DecorateScript.DragItems (gameObject, 6);
				}
			}	
			// Closes decorating and shows the framed dress with the save and final Next buttons.
			if (this.gameObject.name == "DecorNextBtn" && ! DecorateScript.saveOption) {
				DecorateScript.ExpandItems [0].SetActive (false);
				DecorateScript.ExpandItems [1].SetActive (false);
				DecorateScript.ExpandItems [2].SetActive (false);
				DecorateScript.ExpandItems [3].SetActive (false);
				DecorateScript.shade1.SetActive (true);
				AudioSource.PlayClipAtPoint (GameScript.ButiSnd, new Vector3 (0,0,-10));	
				DecorateScript.frame.SetActive (true);
				DecorateScript.stand.SetActive (false);
				DecorateScript.ClipObj.SetActive (false);
				DecorateScript.Finished = true;
				DecorateScript.DecorateHand.SetActive (false);
				// The clip child index is `dressPattern - 1`, so pattern 1 maps to child 0; this
				// needs `dressPattern` to be 1 or more.
				DecorateScript.ClipObj.transform.GetChild(GameScript.dressPattern-1).gameObject.SetActive (false);
				DecorateScript.WasteBin.SetActive (false);
				DecorateScript.DecorateMainNext.SetActive (true);
				DecorateScript.SaveBtn.SetActive (true);
				DecorateScript.DecorateNext.SetActive (false);
			}

		}
	}

	/// <summary>
	/// On Android, replaces any AdMob banner with a smart banner at the bottom centre; other
	/// platforms do nothing.
	/// </summary>
	void  BannerAd ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			Admob.Instance().removeBanner();
			Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.BOTTOM_CENTER, 0);}
	}

	/// <summary>
	/// On Android, preloads an interstitial through GameManager and moves the banner to the top
	/// centre; used when a dress box is chosen.
	/// </summary>
	void  AddingAd (){
		if (Application.platform == RuntimePlatform.Android) {
			GameScript.LoadInterstitial();
			Admob.Instance().removeBanner();
			Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.TOP_CENTER, 0);}
	}
	
	/// <summary>
	/// Captures the framed dress to a JPG and, on Android, moves it to the DCIM folder and asks the
	/// media scanner to index it. The UI buttons are reset according to the outcome.
	/// </summary>
	public IEnumerator takeScreenShot (){
		
		// The black image is shown before waiting for end of frame, so it is already rendered in
		// the frame the pixels are read from.
		DecorateScript.blackImage.SetActive (true);
		yield return new WaitForEndOfFrame ();
		Bounds bounds1 = DecorateScript.frame.GetComponent<SpriteRenderer> ().bounds;
		// converting bounds.min & bounds.max to screen co-ordinates
		var origin = Camera.main.WorldToScreenPoint (new Vector3 (bounds1.min.x, bounds1.max.y, 0));
		// Bounds top-left and bottom-right become screen points, so width is extents.x − origin.x
		// and height is origin.y − extents.y. Example: origin (100, 500), extents (400, 200) gives
		// 300 × 300.
		var extents = Camera.main.WorldToScreenPoint (new Vector3 (bounds1.max.x, bounds1.min.y, 0));
		int width = (int)(extents.x - origin.x);
		int height = (int)(origin.y - extents.y);
		// Texture width is 5 pixels narrower than the measured width; 300 × 300 gives a 295 × 300
		// texture.
		var tex = new Texture2D  (width-5, height, TextureFormat.RGB24, false);
		
		// With the example, the read rectangle starts at x 105 and y Screen.height − 505, and
		// spans 300 × 300. Only the part that fits the texture is written.
		tex.ReadPixels (new Rect (origin.x+5, Screen.height - origin.y - 5, extents.x - origin.x, origin.y - extents.y), 0, 0);
		tex.Apply ();
		
		// The JPG bytes are taken before the texture is destroyed; the texture is not needed after
		// encoding.
		var bytes = tex.EncodeToJPG ();
		Destroy (tex);
		
		// Year, month, day, hour, minute and second are concatenated with no separators or zero
		// padding.
		string times = DateTime.Now.Year + "" + DateTime.Now.Month + "" + DateTime.Now.Day + "" + DateTime.Now.Hour + "" + DateTime.Now.Minute + "" + DateTime.Now.Second;
		string perfectstr = "Perfectdress_" + times + ".jpg";
		
		// The file is always written to persistentDataPath first; only on Android is it moved
		// afterwards.
		File.WriteAllBytes (Application.persistentDataPath + "/" + perfectstr, bytes);
		
		   string myFolderLocation = "/mnt/sdcard/DCIM/FashionTailor/";
		
		    // CreateDirectory also builds missing parent folders. This runs only on Android, where
		    // the picture is moved there.
		    if (Application.platform == RuntimePlatform.Android && !Directory.Exists(myFolderLocation))
		   {
		       Directory.CreateDirectory(myFolderLocation);
		   }
		    // From here `myFolderLocation` holds the full target file path, not just the folder.
		    myFolderLocation = myFolderLocation + perfectstr;

		       
        //if Android....Transfer jpg from local androidfolder to dcim and notify MediaScanner
        if (Application.platform == RuntimePlatform.Android) {
			// If a file with that name already exists in DCIM, nothing is moved and the branch
			// below re-enables saving.
			if (!File.Exists (myFolderLocation)) {
				File.Move (Application.persistentDataPath + "/" + perfectstr, myFolderLocation);		

				// Asks MediaScannerConnection to scan the new path so the gallery can list it. Any
				// exception is swallowed so the UI reset below still runs.
				try {
					using (AndroidJavaClass jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					{
						using (AndroidJavaObject joActivity = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
						{
							using (AndroidJavaObject joContext = joActivity.Call<AndroidJavaObject>("getApplicationContext"))
							{
								using (AndroidJavaClass jcMediaScannerConnection = new AndroidJavaClass("android.media.MediaScannerConnection"))
								{
									using (AndroidJavaClass jcEnvironment = new AndroidJavaClass("android.os.Environment"))
									{
										using (AndroidJavaObject joExternalStorageDirectory = jcEnvironment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
										{
											jcMediaScannerConnection.CallStatic("scanFile", joContext, new String[] { myFolderLocation }, null, null);
										}
									}
								}
							}
						}
					}
				} catch (Exception) {
				}				

				// Also broadcasts a MEDIA_MOUNTED intent with the file URI; failures are ignored
				// as well.
				try {
					AndroidJavaClass classPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
					AndroidJavaObject objActivity = classPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
					AndroidJavaClass classUri = new AndroidJavaClass ("android.net.Uri");
					AndroidJavaObject objIntent = new AndroidJavaObject ("android.content.Intent", new object[]
				{"android.intent.action.MEDIA_MOUNTED", classUri.CallStatic<AndroidJavaObject> ("parse", "file://" + myFolderLocation)});
					objActivity.Call ("sendBroadcast", objIntent);
					objIntent.Dispose (); classUri.Dispose (); objActivity.Dispose (); classPlayer.Dispose ();
				} catch (Exception) {
				}				
				
				
				// After a save on Android, the save and Next buttons stay hidden and the saved
				// notice is shown.
				DecorateScript.blackImage.SetActive (false);
				DecorateScript.SaveBtn.SetActive (false);
				DecorateScript.DecorateMainNext.SetActive (false);
				DecorateScript.Saveimg.SetActive (true);
			} else {
				// On a name clash the overlay is hidden, and Save and Next are restored with
				// `saveOption` cleared so another attempt can be made.
				DecorateScript.blackImage.SetActive (false);
				DecorateScript.SaveBtn.SetActive (true);
				DecorateScript.saveOption = false;
				DecorateScript.DecorateMainNext.SetActive (true);
			}
		} else {
			
			// Off Android the JPG stays in persistentDataPath and the UI shows the saved notice.
			DecorateScript.blackImage.SetActive (false);
			DecorateScript.SaveBtn.SetActive (false);
			DecorateScript.DecorateMainNext.SetActive (false);
			DecorateScript.Saveimg.SetActive (true);
		}
	
	} //TakeScreenshot IEnumerator
	
	/// <summary>
	/// Closes the dress-selection popup. It hides the first four pattern panels and the selection
	/// customer, and destroys the customer copies shown in the dress and the popup.
	/// </summary>
	void ClearPopup(){
		GameScript.dressselection.SetActive (false);
		for(int i=0;i<4; i++){
			GameScript.dressselectionPatterns[i].SetActive (false);
		}
		GameScript.CustInSelection.SetActive (false);
		Destroy (GameScript.CustInDress);
		Destroy (GameScript.CustInPopup);
	}

	/// <summary>
	/// Escape is checked every frame and is not gated by `Paused`. Each scene check is independent,
	/// so every active scene that passes its check is backed out of.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(GameScript.ColorCutSelection.activeSelf)
			{
				gobackFromFabricScene();
			}
			if(GameScript.DrawingScene.activeSelf && ! ChalkMainScript.nextscenes)
			{	
				gobackFromDrawingScene();
			}
			if(GameScript.CuttingScene.activeSelf)
			{	
				gobackFromCuttingScene();
			}
			if(GameScript.ButtonFixingScene.activeSelf && ! FixingBtnScript.StitchStarted && !FixingBtnScript.StitchToBackPos)
			{	
				gobackFromButtonFixingScene();
			}
			if(GameScript.IroningScene.activeSelf)
			{	
				gobackfromIroningScene();
			}
			if(GameScript.DecorativeScene.activeSelf)
			{
				gobackfromDecorativeScene();
			}
		}
	}



	/// <summary>
	/// Leaves the button-fixing scene: undoes fixing state through FixingBtnScript.Goback, restores
	/// the main game view and hero animation, and returns to the customer scene with the dress
	/// choice cleared.
	/// </summary>
	void gobackFromButtonFixingScene(){
		AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
		FixingBtnScript.Goback();
		GameScript.ButtonFixingScene.SetActive (false);
		GameScript.MainDayBox.SetActive (true);
		GameScript.MainGameObjects.SetActive (true);
		GameScript.MainGameHero.GetComponent<Animator>().SetBool ("anim", true);
		GameScript.shade.SetActive (false);
		GameScript.closePressed = true;
		GameScript.mainState = "GameStage";
		GameScript.wholeState = "CustomerScene";
		GameScript.dressType=0;
		GameScript.dressPattern = 0;
	}
	/// <summary>
	/// Leaves ironing; it uses FixingBtnScript.Goback, the same reset the button-fixing back path
	/// calls.
	/// </summary>
	void gobackfromIroningScene(){
		AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
		FixingBtnScript.Goback();
		GameScript.IroningScene.SetActive (false);
		GameScript.MainDayBox.SetActive (true);
		GameScript.MainGameObjects.SetActive (true);
		GameScript.MainGameHero.GetComponent<Animator>().SetBool ("anim", true);
		GameScript.shade.SetActive (false);
		GameScript.closePressed = true;
		GameScript.mainState = "GameStage";
		GameScript.wholeState = "CustomerScene";
		GameScript.dressType=0;
		GameScript.dressPattern = 0;
	}

	/// <summary>
	/// Removes the leftover effect object, if any, before the scissor reset and return to the main
	/// view.
	/// </summary>
	void gobackFromCuttingScene(){
		if(GameScript.Effect1 != null)
		{
			Destroy(GameScript.Effect1);
		}
		AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
		ScissorMainScript.GoBack();	
		GameScript.MainDayBox.SetActive (true);
		GameScript.MainGameObjects.SetActive (true);
		GameScript.MainGameHero.GetComponent<Animator>().SetBool ("anim", true);
		GameScript.CuttingScene.SetActive (false);
		GameScript.shade.SetActive (false);
		GameScript.closePressed = true;
		GameScript.mainState = "GameStage";
		GameScript.wholeState = "CustomerScene";
		GameScript.dressType=0;
		GameScript.dressPattern = 0;
	}

	/// <summary>
	/// Same return as cutting, but resets through the chalk script's backToGame and hides the
	/// drawing scene.
	/// </summary>
	void gobackFromDrawingScene(){
		if(GameScript.Effect1 != null)
		{
			Destroy(GameScript.Effect1);
		}
		AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
		ChalkMainScript.backToGame();
		GameScript.MainDayBox.SetActive (true);
		GameScript.MainGameObjects.SetActive (true);
		GameScript.MainGameHero.GetComponent<Animator>().SetBool ("anim", true);
		GameScript.DrawingScene.SetActive (false);
		GameScript.shade.SetActive (false);
		GameScript.closePressed = true;
		GameScript.mainState = "GameStage";
		GameScript.wholeState = "CustomerScene";
		GameScript.dressType=0;
		GameScript.dressPattern = 0;
	}

	/// <summary>
	/// Leaves the fabric stage. All cloth designs are hidden, then only the first is shown with an
	/// opaque white tint.
	/// </summary>
	void gobackFromFabricScene(){
		AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
		for(int i=0;i<GameScript.designCloths.Length; i++){
			GameScript.designCloths [i].SetActive (false);
		}
		GameScript.designCloths [0].SetActive (true);
		GameScript.designCloths [0].GetComponent<SpriteRenderer> ().color = new Color32 ((byte)255,(byte)255,(byte)255,(byte)255); 
		GameScript.CanvasDressSelect.SetActive(false);
		GameScript.MeasureItems.SetActive (true);
		GameScript.MainGameHero.GetComponent<Animator> ().SetBool ("anim", true);
		GameScript.ScissorForMeasureCut.SetActive (false);
		GameScript.box1.SetActive (false);
		GameScript.MainDayBox.SetActive (true);
		// Measurement lines are destroyed only when `fabricPos` is above 2; the dress boxes set it
		// to 1, so an early back skips this.
		if(GameScript.fabricPos > 2){
			MeasureScript.destroylines();
		}
		GameScript.fabricPos = 0;
		GameScript.closePressed = true;
		GameScript.mainState = "GameStage";
		GameScript.wholeState = "CustomerScene";
		GameScript.ColorCutSelection.SetActive (false);
		GameScript.shade.SetActive (false);
		GameScript.Clothlength.SetActive (false);
		GameScript.dressType=0;
		GameScript.dressPattern = 0;
	}

	/// <summary>
	/// Leaving decoration puts the dress back in place and runs both the fixing and the decorating
	/// resets before the scene is hidden.
	/// </summary>
	void gobackfromDecorativeScene(){
		AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3 (0,0,-10));
		DecorateScript.DressBackToNormalPos();
		FixingBtnScript.Goback();
		DecorateScript.GoBack();
		GameScript.DecorativeScene.SetActive (false);
		GameScript.MainGameObjects.SetActive (true);
		GameScript.mainState = "GameStage";
		GameScript.MainDayBox.SetActive (true);
		GameScript.MainGameHero.GetComponent<Animator>().SetBool ("anim", true);
		GameScript.shade.SetActive (false);
		GameScript.closePressed = true;
		GameScript.wholeState = "CustomerScene";
		GameScript.dressType=0;
		GameScript.dressPattern = 0;
	}
}
