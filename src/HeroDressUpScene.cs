/*
 * Dresses the hero sprite and records each choice in the GameManager on the "World" object, where
 * the worn outfit is kept. WearDress routes a slot code to one method per slot; each swaps a
 * sprite, updates GameManager's fields and plays a random sound. OnEnable resets the layout each
 * time this scene is shown, and gobackTooriginal restores much of that layout when leaving the
 * photo view.
 */
using UnityEngine;
using System;
public class HeroDressUpScene : MonoBehaviour
{
	public GameObject TopDress;
	public GameObject BottomDress;
	public GameObject Caps;
	public GameObject otheritems;
	public GameObject[] Expand;
	public int ExpandNum;
	public int objectNum;
	public bool clickNow;
	public GameObject hero;
	public GameObject MainBox;
	private GameManager GameScript;
	public GameObject BackBtn;
	public GameObject PhotoBtn;
	public GameObject SaveImage;
	public GameObject SaveBtn;
	public bool photoframe;
	public GameObject blackImage;
	public GameObject Saveok;
	public string herostr;

	void Awake ()
	{ 
		clickNow = false; 
		// Looked up once here. OnEnable and every dress method use GameScript, so a missing
		// "World" object or GameManager makes them throw.
		GameScript = GameObject.Find ("World").GetComponent<GameManager> ();
	}

	void OnEnable ()
	{
		GameScript.MainCashBox.rectTransform.anchoredPosition = new Vector2 (757, 348);
		photoframe = false;
		GameScript.MainDayBox.SetActive (false); 
		hero.GetComponent<Animator> ().SetBool ("anim", true);
		PhotoBtn.GetComponent<SpriteRenderer> ().sortingLayerName = "UpBg";
		MainBox.SetActive (true);
		BackBtn.SetActive (true);
		PhotoBtn.SetActive (true);
		for (int i = 0; i < Expand.Length; i++) {
			Expand [i].SetActive (false);
		} 
		hero.transform.localScale = new Vector2 (1, 1);
		TopDress.transform.localScale = new Vector2 (1, 1);
		BottomDress.transform.localScale = new Vector2 (1, 1);
		Caps.transform.localScale = new Vector2 (1, 1);
		otheritems.transform.localScale = new Vector2 (1, 1);
		GameScript.PhotoFrame.SetActive (false);
	}

	public byte[] bytes;

	public void gobackTooriginal ()
	{
		PhotoBtn.GetComponent<SpriteRenderer> ().sortingLayerName = "UpBg";
		GameScript.PhotoFrame.SetActive (false);
		Saveok.SetActive (false);
		SaveBtn.SetActive (true);
		MainBox.SetActive (true);
		PhotoBtn.SetActive (true);
		photoframe = false;
		BackBtn.SetActive (true);
		SaveImage.SetActive (false);
		hero.transform.localScale = new Vector2 (1, 1);
		GameScript.MainCashBox.enabled = true;
		GameScript.MainCashtext.SetActive (true);
	}

	/// <summary>
	/// Slot codes are 0 top, 1 frock, 2 bottom, 3 cap and 4 hand item; any other value does
	/// nothing. num indexes the matching GameManager sprite array, so an out-of-range num throws.
	/// </summary>
	public void WearDress (int type, int num)
	{
		switch (type) {
		case 0:
			TopdressFunc (num);
			break;
		case 1:
			FrockdressFunc (num);
			break;
		case 2:
			BottomdressFunc (num);
			break;
		case 3:
			CapFunc (num);
			break;
		case 4:
			OtherItemsFunc (num);
			break;
		}
	}

	private void TopdressFunc (int num)
	{ 
		TopDress.GetComponent<SpriteRenderer> ().sprite = GameScript.HeroTopDress [num];
		GameScript.topOrFrock = 1;
		GameScript.TopDressNum = num;
		int sndnum = UnityEngine.Random.Range (0, 1);
		SndAdding ();
	} 

	/// <summary>
	/// A frock fills both slots, so the bottom is set to sprite 6 and topOrFrock becomes 2; a later
	/// bottom choice checks that flag.
	/// </summary>
	private void FrockdressFunc (int num)
	{
		TopDress.GetComponent<SpriteRenderer> ().sprite = GameScript.HeroTopDressFrock [num]; 
		BottomDress.GetComponent<SpriteRenderer> ().sprite = GameScript.HeroBottomDress [6]; 
		GameScript.topOrFrock = 2;
		GameScript.BottomDressNum = 6;
		GameScript.TopDressNum = num; 
		SndAdding ();
	}

	private void BottomdressFunc (int num)
	{
		BottomDress.GetComponent<SpriteRenderer> ().sprite = GameScript.HeroBottomDress [num];
		// A bottom replaces a worn frock with top sprite 6. For example, frock 3 then bottom 2
		// gives TopDressNum 6, BottomDressNum 2 and topOrFrock 1.
		if (GameScript.topOrFrock == 2) { 
			TopDress.GetComponent<SpriteRenderer> ().sprite = GameScript.HeroTopDress [6];
			GameScript.topOrFrock = 1;
			GameScript.TopDressNum = 6;
		}
		GameScript.BottomDressNum = num;
		SndAdding ();
	}

	private void CapFunc (int num)
	{
		// Shows the cap object and sets IsCap so GameManager knows a cap is worn.
		Caps.SetActive (true);
		Caps.GetComponent<SpriteRenderer> ().sprite = GameScript.HeroCaps [num];
		GameScript.CapNum = num;
		GameScript.IsCap = true;
		SndAdding ();
	}

	private void OtherItemsFunc (int num)
	{
		otheritems.SetActive (true);
		otheritems.GetComponent<SpriteRenderer> ().sprite = GameScript.HeroHandItems [num];
		GameScript.OtherItemNum = num;
		GameScript.IsOtherItem = true;
		SndAdding ();
		}

	private void SndAdding ()
	{
		// The integer overload excludes the upper bound, so sndnum is 0 or 1 and each clip plays
		// about half the time.
		int sndnum = UnityEngine.Random.Range (0, 2);
		if (sndnum == 0) { 
			AudioSource.PlayClipAtPoint (GameScript.CorrectSnd, new Vector3 (0, 0, -10));
		} else {
			AudioSource.PlayClipAtPoint (GameScript.CoolSnd, new Vector3 (0, 0, -10));	
		}
		
	}

}
