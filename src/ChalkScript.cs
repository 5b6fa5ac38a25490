/*
 * Runs a connect-the-dots drawing step: a chalk sprite is dragged with the mouse across numbered
 * points, and each point reached in order reveals one outline piece of the chosen garment.
 * OnEnable resets the state and fills the DressPiece and numberPiece lists from the GameManager's
 * dressType and dressPattern. A trigger script on the points then advances dragNum, moves the drop
 * position Pos and sets finished. On release the chalk returns to Pos and a hint hand marks the
 * last point reached. Once finished, a win effect plays and the cutting scene is switched on after
 * three seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChalkScript : MonoBehaviour {
	/// <summary>
	/// Position the chalk snaps back to on release; it starts equal to MainPos and the trigger
	/// script moves it to each point reached.
	/// </summary>
	public Vector3 Pos;

	public ParticleSystem particle1;
	public GameObject particleObj;

	public int moveHand;

	/// <summary>
	/// Start position set in OnEnable; when the chalk is back here, OnMouseUp restores the idle
	/// sprite, colour, rotation and scale.
	/// </summary>
	public Vector3 MainPos;
	public bool dragging=false;
	/// <summary>
	/// Set by the trigger script once the path is closed; it blocks new drags and starts the win
	/// sequence on the next release.
	/// </summary>
	public bool finished=false;
	public GameObject hand;
	/// <summary>
	/// Distance from the chalk to the camera, taken at mouse down so the drag ray is sampled at the
	/// chalk's own depth.
	/// </summary>
	float distance;
	int DressNum;
	public Sprite spriteName1;
	public Sprite spriteName2;
	public GameObject[] Cloth;
	public GameObject[] DressItems;
	/// <summary>
	/// Each DressPieceN / numberPieceN pair is one outline: the pieces are revealed one by one and
	/// the number pieces are the points to touch in order. CheckingDress picks the pair by
	/// dressType (BT 1, GT 2, BB 3, GB 4) and dressPattern 1 to 6.
	/// </summary>
	public GameObject[] BTDressPiece1;
	public GameObject[] BTnumberPiece1;

	public GameObject[] BTDressPiece2;
	public GameObject[] BTnumberPiece2;

	public GameObject[] BTDressPiece3;
	public GameObject[] BTnumberPiece3;

	public GameObject[] BTDressPiece4;
	public GameObject[] BTnumberPiece4;

	public GameObject[] BTDressPiece5;
	public GameObject[] BTnumberPiece5;

	public GameObject[] BTDressPiece6;
	public GameObject[] BTnumberPiece6;


	public GameObject[] GTDressPiece1; //Greentop
	public GameObject[] GTnumberPiece1;  

	public GameObject[] GTDressPiece2;
	public GameObject[] GTnumberPiece2;

	public GameObject[] GTDressPiece3;
	public GameObject[] GTnumberPiece3;

	public GameObject[] GTDressPiece4;
	public GameObject[] GTnumberPiece4;

	public GameObject[] GTDressPiece5;
	public GameObject[] GTnumberPiece5;

	public GameObject[] GTDressPiece6;
	public GameObject[] GTnumberPiece6;



	public GameObject[] BBDressPiece1; //Bluebottom
	public GameObject[] BBnumberPiece1;  

	public GameObject[] BBDressPiece2; 
	public GameObject[] BBnumberPiece2;

	public GameObject[] BBDressPiece3; 
	public GameObject[] BBnumberPiece3;

	public GameObject[] BBDressPiece4; 
	public GameObject[] BBnumberPiece4;

	public GameObject[] BBDressPiece5; 
	public GameObject[] BBnumberPiece5;

	public GameObject[] BBDressPiece6; 
	public GameObject[] BBnumberPiece6;


	public GameObject[] GBDressPiece1; //Greenbottom
	public GameObject[] GBnumberPiece1;  

	public GameObject[] GBDressPiece2; 
	public GameObject[] GBnumberPiece2;

	public GameObject[] GBDressPiece3; 
	public GameObject[] GBnumberPiece3;

	public GameObject[] GBDressPiece4; 
	public GameObject[] GBnumberPiece4;

	public GameObject[] GBDressPiece5; 
	public GameObject[] GBnumberPiece5;

	public GameObject[] GBDressPiece6; 
	public GameObject[] GBnumberPiece6;

	/// <summary>
	/// Rotation set in OnEnable and reapplied every frame while dragging.
	/// </summary>
	Quaternion rota;
	/// <summary>
	/// DressPiece[k] is shown when numberPiece[k+1] is reached, and the last piece is shown when
	/// numberPiece[0] is reached again to close the path.
	/// </summary>
	public List<GameObject> DressPiece;
	public List<GameObject> numberPiece;
	public GameObject MainEffect;
	GameManager GameScript;

	public GameObject BackBtn;
	/// <summary>
	/// Count of points reached in order: 0 before the first, DressPiece.Count+1 once the path is
	/// closed.
	/// </summary>
	public int dragNum;
	/// <summary>
	/// Guards the win sequence so only one scene change is scheduled.
	/// </summary>
	public bool nextscenes;

	void Awake(){ 
		// Awake runs before OnEnable, so the GameManager is ready when OnEnable uses it.
		GameScript=GameObject.Find("World").GetComponent<GameManager>();

	}
	// Use this for initialization
	void OnEnable () {
		GameScript.MainCashBox.GetComponent<RectTransform>().anchoredPosition=new Vector2(757,348);
		nextscenes=false;
		dragNum=0;
		transform.position=new Vector2(6.93f,1.14f);
		Pos=transform.position;
		MainPos=transform.position;
		gameObject.GetComponent<SpriteRenderer>().sortingLayerName="UpBg";
		dragging=false;
		finished=false;
		// New lists on each enable, so pieces from an earlier round do not pile up.
		DressPiece=new List<GameObject>();
		numberPiece=new List<GameObject>();
		GameScript.MainDayBox.SetActive(false);
		GameScript.shade.SetActive(false);
		GameScript.MainGameObjects.SetActive(false);

		// Only pattern 1 is tinted with clothColor; backToGame sets it back to white.
		if(GameScript.colorPattern==1){
			Cloth[0].SetActive(true);
			Cloth[0].GetComponent<SpriteRenderer>().color=GameScript.clothColor;
		}
		if(GameScript.colorPattern==2){
			Cloth[1].SetActive(true);
		}
		if(GameScript.colorPattern==3){
			Cloth[2].SetActive(true);
		}
		if(GameScript.colorPattern==4){
			Cloth[3].SetActive(true);
		}
		if(GameScript.colorPattern==5){
			Cloth[4].SetActive(true);
		}
		if(GameScript.colorPattern==6){
			Cloth[5].SetActive(true);
		}
		if(GameScript.colorPattern==7){
			Cloth[6].SetActive(true);
		}
		particleObj.SetActive(false);
		CheckingDress(GameScript.dressType);
		transform.localRotation=Quaternion.Euler(1f,1f,52f);
		rota=transform.localRotation;
		transform.localScale=new Vector2(0.5f,0.5f);
		gameObject.GetComponent<SpriteRenderer>().sprite=spriteName1;
		particleObj.transform.position=new Vector2(transform.position.x-0.4f,transform.position.y+0.7f);
		hand.SetActive(false);
		GameScript.DrawSceneHand.SetActive(true);
		GameScript.DrawSceneHand.GetComponent<Animator>().SetBool("drawingtool",true);
	}

	/// <summary>
	/// Maps dressType 1 to 4 and dressPattern 1 to 6 to one array pair and the DressItems index
	/// (dressType-1)*6 + dressPattern-1. For example, type 3 with pattern 2 gives the BBDressPiece2
	/// pair and index 13. Other values add nothing to the lists.
	/// </summary>
	void CheckingDress(int num){
		if(num==1){
			switch(GameScript.dressPattern){ 
			case 1: AddingDressItems(BTDressPiece1,BTnumberPiece1,0);break;
			case 2: AddingDressItems(BTDressPiece2,BTnumberPiece2,1);break;
			case 3: AddingDressItems(BTDressPiece3,BTnumberPiece3,2);break;
			case 4: AddingDressItems(BTDressPiece4,BTnumberPiece4,3);break;
			case 5: AddingDressItems(BTDressPiece5,BTnumberPiece5,4);break;
			case 6: AddingDressItems(BTDressPiece6,BTnumberPiece6,5);break;		
			}	 		
		}
		if(num==2){
			switch(GameScript.dressPattern){ 
			case 1: AddingDressItems(GTDressPiece1,GTnumberPiece1,6);break;
			case 2: AddingDressItems(GTDressPiece2,GTnumberPiece2,7);break;
			case 3: AddingDressItems(GTDressPiece3,GTnumberPiece3,8);break;
			case 4: AddingDressItems(GTDressPiece4,GTnumberPiece4,9);break;
			case 5: AddingDressItems(GTDressPiece5,GTnumberPiece5,10);break;
			case 6: AddingDressItems(GTDressPiece6,GTnumberPiece6,11);break;		
			}	 		
		}
		if(num==3){
			switch(GameScript.dressPattern){ 
			case 1: AddingDressItems(BBDressPiece1,BBnumberPiece1,12);break;
			case 2: AddingDressItems(BBDressPiece2,BBnumberPiece2,13);break;
			case 3: AddingDressItems(BBDressPiece3,BBnumberPiece3,14);break;
			case 4: AddingDressItems(BBDressPiece4,BBnumberPiece4,15);break;
			case 5: AddingDressItems(BBDressPiece5,BBnumberPiece5,16);break;
			case 6: AddingDressItems(BBDressPiece6,BBnumberPiece6,17);break;		
			}	 		
		}
		if(num==4){
			switch(GameScript.dressPattern){ 
			case 1: AddingDressItems(GBDressPiece1,GBnumberPiece1,18);break;
			case 2: AddingDressItems(GBDressPiece2,GBnumberPiece2,19);break;
			case 3: AddingDressItems(GBDressPiece3,GBnumberPiece3,20);break;
			case 4: AddingDressItems(GBDressPiece4,GBnumberPiece4,21);break;
			case 5: AddingDressItems(GBDressPiece5,GBnumberPiece5,22);break;
			case 6: AddingDressItems(GBDressPiece6,GBnumberPiece6,23);break;		
			}	 		
		}
	}

	/// <summary>
	/// Appends both arrays to the lists, spawns MainEffect at the first number point and shows the
	/// matching DressItems entry. numberPiece[0] is read here, so the pattern array needs at least
	/// one entry. Update destroys the effect once that point is reached.
	/// </summary>
	void AddingDressItems(GameObject[] DressTypeArr,GameObject[] DressPatternArr,int NumOfDress ){
		for(int i=0;i<DressTypeArr.Length;i++){	
			DressPiece.Add(DressTypeArr[i]);
		}
		for(int t=0;t<DressPatternArr.Length;t++){	
			numberPiece.Add(DressPatternArr[t]);
		}
		GameScript.Effect1=Instantiate(MainEffect);
		GameScript.Effect1.transform.position=new Vector2(numberPiece[0].transform.position.x,numberPiece[0].transform.position.y);
		DressItems[NumOfDress].SetActive(true);
		DressNum=NumOfDress;
	}

	void OnMouseDown () {		
		if(!finished){
			AudioSource.PlayClipAtPoint(GameScript.ClickSnd,new Vector3(0,0,-10));
			distance=Vector3.Distance(transform.position,Camera.main.transform.position);
			dragging=true;
			hand.SetActive(false);
			GameScript.DrawSceneHand.SetActive(false);
			GameScript.DrawSceneHand.GetComponent<Animator>().SetBool("idle",true);
			gameObject.GetComponent<SpriteRenderer>().sortingLayerName="DragLayers";
		}
	}

	/// <summary>
	/// Hides every revealed piece, every garment and every cloth and clears the tint on Cloth[0],
	/// so the next OnEnable starts from a blank board.
	/// </summary>
	public void backToGame(){
		for(int i=0;i<DressPiece.Count;i++){	
			DressPiece[i].SetActive(false);
		}
		for(int t=0;t<DressItems.Length;t++){	
			DressItems[t].SetActive(false);
		}
		for(int x=0;x<Cloth.Length;x++){	
			Cloth[x].SetActive(false);
		}
		Cloth[0].GetComponent<SpriteRenderer>().color=Color.white;
	}

	/// <summary>
	/// Called through Invoke three seconds after the win in OnMouseUp.
	/// </summary>
	void GoToNextScene(){
		 backToGame();
		GameScript.DrawingScene.SetActive(false);
		GameScript.CuttingScene.SetActive(true);
		nextscenes=false;
	}

	void OnMouseUp(){
		particleObj.SetActive(false);
		dragging=false;
		// Pos is the last point reached, so a drop away from the path puts the chalk back there
		// rather than at the start.
		transform.position=Pos;
		gameObject.GetComponent<SpriteRenderer>().sortingLayerName="UpBg";
		if(finished && !nextscenes){
			GameScript.MainSceneparticle.Play();
			GameScript.MainSceneparticleObj.SetActive(true);
			GameScript.MainSceneparticleObj.transform.position=new Vector2(0,0);
			AudioSource.PlayClipAtPoint(GameScript.WonSnd,new Vector3(0,0,-10));
			nextscenes=true;
			// The string must match the GoToNextScene method name exactly.
			Invoke("GoToNextScene",3f);
			transform.position=MainPos;
		}
		// True before the first point is reached or after the win, when the chalk sits at its
		// start.
		if(transform.position==MainPos){
			gameObject.GetComponent<SpriteRenderer>().sprite=spriteName1;
			gameObject.GetComponent<SpriteRenderer>().color=Color.white;
			transform.localRotation=Quaternion.Euler(1f,1f,1f);
			transform.localScale=new Vector2(0.5f,0.5f);
		}
		// While the path is unfinished, the hint hand is moved to the last point reached,
		// numberPiece[dragNum-1].
		if(finished==false && dragNum>0){
			if(dragNum<=DressPiece.Count){
				hand.transform.position=numberPiece[dragNum-1].transform.position;
				hand.SetActive(true);
				 moveHand=0;
			}
		}
	}

	void Update () {
		if(dragging==true){	
			transform.localScale=new Vector2(0.5f,0.5f);		
			transform.localRotation=rota;
			gameObject.GetComponent<SpriteRenderer>().sprite=spriteName2;
			gameObject.GetComponent<SpriteRenderer>().color=Color.blue;
			// The mouse ray is sampled at the stored camera distance, and the chalk is placed one
			// unit left of and one unit above that point.
			var rayPoint=Camera.main.ScreenPointToRay(Input.mousePosition);
			var target=rayPoint.GetPoint(distance);
			transform.position=new Vector2(target.x-1,target.y+1);
			particleObj.transform.position=new Vector2(transform.position.x-0.8f,transform.position.y+0.7f);
		}
		// Runs every frame while dragNum is 1, removing the start effect once the first point is
		// reached.
		if(dragNum==1)
		Destroy(GameScript.Effect1);

	}
}
