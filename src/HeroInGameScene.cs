/*
 * Dresses the hero one second after start, using the choices stored in the shared GameManager. The
 * top sprite table depends on topOrFrock: 1 uses HeroTopDress, 2 uses HeroTopDressFrock, and any
 * other value leaves the top unchanged. The bottom is always set, while the cap and the hand item
 * are shown only when their flags are on. It then hides the HeroPops group. If openingdoor is set,
 * one of its five children appears ten seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroInGameScene : MonoBehaviour {
	
	public GameObject TopDress,BottomDress,Caps,otheritems;
	private GameManager GameScript;
	private GameObject dress;
	
	/// <summary>
	/// Finding the manager in Awake makes it ready before Start's delayed call uses it.
	/// </summary>
	private void Awake(){
		
		GameScript = GameObject.Find("World").GetComponent<GameManager>();
		
	}
	private void Start () {
		
		Invoke ("HerodressChange", 1f);
		
	}
	
	public void HerodressChange(){

		if(GameScript.topOrFrock == 1){
			TopDress.GetComponent<SpriteRenderer>().sprite = GameScript.HeroTopDress[GameScript.TopDressNum];
		}
		if(GameScript.topOrFrock == 2){
			TopDress.GetComponent<SpriteRenderer>().sprite = GameScript.HeroTopDressFrock[GameScript.TopDressNum];
		}
		BottomDress.GetComponent<SpriteRenderer>().sprite = GameScript.HeroBottomDress[GameScript.BottomDressNum];
		if(GameScript.IsCap){
			Caps.SetActive(true);
			Caps.GetComponent<SpriteRenderer>().sprite = GameScript.HeroCaps[GameScript.CapNum];
		}else{
			Caps.SetActive(false);
		}
		if(GameScript.IsOtherItem){
			otheritems.SetActive(true);
			otheritems.GetComponent<SpriteRenderer>().sprite = GameScript.HeroHandItems[GameScript.OtherItemNum];
		}else{
			otheritems.SetActive(false);
		}
		
		GameScript.HeroPops.SetActive(false);
		// HeroPops needs at least five children; indices 0 to 4 are hidden here.
		for(int i=0; i< 5; i++){
			GameScript.HeroPops.transform.GetChild(i).gameObject.SetActive(false);
		}
		if(GameScript.openingdoor){
			Invoke ("dressPopup", 10f);
		}
		
	}
	public void dressPopup(){
		
		GameScript.HeroPops.SetActive(true);
		for(int i=0; i< 5; i++){
			GameScript.HeroPops.transform.GetChild(i).gameObject.SetActive(false);
		}
		// The integer Random.Range excludes its upper bound, so rand is 0 to 4.
		int rand = Random.Range(0, 5);
		GameScript.HeroPops.transform.GetChild(rand).gameObject.SetActive(true);
		
	}
}
