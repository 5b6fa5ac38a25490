/*
 * Walks a menu character along y -4.5 at 2 units per second. It enters from a random side, x 12 or
 * -12, and crosses to the other edge. There it destroys MenuScene's current customer and itself,
 * and asks MenuScene to spawn the next one a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuCharMoving : MonoBehaviour {
	
	private bool left,right;
	private Animator anim;
	private float xpos,ypos;
	private MenuScene MenuMain;
	
	void Start () {
		
		anim = this.GetComponent<Animator> ();
		MenuMain = GameObject.Find("menu").GetComponent<MenuScene>();
		
		// Random.Range(0, 2) yields 0 or 1, so exactly one of left and right is set.
		int num = Random.Range(0, 2);
		if(num == 0){
			left = true;
		}else{
			right = true;
		}
		ypos = -4.5f;
		if(left){
			xpos = 12;
			transform.position = new Vector2(xpos, ypos);
			anim.SetBool("LeftWalk" , true);
		}
		if(right){
			xpos = -12;
			anim.SetBool("RightWalk" , true);
			transform.position = new Vector2(xpos, ypos);
		}
	}

	void Update () {
		
		if(left){
			xpos -= 2 * Time.deltaTime;
			transform.position = new Vector2(xpos, ypos);
			
			// The 24-unit crossing takes about 12 seconds at this speed.
			if(xpos < -12){
				
				anim.SetBool("LeftWalk" , false);
				anim.SetBool("Idle", true);
				Destroy(MenuMain.CustMain);
				MenuMain.gotoEnableCustomer();
				Destroy(this.gameObject);
			}
		}
		if(right){
			xpos += 2 * Time.deltaTime;
			transform.position = new Vector2(xpos, ypos);
			
			if(xpos > 12){
				anim.SetBool("RightWalk" , false);
				anim.SetBool("Idle", true);
				Destroy(MenuMain.CustMain);
				MenuMain.gotoEnableCustomer();
				Destroy(this.gameObject);
			}
		}
	}
}
