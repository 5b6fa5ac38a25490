/*
 * Plays a night transition each time this object is enabled. It resets the Animator's anim flag,
 * shows an Android banner and plays the night sound. Two seconds later it starts the animation,
 * and one second after that it plays the scene-change sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NightScript : MonoBehaviour {
	
	public GameObject menupage,loadingPage;
	private GameManager GameScript;

	void OnEnable () {
		
		GameScript = GameObject.Find("World").GetComponent<GameManager>();
		
		this.gameObject.GetComponent<Animator>().SetBool("anim", false);
		if(Application.platform == RuntimePlatform.Android)
		{
			admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner,admob.AdPosition.BOTTOM_CENTER, 0);
		}
		AudioSource.PlayClipAtPoint (GameScript.NightSound, new Vector3(0, 0, -10f));
		Invoke("StartedAnimnight",2f);
	}
	
		private void StartedAnimnight(){
		this.gameObject.GetComponent<Animator>().SetBool("anim", true);
		Invoke("StartedMorningSnd", 1f);
	}
	
	private void StartedMorningSnd(){
		AudioSource.PlayClipAtPoint (GameScript.GotoOtherSceneSnd, new Vector3(0, 0, -10f));
	}
	
	/// <summary>
	/// Hides this object, clears the anim flag and loads GameScene, which replaces the current
	/// scene.
	/// </summary>
	private void GoingToOtherScene(){
		this.gameObject.SetActive(false);
		this.gameObject.GetComponent<Animator>().SetBool("anim", false);
		SceneManager.LoadScene("GameScene");
	}
}
