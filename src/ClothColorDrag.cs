/*
 * Drives the fabric-preparation steps through the shared GameScript.fabricPos value: color
 * swatches can be dragged onto the cloth while it is 1 or 2, the measuring tape while it is 2, and
 * the scissor while it is 4. Trigger hits on objects tagged "cloth1" or "cloth" advance the step,
 * partly through one-second Invoke delays that show the next hint animation on FabricSceneHand. At
 * step 5 Update slides the cutting scissor along the path that MeasureTape.DrawLine stored, then
 * sets step 6 and shows the result box. okPress resets the step to 0 and hands over to the drawing
 * scene through MeasureScript.MainStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClothColorDrag : MonoBehaviour
{
	/// <summary>
	/// Set only between OnMouseDown and OnMouseUp; Update moves the object only while it is true.
	/// </summary>
	private bool dragging = false;
	/// <summary>
	/// Camera-to-object distance taken at press time and reused each frame, so the object keeps
	/// that depth along the pointer ray.
	/// </summary>
	private float distance ;
	/// <summary>
	/// Hold the measurement line and the scissor marker that MeasureTape creates, replaces and
	/// destroys through this component.
	/// </summary>
	public GameObject myLine;
	public GameObject myLine1;
	GameManager GameScript;
	MeasureTape MeasureScript;
	/// <summary>
	/// Captured on enable; OnMouseUp snaps the object back here, so a drag that triggers nothing
	/// leaves it where it started.
	/// </summary>
	Vector3 Pos;

	void Awake()
	{
		GameScript = GameObject.Find("World").GetComponent<GameManager>();
		MeasureScript = GameScript.tape.GetComponent<MeasureTape> ();
	}

	void OnEnable()
	{
		GameScript.MainCashBox.rectTransform.anchoredPosition = new Vector2 (757, 348);
		GameScript.ScissorForMeasureCut.SetActive (false);
		dragging = false;
		GameScript.Clothlength.SetActive (true);
		GameScript.FabricSceneHand.SetActive (true);
		GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("dragCloth",true);
		GameScript.Clothlength.GetComponent<Text> ().text = "Length: " + GameScript.lengths;
		Pos = gameObject.transform.position;
		// Every enable restarts the sequence at the color-choice step.
		GameScript.fabricPos = 1;
	}

	void OnMouseDown()
	{
		// The held object is drawn on "DragLayers" and put back on "UpBg" on release.
		gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "DragLayers";

		GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("idle", true);
		GameScript.FabricSceneHand.SetActive (false);

		AudioSource.PlayClipAtPoint (GameScript.ClickSnd, new Vector3(0,0,-10));
		distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		dragging = true;
	}
	void OnMouseUp()
	{

		gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";

		dragging = false;
		transform.position = Pos;
	}

	void Update()
	{
		if (dragging)
		{
			GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("idle", true);
			GameScript.FabricSceneHand.SetActive (false);

			// The tape follows the pointer only at step 2 and the scissor only at step 4; at other
			// steps these tags fall through to the color check below and stay put.
			if ((gameObject.tag == "measuretape" && GameScript.fabricPos == 2)||(gameObject.tag == "scissorcolorselect" && GameScript.fabricPos == 4)) 
			{
				
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Vector3 rayPoint = ray.GetPoint(distance);
				transform.position = rayPoint;
			} 
			else 
			{
				if (GameScript.fabricPos == 1 || GameScript.fabricPos == 2)
				{
					// Only the twelve color tags can be dragged here, and only at steps 1 and 2.
					if (gameObject.tag == "color1" || gameObject.tag == "color2" || gameObject.tag == "color3" || gameObject.tag == "color4" || gameObject.tag == "color5" || gameObject.tag == "color6" || gameObject.tag == "color7" || gameObject.tag == "color8" || gameObject.tag == "color9"  || gameObject.tag == "color10" || gameObject.tag == "color11" || gameObject.tag == "color12" ) 
					{
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						Vector3 rayPoint = ray.GetPoint (distance);
						transform.position = rayPoint;
					}
				}
			}

		}


		if (GameScript.fabricPos == 5) 
		{
			// Moves at 0.1 world units per second; MoveTowards returns the target exactly once it
			// is within one step, so the equality test below does become true.
			GameScript.ScissorForMeasureCut.transform.position = Vector3.MoveTowards (GameScript.ScissorForMeasureCut.transform.position, GameScript.ScissoreToCutMeasureEnd, 0.1f * Time.deltaTime);
			if (GameScript.ScissorForMeasureCut.transform.position == GameScript.ScissoreToCutMeasureEnd) 
			{
				MeasureScript.destroylines ();
				GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("idle", true);
				GameScript.FabricSceneHand.SetActive (false);

				GameScript.MainSceneparticle.Play ();
				GameScript.MainSceneparticleObj.SetActive (true);
				GameScript.ScissorForMeasureCut.SetActive (false);
				AudioSource.PlayClipAtPoint (GameScript.WonSnd, new Vector3(0,0,-10));
				Invoke ("boxVisible", 1.5f);
				// Setting step 6 at once keeps this block from running again while boxVisible
				// waits 1.5 seconds.
				GameScript.fabricPos = 6;
			}
		}
	}

	/// <summary>
	/// Shows the required length beside the currentLength that the last DrawLine stored, for
	/// example "Required : 5" and "Current : 7".
	/// </summary>
	void boxVisible()
	{
		GameScript.box1.SetActive (true);
		MeasureScript.destroylines ();
		GameObject ob = GameScript.box1.transform.GetChild (0).gameObject;
		ob.GetComponent<Text> ().text = "Required : " + GameScript.lengths;
		GameObject ob1 = GameScript.box1.transform.GetChild (1).gameObject;
		ob1.GetComponent<Text> ().text = "Current : " + GameScript.currentLength;
	}

	public void okPress()
	{
		GameScript.fabricPos = 0;
		for (int i = 0; i < GameScript.designCloths.Length; i++) 
		{
			GameScript.designCloths [i].SetActive (false);
		}
		// The first design cloth's tint is reset to white so the next color choice starts from an
		// untinted sprite.
		GameScript.designCloths [0].GetComponent<SpriteRenderer> ().color = new Color32 (255, 255, 255, 255);
		GameScript.designCloths [0].SetActive (false);
		GameScript.CanvasDressSelect.SetActive (false);
		GameScript.wholeState = "GotoChalkState";

		GameScript.ColorCutSelection.SetActive (false);
		GameScript.box1.SetActive (false);
		GameScript.Clothlength.SetActive (false);
		MeasureScript.MainStart ();
		GameScript.DrawingScene.SetActive (true);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// A tape hit at step 2 moves to step 10, a value no branch in this class acts on, so hits
		// and drags do nothing until checkwithThirdOption sets step 3 a second later.
		if (gameObject.tag == "measuretape" && GameScript.fabricPos == 2) 
		{
			if (other.gameObject.tag == "cloth1"|| other.gameObject.tag == "cloth") 
			{
				GameScript.MainSceneparticle.Play ();
				GameScript.MainSceneparticleObj.SetActive (true);
				GameScript.CanvasDressSelect.SetActive (true);
				Invoke ("checkwithThirdOption", 1);
				GameScript.fabricPos = 10;
			}
		} 
		else 
		{
			if (gameObject.tag == "scissorcolorselect" && GameScript.fabricPos == 4) 
			{
				if (other.gameObject.tag == "cloth1"|| other.gameObject.tag == "cloth") 
				{
					GameScript.MeasureItems.SetActive (false);
					GameScript.ScissorForMeasureCut.SetActive (true);
					// Start and end of the cut path are both forced to z -2, so the scissor moves
					// in one plane in front of the cloth.
					GameScript.ScissoreToCutMeasureStart.z = -2f;
					GameScript.ScissorForMeasureCut.transform.position = new Vector3(GameScript.ScissorForMeasureCut.transform.position.x, GameScript.ScissorForMeasureCut.transform.position.y, -2f);
					GameScript.ScissoreToCutMeasureEnd.z = -2f;
					GameScript.ScissorForMeasureCut.transform.position = GameScript.ScissoreToCutMeasureStart;
					// Step 5 hands control to Update, which moves the scissor each frame.
					GameScript.fabricPos = 5;
				}
			}
			else 
			{
				if (GameScript.fabricPos == 1 || GameScript.fabricPos == 2)
				{
					if (other.gameObject.tag == "cloth1") 
					{
						for (int i = 0; i < GameScript.designCloths.Length; i++) 
						{
							GameScript.designCloths [i].SetActive (false);
						}
						// The tag is passed to ColorNames before clothColor is read below.
						GameScript.ColorNames (gameObject.tag);

						// Colors 1 to 6 tint designCloths[0]; colors 7 to 12 show otherCloth
						// instead and place the particles at designCloths[1].
						if (gameObject.tag == "color1" || gameObject.tag == "color2" || gameObject.tag == "color3" || gameObject.tag == "color4" || gameObject.tag == "color5" || gameObject.tag == "color6") 
						{
							GameScript.designCloths [0].SetActive (true);
							GameScript.designCloths [0].GetComponent<SpriteRenderer> ().color = GameScript.clothColor;
							GameScript.MainSceneparticleObj.transform.position = GameScript.designCloths[0].transform.position;
							Invoke ("checkwithSecondOption", 1);
							// Step 0 blocks further color drops until checkwithSecondOption sets
							// step 2 a second later.
							GameScript.fabricPos = 0;
						} 
						else
						{
							GameScript.designCloths [0].SetActive (false);
							GameScript.otherCloth.SetActive (true);
							GameScript.MainSceneparticleObj.transform.position = GameScript.designCloths[1].transform.position;
							Invoke ("checkwithSecondOption", 1);
							GameScript.fabricPos = 0;
						}
						GameScript.MainSceneparticle.Play ();
						GameScript.MainSceneparticleObj.SetActive (true);
					}
				}
			}
		}

	}
	/// <summary>
	/// Step 2 enables the tape drag and still allows further color changes.
	/// </summary>
	void checkwithSecondOption()
	{
		GameScript.FabricSceneHand.SetActive (true);
		GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("dragbutton",true);
		GameScript.fabricPos = 2;
	}
	/// <summary>
	/// Step 3 lasts until MeasureTape draws a line at least as long as GameScript.lengths, which
	/// sets step 4.
	/// </summary>
	void checkwithThirdOption()
	{
		GameScript.FabricSceneHand.SetActive (true);
		GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("measuretape",true);
		GameScript.fabricPos = 3;
	}

	void checkwithFourthOption()
	{
		GameScript.FabricSceneHand.SetActive (true);
		GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("dragscissor",true);
		GameScript.fabricPos = 4;
	}

}
