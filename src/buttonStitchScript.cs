/*
 * Drag handler for the needle that sews a button onto the garment in the button-fixing scene.
 * Dropping it onto FixingButtonScript.stitchButtonOb creates a stitch sprite in the thread colour
 * chosen in StitchingScript (ColorVal) and parents it to the button. After a 2-second Invoke,
 * either the needle is shown again for a second stitch or the stitching is finished. The shared
 * countpiece field tracks how many stitches the two-stitch button has received, and
 * FinishedStitching resets it to zero.
 */
using UnityEngine;
public class buttonStitchScript : MonoBehaviour
{
    public Vector3 Pos;
    public bool dragging = false;
    private float distance;
    private GameManager GameScript;
    private FixingButtonScript FixingBtnScript;
    private StitchingScript stichScript;
    private void Awake()
    {
        GameScript = GameObject.Find("World").GetComponent<GameManager>();
        FixingBtnScript = GameScript.ButtonFixingScene.GetComponent<FixingButtonScript>();
        stichScript = GameScript.StitchingScene.GetComponent<StitchingScript>();
    }

    void OnEnable()
    {
        GameScript.MainGameObjects.SetActive(false);
        Pos = this.transform.position;
    }

    void OnMouseDown()
    {
        FixingBtnScript.buttonHand1.SetActive(false);
        FixingBtnScript.buttonHand1.GetComponent<Animator>().SetBool("buttonfixingHand2", false);

        distance = Vector3.Distance(this.transform.position, Camera.main.transform.position);
        dragging = true;
        GameScript.Expandbox1Forbutton.SetActive(false);
        GameScript.Expandbox2ForZip.SetActive(false);

    }
    void OnMouseUp()
    {
        dragging = false;
        // Any release that does not hit the button sends the needle back to its start.
        this.transform.position = Pos;
    }
    void Update()
    {
        if (dragging)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            var rayPoint = ray.GetPoint(distance);

            // The needle is drawn 2 units right of the pointer.
            this.transform.position = new Vector2(rayPoint.x + 2f, rayPoint.y);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject == FixingBtnScript.stitchButtonOb)
        {
            dragging = false;
            this.transform.position = Pos;
            this.gameObject.SetActive(false);

            // ColorVal is used one-based: a value of 1 picks stitchBtns[0] here and
            // BtnNeedleWithThread[0] later.
            GameObject currentHoleSprite = Instantiate(FixingBtnScript.stitchBtns[stichScript.ColorVal - 1]);
            currentHoleSprite.transform.parent = FixingBtnScript.stitchButtonOb.transform;
            // This reads the name of the button's GameObject, which selects the stitch layout.
            if (FixingBtnScript.stitchButtonOb.GetComponent<SpriteRenderer>().name == "sprite5")
            {
                // For example, the first drop gives a stitch at (-0.6, +0.8) and countpiece
                // becomes 1, and 2 s later the needle returns. The second drop gives (-0.6, +1.2),
                // then the stitching finishes.
                if (FixingBtnScript.countpiece == 0)
                {
                    currentHoleSprite.transform.position = new Vector2(FixingBtnScript.stitchButtonOb.transform.position.x - 0.6f, FixingBtnScript.stitchButtonOb.transform.position.y + 0.8f);
                    FixingBtnScript.countpiece++;
                    Invoke("stitchFinishFor2holes", 2f);
                }
                else if (FixingBtnScript.countpiece == 1)
                {
                    currentHoleSprite.transform.position = new Vector2(FixingBtnScript.stitchButtonOb.transform.position.x - 0.6f, FixingBtnScript.stitchButtonOb.transform.position.y + 1.2f);
                    FixingBtnScript.countpiece++;
                    Invoke("FinishedStitching", 2f);
                }
            }
            else if (FixingBtnScript.stitchButtonOb.GetComponent<SpriteRenderer>().name == "sprite6")
            {
                currentHoleSprite.transform.position = new Vector2(FixingBtnScript.stitchButtonOb.transform.position.x - 0.6f, FixingBtnScript.stitchButtonOb.transform.position.y + 1f);
                Invoke("FinishedStitching", 2f);
            }
            else
            {
                currentHoleSprite.transform.position = new Vector2(FixingBtnScript.stitchButtonOb.transform.position.x - 0.6f, FixingBtnScript.stitchButtonOb.transform.position.y + 1f);
                Invoke("FinishedStitching", 2f);
            }
            // Stitch sprites are shown at 40% scale on the button.
            currentHoleSprite.transform.localScale = new Vector2(0.4f, 0.4f);

        }
    }
    void FinishedStitching()
    {
        FixingBtnScript.StitchHand.SetActive(false);
        FixingBtnScript.BtnNeedleWithThread[stichScript.ColorVal - 1].SetActive(false);
        FixingBtnScript.gotoScaleToLow();
        // Resetting countpiece lets the next button start its layout from its first stitch.
        FixingBtnScript.countpiece = 0;
    }
    void stitchFinishFor2holes()
    {
        // Brings the coloured needle back after the first of the two stitches, so the player can
        // drag it again.
        FixingBtnScript.BtnNeedleWithThread[stichScript.ColorVal - 1].SetActive(true);
    }
}
