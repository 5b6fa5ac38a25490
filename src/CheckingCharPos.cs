/*
 * Holds the scene's waypoint arrays and customer prefabs, and shuffles the four slots and the
 * spawn order at Start. When GameManager.wholeState becomes CustomerAdding, CharAdding spawns the
 * next prefab. It reschedules itself through AddingCust, opening the door each time, until four
 * customers have appeared.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheckingCharPos : MonoBehaviour {
	public GameObject[] CharPos1;
	public GameObject[] CharPos2;
	public GameObject[] CharPos3;
	public GameObject[] CharPos4;
	public GameObject[] SingleChar;
	public GameObject[] HappyOut;
	public List<GameObject> GivingPos;
	public List<GameObject> HappyPos;
	public GameObject[] Character;
	List<int> MainIndex1;
	List<int> Charindex1;
	public List<int> MainIndex;
	public List<int> CharIndex;
	public ClickDoor doorscript;
	GameManager GameScript;

	void Start () {
		doorscript = GameObject.Find ("DoorOb").GetComponent<ClickDoor>();
		GameScript = GameObject.Find ("World").GetComponent<GameManager>();
		GivingPos = new List<GameObject> ();
		HappyPos = new List<GameObject> ();
		MainIndex1 = new List<int>();
		Charindex1 = new List<int>();
		MainIndex = new List<int>();
		CharIndex = new List<int>();
		for (int i = 0 ; i < 4 ; i++) {
			MainIndex1.Add (i);
			Charindex1.Add (i);
		}
		// Drawing without replacement gives a random order of 0-3. CharMoving.Start consumes
		// MainIndex from the front.
		for (int t = 0 ; t < 4 ; t++) {
			int x = Random.Range (0, MainIndex1.Count);
			MainIndex.Add (MainIndex1 [x]);
			MainIndex1.Remove (MainIndex1 [x]);
		}

		for (int y = 0 ; y < 4 ; y++) {
			int z = Random.Range (0, Charindex1.Count);
			CharIndex.Add (Charindex1 [z]);
			Charindex1.Remove (Charindex1 [z]);
		}
	}

	public void CharAdding() {
		// Removing CharIndex[0] means each prefab is spawned once; the door closes half a second
		// later.
		GameScript.CharArr.Add (Instantiate (Character [CharIndex[0]]));
		CharIndex.Remove (CharIndex [0]);
		Invoke ("DoorClose", 0.5f);
		if (CharIndex.Count == 0) {
		}
		else {
			// Next customer: the door opens after 5 s and the spawn follows 2 s after that.
			Invoke ("AddingCust", 5f);
		}
	}

	void AddingCust() {
		doorscript.doorOpen ();
		Invoke ("CharAdding", 2f);
	}

	public void doorcloseObj() {
		Invoke ("DoorClose", 2f);
	}

	void DoorClose() {
		doorscript.doorClose ();
	}
	void Update () {
		// wholeState is reset in the same frame, so each trigger spawns exactly one customer.
		if (GameScript.wholeState == "CustomerAdding") {
			CharAdding ();
			GameScript.wholeState = "CustomerScene";
		}
	}
}
