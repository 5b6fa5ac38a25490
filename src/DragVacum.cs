/*
 * Lets the player drag this object with the pointer. While it is held, it follows the pointer 2.5
 * units higher and pulls nearby active objects from object1 toward a point below it, hiding and
 * counting each one that arrives. On release it snaps back to where it started. The first grab
 * moves the shared GameManager's wholeState from "Started" to "CaptureWaste". After the eleventh
 * capture it plays the win effects, and one second later gotoDoor sets "Dooropened".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DragVacum : MonoBehaviour {
	private float distance;
	private Vector3 Pos;
	private bool dragging;
	public GameObject[] object1;
	public GameObject collideOb;
	public ParticleSystem particles,mainparticles;
	public GameObject particlesSys,mainobparticle;
	public GameObject Hand,DoorHand,DoorImage,VacumHeat;
	public GameManager GameScript;
	private Animator anim;
	/// <summary>
	/// Number of objects captured so far; it is forced to 12 once the eleventh capture ends the
	/// task, and 12 then blocks further drags and the hint hand.
	/// </summary>
	private float counts;

	
	void Start () {
		VacumHeat.SetActive (false);
		
		Pos = gameObject.transform.position;
		dragging = false;
		counts = 0;
		checkposForOb ();
		anim = this.GetComponent<Animator> ();
		GameScript = GameObject.Find ("World").GetComponent<GameManager> ();
	}

	/// <summary>
	/// Keeps collideOb 0.5 right of and 1 below this object; it is called after every move, so pull
	/// distances are measured from that point.
	/// </summary>
	private void checkposForOb(){
		collideOb.transform.position = new Vector2 (gameObject.transform.position.x+0.5f, gameObject.transform.position.y -1);
	}
	
	void OnMouseDown(){
		if (counts != 12) {

			if (GameScript.wholeState == "Started") {
				Destroy (GameScript.Effect1);
				GameScript.wholeState = "CaptureWaste";
			}

			anim.SetBool ("animstart", true);
			dragging = true;
		}
	}
	
	void OnMouseUp(){
		anim.SetBool ("animstart", false);
		dragging = false;
		VacumHeat.SetActive (false);
			gameObject.transform.position = Pos;
			checkposForOb();
	}
	
	void Update () {
		if (dragging) {
			
			Hand.SetActive (false);
			
			foreach(GameObject i in object1){
				// Objects within 0.8 units move toward the point at 2 units per second and are
				// hidden once within 0.1. For example, an object 0.5 units away arrives after
				// about 0.2 seconds.
				if(Vector2.Distance(collideOb.transform.position, i.transform.position)<0.8f && i.activeSelf){
					if(Vector2.Distance(collideOb.transform.position, i.transform.position)<0.1f){
						i.SetActive(false);
						counts++;
						// The eleventh capture returns early, so the object stays at Pos instead
						// of following the pointer for this frame.
						if(counts == 11){
							mainparticles.Play();
							mainobparticle.transform.position = new Vector2(0, 0);
							AudioSource.PlayClipAtPoint(GameScript.WonSnd, new Vector3(0, 0, -10f));
							Hand.SetActive(false);
							Hand.GetComponent<Animator>().SetBool("vacum", false);
							dragging = false;
							gameObject.transform.position = Pos;
							counts =12;
							Invoke("gotoDoor",1f);
							return;
						}else{
							particles.Play();
						}
					}else{
						i.transform.position = Vector2.MoveTowards(i.transform.position, collideOb.transform.position, 2 *Time.deltaTime);
					}
					
				}
			}
		
				
				// Only x and y of the ray point are used, raised by 2.5, so the object sits above
				// the pointer.
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Vector3 rayPoint = ray.GetPoint(distance);
				gameObject.transform.position = new Vector2(rayPoint.x, rayPoint.y + 2.5f);
			VacumHeat.SetActive (true);
			AudioSource.PlayClipAtPoint(GameScript.vaccumSnd, new Vector3(0, 0, -10f));
				VacumHeat.transform.position = new Vector2(gameObject.transform.position.x + 2, gameObject.transform.position.y -1.2f);
				particlesSys.transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y -1);
				checkposForOb();
		}
		if (!dragging) {
			
			// The hint hand shows only while capture is in progress and nothing is being held.
			if(GameScript.wholeState == "CaptureWaste" && counts != 12){
				Hand.SetActive (true);
				Hand.GetComponent<Animator>().SetBool("vacum", true);
			}
		}
	}

	/// <summary>
	/// Runs one second after the last capture; disabling the collider stops the object from being
	/// grabbed again.
	/// </summary>
	private void gotoDoor(){

		DoorHand.SetActive (true);
		DoorImage.SetActive (true);
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		GameScript.wholeState = "Dooropened";
	}
}
