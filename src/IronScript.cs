/*
 * Makes one iron sprite draggable in the ironing scene and hands it to IroningMainScript once it
 * touches a wrinkle. A press moves the iron onto a drag layer and resets both irons. Update then
 * makes it follow the pointer. A trigger with an object named wrinkle1 or wrinkle2 snaps it under
 * that wrinkle, stores its position in xpos/ypos and sets cntStart1 or cntStart2 plus IronAnims,
 * so the main script animates it. These shared flags also freeze dragging while a wrinkle is being
 * ironed.
 */
using UnityEngine;
using UnityEngine.UI;

public class IronScript : MonoBehaviour {

	/// <summary>
	/// Rest position, captured in OnEnable; OnMouseUp puts the iron back here when no wrinkle was
	/// started.
	/// </summary>
	public Vector3 Pos;
	public bool dragging=false;
	/// <summary>
	/// Depth from the camera, measured at press time, so Update can turn the pointer ray into a
	/// world point at that depth.
	/// </summary>
	private float distance;
	private GameManager Gamescript;
	private IroningMainScript ironmain;
	// Use this for initialization
	void Awake () {
		// Awake runs before OnEnable on the same object, so both references are ready when
		// OnEnable uses them.
		Gamescript = GameObject.Find ("World").GetComponent<GameManager>();
		ironmain = GameObject.Find ("IroningScene").GetComponent<IroningMainScript> ();
	}

	void OnEnable () {
		Gamescript.MainCashBox.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (757,348);
		Pos = transform.position;
		ironmain.cntStart1 = false;
		ironmain.cntStart2 = false;
		gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
	}

	void OnMouseDown(){
		if ( !ironmain.Finished && !ironmain.IronAnims) {
			// Uses || where OnMouseUp and Update use &&, so a press is accepted unless both
			// wrinkles are mid-animation.
			if (!ironmain.cntStart1 || !ironmain.cntStart2) {
				AudioSource.PlayClipAtPoint (Gamescript.ClickSnd, transform.position);
				// Clears both timers so the next ironing pass counts up from zero again.
				ironmain.count1 = 0;
				ironmain.count2 = 0;
				ironmain.iron1.transform.position = new Vector2 (6.9f, -1.8f);
				ironmain.iron2.transform.position = new Vector2 (6.85f, 1.7f);
				ironmain.iron1.transform.localScale = new Vector2 (0.5f, 0.5f);
				ironmain.iron2.transform.localScale = new Vector2 (0.5f, 0.5f);
				distance = Vector3.Distance (transform.position, Camera.main.transform.position);
				dragging = true;
				ironmain.irons = gameObject;
				ironmain.IronHand.SetActive(false);
				ironmain.IronHand.GetComponent<Animator>().SetBool("IronHandAnim",false);
				// Raises the iron above the clothes while it is held; OnMouseUp and OnEnable put
				// it back on UpBg.
				gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "DragLayers";
			}
		}
	}
	void OnMouseUp(){
		if ( !ironmain.Finished) {
			// Drops back home only when neither wrinkle is running; after a snap the iron stays
			// where the trigger placed it.
			if (!ironmain.cntStart1 && !ironmain.cntStart2) {
				dragging = false;
				transform.position = Pos;
				ironmain.particleObj.SetActive (false);
				ironmain.iron1.transform.position = new Vector2 (6.9f, -1.8f);
				ironmain.iron2.transform.position = new Vector2 (6.85f, 1.7f);
				ironmain.iron1.transform.localScale = new Vector2 (0.5f, 0.5f);
				ironmain.iron2.transform.localScale = new Vector2 (0.5f, 0.5f);
				ironmain.IronHand.SetActive(true);
				ironmain.IronHand.GetComponent<Animator>().SetBool("IronHandAnim",true);
				gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
				
			}
			ironmain.irons = gameObject;
		}
	}

	void Update () {
		if (!ironmain.IronAnims && !ironmain.Finished) {
			if (!ironmain.cntStart1 && !ironmain.cntStart2) {
				if (dragging) {
					
					Ray rayPoint = Camera.main.ScreenPointToRay (Input.mousePosition);
					Vector3 rayPos = rayPoint.GetPoint (distance);
					// The offset puts the iron up and to the left of the pointer, e.g. a pointer
					// at (2, 0) places it at (1, 1.5).
					transform.position = new Vector2 (rayPos.x - 1.0f, rayPos.y + 1.5f);
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		// Accepted only while no other wrinkle animation runs, so one iron cannot start two
		// wrinkles at once.
		if (col.gameObject.name == "wrinkle1"  && !ironmain.cntStart1 && !ironmain.IronAnims) {

			// iron1 sits 1.0 below the wrinkle and any other iron sits 0.5 below, so each sprite
			// lines up with the wrinkle's position.
			if (ironmain.iron1 == gameObject) {
				transform.position = new Vector2 (col.gameObject.transform.position.x, col.gameObject.transform.position.y - 1.0f);
			}
			else{
				transform.position = new Vector2 (col.gameObject.transform.position.x, col.gameObject.transform.position.y - 0.5f);
			}
			// These become the start point that IroningMainScript.Update moves the iron from;
			// front = true makes it move up first.
			ironmain.ypos = transform.position.y;
			ironmain.xpos = transform.position.x;
			ironmain.back = false;
			ironmain.front = true;
			ironmain.irons = gameObject;
			dragging = false;

			ironmain.particleObj.SetActive (true);
			ironmain.particleObj.transform.position = gameObject.transform.position;
			// Setting IronAnims here also blocks Update and OnMouseDown until the main script
			// clears it at the end of the pass.
			ironmain.cntStart1 = true;
			ironmain.IronAnims = true;
		}
		// Same steps as wrinkle1, but it drives cntStart2 and so count2 and child 1 in the main
		// script.
		if (col.gameObject.name == "wrinkle2"  && !ironmain.cntStart2 && !ironmain.IronAnims) {			
			if (ironmain.iron1 == gameObject) {
				transform.position = new Vector2 (col.gameObject.transform.position.x, col.gameObject.transform.position.y - 1.0f);
			}
			else{
				transform.position = new Vector2 (col.gameObject.transform.position.x, col.gameObject.transform.position.y - 0.5f);
			}
			ironmain.ypos = transform.position.y;
			ironmain.xpos = transform.position.x;
			ironmain.back = false;
			ironmain.front = true;
			ironmain.irons = gameObject;
			dragging = false;

			ironmain.particleObj.SetActive (true);
			ironmain.particleObj.transform.position = gameObject.transform.position;
			ironmain.cntStart2 = true;
			ironmain.IronAnims = true;
		}
	}
}
