/*
 * Moves this object along a path of dot objects held by the scissor's ScissorScript, one segment
 * per pass. moveHand acts as a two-state flag: at 0, with no drag active and dragNum above zero,
 * the object snaps to dot dragVar and moveHand becomes 1; at 1, it glides toward dot dragVar+1,
 * then advances dragVar and returns moveHand to 0.
 */
using UnityEngine;

public class ScissorHandMovement : MonoBehaviour {


	private Vector3 frometh;
	private Vector3 frometh1;
	private Vector3 untoeth;
	public GameObject scissor;

	private float secondsForOneLength = 8f;
	
	private void OnEnable() {
		transform.position = new Vector2 (0, 0);
		frometh = transform.position;
	}


	void Update () {
			if (!scissor.GetComponent<ScissorScript>().dragging
			    && scissor.GetComponent<ScissorScript>().dragNum > 0
			    && scissor.GetComponent<ScissorScript>().moveHand == 0) {
				gameObject.SetActive (true);

				frometh = scissor.GetComponent<ScissorScript>().DotObj[scissor.GetComponent<ScissorScript>().dragVar].transform.position;
				untoeth = scissor.GetComponent<ScissorScript>().DotObj[scissor.GetComponent<ScissorScript>().dragVar+1].transform.position;
				transform.position = frometh;

				
		 	 scissor.GetComponent<ScissorScript>().moveHand = 1;
			} else if (scissor.GetComponent<ScissorScript>().moveHand == 1) {

			// Scaling by deltaTime gives a steady 2 units per second whatever the frame rate.
			float moveSpeed = 2.0f * Time.deltaTime;
				transform.position = Vector3.MoveTowards (transform.position, untoeth, moveSpeed);

				// Exact equality is reached because MoveTowards returns the target itself once it
				// is within one step.
				if (transform.position == untoeth) {

					transform.position = frometh;

					scissor.GetComponent<ScissorScript>().dragVar = scissor.GetComponent<ScissorScript>().dragVar+1;
					// Wrapping at Count-1 keeps dragVar+1 a valid index: with 4 dots, dragVar runs
					// 0, 1, 2, then resets to 0.
					if (scissor.GetComponent<ScissorScript>().dragVar == scissor.GetComponent<ScissorScript>().DotObj.Count-1) {
						scissor.GetComponent<ScissorScript>().dragVar = 0;
					}
					scissor.GetComponent<ScissorScript>().moveHand = 0;
				}
			}


	}





}
