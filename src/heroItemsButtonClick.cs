/*
 * Serves many clickable sprites in the hero dress-up screen, choosing its action from the clicked
 * object's name. Category boxes set ExpandNum and reopen that panel after half a second, and
 * clickNow blocks other clicks in between. Item sprites wear item n of the open category. A photo
 * click hides the UI, captures the screen after rendering into HeroDressUpScene.bytes and herostr,
 * and save writes that JPG out. Back, Escape and a click on MainHero move between the dress-up
 * screen and the main game by switching objects, mainState and the ad banner.
 */
using UnityEngine;
using admob;
using UnityEngine.Advertisements;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;

public class heroItemsButtonClick : MonoBehaviour {
	private GameManager GameScript;
	private HeroDressUpScene HerodressupScript;
	private HeroInGameScene HeroGamescene;

	/// <summary>
	/// Both scripts come from the object named World; the dress-up script is taken from the scene
	/// object GameManager holds.
	/// </summary>
	void Awake(){
		GameScript = GameObject.Find ("World").GetComponent<GameManager>();
		HerodressupScript = GameScript.HeroDressUpScene.GetComponent<HeroDressUpScene> ();
		HeroGamescene = GameObject.Find ("World").GetComponent<HeroInGameScene>();
	}

	void OnMouseDown(){
		// Gates every button except MainHero, which is checked below outside this block.
		if (!HerodressupScript.clickNow) {
			if(gameObject.name == "box1"){
				HerodressupScript.clickNow = true;
				HerodressupScript.ExpandNum = 0;
				// Sets ExpandNum first, because the delayed GotoExpand opens Expand[ExpandNum].
				SetToFalse ();
			}
			if(gameObject.name == "box2"){
				HerodressupScript.clickNow = true;
				HerodressupScript.ExpandNum = 1;
				SetToFalse ();
			}
			if(gameObject.name == "box3"){
				HerodressupScript.clickNow = true;
				HerodressupScript.ExpandNum = 2;
				SetToFalse ();
			}
			if(gameObject.name == "box4"){
				HerodressupScript.clickNow = true;
				HerodressupScript.ExpandNum = 3;
				SetToFalse ();
			}
			if(gameObject.name == "box5"){
				HerodressupScript.clickNow = true;
				HerodressupScript.ExpandNum = 4;
				SetToFalse ();
			}
			if(gameObject.name == "objects1"){
				// The category comes from the last box clicked, and the second argument is this
				// sprite's slot (0 to 5).
				HerodressupScript.WearDress (HerodressupScript.ExpandNum,0);
			}
			if(gameObject.name == "objects2"){
				HerodressupScript.WearDress (HerodressupScript.ExpandNum,1);
			}
			if(gameObject.name == "objects3"){
				HerodressupScript.WearDress (HerodressupScript.ExpandNum,2);
			}
			if(gameObject.name == "objects4"){
				HerodressupScript.WearDress (HerodressupScript.ExpandNum,3);
			}
			if(gameObject.name == "objects5"){
				HerodressupScript.WearDress (HerodressupScript.ExpandNum,4);
			}
			if(gameObject.name == "objects6"){
				HerodressupScript.WearDress (HerodressupScript.ExpandNum,5);
			}
			if(gameObject.name == "close"){
				// Hides only the open category panel; ExpandNum keeps its value for later item
				// clicks.
				HerodressupScript.Expand[HerodressupScript.ExpandNum].SetActive(false);
			}
			if(!HerodressupScript.photoframe && gameObject.name == "HeroBackBtn"){
				if (Application.platform == RuntimePlatform.Android) {
					GameScript.LoadInterstitial ();
					Admob.Instance ().removeBanner ();
					Admob.Instance ().showBannerRelative (admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER,0);
				}
				// Same exit sequence as the Escape handling in Update, which also puts a shown photo away; change both together.
				GameScript.mainState = "GameStage";
				
				GameScript.HeroDressUpScene.SetActive(false);
				GameScript.MainDayBox.SetActive(true);
				GameScript.MainGameObjects.SetActive(true);
				
				GameScript.MainGameHero.GetComponent<Animator>().SetBool("anim",true);
				HeroGamescene.HerodressChange();
			}
			if(!HerodressupScript.photoframe && gameObject.name == "PhotoBtn"){
				AudioSource.PlayClipAtPoint(GameScript.CameraSound,new Vector3(0,0,-10));
				// Hides every panel and control before the capture so they do not appear in the
				// photo.
				for (int i=0; i<HerodressupScript.Expand.Length; i++) {
					HerodressupScript.Expand[i].SetActive(false);
				}
				HerodressupScript.hero.GetComponent<Animator>().SetBool("anim",false);
				HerodressupScript.MainBox.SetActive(false);
				HerodressupScript.BackBtn.SetActive(false);
				GameScript.MainCashBox.enabled = false;
				GameScript.MainCashtext.SetActive(false);
				HerodressupScript.PhotoBtn.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
				// The capture must run as a coroutine so it can wait for the frame to finish
				// rendering.
				StartCoroutine(takeScreenShot());
			}
			// The save button hides itself before writing the file.
			if(gameObject.name == "save"){
				gameObject.SetActive(false);
				savePhotoImage();
			}
			// OK buttons return through the dress-up script's own reset.
			if(gameObject.name == "OkBtn" || gameObject.name == "ok"){
				HerodressupScript.gobackTooriginal();
			}
		}
		// Opens the dress-up screen only after the door has opened, outside ClickState and
		// DressSelection, and while today's service panel is hidden.
		if(gameObject.name == "MainHero" && GameScript.openingdoor && GameScript.wholeState != "ClickState" && GameScript.wholeState != "DressSelection" && !GameScript.todaysService.activeSelf){

			// Hides the first four hero pop-up children before hiding HeroPops itself.
			for (int i=0; i<4; i++) {
				GameScript.HeroPops.transform.GetChild(i).gameObject.SetActive(false);
			}
			if (Application.platform == RuntimePlatform.Android) {
				Admob.Instance ().removeBanner ();
				Admob.Instance ().showBannerRelative (admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER,0);
			}
			GameScript.mainState = "OtherState";
			GameScript.HeroDressUpScene.SetActive(true);


			GameScript.HeroPops.SetActive(false);
			
			GameScript.MainGameObjects.SetActive(false);
		}
	}

