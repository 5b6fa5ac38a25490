/*
 * Sets up the decoration screen for the finished dress: on enable it resets panels and counters,
 * shifts the dress to a position chosen by dressType and dressPattern, and shows the matching
 * clip. DragItems picks a sprite from the chosen button group and spawns a copy of DecorateOb,
 * recording each copy so GoBack can destroy them. Update shows the DecorateNext button once at
 * least one item has been spawned, unless the main next button or save mode is active.
 * DressBackToNormalPos restores the position saved before the shift.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class DecorativeItems : MonoBehaviour
{
	public GameObject[] ExpandItems;
	GameManager GameScript;
	/// <summary>
	/// Selects which GameScript.DecorateBtn array DragItems reads, 1 to 4; any other value leaves
	/// DragSprite unchanged.
	/// </summary>
	public int ItemNums;
	public bool DragCall;
	public Sprite DragSprite;
	public GameObject DecorateOb;
	public bool Finished;
	/// <summary>
	/// Count of items spawned since the last enable; Update uses it to show DecorateNext.
	/// </summary>
	public int itemCount;
	public GameObject DecorateNext;
	public GameObject DecorateMainNext;
	public GameObject SaveBtn;
	public GameObject DragClip;
	public GameObject[] MainClip;
	/// <summary>
	/// Every spawned decoration in spawn order, rebuilt empty on each enable.
	/// </summary>
	public List<GameObject> DecorateItem;
	public GameObject frame;
	public GameObject stand;
	public GameObject ClipObj;
	public GameObject DecorateHand;
	/// <summary>
	/// Dress position from before OnEnable's shift, restored by DressBackToNormalPos.
	/// </summary>
	Vector3 PosVal;
	public GameObject WasteBin;
	public Vector2 rayPoint;
	public Vector2 Pos;
	public bool hitArea;
	public bool hitArea1;
	public GameObject shade1;
	public GameObject blackImage;
	public GameObject Saveimg;
	public bool saveOption;
	void Awake()
	{
		GameScript = GameObject.Find("World").GetComponent<GameManager>();
	}

	void OnEnable()
	{

		GameScript.MainCashBox.rectTransform.anchoredPosition = new Vector2 (757, 348);

		// The interstitial is loaded only when running on Android.
		if (Application.platform == RuntimePlatform.Android)
		{
			GameScript.LoadInterstitial ();
		} 

		DragCall = false;
		ItemNums = 0;
		Finished = false;
		saveOption = false;
		itemCount = 0;
		shade1.SetActive (false);
		Saveimg.SetActive (false);
		blackImage.SetActive (false);
		ExpandItems[0].SetActive (false);
		ExpandItems[1].SetActive (false);
		ExpandItems[2].SetActive (false);
		ExpandItems[3].SetActive (false);
		SaveBtn.SetActive (false);
		DecorateNext.SetActive (false);
		stand.SetActive (true);
		WasteBin.SetActive (true);
		DecorateHand.SetActive (true);
		DecorateHand.GetComponent<Animator> ().SetBool ("DecorateHandAnim", true);
		DecorateMainNext.SetActive (false);
		frame.SetActive (false);

		GameScript.MainGameObjects.SetActive (false);
		// Captured before the shift below so DressBackToNormalPos can undo it.
		PosVal = GameScript.MainDress.transform.position;
		// The trigger collider is added on the first visit to this dress and reused on later ones.
		PolygonCollider2D col = GameScript.MainDress.GetComponent<PolygonCollider2D> ();
		if (col == null) col = GameScript.MainDress.AddComponent<PolygonCollider2D> ();
		col.isTrigger = true;
		DecorateItem = new List<GameObject> ();

		// Every case moves the dress 2.5 units left; the downward offset is 0.5 for type 2
		// patterns 1, 5 and 6 and type 3 patterns 2 and 4, 0.4 for type 4 patterns 1 to 3, and 1
		// for everything else.
		if (GameScript.dressType == 2)
		{
			if (GameScript.dressPattern == 1 || GameScript.dressPattern == 6) 
			{
				GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2.5f, GameScript.MainDress.transform.position.y - 0.5f);
			}
			else
			{
				if (GameScript.dressPattern == 5)
				{
					GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2.5f, GameScript.MainDress.transform.position.y - 0.5f);
				}
				else
				{
					GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2.5f, GameScript.MainDress.transform.position.y - 1f);
				}
			}
		}
		else
		{
			if (GameScript.dressType == 3) 
			{
				if (GameScript.dressPattern == 2 || GameScript.dressPattern == 4)
				{
					GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2.5f, GameScript.MainDress.transform.position.y - 0.5f);
				}
				else
				{
					GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2.5f, GameScript.MainDress.transform.position.y - 1f);
				}
			}
			else
			{
				if (GameScript.dressType == 4) 
				{
					if (GameScript.dressPattern == 1 || GameScript.dressPattern == 2 || GameScript.dressPattern== 3)
					{
						GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2.5f, GameScript.MainDress.transform.position.y - 0.4f);
					}
					else
					{
						GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2.5f, GameScript.MainDress.transform.position.y - 1f);
					}
				}
				else
				{
					GameScript.MainDress.transform.position = new Vector2 (GameScript.MainDress.transform.position.x - 2.5f, GameScript.MainDress.transform.position.y - 1f);
				}
			}
		}

		// Each clip group needs at least six children; all groups and their first six children are
		// hidden before the one for this dress is shown.
		for (int i = 0; i < MainClip.Length; i++) 
		{
			for (int j = 0; j < 6; j++) 
			{
				MainClip [i].SetActive (false);
				MainClip [i].transform.GetChild (j).gameObject.SetActive (false);
			}
		}
		gotoVisibleClips (GameScript.dressType);

	}

	public void DressBackToNormalPos()
	{
		GameScript.MainDress.transform.position = PosVal;
	}

	/// <summary>
	/// For types 1 to 4 shows the group at dressType - 1 and its child at dressPattern - 1 and
	/// records the group in ClipObj; type 3 with pattern 2 shows child 1 of MainClip[2]. Other
	/// types show no clip and leave ClipObj unchanged.
	/// </summary>
	void gotoVisibleClips(int i)
	{
		switch (i)
		{
		case 1:
			MainClip [GameScript.dressType - 1].SetActive (true);
			ClipObj = MainClip [GameScript.dressType - 1];
			MainClip [GameScript.dressType - 1].transform.GetChild (GameScript.dressPattern - 1).gameObject.SetActive (true);
			break;
		case 2:
			MainClip [GameScript.dressType - 1].SetActive (true);
			ClipObj = MainClip [GameScript.dressType - 1];
			MainClip [GameScript.dressType - 1].transform.GetChild (GameScript.dressPattern - 1).gameObject.SetActive (true);
			break;
		case 3:
			MainClip [GameScript.dressType - 1].SetActive (true);
			ClipObj = MainClip [GameScript.dressType - 1];
			MainClip [GameScript.dressType - 1].transform.GetChild (GameScript.dressPattern - 1).gameObject.SetActive (true);
			break;
		case 4:
			MainClip [GameScript.dressType - 1].SetActive (true);
			ClipObj = MainClip [GameScript.dressType - 1];
			MainClip [GameScript.dressType - 1].transform.GetChild (GameScript.dressPattern - 1).gameObject.SetActive (true);
			break;
		}
	}
                        
	/// <summary>
	/// i is 1-based into the chosen sprite array, so i = 1 reads element 0.
	/// </summary>
	public void DragItems (GameObject mg, int i)
	{
		for (int j = 0; j < 4; j++)
		{
			ExpandItems [j].SetActive (false);
		}
		DecorateHand.SetActive (false);
		DecorateHand.GetComponent<Animator> ().SetBool ("stitchingHand6", false);
		if (ItemNums == 1) 
		{
			DragSprite = GameScript.DecorateBtn1 [i - 1];
		} 
		if (ItemNums == 2)
		{
			DragSprite = GameScript.DecorateBtn2 [i - 1];
		} 
		if (ItemNums == 3)
		{
			DragSprite = GameScript.DecorateBtn3 [i - 1];
		} 
		if (ItemNums == 4)
		{
			DragSprite = GameScript.DecorateBtn4 [i - 1];
		}
		itemCount++;
		// The copy is added to DecorateItem so GoBack can remove it later.
		DecorateItem.Add (Instantiate (DecorateOb));
	}

	public void GoBack()
	{
		for (int i = 0; i < DecorateItem.Count; i++) 
		{
			// Entries already destroyed compare equal to null under Unity's object equality and
			// are skipped.
			if (DecorateItem [i] != null) 
			{
				Destroy (DecorateItem [i]);
			}
		}
	}

	/// <summary>
	/// Leaves save mode and shows the main next and save buttons again; with DecorateMainNext
	/// active, Update stops changing DecorateNext.
	/// </summary>
	public void backfromsave()
	{
		saveOption = false;
		DecorateMainNext.SetActive (true);
		SaveBtn.SetActive (true);
		Saveimg.SetActive (false);
	}

	void Update()
	{
		 // Runs only while neither the main next button nor save mode is showing.
		 if (DecorateMainNext.activeSelf == false && saveOption == false)
		{
			if (itemCount >= 1) 
			{
				DecorateNext.SetActive (true);
			}
			else
			{
				DecorateNext.SetActive (false);
			}
		}
	}
}
