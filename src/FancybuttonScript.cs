/*
 * Lets the player drag a button onto the dress. While dragged, it keeps a highlight effect over
 * the next free mark of GameManager.MainDress. Dropping it on a collider tagged "butmark" passes
 * that mark to FixingButtonScript.StitchButton and removes the dragged object. Releasing it
 * anywhere else throws it away and brings back the prompting hand. FixingButtonScript.Effect1
 * holds the effect, so both scripts can create and remove it.
 */
using UnityEngine;

public class FancybuttonScript : MonoBehaviour
{
    GameManager GameScript;
    public bool dragging=false;
    float distance;
    public Vector3 Pos;
    FixingButtonScript FixingBtnScript;
    void Awake()
    {
        GameScript = GameObject.Find("World").GetComponent<GameManager>();
        FixingBtnScript = GameScript.ButtonFixingScene.GetComponent<FixingButtonScript>();
    }
    void OnEnable()
    {
        Pos = transform.position;
        // OnEnable runs while FixingButtonScript adds this component, so dragging starts at once
        // without a mouse press on the object.
        distance=Vector3.Distance (transform.position, Camera.main.transform.position);
        dragging=true;
    }
    void OnMouseDown()
    {
        distance=Vector3.Distance (transform.position, Camera.main.transform.position);
        dragging=true;
    }
    void OnMouseUp()
    {
        dragging=false;
    }
    void Update()
    {
        if(dragging)
        {
            // With one mark the effect goes to child 0. With two it goes to child 0 while that
            // child still has the "butmark" tag, else to child 1, because OnTriggerEnter2D clears
            // the tag of a filled mark.
            if(FixingBtnScript.maincountBtndress == 1)
            {
                if(FixingBtnScript.Effect1 == null)
                {
                    FixingBtnScript.Effect1=Instantiate(GameScript.MainEffect);
                    FixingBtnScript.Effect1.transform.position = new Vector2(GameScript.MainDress.transform.GetChild(0).gameObject.transform.position.x,GameScript.MainDress.transform.GetChild(0).gameObject.transform.position.y);
                }
            }
            else
            {
                if(FixingBtnScript.Effect1 == null)
                {
                    FixingBtnScript.Effect1=Instantiate(GameScript.MainEffect);
                    if(GameScript.MainDress.transform.GetChild(0).gameObject.tag == "butmark")
                    {
                        FixingBtnScript.Effect1.transform.position = new Vector2(GameScript.MainDress.transform.GetChild(0).gameObject.transform.position.x,GameScript.MainDress.transform.GetChild(0).gameObject.transform.position.y);
                    }
                    else
                    {
                        FixingBtnScript.Effect1.transform.position = new Vector2(GameScript.MainDress.transform.GetChild(1).gameObject.transform.position.x,GameScript.MainDress.transform.GetChild(1).gameObject.transform.position.y);
                    }
                }
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 rayPoint=ray.GetPoint(distance);
            // Taking the ray point at the stored distance keeps the piece at a fixed depth, and
            // the 1.5 upward offset keeps it above the pointer.
            transform.position=new Vector2(rayPoint.x,rayPoint.y + 1.5f);
             // Reaching a release here means no mark was hit, so the piece is dropped and the hand
             // animation goes back to prompting for a new pick.
             if(Input.GetMouseButtonUp(0))
            {
                if(FixingBtnScript.Effect1 != null)
                {
                    Destroy(FixingBtnScript.Effect1);
                    FixingBtnScript.Effect1= null;
                }
                FixingBtnScript.buttonHand1.SetActive(true);
    
                FixingBtnScript.buttonHand1.GetComponent<Animator>().SetBool("stitchingHand3", false);
                FixingBtnScript.buttonHand1.GetComponent<Animator>().SetBool("buttonFixingHand1", true);
                dragging=false;
                 Destroy(gameObject);
            }
        }
    }
     void OnTriggerEnter2D(Collider2D col)
    {
       if(col.gameObject.tag == "butmark")
       {
           col.gameObject.GetComponent<SpriteRenderer>().sprite=gameObject.GetComponent<SpriteRenderer>().sprite;
            col.gameObject.transform.localScale = new Vector2(0.3f, 0.3f);
           if(FixingBtnScript.Effect1 != null)
            {
                Destroy(FixingBtnScript.Effect1);
                FixingBtnScript.Effect1 = null;
            }
            // Destroy only takes effect at the end of the frame, so StitchButton can still read
            // this object's name through FixingButtonScript.butOb.
            FixingBtnScript.StitchButton(col.gameObject);
            // Clearing the tag stops a second button landing on the same mark and moves the next
            // effect to the other mark.
            col.gameObject.tag="Untagged";
            dragging=false;
             Destroy(gameObject);
       }
        
    }
}
