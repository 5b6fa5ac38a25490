/*
 * Drives scissor cutting from trigger contacts, sharing state through the ScissorScript and
 * scissordrawlines components on scissor. In ScissorScript, DotObj holds the ordered dots, dragNum
 * indexes the next expected dot, and NextCutting blocks contacts between pieces. Once the last dot
 * is reached and the drag ends, Cutpiece slides the piece off screen and NextCutPiece loads the
 * next dots. This repeats up to the fourth piece.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScissorCollider : MonoBehaviour {
	
	public GameObject scissor;
	/// <summary>
	/// dressMove is true while a piece slides; reachPlace is raised at the last dot and consumed
	/// once by Update.
	/// </summary>
	private bool dressMove,reachPlace;
	/// <summary>
	/// Holds the sliding coordinate: y for pieces 1 and 3, x for pieces 2 and 4.
	/// </summary>
	private float ypos;
	private GameManager Gamescript;
	private void OnEnable(){
		ypos =0;
		reachPlace = false;
		dressMove = false;
	}
	
	private void OnTriggerEnter2D(Collider2D col){
		
		if(!scissor.GetComponent<ScissorScript>().NextCutting){
			
			// The first dot counts only while dragging; it starts the guide lines and records the
			// start spot through checkPos.
			if(scissor.GetComponent<ScissorScript>().dragging && scissor.GetComponent<ScissorScript>().dragNum ==0 
			   && col.gameObject == scissor.GetComponent<ScissorScript>().DotObj[0]){
				
				scissor.GetComponent<scissordrawlines>().enabled = true;
				scissor.GetComponent<scissordrawlines>().Start1();
				checkPos(col.gameObject, 0);
				
			}else if(scissor.GetComponent<ScissorScript>().dragNum !=0){
				
				// Only the pass whose i equals dragNum acts, comparing the contact with
				// DotObj[dragNum].
				for(int i=1; i<scissor.GetComponent<ScissorScript>().DotObj.Count+1; i++){
					if(scissor.GetComponent<ScissorScript>().dragNum == i){
						if(scissor.GetComponent<ScissorScript>().dragging && 
						   col.gameObject == scissor.GetComponent<ScissorScript>().DotObj[i]){
						
							if(i>0){
								// For example, with dragNum 3, DotObj[2] and DotObj[3] turn
								// magenta and lineArray[2] turns green, if that line exists.
								scissor.GetComponent<ScissorScript>().DotObj[i-1].GetComponent<SpriteRenderer>().color = Color.magenta;
							}
							scissor.GetComponent<ScissorScript>().DotObj[i].GetComponent<SpriteRenderer>().color = Color.magenta;
							if((scissor.GetComponent<ScissorScript>().dragNum-1 >= 0) && 
							   (scissor.GetComponent<ScissorScript>().dragNum-1 < scissor.GetComponent<scissordrawlines>().lineArray.Count)){
								scissor.GetComponent<scissordrawlines>().lineArray[scissor.GetComponent<ScissorScript>().dragNum-1].material.color = Color.green;
							}
							
							scissor.GetComponent<ScissorScript>().MainPos = col.gameObject.transform.position;
							checkPos(col.gameObject , i);
							break;
						}else if (!scissor.GetComponent<ScissorScript>().dragging){
							
							// A contact while not dragging restarts the path. Dots go white, lines
							// are redrawn a second later, dragNum returns to 1 and the scissor
							// goes back to Mainpos.
							for(int t = 0; t < scissor.GetComponent<ScissorScript>().DotObj.Count; t++){
								scissor.GetComponent<ScissorScript>().DotObj[t].GetComponent<SpriteRenderer>().color = Color.white;
							}
							scissor.GetComponent<scissordrawlines>().RemoveLines();
							Invoke ("checkForFirst", 1);
							scissor.GetComponent<ScissorScript>().dragNum = 1;
							scissor.transform.position = scissor.GetComponent<ScissorScript>().Mainpos;
						}
					}
				}
			 
			}else if(scissor.GetComponent<ScissorScript>().dragNum == 0){
				scissor.transform.position = scissor.GetComponent<ScissorScript>().Mainpos;
			}
			
			
		}
		
	}
	
	/// <summary>
	/// Places the scissor 0.6 right and 0.6 below the dot at z -2, then sets dragNum to i+1. The
	/// first dot saves this spot as Mainpos for resets. When dragNum reaches Count, for example
	/// after touching DotObj[4] of five dots, the lines are removed and the piece is flagged
	/// finished.
	/// </summary>
	private void checkPos(GameObject obj ,int i){
		
		Gamescript = GameObject.Find("World").GetComponent<GameManager>();
		scissor.transform.position = obj.transform.position;
		scissor.transform.position = new Vector3(scissor.transform.position.x + 0.6f, scissor.transform.position.y - 0.6f, -2);
		AudioSource.PlayClipAtPoint (Gamescript.ScissorsSnd, new Vector3(0, 0, -10f));
		scissor.GetComponent<ScissorScript>().dragNum = i+1;
		
		if(scissor.GetComponent<ScissorScript>().dragNum == 1){
			scissor.GetComponent<ScissorScript>().Mainpos = scissor.transform.position;
		}
		
		if(scissor.GetComponent<ScissorScript>().dragNum == scissor.GetComponent<ScissorScript>().DotObj.Count){
			scissor.GetComponent<scissordrawlines>().RemoveLines();
			scissor.GetComponent<ScissorScript>().NextCutting = true;
			reachPlace = true;
		}
	}
	
	private void checkForFirst(){
		scissor.GetComponent<scissordrawlines>().enabled = true;
		scissor.GetComponent<scissordrawlines>().Start1();
	}
	
	/// <summary>
	/// Parks the scissor beside the last touched dot and hides and clears the dots. It then
	/// advances mainNum and reads the start coordinate of DressObj[mainNum-1] on that piece's
	/// sliding axis.
	/// </summary>
	public void Cutpiece(){
		
		scissor.GetComponent<ScissorScript>().Mainpos = scissor.GetComponent<ScissorScript>().MainPos;
		scissor.transform.position = scissor.GetComponent<ScissorScript>().Mainpos;
		scissor.transform.position = new Vector3(scissor.transform.position.x + 0.6f, scissor.transform.position.y - 0.6f, -2);
		
		for(int i=0; i< scissor.GetComponent<ScissorScript>().DotObj.Count; i++){
			scissor.GetComponent<ScissorScript>().DotObj[i].SetActive(false);
		}
		scissor.GetComponent<ScissorScript>().DotObj.Clear();
		scissor.GetComponent<ScissorScript>().mainNum++;
		if(scissor.GetComponent<ScissorScript>().mainNum == 1 || scissor.GetComponent<ScissorScript>().mainNum == 3){
			ypos = scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position.y;
		}else{
			ypos = scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position.x;
		}
		dressMove = true;
		
	}
	
	private void Update () {
		
		if(dressMove){
			// Pieces slide at 3 units per second: 1 up, 2 right, 3 down and 4 left. Each is hidden
			// past 6 or -6, and pieces 1 to 3 then schedule NextCutPiece.
			if(scissor.GetComponent<ScissorScript>().mainNum == 1){
				ypos += 3 * Time.deltaTime;
				scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position = new Vector2(scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position.x, ypos);
				if(ypos > 6){
					scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].SetActive(false); 
					Invoke("NextCutPiece", 0.2f);
					dressMove = false;
				}
			}
			if(scissor.GetComponent<ScissorScript>().mainNum == 2){
				ypos += 3 * Time.deltaTime;
				scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position = new Vector2(ypos, scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position.y);
				if(ypos > 6){
					scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].SetActive(false); 
					Invoke("NextCutPiece", 0.2f);
					dressMove = false;
				}
			}
			if(scissor.GetComponent<ScissorScript>().mainNum == 3){
				ypos -= 3 * Time.deltaTime;
				scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position = new Vector2(scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position.x, ypos);
				if(ypos < -6){
					scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].SetActive(false); 
					Invoke("NextCutPiece", 0.2f);
					dressMove = false;
				}
			}
			
			if(scissor.GetComponent<ScissorScript>().mainNum == 4){
				ypos -= 3 * Time.deltaTime;
				scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position = new Vector2(ypos, scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position.y);
				if(ypos < -6){
					scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].SetActive(false);
					// The fourth piece is put back at Pos instead and ends the sequence through
					// AllFinished.
					scissor.GetComponent<ScissorScript>().DressObj[scissor.GetComponent<ScissorScript>().mainNum-1].transform.position = scissor.GetComponent<ScissorScript>().Pos;
					dressMove = false;
					scissor.GetComponent<ScissorScript>().AllFinished = true;
				}
			}
			
			
		}
		if(!scissor.GetComponent<ScissorScript>().dragging){
			// Cutting waits for the drag to end; clearing reachPlace keeps Cutpiece from being
			// scheduled every frame.
			if(scissor.GetComponent<ScissorScript>().NextCutting && reachPlace){
				Invoke("Cutpiece",0.5f);
				reachPlace = false;
			}
		}
	}
	
	/// <summary>
	/// Shows Dot[mainNum] and fills DotObj with its first DotCount[mainNum] children, so Dot and
	/// DotCount use the new piece number while DressObj uses mainNum-1. NextCutting stays set until
	/// VisibleLine clears it.
	/// </summary>
	private void NextCutPiece(){
		scissor.GetComponent<ScissorScript>().Dot[scissor.GetComponent<ScissorScript>().mainNum].SetActive(true);
		for(int i=0; i< scissor.GetComponent<ScissorScript>().DotCount[scissor.GetComponent<ScissorScript>().mainNum]; i++){
			scissor.GetComponent<ScissorScript>().DotObj.Add(scissor.GetComponent<ScissorScript>().Dot[scissor.GetComponent<ScissorScript>().mainNum].transform.GetChild(i).gameObject);
		}
		scissor.GetComponent<ScissorScript>().dragNum = 1;
		Invoke("VisibleLine", 0.5f);
	}
	private void VisibleLine(){
		// Re-enables contact handling and draws guide lines for the new dots.
		scissor.GetComponent<ScissorScript>().NextCutting = false;
		scissor.GetComponent<scissordrawlines>().enabled = true;
		scissor.GetComponent<scissordrawlines>().Start1();
	}
}
