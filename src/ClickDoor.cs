/*
 * Runs the door sequence. A tap in Dooropened shows a large door image sliding toward (0, 1),
 * hides it after 4 s and opens the door. Two seconds later it sets wholeState to CustomerAdding,
 * which CheckingCharPos answers by spawning a customer. doorOpen and doorClose only toggle the
 * animator bool for other scripts.
 */
using UnityEngine;

public class ClickDoor : MonoBehaviour {
	Animator anim;
	DragVacum vaccumScript;
	public GameObject Doorbigimage;
	public GameManager GameScript;
	 HeroInGameScene HerodressupInGamescene;
	void Start () {
		anim = GetComponent<Animator> ();
		vaccumScript = GameObject.Find ("vaccum").GetComponent<DragVacum> ();
		GameScript = GameObject.Find ("World").GetComponent<GameManager> ();
		HerodressupInGamescene = GameObject.Find ("World").GetComponent<HeroInGameScene> ();
	}

	void OnMouseDown () {
		if (GameScript.wholeState == "Dooropened") {
			vaccumScript.DoorHand.SetActive (false);
			Doorbigimage.SetActive (true);
			AudioSource.PlayClipAtPoint (GameScript.ClickMainSnd1, new Vector3(0f,0f,-10f));
			GameScript.DoorImage.GetComponent<SpriteRenderer> ().sprite = GameScript.closedDoor;
			Invoke ("OpeningDoor", 4f);
			// Leaving Dooropened means further taps do nothing.
			GameScript.wholeState = "DoorImage";
		}
	}
	public void OpeningDoor() {
		Doorbigimage.SetActive (false);
		anim.SetBool ("anim", true);
		Invoke ("AddingCust", 2f);
	}

	public void doorOpen () {
		anim.SetBool ("anim", true);
	}

	public void doorClose() {
		anim.SetBool ("anim", false);
	}

	void AddingCust() {
		GameScript.wholeState = "CustomerAdding";
		GameScript.openingdoor = true;
		HerodressupInGamescene.HerodressChange ();
	}
	void Update () {
		if (Doorbigimage.activeSelf == true) {
			// Slides the image at 10 units per second while it is shown.
			Doorbigimage.transform.position = Vector2.MoveTowards (Doorbigimage.transform.position, new Vector2 (0, 1f), 10f * Time.deltaTime);
		}
	}
}
