using UnityEngine;

using System.Collections.Generic;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{

	public GameObject clickparticle;
	public string wholeState;

	public int dressType;
	public int dressPattern;
	public int colorPattern;

	public Color clothColor;

	public int textureInt;
	void Awake ()
	{

		mainState = "GameStage";
		MainGameHero.GetComponent<Animator> ().SetBool ("anim", true);
		topOrFrock = 1;
		TopDressNum = 6;
		BottomDressNum = 6;
		CustCount = 0;
		dressTypeToSelect = new List<int> ();
		CustomerForActive = new List<GameObject> ();
		calculatescore = 0;
		dressTypeToSelect.Add (1);
		dressTypeToSelect.Add (2);
		dressTypeToSelect.Add (3);
		dressTypeToSelect.Add (4);
		if (GameSettings.sound == 0) {
			MainSound.Play ();
		}
		IsCap = false;
		IsOtherItem = false;
		closePressed = false;
		backPressed = false;
		Customer = new List<GameObject> ();
		PriceForCust = new List<int> ();
		CharArr = new List<GameObject> ();
		calculatescore = 0;
		checkDressNum = 0;
		DressForLast = new List<Sprite> ();
		openingdoor = false;
		fancyzips = 0;
		CustState = "Nill";
		wholeState = "Started";
		MainDayBox.SetActive (true);
		MainCashBox.enabled = true;
		Effect1 = Instantiate (MainEffect);
		Effect1.transform.position = new Vector2 (Effect1.transform.position.x - 2, Effect1.transform.position.y - 3);


		MainCashtext.GetComponent<Text> ().text = "" + GameSettings.score;
		MainLeveltext.GetComponent<Text> ().text = "Day: " + GameSettings.Level;
	}

	void Start ()
	{ 
		#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android) { 
			admob.Admob.Instance ().showBannerRelative (admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER, 0); 
		}
		#endif
	}

	public void ColorNames (string colorperu)
	{
		switch (colorperu) {
		case "color1":
		
			colorPattern = 1;
			clothColor = new Color32 (153, 204, 0, 255);
			break;
		case "color2":
		
			colorPattern = 1;
			clothColor = new Color32 (254, 239, 180, 255);
			break;
		case "color3":
		
			colorPattern = 1;
			clothColor = new Color32 (0, 204, 204, 255);
			break; 
		case "color4":
		
			colorPattern = 1;
			clothColor = new Color32 (204, 0, 0, 255);
			break;
		case "color5":
		
			colorPattern = 1;
			clothColor = new Color32 (255, 102, 0, 255);
			break;
		case "color6":
		
			colorPattern = 1;
			clothColor = new Color32 (255, 255, 0, 255);
			break;

		case "color7":
		
			colorPattern = 2;
			clothColor = new Color32 (22, 205, 103, 255);
			textureInt = 1;
			otherCloth = designCloths [1];
			break;
		case "color8":
		
			colorPattern = 3;
			clothColor = new Color32 (204, 153, 102, 255);
			textureInt = 2;
			otherCloth = designCloths [2];
			break;
		case "color9":
		
			colorPattern = 4;
			clothColor = new Color32 (153, 255, 255, 255);
			textureInt = 3;
			otherCloth = designCloths [3];
			break;
		case "color10":
		
			colorPattern = 5;
			clothColor = new Color32 (255, 51, 153, 255);
			textureInt = 4;
			otherCloth = designCloths [4];
			break;
		case "color11":
		
			colorPattern = 6; 
			clothColor = new Color32 (204, 204, 102, 255);
			textureInt = 5;
			otherCloth = designCloths [5];
			break;
		case "color12":
		
			colorPattern = 7;
			clothColor = new Color32 (153, 0, 204, 255);
			textureInt = 6;
			otherCloth = designCloths [6];
			break;
		}
	}

	public int lengths;
	public Image tape;
	public Image Frames1;
	public GameObject Effect1;
	public GameObject Clothlength;
	public GameObject ExpandBox;
	public int CustCount;

	void Update ()
	{ 
		MainCashtext.GetComponent<Text> ().text = "" + GameSettings.score;
				if (!Paused) {
						if (mainState == "GameStage") {
								MainCashBox.rectTransform.anchoredPosition = new Vector2 (677, 470);
								MainCashBox.enabled = true;
								MainCashtext.SetActive (true);
								tables.SetActive (true);
								DressBox1.SetActive (true);
								MainDayBox.SetActive (true);
								if (CustomerForActive.Count > 0) {
										for (int i = 0; i < CustomerForActive.Count; i++) {
												if (CustomerForActive [i] != null) {
														CustomerForActive [i].SetActive (true);
												}
										}
										CustomerForActive.Clear ();
								}
				MainGameHero.GetComponent<BoxCollider2D> ().enabled = true;
						} else {
				MainGameHero.GetComponent<BoxCollider2D> ().enabled = false;
						}
						if ((CustCount == 4 && MainGameObjects.activeSelf)) {
								#if UNITY_ANDROID
								if (Application.platform == RuntimePlatform.Android) {
										admob.Admob.Instance ().removeBanner ();
								}
								#endif
								todaysService.SetActive (true);
								GameObject cust1 = todaysService.transform.GetChild (1).gameObject;
								GameObject cust2 = todaysService.transform.GetChild (2).gameObject;
								GameObject cust3 = todaysService.transform.GetChild (3).gameObject;
								GameObject cust4 = todaysService.transform.GetChild (4).gameObject; 
								GameObject text1 = cust1.transform.GetChild (2).gameObject;
								GameObject text2 = cust2.transform.GetChild (2).gameObject;
								GameObject text3 = cust3.transform.GetChild (2).gameObject;
								GameObject text4 = cust4.transform.GetChild (2).gameObject;
								Imagesource1 [0].sprite = DressForLast [0];
								Imagesource1 [1].sprite = DressForLast [1];
								Imagesource1 [2].sprite = DressForLast [2];
								Imagesource1 [3].sprite = DressForLast [3];
								text1.GetComponent<Text> ().text = "" + PriceForCust [0];
								text2.GetComponent<Text> ().text = "" + PriceForCust [1];
								text3.GetComponent<Text> ().text = "" + PriceForCust [2];
								text4.GetComponent<Text> ().text = "" + PriceForCust [3];
				Paused = true;
						}
				}
				if (Input.GetKeyDown (KeyCode.Escape)) {
						if (MainGameObjects.activeSelf && mainState == "GameStage") {
								Paused = true;
								ExitMsg.SetActive (true);
						}
				}
	}

	public void ExitNotClick ()
	{
		Paused = false;
		ExitMsg.SetActive (false);
	}

	public void ExitClick ()
	{
		for (int i = 0; i < CharArr.Count; i++) {
			if (CharArr [i] != null) {
				Destroy (CharArr [i]);
			}
		}
		GoToMenuScene ();
	}

	public void GoToNightScene ()
	{
		
		MainGameObjects.SetActive (false);
		todaysService.SetActive (false);
		MainCashBox.enabled = false;
		MainDayBox.SetActive (false);
		if (GameSettings.sound == 0) {
			MainSound.Stop ();
		}
		GameSettings.Level++;
		Night.SetActive (true);
	}

	
	public void LoadInterstitial ()
	{
#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android) {
						admob.Admob.Instance ().loadInterstitial ();
				}