	public IEnumerator takeScreenShot(){
		// ReadPixels needs the finished frame; reading earlier could capture a partly drawn
		// screen.
		yield return new WaitForEndOfFrame();
		
		int width = System.Convert.ToInt32 (Screen.width);
		int height = System.Convert.ToInt32 (Screen.height);
		
		int startX = 0;
		int startY = 0;
		
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		// Copies the whole screen from the bottom-left corner into the texture at (0, 0).
		tex.ReadPixels (new Rect (startX, startY, width, height), 0, 0);
		tex.Apply ();
		
		HerodressupScript.bytes = new byte[1024];
		// Only the JPG bytes are kept, so the texture is destroyed right after encoding.
		HerodressupScript.bytes = tex.EncodeToJPG ();
		Destroy (tex);
		
		// The file name is built from the local time components joined without separators.
		string time = DateTime.Now.Year + "" + DateTime.Now.Month + "" + DateTime.Now.Day + "" + DateTime.Now.Hour + "" + DateTime.Now.Minute + "" + DateTime.Now.Second;
		
		HerodressupScript.herostr = "Herodress_" + time + ".jpg";
		
		GameScript.PhotoFrame.SetActive(true);
		HerodressupScript.hero.transform.localScale = new Vector2(0.8f,0.8f);
		// After the photo an interstitial is shown if one is ready, and the Unity Ads video
		// otherwise.
		if (Application.platform == RuntimePlatform.Android) {
			if(Admob.Instance().isInterstitialReady()){
				Admob.Instance().showInterstitial();
			}else if(Advertisement.IsReady()){
				Advertisement.Show();
			}
		}
	}
	
