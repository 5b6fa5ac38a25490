/*
 * Drives one shop customer through a string-keyed state machine: it walks in along a waypoint
 * path, shows a speech bubble asking for a randomly drawn dress, waits to be tapped, and then
 * hands off to the dress-selection and cash-counter screens. When those finish it walks out happy
 * or sad and destroys itself. Waypoints and the queue slot come from CheckingCharPos. Update moves
 * the customer one segment at a time between consecutive waypoints, and MoveActions picks the walk
 * animation from each segment's direction. Other screens are coordinated by polling GameManager's
 * mainState, wholeState, CustState, custTag and the backPressed/closePressed flags every frame.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using UnityEngine.UI;

public class CharMoving : MonoBehaviour {
	CheckingCharPos GettingPos;
	private int PosNum;
	/// <summary>
	/// Path lists filled by gotoCheckPos: the inward path, the two exit points used after paying,
	/// and the inward path reversed for leaving unhappy.
	/// </summary>
	private List<GameObject> ComingStore;
	private List<GameObject> HappyStore;
	private List<GameObject> SadStore;
	private string State;
	private int charNum;
	string Mode;
	bool Move;
	/// <summary>
	/// StartPos and EndPos index the current segment in whichever path list State selects; EndPos
	/// stays StartPos + 1 throughout a walk.
	/// </summary>
	int StartPos;
	/// <summary>
	/// Sorting order applied once the customer stands at its slot; Start picks it from the slot
	/// number.
	/// </summary>
	int sortVal;
	int EndPos;
	int dresstype;
	int dressPattern;
	Vector3 EndObjPos;
	Animator anim;
	GameManager GameScript;
	GameObject popups;
	GameObject dress;
	Sprite dressCnt;
	private int price;
	CashCounter CashCounterScript;
    ClickDoor doorscript;
	int Myindex;
	/// <summary>
	/// 0 means no pulse, 1 means the bubble is growing, 2 means it is shrinking; read in Update
	/// only while State is Calling.
	/// </summary>
	int checkdir;
	/// <summary>
	/// Scale saved in ShowingPopups and written back in AfterClicked.
	/// </summary>
	float localx;
	float localy;

	/// <summary>
	/// Runs in Awake so these references exist before Start reads MainIndex; a GameObject named
	/// World must carry both CheckingCharPos and GameManager.
	/// </summary>
	void Awake() {
		GettingPos = GameObject.Find ("World").GetComponent<CheckingCharPos> ();
		GameScript = GameObject.Find ("World").GetComponent<GameManager> ();
		CashCounterScript = GameScript.CashCounterScene.GetComponent<CashCounter> ();
	}

	void Start () {
		price = 0;
		checkdir = 0;
		anim = GetComponent<Animator> ();
		ComingStore = new List<GameObject>();
		HappyStore = new List<GameObject> ();
		SadStore = new List<GameObject> ();
		// Integer Random.Range excludes the upper bound, so this is 4 to 7; AfterClicked passes it
		// on as GameScript.lengths.
		Myindex = Random.Range (4, 8);
		Mode = "Nill";
		// Takes the first free slot from the shuffled MainIndex and removes it, so each later
		// customer gets a different slot; once all four are taken, reading MainIndex[0] throws.
		PosNum = GettingPos.MainIndex [0];
		if (gameObject.tag == "char1" || gameObject.tag == "char2")  {
			AudioSource.PlayClipAtPoint (GameScript.WelcomeSndGirl, new Vector3(0f,0f,-10f));
		}
		else  {
			AudioSource.PlayClipAtPoint (GameScript.WelcomeSndBoy, new Vector3(0f,0f,-10f));
		}
		GettingPos.MainIndex.Remove (GettingPos.MainIndex [0]);
		// Each slot 0-3 has its own waypoint array and final sorting order; for example slot 1
		// uses CharPos2 and ends at order 20.
		if (PosNum == 0) {
			sortVal = 5;
			gotoCheckPos (GettingPos.CharPos1);
		}
		if (PosNum == 1) {
			sortVal = 20;
			gotoCheckPos (GettingPos.CharPos2);
		}
		if (PosNum == 2) {
			sortVal = 7;
			gotoCheckPos (GettingPos.CharPos3);
		}
		if (PosNum == 3) {
			sortVal = 8;
			gotoCheckPos (GettingPos.CharPos4);
		}
		State = "Coming";
		StartPos = 0;
		EndPos = 1;
		// Snaps to waypoint 0 and aims at waypoint 1, then advances both indices so the next
		// arrival in Update sets up the segment from 1 to 2.
		transform.position = ComingStore [StartPos].transform.position;
		EndObjPos = ComingStore [EndPos].transform.position;
		StartPos++;
		EndPos++;
		Move = true;
		gameObject.GetComponent<SpriteRenderer> ().sortingLayerName = "middleBg";
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 10;
		anim.SetBool ("RightWalk", true);
	}

	/// <summary>
	/// Builds all three paths from one slot's waypoints. SadStore is the same array reversed, so
	/// its index 0 is the slot and its last entry is the entrance. Lists are only ever appended, so
	/// this must run just once.
	/// </summary>
	void gotoCheckPos(GameObject[] ComingArr) {
		for (int i = 0; i < ComingArr.Length; i++) {
			ComingStore.Add (ComingArr [i]);
		}
		HappyStore.Add (GettingPos.HappyOut [0]);
		HappyStore.Add (GettingPos.HappyOut [1]);
		for (int t = 0; t < ComingArr.Length; t++) {
			SadStore.Add (ComingArr[t]);
		}
		SadStore.Reverse ();
	}

	/// <summary>
	/// Clears these walk, idle, cry and call bools so the bool set right after it is the only one
	/// of them left on.
	/// </summary>
	void booltoFalse() {
		anim.SetBool ("RightWalk", false);
		anim.SetBool ("LeftWalk", false);
		anim.SetBool ("Idle", false);
		anim.SetBool ("back", false);
		anim.SetBool ("Idle1", false);
		anim.SetBool ("Cry", false);
		anim.SetBool ("Call", false);
		anim.SetBool ("RightSadWalk", false);
		anim.SetBool ("LeftSadWalk", false);
	}

	void Update () {
		if (Move == true) {
			// Moves at 2.2 units per second. MoveTowards lands exactly on the target, which is
			// what lets the == arrival tests below succeed.
			transform.position = Vector3.MoveTowards (transform.position, EndObjPos, 2.2f * Time.deltaTime);
			switch (State) {
				case "Coming":
					if (transform.position == EndObjPos) {
						// With four waypoints, arriving at waypoints 1 and 2 starts new segments,
						// and arriving at waypoint 3 (StartPos 3) ends the walk and shows the
						// request.
						if (StartPos == ComingStore.Count - 1) {
							gameObject.GetComponent<SpriteRenderer> ().sortingOrder = sortVal;
							if (PosNum == 0) {
								// Slot 0's dress box collider stays off while a customer stands
								// there; GoingBack and the return from the cash counter turn it
								// back on.
								GameScript.DressBox1.GetComponent<BoxCollider2D> ().enabled = false;
							}
							booltoFalse ();
							anim.SetBool ("Idle", true);
							ShowingPopups ();
							State = "ReachedDressPlace";
							Move = false;
						} else {
							transform.position = ComingStore [StartPos].transform.position;
							EndObjPos = ComingStore [EndPos].transform.position;
							MoveActions (transform.position, EndObjPos);
							StartPos++;
							EndPos++;
						}
					}
					break;
				case "SadGoing":
					if (transform.position == EndObjPos) {
						// Same segment stepping as Coming, but over the reversed path.
						if (StartPos == SadStore.Count - 1) {
							booltoFalse ();
							anim.SetBool ("Idle", true);
							Move = false;
							// Price and requested dress are recorded for every departing customer.
							// A sad one records 0, because price is only set when the bag is
							// handed over.
							GameScript.PriceForCust.Add (price);
							GameScript.DressForLast.Add (dressCnt);
							GettingPos.doorcloseObj ();
							GameScript.CustCount++;
							// Destroy takes effect at the end of the frame, so the State
							// assignment after it still runs.
							Destroy (gameObject);
							State = "Reached";
						}  else {
							transform.position = SadStore [StartPos].transform.position;
							EndObjPos = SadStore [EndPos].transform.position;
							MoveActions (transform.position, EndObjPos);
							StartPos++;
							EndPos++;
							// Opens the door one segment early so it is already open when the
							// customer reaches the entrance.
							if (StartPos == SadStore.Count - 1) {
								GettingPos.doorscript.doorOpen ();
							}
						}
					}
					break;
				case "HappyGoing":
					// A happy exit is a single segment, from the counter spot HappyStore[0] to
					// HappyStore[1].
					if (transform.position == EndObjPos) {
						booltoFalse ();
						anim.SetBool ("Idle", true);
						Move = false;
						GettingPos.doorcloseObj ();
						GameScript.CustCount++;
						GameScript.PriceForCust.Add (price);
						GameScript.DressForLast.Add (dressCnt);
						State = "Reached";
						Destroy (gameObject);
					}
					break;
			}	
		}
		if (Move == false) {
			// When another screen takes over, the tables, the dress box and this customer are
			// hidden and it is added to CustomerForActive. This also happens to the tapped
			// customer the frame after AfterClicked sets OtherState.
			if (GameScript.mainState == "OtherState") {
				GameScript.tables.SetActive (false);
				GameScript.DressBox1.SetActive (false);
				GameScript.CustomerForActive.Add (gameObject);
				gameObject.SetActive (false);
			}
			// Idle fidgeting must not restart while the customer is in selection or at the
			// counter.
			if (State == "Clicked" || State == "ChangedthePositionOnCounter" || State == "ChangedToCounter") {
				
			}
			else {
				ShowingIdleChange ();
			}
			// Backing out of dress selection destroys the bubble and icon, rewinds the sad path to
			// its first segment and plays the cry. Move stays false until GoingBack runs.
			if (GameScript.backPressed == true && State == "Clicked") {				
				Destroy (popups);
				Destroy (dress);
				StartPos = 0;
				EndPos = 1;
				transform.position = SadStore [StartPos].transform.position;
				EndObjPos = SadStore [EndPos].transform.position;
				booltoFalse ();
				anim.SetBool ("Cry", true);
				if (gameObject.tag == "char1" || gameObject.tag == "char2") {
					AudioSource.PlayClipAtPoint (GameScript.SadSndGirl, new Vector3 (0f, 0f, -10f));
				} else {
					AudioSource.PlayClipAtPoint (GameScript.SadSnd, new Vector3 (0f, 0f, -10f));
				}
				State = "SadFacingAnim";
				GameScript.backPressed = false;
				GameScript.closePressed = false;
			}
			if (GameScript.wholeState == "GotoGivePacket") {
				// Only the customer whose tag equals custTag reacts. It jumps to the counter spot
				// and the dress icon is swapped for the bag sprite. Destroying the tables collider
				// removes that component for good.
				if (GameScript.closePressed == true && GameScript.custTag == gameObject.tag && GameScript.wholeState == "GotoGivePacket") {
					booltoFalse ();
					anim.SetBool ("Idle", true);
					transform.position = HappyStore [0].transform.position;
					popups.transform.position = new Vector2 (transform.position.x - 1f, transform.position.y + 3f);
					dress.GetComponent<SpriteRenderer> ().sprite = GameScript.CustBagSprite;
					dress.transform.position = new Vector2 (transform.position.x - 1f, transform.position.y + 3f);
					dress.transform.localScale = new Vector2 (0.2f, 0.2f);
					GameScript.CustBag.SetActive (true);
					Destroy (GameScript.tables.GetComponent<BoxCollider2D> ());
					GameScript.mainState = "GameStage";
					GameScript.CustState = "Nill";
					State = "ChangedthePositionOnCounter";
					GameScript.closePressed = false;
				}
			}
			else if (GameScript.closePressed == true && State == "Clicked") {
				anim.SetBool ("Idle", true);
				State = "ReachedDressPlace";
				GameScript.closePressed = false;
				GameScript.backPressed = false;
			}
			// When the bag is handed over, the price is captured from calculatescore, the main
			// scene is hidden and the cash counter is started.
			if (GameScript.wholeState == "GotoGivePacket" && GameScript.CustState == "GettBag" && GameScript.custTag == gameObject.tag) {
				price = GameScript.calculatescore;
				State = "ChangedToCounter";
				if (PosNum == 0) {
					GameScript.DressBox1.GetComponent<BoxCollider2D> ().enabled = true;
				}
				GameScript.mainState = "OtherState";
				GameScript.CustState = "ChangedToCounter";
				GameScript.wholeState = "GotoCashCounter";
				GameScript.MainGameObjects.SetActive (false);
				GameScript.CashCounterScene.SetActive (true);
				CashCounterScript.CashCounterStart ();
			}
			// On return from the cash counter, the score is added, the shared state is reset and
			// the walk to the exit starts.
			if (GameScript.wholeState == "FromCashCounter" && GameScript.custTag == gameObject.tag) {
				Destroy (popups);
				Destroy (dress);
				booltoFalse ();
				GameSettings.score += GameScript.calculatescore;
				AudioSource.PlayClipAtPoint (GameScript.HappyGoing, new Vector3(0f,0f,-10f));
				State = "HappyGoing";
				GameScript.CustState = "nill";
				// Clearing custTag means no customer matches the tag checks above until the next
				// selection sets it.
				GameScript.custTag = string.Empty;
				Destroy (GameScript.CustInSelection);
				GameScript.mainState = "GameStage";
				GameScript.wholeState = "CustomerScene";
				EndObjPos = HappyStore[1].transform.position;
				MoveActions (transform.position, EndObjPos);
				GameScript.calculatescore = 0;
				GettingPos.doorscript.doorOpen ();
				Move = true;
			}
		}

		// Every customer sets its own collider every frame, so none can be tapped during the cash
		// counter screen.
		if (GameScript.wholeState == "GotoCashCounter") {
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		}
		else {
			gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		}
		// Per-frame steps of 0.01 (not scaled by time): the bubble grows from 0.4 until it passes
		// 0.6, about 21 frames, shrinks back to 0.4, and then the scales are reset and the pulse
		// stops.
		if (State == "Calling") {
			if (checkdir == 1) {
				popups.transform.localScale = new Vector2 (popups.transform.localScale.x + 0.01f, popups.transform.localScale.y + 0.01f);
				dress.transform.localScale = new Vector2 (dress.transform.localScale.x + 0.01f, dress.transform.localScale.y + 0.01f);
				if (popups.transform.localScale.x > 0.6) {
					checkdir = 2;
				}
			}
			if (checkdir == 2) {
				popups.transform.localScale = new Vector2 (popups.transform.localScale.x - 0.01f, popups.transform.localScale.y - 0.01f);
				dress.transform.localScale = new Vector2 (dress.transform.localScale.x - 0.01f, dress.transform.localScale.y - 0.01f);
				if (popups.transform.localScale.x <= 0.4) {
					popups.transform.localScale = new Vector2 (0.4f, 0.4f);
					dress.transform.localScale = new Vector2 (0.6f, 0.6f);
					checkdir = 0;
				}
			}
		}
	}

	/// <summary>
	/// Shows idle, then calls GoingBack after one second.
	/// </summary>
	public void showAfterCry() {
		booltoFalse ();
		anim.SetBool ("Cry", false);
		anim.SetBool ("Idle", true);
		anim.SetBool ("Idle1", false);
		Invoke ("GoingBack", 1f);
	}

	/// <summary>
	/// Starts the sad walk on the segment prepared by the back press. It increments the indices the
	/// same way Start does, so the first arrival test sees StartPos 1.
	/// </summary>
	public void GoingBack() {
		gameObject.GetComponent<SpriteRenderer> ().sortingLayerName = "middleBg";
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 10;
		if (PosNum == 0) {
			GameScript.DressBox1.GetComponent<BoxCollider2D> ().enabled = true;
		}
		State = "SadGoing";
		MoveActions (transform.position, EndObjPos);
		StartPos++;
		EndPos++;
		Move = true;
	}

	/// <summary>
	/// Public entry that opens dress selection for this customer.
	/// </summary>
	public void showAfterCall() {
		AfterClicked ();
	}

	/// <summary>
	/// Builds the bubble and dress icon as new GameObjects on the customer's sorting layer; orders
	/// 50 and 51 keep the icon above the bubble.
	/// </summary>
	void ShowingPopups() {
		if (gameObject.tag == "char1" || gameObject.tag == "char2") {
			AudioSource.PlayClipAtPoint (GameScript.PopSndGirl, new Vector3(0f,0f,-10f));
		}  else {
			AudioSource.PlayClipAtPoint (GameScript.PopupSnd, new Vector3(0f,0f,-10f));
		}

		checkdir = 0;
		localx = transform.localScale.x;
		localy = transform.localScale.y;
		popups = new GameObject ();
		popups.transform.position = new Vector2 (transform.position.x - 1.5f, transform.position.y + 3f);
		popups.transform.localScale = new Vector2 (0.4f, 0.4f);
		SpriteRenderer pop = popups.AddComponent<SpriteRenderer> ();
		pop.sprite = GameScript.Popup;
		pop.color = new Color32 (231, 53, 100, 255);
		pop.sortingLayerName = gameObject.GetComponent<SpriteRenderer> ().sortingLayerName;
		pop.sortingOrder = 50;

		dress = new GameObject ();
		dress.transform.position = new Vector2 (transform.position.x - 1.6f, transform.position.y + 3.2f);
		dress.transform.localScale = new Vector2 (0.6f, 0.6f);
		SpriteRenderer dres = dress.AddComponent<SpriteRenderer> ();

		// The drawn type is removed, so waiting customers ask for different types while the list
		// lasts. On an empty list Random.Range returns 0 and the index throws.
		int val = Random.Range (0, GameScript.dressTypeToSelect.Count);
		dresstype = GameScript.dressTypeToSelect[val];
		GameScript.dressTypeToSelect.RemoveAt (val);

		// Types 1-4 map to Dress1-Dress4 with pattern 0-5. Any other type leaves the icon without
		// a sprite and dressCnt unchanged.
		if (dresstype == 1) {
			dressPattern = Random.Range (0, 6);
			dres.sprite = GameScript.Dress1 [dressPattern];
			dressCnt = GameScript.Dress1 [dressPattern];
		}
		if (dresstype == 2) {
			dressPattern = Random.Range (0, 6);
			dres.sprite = GameScript.Dress2 [dressPattern];
			dressCnt = GameScript.Dress2 [dressPattern];
		}
		if (dresstype == 3) {
			dressPattern = Random.Range (0, 6);
			dres.sprite = GameScript.Dress3 [dressPattern];
			dressCnt = GameScript.Dress3 [dressPattern];
		}
		if (dresstype == 4) {
			dressPattern = Random.Range (0, 6);
			dres.sprite = GameScript.Dress4 [dressPattern];
			dressCnt = GameScript.Dress4 [dressPattern];
		}
		dres.sortingLayerName = gameObject.GetComponent<SpriteRenderer> ().sortingLayerName;
		dres.sortingOrder = 51;
	}

	/// <summary>
	/// Reacts only in CustomerScene while unpaused, and only for a customer that is waiting.
	/// </summary>
	void OnMouseDown() {
		if (GameScript.wholeState == "CustomerScene" && GameScript.Paused == false) {
			if (State == "ReachedDressPlace" || State == "ChangingIdle") {
				if (gameObject.tag == "char1" || gameObject.tag == "char2") {
					AudioSource.PlayClipAtPoint (GameScript.CallSoundGirl, new Vector3(0f,0f,-10f));
				}  else {
					AudioSource.PlayClipAtPoint (GameScript.CallSoundBoy, new Vector3(0f,0f,-10f));
				}
				// On Android a ready interstitial is shown first; otherwise a ready Unity Ads ad
				// is shown.
				if (Application.platform == RuntimePlatform.Android) {
					if (admob.Admob.Instance().isInterstitialReady()) {
						admob.Admob.Instance().showInterstitial();
					}
					else if (Advertisement.IsReady()) {
						Advertisement.Show();
					}
				}
				// Starts the bubble pulse. ClickState also blocks taps on other customers, since
				// they require CustomerScene.
				checkdir = 1;
				GameScript.mainState = "SelectState";
				GameScript.wholeState = "ClickState";
				anim.SetBool ("Idle", false);
				anim.SetBool ("Idle1", false);
				anim.SetBool ("Call", true);
				State = "Calling";
			}
		}
	}
	/// <summary>
	/// Resets the pulse and scale, then opens the selection panel for this customer's dress type;
	/// dresstype - 1 maps types 1-4 to panels 0-3.
	/// </summary>
	void AfterClicked() {
		popups.SetActive (true);
		dress.SetActive (true);
		popups.transform.localScale = new Vector2 (0.4f, 0.4f);
		dress.transform.localScale = new Vector2 (0.6f, 0.6f);
		checkdir = 0;
		transform.localScale = new Vector2(localx, localy);
		anim.SetBool ("Call", false);
		anim.SetBool ("Idle", true);
		GameScript.calculatescore = 0;
		GameScript.dressselection.SetActive (true);
		GameScript.shade.SetActive (true);
		GameScript.dressselectionPatterns [dresstype - 1].SetActive (true);
		GameScript.dresstype = dresstype;
		// A tag from char1 to char4 picks the large copy SingleChar[0] to [3]; any other tag
		// leaves CustInSelection as it was.
		if (gameObject.tag == "char1") {
			GameScript.CustInSelection = Instantiate (GettingPos.SingleChar [0]);
			GameScript.custTag = "char1";
		}
		if (gameObject.tag == "char2") {
			GameScript.CustInSelection = Instantiate (GettingPos.SingleChar [1]);
			GameScript.custTag = "char2";
		}
		if (gameObject.tag == "char3") {
			GameScript.CustInSelection = Instantiate (GettingPos.SingleChar [2]);
			GameScript.custTag = "char3";
		}
		if (gameObject.tag == "char4") {
			GameScript.CustInSelection = Instantiate (GettingPos.SingleChar [3]);
			GameScript.custTag = "char4";
		}
		GameScript.CustInSelection.transform.position = new Vector2 (6f, -2f);
		GameScript.CustInSelection.transform.localScale = new Vector2 (2f, 2f);
		GameScript.CustInSelection.GetComponent<SpriteRenderer> ().sortingLayerName = "UpBg";
		GameScript.CustInSelection.GetComponent<SpriteRenderer> ().sortingOrder = 520;

		GameScript.CustInPopup = new GameObject ();
		GameScript.CustInPopup.transform.position = new Vector2 (4.5f, 4.49f);
		SpriteRenderer popCust = GameScript.CustInPopup.AddComponent<SpriteRenderer> ();
		popCust.sprite = GameScript.Popup;
		popCust.color = new Color32 (231, 53, 100, 255);
		popCust.sortingLayerName = "UpBg";
		popCust.sortingOrder = 521;

		GameScript.CustInDress = new GameObject ();
		GameScript.CustInDress.transform.position = new Vector2 (4.2f, 4.7f);
		GameScript.CustInDress.transform.localScale = new Vector2 (1.3f, 1.3f);
		SpriteRenderer dressCust = GameScript.CustInDress.AddComponent<SpriteRenderer> ();
		dressCust.sortingLayerName = "UpBg";
		dressCust.sortingOrder = 522;
		if (dresstype == 1) {
			dressCust.sprite = GameScript.Dress1 [dressPattern];
		}
		if (dresstype == 2) {
			dressCust.sprite = GameScript.Dress2 [dressPattern];
		}
		if (dresstype == 3) {
			dressCust.sprite = GameScript.Dress3 [dressPattern];
		}
		if (dresstype == 4) {
			dressCust.sprite = GameScript.Dress4 [dressPattern];
		}

		// Stored one-based, so pattern 2 becomes checkDressNum 3.
		GameScript.checkDressNum = dressPattern + 1;
		GameScript.lengths = Myindex;
		Move = false;
		GameScript.mainState = "OtherState";
		GameScript.wholeState = "DressSelection";
		State = "Clicked";
	}

	/// <summary>
	/// Only ReachedDressPlace acts: it schedules the fidget and moves to ChangingIdle, so Update
	/// does not schedule it again every frame.
	/// </summary>
	void ShowingIdleChange() {
		switch (State) {
		case "ReachedDressPlace":
			Invoke ("Idlechange", 20f);
			State = "ChangingIdle";
			break;
		}
	}

	/// <summary>
	/// Each step checks that State is still ChangingIdle, so a tap in between cancels the 20-second
	/// idle/Idle1 cycle.
	/// </summary>
	void Idlechange() {
		if (State == "ChangingIdle") {
			anim.SetBool ("Idle", false);
			anim.SetBool ("Idle1", true);
			Invoke ("ChangeBacktoIdle", 20f);
		}
	}

	void ChangeBacktoIdle() {
		if (State == "ChangingIdle") {
			anim.SetBool ("Idle1", false);
			anim.SetBool ("Idle", true);
			State = "ReachedDressPlace";
		}
	}

	/// <summary>
	/// Picks a walk animation from the segment's direction. Any rightward move or zero move gets a
	/// right walk. Leftward moves, and straight-down moves, get a left walk. A straight-up move
	/// gets back. Sad and happy states use their own variants.
	/// </summary>
	void MoveActions(Vector3 custPos, Vector3 dirPos) {
		if (custPos.x < dirPos.x) {
			if (custPos.y < dirPos.y || custPos.y > dirPos.y) {
				booltoFalse ();
				if (State == "SadGoing") {
					anim.SetBool ("RightSadWalk", true);
				} else {
					anim.SetBool ("RightWalk", true);
				}
			}
		}
		if (custPos.x > dirPos.x && custPos.y == dirPos.y ) {
			booltoFalse ();
			if (State == "SadGoing") {
				anim.SetBool ("LeftSadWalk", true);
			} else if (State == "HappyGoing") {
				anim.SetBool ("LeftHappyWalk", true);
			} else {
				anim.SetBool ("LeftWalk", true);
			}
		} else  {
			if (custPos.x > dirPos.x) {
				if (custPos.y > dirPos.y || custPos.y < dirPos.y) {
					booltoFalse ();
					if (State == "SadGoing") {
						anim.SetBool ("LeftSadWalk", true);
					} else if (State == "HappyGoing") {
						anim.SetBool ("LeftHappyWalk", true);
					} else {
						anim.SetBool ("LeftWalk", true);
					}
				}
			} else if (custPos.x == dirPos.x && custPos.y < dirPos.y) {
				booltoFalse ();
				anim.SetBool ("back", true);
			} else if (custPos.x == dirPos.x && custPos.y > dirPos.y) {
				booltoFalse ();
				if (State == "SadGoing") {
					anim.SetBool ("LeftSadWalk", true);
				} else if (State == "HappyGoing") {
					anim.SetBool ("LeftHappyWalk", true);
				} else {
					anim.SetBool ("LeftWalk", true);
				}
			} else {
				booltoFalse ();
				if (State == "SadGoing") {
					anim.SetBool ("RightSadWalk", true);
				} else {
					anim.SetBool ("RightWalk", true);
				}
			}
		} 
	}
}