#endif
	}
	
	
	
	public void GoToMenuScene ()
	{ 
		#if UNITY_ANDROID
		admob.Admob.Instance ().removeBanner ();
		#endif
		AudioSource.PlayClipAtPoint (GotoOtherSceneSnd, new Vector3 (0, 0, -10));
		SceneManager.LoadScene ("MenuScene");
	}

	public AudioSource MainSound;
	public GameObject tables;
	public Image MainCashBox;
	public GameObject MainDayBox;
	public GameObject MainGameObjects;
	public GameObject ColorCutSelection;
	public GameObject DrawingScene;
	public GameObject CuttingScene;
	public GameObject StitchingScene;
	public GameObject ButtonFixingScene;
	public GameObject IroningScene;
	public GameObject DecorativeScene;
	public GameObject CashCounterScene;
	public GameObject HeroDressUpScene;
	public GameObject ExitMsg;
	public GameObject Night;
	public GameObject MainGameHero;
	public GameObject DressBox1;
	public GameObject GameSceneHand;
	public string mainState;
	public GameObject MainSceneInstantiate;
	public GameObject otherCloth;
	public GameObject MainEffect;
	public GameObject[] designCloths;

	public AudioClip CallSoundBoy;
	public AudioClip CallSoundGirl;
	public AudioClip PopupSnd;
	public AudioClip CorrectSnd;
	public AudioClip NotSoHappySnd;
	public AudioClip HappyGoing;
	public AudioClip WelcomeSndBoy;
	public AudioClip WelcomeSndGirl;
	public AudioClip SadSnd;
	public AudioClip SadSndGirl;
	public AudioClip PopSndGirl;
	public AudioClip vaccumSnd;
	public AudioClip ClickSnd;
	public AudioClip MeasureTapeSnd;
	public AudioClip ScissorsSnd;
	public AudioClip ButiSnd;
	public AudioClip CashmachineSnd;
	public AudioClip CashSnd;
	public AudioClip ClickBreakSnd;
	public AudioClip WonSnd;
	public AudioClip ClickMainSnd1;
	public AudioClip ClickMainSnd2;
	public AudioClip GotoOtherSceneSnd;
	public AudioClip StitchSound;
	public AudioClip CameraSound;
	public AudioClip NightSound;
	public AudioClip buttonFix;
	public AudioClip CoolSnd;

	public Sprite Popup;


	public Sprite[] Dress1;
	public Sprite[] Dress2;
	public Sprite[] Dress3;
	public Sprite[] Dress4;
	public GameObject dressselection;
	public GameObject CanvasDressSelect;
	public GameObject shade;
	public GameObject[] dressselectionPatterns;

	public GameObject CustInSelection;
	public GameObject CustInPopup;
	public GameObject CustInDress;

	public bool closePressed;
	public bool backPressed;
	public int dresstype;
	public GameObject MeasureItems;
	public GameObject ScissorForMeasureCut;
	public Vector3 ScissoreToCutMeasureStart;
	public Vector3 ScissoreToCutMeasureEnd;
	public GameObject box1;
	public GameObject[] MainDressType;
	public Sprite[] MainBTShade;
	public Sprite[] MainGTShade;
	public Sprite[] MainBBShade;
	public Sprite[] MainGBShade;
	public Sprite[] fancybutsWiththreadRed;
	public Sprite[] fancybutsWiththreadYellow;
	public Sprite[] fancybutsWiththreadGreen; 
	public int fabricPos;
	public int currentLength;
	public int fancyzips;
	public Sprite[] fancyzipsSprite;
	public Sprite[] fancybuttonsSprite;
	public GameObject Expandbox2ForZip;
	public GameObject Expandbox1Forbutton;
	public GameObject BBIron;
	public GameObject BBIron1;
	public GameObject BTIron;
	public GameObject[] BarForironing;
	public Sprite[] DecorateBtn1;
	public Sprite[] DecorateBtn2;
	public Sprite[] DecorateBtn3;
	public Sprite[] DecorateBtn4;
	public GameObject MainDress;
	public Sprite[] HeroTopDress;
	public Sprite[] HeroTopDressFrock;
	public Sprite[] HeroBottomDress;
	public Sprite[] HeroCaps;
	public Sprite[] HeroHandItems;

	public int topOrFrock;
	public int TopDressNum;
	public int BottomDressNum;
	public int CapNum;
	public int OtherItemNum;
	public bool IsCap;
	public bool IsOtherItem;
	public string CustState;
	public GameObject DoorImage;
	public Sprite closedDoor;
	public GameObject CustBag;
	public Sprite CustBagSprite;
	public GameObject FabricSceneHand;
	public ParticleSystem MainSceneparticle;
	public GameObject MainSceneparticleObj;
	public GameObject DrawSceneHand;
	public GameObject CutSceneHand;
	public GameObject chalk;
	public GameObject scissor;
	public string custTag;
	public List<GameObject> Customer;
	public List<GameObject> CustomerForActive;
	public GameObject HeroPops;
	public GameObject PhotoFrame;
	public bool openingdoor;
	public bool Paused;
	public GameObject todaysService;
	public List<int> PriceForCust;
	public Image[] Imagesource1;
	public List<Sprite> DressForLast;
	public List<int> dressTypeToSelect;
	public GameObject MainCashtext;
	public GameObject MainLeveltext;
	public int calculatescore;
	public int checkDressNum;
	public List<GameObject> CharArr;
		}
