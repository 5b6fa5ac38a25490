/*
 * Tap feedback for scene props: moves a shared particle system above the tapped object, plays a
 * break sound in the listed game states, and holds the animplay bool while pressed. Objects tagged
 * table get particles and sound but no animator, so each anim use is guarded by the same tag
 * check.
 */
using UnityEngine;

public class ClickAnim : MonoBehaviour {
	Animator anim;
	public ParticleSystem particles;
	public GameObject particlesSys;
	GameManager game;
	private GameObject particl;
	void Start () {
		game = GameObject.Find ("World").GetComponent<GameManager> ();
		if (gameObject.tag == "table") {
			return;
		}
		else {
		anim = GetComponent<Animator> ();
		}
	}

	void OnMouseDown () {
		if (gameObject.tag == "others") {
			// The particles sit 1.5 units above objects tagged others and 2 units above the rest.
			particlesSys.transform.position = new Vector2 (transform.position.x, transform.position.y + 1.5f);	
		} else {
			particlesSys.transform.position = new Vector2 (transform.position.x, transform.position.y + 2f);	
		}
		if (game.wholeState == "CustomerScene" || game.wholeState == "Started" || game.wholeState == "CaptureWaste" || game.wholeState == "Dooropened" || game.wholeState == "DoorImage" || game.wholeState == "CustomerAdding") {
			AudioSource.PlayClipAtPoint (game.ClickBreakSnd, new Vector3(0f,0f,-10f));
		}
		particles.Play ();
		if (gameObject.tag == "table") {
			return;
		}
		else {
			anim.SetBool ("animplay", true);
		}
	}
	void OnMouseUp () {
		if (gameObject.tag == "table") {
			return;}
		else {
			anim.SetBool ("animplay", false);
		}
	}
}
