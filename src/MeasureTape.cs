/*
 * Turns the horizontal position of the measuring tape into a length from 1 to 10 and draws a
 * matching line across the cloth. Moves keeps the tape on its row, maps its x to a band, and calls
 * DrawLine with that band's pair of DrawPoint markers. DrawLine stores the line ends as the
 * scissor path in GameScript, records currentLength, and sets fabricPos to 4 once the length
 * reaches GameScript.lengths, or to 3 below it. The line and scissor marker live in the
 * ClothColorDrag fields of the object named "measuretape", and destroylines removes both.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeasureTape : MonoBehaviour {


	/// <summary>
	/// Template only; DrawLine makes a new instance for each line so its color can change without
	/// touching this asset.
	/// </summary>
	public Material material;
	private bool dragging = false;
	private float distance; 
	/// <summary>
	/// Twenty markers used in pairs: elements 2k-2 and 2k-1 bound the line for length k.
	/// </summary>
	public Image[] DrawPoint;
	RectTransform me ;
	int widths;
	float Pos;
	float Pos1;
	public Sprite scissor;
	public int[] intval;
	public int counts;
	public int counts1;
	GameObject myLine;
	GameObject myLine1;
	ClothColorDrag colorDragScript;
	GameManager GameScript;
	void Awake()
	{
		GameScript = GameObject.Find("World").GetComponent<GameManager>();
		// The line objects are kept on that component, so ClothColorDrag and this class share
		// them.
		colorDragScript = GameObject.Find("measuretape").GetComponent<ClothColorDrag>();
	}

	void OnEnable () 
	{
		// -6.4 is the rest position, left of the first band at -4.3, so no line exists until the
		// tape is moved right.
		transform.position = new Vector3(-6.4f,transform.position.y,transform.position.z);
		Pos = transform.position.x;
		counts = 0;
		counts1 = 10;
	}
	/// <summary>
	/// Called from ClothColorDrag.okPress; reopens the measuring items, hides the cut scissor and
	/// result box, and returns the tape to rest with no lines.
	/// </summary>
	public void MainStart () 
	{

		GameScript.MeasureItems.SetActive (true);
		GameScript.ScissorForMeasureCut.SetActive (false);
		GameScript.box1.SetActive (false);
		transform.position = new Vector3(-6.4f,transform.position.y,transform.position.z);
		destroylines ();
	}

	
	void DrawLine(Vector3 start, Vector3 end,int len)
	{
		// These ends become the path ClothColorDrag.Update moves the scissor along at step 5.
		GameScript.ScissoreToCutMeasureStart = start;
		GameScript.ScissoreToCutMeasureEnd = end;
		if (colorDragScript.myLine != null)
		{
			Destroy(colorDragScript.myLine);
		}
		AudioSource.PlayClipAtPoint (GameScript.MeasureTapeSnd, new Vector3(0,0,-10));
		colorDragScript.myLine = new GameObject();
		colorDragScript.myLine.transform.position = start;
		colorDragScript.myLine.AddComponent<LineRenderer>();
		LineRenderer lr = colorDragScript.myLine.GetComponent<LineRenderer>();
		Material m = new Material (material);
		lr.material = m;
		// Lengths at or above GameScript.lengths turn the line yellow and enable the scissor step
		// 4; shorter ones turn it white and go back to step 3. With a required length of 5, length
		// 7 gives yellow and step 4, length 3 gives white and step 3.
		if (len >= GameScript.lengths) {
			lr.material.color = Color.yellow;
			GameScript.FabricSceneHand.SetActive (true);
			GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("dragscissor", true);
			GameScript.fabricPos = 4;
		} else 
		{
			lr.material.color = Color.white;
			GameScript.FabricSceneHand.SetActive (false);
			GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("idle", true);
			GameScript.fabricPos = 3;
		}
		// An exact match overrides yellow with green and adds the scissor sprite one unit above
		// the line start, drawn at sorting order 300.
		if (len == GameScript.lengths) 
		{
			lr.material.color = Color.green;
			if (colorDragScript.myLine1 != null)
			{
				Destroy(colorDragScript.myLine1);
			}

			colorDragScript.myLine1 = new GameObject();
			colorDragScript.myLine1.transform.position = new Vector3(start.x, start.y + 1, -1);
			colorDragScript.myLine1.transform.localScale = new Vector2(0.3f,0.3f);
			colorDragScript.myLine1.AddComponent<SpriteRenderer>();
			colorDragScript.myLine1.GetComponent<SpriteRenderer>().sprite = scissor;
			colorDragScript.myLine1.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
			colorDragScript.myLine1.GetComponent<SpriteRenderer>().sortingOrder = 300;
			GameScript.FabricSceneHand.SetActive (true);
			GameScript.FabricSceneHand.GetComponent<Animator> ().SetBool ("dragscissor", true);
			GameScript.fabricPos = 4;
		}
		// Read by ClothColorDrag.boxVisible as the "Current" value.
		GameScript.currentLength = len; 
		lr.SetColors(Color.white, Color.white);
		lr.SetWidth(0.1f, 0.1f);
		// Both ends are drawn at z -1 whatever the markers' own depth.
		lr.SetPosition(0, new Vector3(start.x, start.y, -1));
		lr.SetPosition(1, new Vector3(end.x, end.y, -1));
	}

	public void Moves()
	{
		// From step 5 on the tape no longer measures; its scissor marker is removed instead.
		if (GameScript.fabricPos < 5) 
		{
			

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			Vector2 rayPoint = ray.GetPoint (distance);
			// Only x follows the pointer; y stays on the tape's row.
			transform.position = new Vector2 (rayPoint.x, transform.position.y);

			Pos = transform.position.x;
			// Bands run from -4.3 up to 2.9, each clearing old lines and drawing the pair for its
			// length; x = -2.5 falls in [-2.9, -2.2) and draws from DrawPoint[4] to DrawPoint[5]
			// with length 3.
			if (transform.position.x >= -4.3)
			{
				if (transform.position.x < -3.8)
				{
					destroylines ();
					DrawLine (DrawPoint [0].transform.position, DrawPoint [1].transform.position,1);
				} 
				else
				{
					if (transform.position.x >= -3.8f)
					{
						if (transform.position.x < -2.9f) 
						{
							destroylines ();
							DrawLine (DrawPoint [2].transform.position, DrawPoint [3].transform.position,2);
						}
						else 
						{
							if (transform.position.x >= -2.9f)
							{
								if (transform.position.x < -2.2f)
								{
									destroylines ();
									DrawLine (DrawPoint [4].transform.position, DrawPoint [5].transform.position,3);
								}   
								else
								{
									if (transform.position.x >= -2.2f) 
									{
										if (transform.position.x < -1.4f) 
										{
											destroylines ();
											DrawLine (DrawPoint [6].transform.position, DrawPoint [7].transform.position,4);
										} 
										else 
										{
											if (transform.position.x >= -1.4f) 
											{
												if (transform.position.x < -0.7f) 
												{
													destroylines ();
													DrawLine (DrawPoint [8].transform.position, DrawPoint [9].transform.position,5);
												}
												else 
												{
													if (transform.position.x >= -0.7f)
													{
														if (transform.position.x < 0.1f) 
														{
															destroylines ();
															DrawLine (DrawPoint [10].transform.position, DrawPoint [11].transform.position,6);
														}  
														else 
														{
															if (transform.position.x >= 0.13f)
															{
																if (transform.position.x < 0.9f)
																{
																	destroylines ();
																	DrawLine (DrawPoint [12].transform.position, DrawPoint [13].transform.position,7);
																}  
																else 
																{
																	if (transform.position.x >= 0.9f) 
																	{
																		if (transform.position.x < 1.9f) 
																		{
																			destroylines ();
																			DrawLine (DrawPoint [14].transform.position, DrawPoint [15].transform.position,8);
																		} 
																		else 
																		{
																			if (transform.position.x >= 1.9f)
																			{
																				if (transform.position.x < 2.6f) 
																				{
																					destroylines ();
																					DrawLine (DrawPoint [16].transform.position, DrawPoint [17].transform.position,9);
																				} 
																				else 
																				{
																					if (transform.position.x >= 2.6f)
																					{
																						if (transform.position.x < 2.9f) 
																						{
																							destroylines ();
																							DrawLine (DrawPoint [18].transform.position, DrawPoint [19].transform.position,10);
																						}
																						else
																						{
																							// Past 2.9 the tape is pulled back to 2.8, so a
																							// later call lands in the length-10 band.
																							if (transform.position.x > 2.9f)
																							{
																								transform.position = new Vector3 (2.8f, transform.position.y, transform.position.z);
																							}
																						}
																					}
																				}
																			}
																		}

																	} 
																}
															}
														}
													}
												}
											} 
										}
									}
								}
							}
						}
					}
				}
			} 
			else 
			{
				// Left of the first band no length is shown; below -6.5 the tape is clamped back
				// to its rest position of -6.4.
				if (transform.position.x < -4.3) 
				{
					if (transform.position.x < -6.5) 
					{
						transform.position = new Vector3 (-6.4f, transform.position.y, transform.position.z);
					}
					destroylines ();
				} 
			}
		}
		else
		{
			if (colorDragScript.myLine1 != null)
			{
				Destroy(colorDragScript.myLine1);
			}
		}
	}

	public void destroylines() 
	{
		// Either object may be absent or already destroyed, so each is checked before removal.
		if (colorDragScript.myLine != null)
		{
			// The line's own copy of the material is not destroyed with the line.
			Destroy (colorDragScript.myLine.GetComponent<LineRenderer> ().material);
			Destroy (colorDragScript.myLine);
		}
		if (colorDragScript.myLine1 != null)
		{
			Destroy(colorDragScript.myLine1);
		}
	}
}
