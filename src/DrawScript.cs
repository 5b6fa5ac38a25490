/*
 * Advances the chalk's drawing path when the chalk's collider enters a numbered point during a
 * drag. Only the point at index dragNum counts. Once every outline piece is shown, returning to
 * numberPiece[0] closes the path and sets finished.
 */
using UnityEngine;

public class DrawScript : MonoBehaviour {
	public GameObject chalk;
    public GameManager GameScript;
	void OnTriggerEnter2D(Collider2D col)
	{
		if(chalk.GetComponent<ChalkScript>().dragging==true){
			// Only the i equal to dragNum can match. With 3 pieces, touching points 0, 1, 2 and
			// then 0 again moves dragNum 0, 1, 2, 3 and then 4, with finished set on the last
			// touch.
			for(int i=0;i<chalk.GetComponent<ChalkScript>().DressPiece.Count+1;i++){		
			if(i==chalk.GetComponent<ChalkScript>().DressPiece.Count){	
					if(chalk.GetComponent<ChalkScript>().dragNum==i && col.gameObject==chalk.GetComponent<ChalkScript>().numberPiece[0]){
						chalk.GetComponent<ChalkScript>().finished=true;
						checkPos(col.gameObject,i);
						break;
					}
				}
			else{
					if(chalk.GetComponent<ChalkScript>().dragNum==i && col.gameObject==chalk.GetComponent<ChalkScript>().numberPiece[i]){
						checkPos(col.gameObject,i);
						break;
					}
				}
			}

		}
	}

	/// <summary>
	/// Snaps the chalk to the point with a (+0.5, -0.4) offset and stores that as Pos. It whitens
	/// the previous point, and unless this touch closes the path it highlights this point and plays
	/// a sound. It then reveals DressPiece[i-1], the piece between the previous point and this one.
	/// </summary>
	void checkPos(GameObject obj,int i){
		GameScript=GameObject.Find("World").GetComponent<GameManager>();
		chalk.transform.position=obj.transform.position;
		chalk.transform.position=new Vector3(chalk.transform.position.x+0.5f,chalk.transform.position.y-0.4f,chalk.transform.position.z);
		chalk.GetComponent<ChalkScript>().Pos=chalk.transform.position;
		chalk.GetComponent<SpriteRenderer>().sortingLayerName="DragLayers";
		if(i!=0){
		chalk.GetComponent<ChalkScript>().numberPiece[i-1].GetComponent<SpriteRenderer>().color=Color.white;
		}
		if(i==chalk.GetComponent<ChalkScript>().DressPiece.Count){ }
		else{
		obj.GetComponent<SpriteRenderer>().color=Color.magenta;
		AudioSource.PlayClipAtPoint(GameScript.ScissorsSnd,new Vector3(0,0,-10));
		}
		chalk.GetComponent<ChalkScript>().dragNum=i+1;
		if(i!=0)
		chalk.GetComponent<ChalkScript>().DressPiece[i-1].SetActive(true);
	  }
}
