/*
 * Moves a hand sprite along the chalk pieces as a hint once the chalk has been released after at
 * least one piece was dragged. It jumps to the last reached piece and glides toward the next one.
 * The moveHand flag on ChalkScript is the shared state: 0 means pick a new segment, 1 means the
 * hand is travelling, and reaching the target sets it back to 0 so the next frame chooses again.
 */
using UnityEngine;

public class ChalkHandMovemnet : MonoBehaviour {

    Vector3 frometh, frometh1, untoeth;

    public GameObject chalk,chalkCollider;
    float secondsForOneLength = 8f;
   
    void OnEnable()
    {
        transform.position = new Vector2(0f,0f);
        frometh = transform.position;
    }
    void Update()
    {
        if(!chalk.GetComponent<ChalkScript>().dragging && chalk.GetComponent<ChalkScript>().dragNum > 0 && chalk.GetComponent<ChalkScript>().moveHand == 0)
        {
            gameObject.SetActive(true);
            // When dragNum equals the piece count the outline is closed, so the target wraps to
            // numberPiece[0]; with 4 pieces and dragNum 4 the hand goes from numberPiece[3] to
            // numberPiece[0].
            if (chalk.GetComponent<ChalkScript>().dragNum == chalk.GetComponent<ChalkScript>().DressPiece.Count)
            {
                frometh = chalk.GetComponent<ChalkScript>().numberPiece[chalk.GetComponent<ChalkScript>().dragNum - 1].transform.position;
                untoeth = chalk.GetComponent<ChalkScript>().numberPiece[0].transform.position;
            }
            else
            {
                frometh = chalk.GetComponent<ChalkScript>().numberPiece[chalk.GetComponent<ChalkScript>().dragNum - 1].transform.position;
                untoeth = chalk.GetComponent<ChalkScript>().numberPiece[chalk.GetComponent<ChalkScript>().dragNum].transform.position;
            }

           transform.position = frometh;
            chalk.GetComponent<ChalkScript>().moveHand = 1;
        }
        else if (chalk.GetComponent<ChalkScript>().moveHand == 1)
        {
            // Two units per second, so the speed does not depend on frame rate.
            float step = 2f * Time.deltaTime; // calculate distance to move
            transform.position = Vector3.MoveTowards(transform.position, untoeth, step);
            // MoveTowards lands exactly on the target once it is within one step, so this equality
            // is reached; the hand then snaps back to the start so the motion repeats.
            if (transform.position == untoeth)
            {
                transform.position = frometh;
                chalk.GetComponent<ChalkScript>().moveHand = 0;
               
            }
           

        }
    }

}
