/*
 * Runs the scissor of the cutting step. OnEnable resets its counters, takes the piece and dot
 * arrays for the current dress type and pattern from CuttingAddingDress, records each piece's
 * start position and fills DotObj from the first dot group. While the scissor is pressed, Update
 * keeps it under the pointer. Update also parks the hint hand during NextCutting and, once
 * AllFinished is set, shows the Next button with the win sound and particles. GoBack restores the
 * pieces and dots for the next dress and relies on DressPos, which only OnEnable fills.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Draggable scissor of the cutting step; ScissorCollider and ScissorHandMovement run the cuts.
/// </summary>
public class ScissorScript : MonoBehaviour {

	public bool dragging;
	public int dragNum;
	public int moveHand;
	public int dragVar;
	public bool NextCutting;
	public bool AllFinished;
	public int mainNum;
	public List<GameObject> DotObj;
	public GameObject[] Dot;
	public int[] DotCount;
	public GameObject[] DressObj;
	public Vector3 Mainpos;
	public Vector3 MainPos;
	public Vector3 Pos;
	public GameObject NextBtn;
	float distance;
	Vector3[] DressPos;
	GameManager GameScript;
	CuttingAddingDress cutting;

	/// <summary>
	/// GameObject.Find sees only active objects, so World must be active when this wakes.
	/// </summary>
	void Awake(){
		GameScript=GameObject.Find("World").GetComponent<GameManager>();
		cutting=GameScript.CuttingScene.GetComponent<CuttingAddingDress>();
	}

	void OnEnable(){
		dragging=false;
		dragNum=0;
		mainNum=0;
		moveHand=0;
		dragVar=0;
		NextCutting=false;
		AllFinished=false;
		NextBtn.SetActive(false);
		transform.position=new Vector2(6.5f,1f);
		Mainpos=transform.position;
		// This must come before the loop below, which reads DressObj. A type outside 1 to 4 or a
		// pattern outside 1 to 6 keeps whatever arrays the fields already hold.
		CheckingDress(GameScript.dressType);
		// The pieces slide away as they are cut, so their start positions are kept for GoBack.
		DressPos=new Vector3[DressObj.Length];
		for(int i=0;i<DressObj.Length;i++){
			DressObj[i].SetActive(true);
			DressPos[i]=DressObj[i].transform.position;
		}
		// Index 3 is the fourth piece, so every dress set needs at least four pieces.
		Pos=DressPos[3];
		Dot[0].SetActive(true);
		DotObj=new List<GameObject>();
		// Takes the first DotCount[0] children in child order. For example, a count of 5 gives
		// five dots, from which scissordrawlines.Start1 draws four lines.
		for(int t=0;t<DotCount[0];t++){
			DotObj.Add(Dot[0].transform.GetChild(t).gameObject);
		}
	}

	/// <summary>
	/// dressType chooses the family and dressPattern the set within it. For example, type 3 with
	/// pattern 2 selects BBDress2, BBDot2 and BBDotCount2.
	/// </summary>
	void CheckingDress(int num){
		if(num==1){
			switch(GameScript.dressPattern){
			case 1: AddingDressItems(cutting.BTDress1,cutting.BTDot1,cutting.BTDotCount1);break;
			case 2: AddingDressItems(cutting.BTDress2,cutting.BTDot2,cutting.BTDotCount2);break;
			case 3: AddingDressItems(cutting.BTDress3,cutting.BTDot3,cutting.BTDotCount3);break;
			case 4: AddingDressItems(cutting.BTDress4,cutting.BTDot4,cutting.BTDotCount4);break;
			case 5: AddingDressItems(cutting.BTDress5,cutting.BTDot5,cutting.BTDotCount5);break;
			case 6: AddingDressItems(cutting.BTDress6,cutting.BTDot6,cutting.BTDotCount6);break;
			}
		}
		if(num==2){
			switch(GameScript.dressPattern){
			case 1: AddingDressItems(cutting.GTDress1,cutting.GTDot1,cutting.GTDotCount1);break;
			case 2: AddingDressItems(cutting.GTDress2,cutting.GTDot2,cutting.GTDotCount2);break;
			case 3: AddingDressItems(cutting.GTDress3,cutting.GTDot3,cutting.GTDotCount3);break;
			case 4: AddingDressItems(cutting.GTDress4,cutting.GTDot4,cutting.GTDotCount4);break;
			case 5: AddingDressItems(cutting.GTDress5,cutting.GTDot5,cutting.GTDotCount5);break;
			case 6: AddingDressItems(cutting.GTDress6,cutting.GTDot6,cutting.GTDotCount6);break;
			}
		}
		if(num==3){
			switch(GameScript.dressPattern){
			case 1: AddingDressItems(cutting.BBDress1,cutting.BBDot1,cutting.BBDotCount1);break;
			case 2: AddingDressItems(cutting.BBDress2,cutting.BBDot2,cutting.BBDotCount2);break;
			case 3: AddingDressItems(cutting.BBDress3,cutting.BBDot3,cutting.BBDotCount3);break;
			case 4: AddingDressItems(cutting.BBDress4,cutting.BBDot4,cutting.BBDotCount4);break;
			case 5: AddingDressItems(cutting.BBDress5,cutting.BBDot5,cutting.BBDotCount5);break;
			case 6: AddingDressItems(cutting.BBDress6,cutting.BBDot6,cutting.BBDotCount6);break;
			}
		}
		if(num==4){
			switch(GameScript.dressPattern){
			case 1: AddingDressItems(cutting.GBDress1,cutting.GBDot1,cutting.GBDotCount1);break;
			case 2: AddingDressItems(cutting.GBDress2,cutting.GBDot2,cutting.GBDotCount2);break;
			case 3: AddingDressItems(cutting.GBDress3,cutting.GBDot3,cutting.GBDotCount3);break;
			case 4: AddingDressItems(cutting.GBDress4,cutting.GBDot4,cutting.GBDotCount4);break;
			case 5: AddingDressItems(cutting.GBDress5,cutting.GBDot5,cutting.GBDotCount5);break;
			case 6: AddingDressItems(cutting.GBDress6,cutting.GBDot6,cutting.GBDotCount6);break;
			}
		}
	}

	/// <summary>
	/// The arrays are shared with CuttingAddingDress, not copied, so GoBack's changes act on that
	/// component's objects.
	/// </summary>
	void AddingDressItems(GameObject[] DressArr,GameObject[] DotArr,int[] CountArr){
		DressObj=DressArr;
		Dot=DotArr;
		DotCount=CountArr;
	}

	void OnMouseDown(){
		// Update projects the pointer ray this far. Only x and y are kept, so the scissor's z
		// becomes 0.
		distance=Vector3.Distance(transform.position,Camera.main.transform.position);
		dragging=true;
	}

	void OnMouseUp(){
		dragging=false;
	}

	void Update(){
		if(dragging){
			Ray rayPoint=Camera.main.ScreenPointToRay(Input.mousePosition);
			Vector3 rayPoint1=rayPoint.GetPoint(distance);
			transform.position=new Vector2(rayPoint1.x,rayPoint1.y);
		}
		// The hint hand waits while a cut piece slides away and DotObj is being refilled.
		if(NextCutting){
			moveHand=2;
			dragVar=0;
		}else if(moveHand==2){
			moveHand=0;
		}
		// The Next button being shown marks the end as handled, so this runs once per dress.
		if(AllFinished && !NextBtn.activeSelf){
			NextBtn.SetActive(true);
			AudioSource.PlayClipAtPoint(GameScript.WonSnd,new Vector3(0,0,-10));
			GameScript.MainSceneparticle.Play();
			GameScript.MainSceneparticleObj.SetActive(true);
			GameScript.MainSceneparticleObj.transform.position=new Vector2(0,0);
		}
	}

	/// <summary>
	/// Leaves the cutting ready for the next dress: dots shown white again inside hidden groups,
	/// pieces hidden at their start positions.
	/// </summary>
	public void GoBack(){
		// Each group's dots are shown and whitened before the group itself is hidden. DotCount
		// needs an entry for each group.
		for(int i=0;i<Dot.Length;i++){
			for(int t=0;t<DotCount[i];t++){
				Dot[i].transform.GetChild(t).gameObject.SetActive(true);
				Dot[i].transform.GetChild(t).gameObject.GetComponent<SpriteRenderer>().color=Color.white;
			}
			Dot[i].SetActive(false);
		}
		for(int x=0;x<DressObj.Length;x++){
			DressObj[x].transform.position=DressPos[x];
			DressObj[x].SetActive(false);
		}
		// Clears the current cut's lines so scissordrawlines.Start1 can draw the next cut from
		// nothing.
		GetComponent<scissordrawlines>().RemoveLines();
		dragging=false;
		dragNum=0;
		mainNum=0;
		moveHand=0;
		dragVar=0;
		NextCutting=false;
		AllFinished=false;
		NextBtn.SetActive(false);
	}
}
