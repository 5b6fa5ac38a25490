/*
 * Runs the main menu. On enable it resets level and score, shows the title and play button, and
 * syncs the music and sound icons to GameSettings.sound. On Android it also shows a banner and
 * preloads an interstitial through the admob plugin. A wandering customer is spawned from a random
 * CustArr prefab one second after each request. Play hides the menu, shows the loading bar and
 * loads GameScene a second later. Escape opens an exit prompt that ExitNotClick or ExitClick
 * answers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MenuScene : MonoBehaviour {
	
	public GameObject Play2,Shade,Title,LoadingBar,soundOn,soundOff,ExitMsg,Play1;
	public GameObject[] CustArr;
	public GameObject CustMain; 
	public AudioSource Music;
	
	void OnEnable () {
		
		Shade.SetActive (false);
		Play1.SetActive (true);
		Play2.SetActive (false);
		Title.SetActive (true);
		GameSettings.Level = 1;
		GameSettings.score = 0;
		gotoEnableCustomer ();
		ExitMsg.SetActive (false);
		
		soundOn.SetActive (false);
		soundOff.SetActive (false);
		
		if (GameSettings.sound == 0) {
			Music.Play();
			soundOff.SetActive (true);
		}
		if (GameSettings.sound == 1) {
			Music.Stop();
			soundOn.SetActive (true);
		}
		if(Application.platform == RuntimePlatform.Android)
		{
			admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner,admob.AdPosition.BOTTOM_CENTER, 0);
			if(!admob.Admob.Instance().isInterstitialReady())
				admob.Admob.Instance().loadInterstitial();
		}
	}
	
	public void gotoEnableCustomer(){
		Invoke ("CustEnter", 1f);
	}
	
	private void CustEnter(){
		
		
		// No customer is spawned once the loading bar is showing, so the spawn chain stops during
		// loading.
		if(LoadingBar.activeSelf == false){

			// The integer Random.Range excludes CustArr.Length, so any prefab index can be chosen;
			// an empty array would fail here.
			int rand =Random.Range(0, CustArr.Length);
			CustMain = Instantiate(CustArr[rand]);
			CustMain.SetActive(true);
			
		}
	}
	
	public void GotoNextScene(){
		
		if(CustMain != null){
			Destroy(CustMain);
		}
		Play1.SetActive (false);
		Play2.SetActive (false);
		Title.SetActive (false);
		soundOn.SetActive (false);
		soundOff.SetActive (false);
		gameObject.SetActive (false);
		LoadingBar.SetActive (true);
		Invoke ("gotogameScene", 1f);
	}
	
	public void gotogameScene(){
		
		if (CustMain != null) {
			Destroy (CustMain);
		}
		if (Application.platform == RuntimePlatform.Android) {
			admob.Admob.Instance ().removeBanner ();
		}
		SceneManager.LoadScene("GameScene");
		
	}
	
	private void Update () {
		
		// Escape also covers the Android back button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Shade.SetActive (true);
			Play1.SetActive (false);
			Play2.SetActive (false);
			Title.SetActive (false);
			ExitMsg.SetActive (true);
		}
		// Re-activating the matching icon every frame brings back the sound button that
		// MenuButtonScript hid on tap.
		if (GameSettings.sound == 0) {
			soundOff.SetActive (true);
		}
		if (GameSettings.sound == 1) {
			soundOn.SetActive (true);
		}
	}
	
	public void ExitNotClick(){
		Shade.SetActive (false);
		Play1.SetActive (true);
		Play2.SetActive (false);
		Title.SetActive (true);
		ExitMsg.SetActive (false);
	}
	public void ExitClick(){
		if(Application.platform == RuntimePlatform.Android)
		{
			admob.Admob.Instance().removeBanner();
		}
		Application.Quit();
	}
}
