using UnityEngine;

/// <summary>
/// Drags the cloth under the threaded stitching machine; StitchingMachineHit sews dots[startCount]
/// when it reaches the machine.
/// </summary>
public class ClothMovement : MonoBehaviour {

	public GameObject[] dots;
	public int startCount;
	bool dragging;
	float distance;
	Vector3 Pos;
	GameManager GameScript;
	StitchingScript stichScript;

	void Awake(){
		GameScript=GameObject.Find("World").GetComponent<GameManager>();
		stichScript=GameObject.Find("StitchingScene").GetComponent<StitchingScript>();
		Pos=transform.position;
	}

	void OnEnable(){
		startCount=0;
		dragging=false;
		transform.position=Pos;
		for(int i=0;i<dots.Length;i++){
			dots[i].GetComponent<SpriteRenderer>().color=Color.white;
			dots[i].transform.localScale=new Vector2(1f,1f);
			dots[i].GetComponent<SpriteRenderer>().sortingLayerName="UpBg";
		}
	}

	void OnMouseDown(){
		// Only a threaded machine sews, and the cloth stays put while a dot is being sewn.
		if(StitchingScript.clothstarted && !stichScript.reachPoint){
			distance=Vector3.Distance(transform.position,Camera.main.transform.position);
			dragging=true;
			stichScript.stichingmachine.gotoAnim();
			AudioSource.PlayClipAtPoint(GameScript.StitchSound,new Vector3(0,0,-10));
		}
	}

	void OnMouseUp(){
		if(dragging){
			dragging=false;
			stichScript.stichingmachine.gotoIdle();
		}
	}

	void Update(){
		if(dragging && !stichScript.reachPoint){
			Ray rayPoint=Camera.main.ScreenPointToRay(Input.mousePosition);
			Vector3 rayPoint1=rayPoint.GetPoint(distance);
			transform.position=new Vector2(rayPoint1.x,rayPoint1.y);
		}
	}
}