	public void savePhotoImage(){
		// The picture is written to app storage first; on Android it is then moved to the gallery
		// folder.
		File.WriteAllBytes (Application.persistentDataPath + "/" + HerodressupScript.herostr, HerodressupScript.bytes);
		
		string folderpath = "/mnt/sdcard/DCIM/" + "FashionTailor"+"/";
		
		// Only Android moves the picture to the gallery folder, so only Android makes it.
		if (Application.platform == RuntimePlatform.Android && !Directory.Exists(folderpath))
		{
			Directory.CreateDirectory(folderpath);
		}
		
		string picPath = folderpath + HerodressupScript.herostr; 
		if (Application.platform == RuntimePlatform.Android) {
			// If a file with this name already exists in the folder, nothing is moved and no
			// confirmation is shown.
			if (!File.Exists(picPath)) 
			{ 
				File.Move(Application.persistentDataPath + "/" + HerodressupScript.herostr, picPath);
				// Asks MediaScannerConnection to index the moved file; any exception is discarded
				// so saving still goes on.
				try
				{
					using (AndroidJavaClass PlayerActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					{
						using (AndroidJavaObject UnityActivity = PlayerActivity.GetStatic<AndroidJavaObject>("currentActivity"))
						{
							using (AndroidJavaObject Context = UnityActivity.Call<AndroidJavaObject>("getApplicationContext"))
							{
								using (AndroidJavaClass MediaScanner = new AndroidJavaClass("android.media.MediaScannerConnection"))
								{
									using (AndroidJavaClass Environment = new AndroidJavaClass("android.os.Environment"))
									{
										using (AndroidJavaObject Null = Environment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
										{
											MediaScanner.CallStatic("scanFile", Context, new string[] { picPath }, null, null);
										}
									}
								}
							}
						}
					}
				}
				catch {   }
				
				// Sends a media-mounted broadcast for the file as a second way to refresh the
				// gallery; failures here are discarded too.
				try
				{
					AndroidJavaClass PlayerActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
					AndroidJavaObject UnityActivity = PlayerActivity.GetStatic<AndroidJavaObject>("currentActivity");
					AndroidJavaClass UriClass = new AndroidJavaClass("android.net.Uri");
					AndroidJavaObject Uri = UriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + picPath);
					AndroidJavaObject Intent = new AndroidJavaObject("android.content.Intent",  new object[2]{"android.intent.action.MEDIA_MOUNTED", Uri});
					UnityActivity.Call("sendBroadcast", Intent);
					Intent.Dispose(); Uri.Dispose(); UriClass.Dispose(); UnityActivity.Dispose(); PlayerActivity.Dispose();
				} 
				catch  {}
				
				HerodressupScript.SaveImage.SetActive(true);
				HerodressupScript.Saveok.SetActive(true);
			} 
		} else {
			// Off Android the file stays in persistentDataPath and the confirmation shows at once.
			HerodressupScript.SaveImage.SetActive(true);
			HerodressupScript.Saveok.SetActive(true);
		}
	}
	void Update(){
		// Escape is the Android back key; this exit matches HeroBackBtn but is not gated by
		// photoframe, so it first puts a shown photo away as OK does.
		if (GameScript.HeroDressUpScene.activeSelf && Input.GetKeyDown(KeyCode.Escape)) {
			HerodressupScript.gobackTooriginal();
			if (Application.platform == RuntimePlatform.Android) {
				GameScript.LoadInterstitial ();
				Admob.Instance ().removeBanner ();
				Admob.Instance ().showBannerRelative (admob.AdSize.SmartBanner, admob.AdPosition.BOTTOM_CENTER,0);
			}
			GameScript.mainState = "GameStage";
			
			GameScript.HeroDressUpScene.SetActive(false);
			GameScript.MainDayBox.SetActive(true);
			GameScript.MainGameObjects.SetActive(true);
			
			GameScript.MainGameHero.GetComponent<Animator>().SetBool("anim",true);
			HeroGamescene.HerodressChange();
		}

	} 

	void SetToFalse(){

		// Closes every category panel so the new one opens alone.
		for (int i=0;i<HerodressupScript.Expand.Length; i++) {
			HerodressupScript.Expand [i].SetActive (false);
		}
		// GotoExpand is found by name after 0.5 s; clickNow stays true until then.
		Invoke ("GotoExpand", 0.5f);

	}
	/// <summary>
	/// Opens the chosen panel and clears clickNow, which lets clicks through again.
	/// </summary>
	void GotoExpand(){
		HerodressupScript.Expand [HerodressupScript.ExpandNum].SetActive (true);
		HerodressupScript.clickNow = false;
	}
}
