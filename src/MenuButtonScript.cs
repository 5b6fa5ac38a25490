/*
 * Handles taps on menu buttons by the object's own name. The sound buttons stop or start
 * MenuScene's music and store the choice in GameSettings.sound, with 1 for off and 0 for on.
 * moreapps opens the stored link. play1 shows its pressed image on press and starts the scene
 * change on release.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuButtonScript : MonoBehaviour {
	
	private MenuScene MenuMain;
	
	private void Awake () {
		
		MenuMain = GameObject.Find("menu").GetComponent<MenuScene>();
		
	}

	private void OnMouseDown(){
		
		if(this.gameObject.name == "sound_off"){
			
			// The hidden button's opposite reappears through MenuScene.Update, which activates an
			// icon from GameSettings.sound every frame.
			this.gameObject.SetActive(false);
			MenuMain.Music.Stop();
			GameSettings.sound = 1;
			
		}else if(this.gameObject.name == "sound_on"){
			MenuMain.Music.Play();
			this.gameObject.SetActive(false);
			GameSettings.sound = 0;
		}
		else if(this.gameObject.name == "moreapps"){
			Application.OpenURL(GameSettings.moreapplink);
		}
		else if(this.gameObject.name == "play1"){
			MenuMain.Play2.SetActive(true);
		}
		
	}
	
	private void OnMouseUp(){
		
		if(this.gameObject.name == "play1"){
			MenuMain.GotoNextScene();
			MenuMain.Play2.SetActive(false);
		}
		
	}
}
