using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Draws a white line between each two consecutive dots of the scissor's current cut.
/// </summary>
public class scissordrawlines : MonoBehaviour {

	public Material material;
	public List<LineRenderer> lineArray = new List<LineRenderer>();

	public void Start1(){
		RemoveLines();
		List<GameObject> DotObj=GetComponent<ScissorScript>().DotObj;
		for(int i=0;i<DotObj.Count-1;i++){
			GameObject myLine=new GameObject();
			myLine.transform.position=DotObj[i].transform.position;
			myLine.AddComponent<LineRenderer>();
			LineRenderer lr=myLine.GetComponent<LineRenderer>();
			// Each line gets its own copy of the material, so ScissorCollider can turn one green.
			Material m=new Material(material);
			lr.material=m;
			lr.material.color=Color.white;
			lr.SetColors(Color.white,Color.white);
			lr.SetWidth(0.1f,0.1f);
			lr.SetPosition(0,new Vector3(DotObj[i].transform.position.x,DotObj[i].transform.position.y,-1));
			lr.SetPosition(1,new Vector3(DotObj[i+1].transform.position.x,DotObj[i+1].transform.position.y,-1));
			lineArray.Add(lr);
		}
	}

	public void RemoveLines(){
		for(int i=0;i<lineArray.Count;i++){
			Destroy(lineArray[i].gameObject);
		}
		lineArray.Clear();
	}
}
