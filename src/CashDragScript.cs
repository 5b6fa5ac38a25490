/*
 * Drag handler shared by the cash pieces, the bill and the bag in the counter scene, all told
 * apart by name and tag. On press, the object records its camera distance and lifts onto the drag
 * layer. Update then makes it follow the pointer. OnTriggerEnter2D scores a piece dropped on its
 * matching tray by raising CashCounter.cashcount and disabling this script, or marks the bill as
 * bagged. OnMouseUp returns pieces that are still draggable to their start positions. When the bag
 * is released after billGot is set, it resets the pieces and shows the next button.
 */
using UnityEngine;
public class CashDragScript : MonoBehaviour
{
    private CashCounter CashCounterScript;
    private GameManager GameScript;
    public Vector3 Pos;
    public bool dragging = false;
    private float distance;
    void Start()
    {
        GameScript = GameObject.Find("World").GetComponent<GameManager>();
        CashCounterScript = GameScript.CashCounterScene.GetComponent<CashCounter>();
    }
    void OnEnable()
    {
        dragging = false;
        // Start position used to snap the object back on release.
        Pos = this.transform.position;
    }

    void OnMouseDown()
    {
        // The camera distance is fixed at press time so that ray.GetPoint in Update keeps the
        // object at a constant depth.
        distance = Vector3.Distance(this.transform.position, Camera.main.transform.position);
        dragging = true;

        CashCounterScript.CashCounterHand.SetActive(false);
        CashCounterScript.CashCounterHand.GetComponent<Animator>().SetBool("cashcounterAnim1", false);

        this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "DragLayers";

        // Grabbing the bill hides the hint hand and restores the Counter[1] sprite.
        if (this.gameObject.name == "bill")
        {
            CashCounterScript.Counter[1].SetActive(true);
            CashCounterScript.Counter[2].SetActive(false);

            CashCounterScript.CashCounterHand.SetActive(false);
            CashCounterScript.CashCounterHand.GetComponent<Animator>().SetBool("cashcounterAnim2", false);

        }
        if (this.gameObject.tag == "gold" || this.gameObject.tag == "silver" || this.gameObject.tag == "hash" || this.gameObject.tag == "green")
        {
            AudioSource.PlayClipAtPoint(GameScript.CashSnd, new Vector3(0, 0, -10));
        }

    }
    void OnMouseUp()
    {
        dragging = false;
        this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
        // A piece that landed in its tray had this script disabled in OnTriggerEnter2D, so it
        // stays where it was placed. Anything else goes back to Pos.
        if (!this.gameObject.GetComponent<CashDragScript>().enabled)
        {
        }
        else
        {
            this.transform.position = Pos;
        }

        // Releasing the bill before it reaches the bag brings back the hand hint that points at
        // the bill.
        if (this.gameObject.name == "bill")
        {
            CashCounterScript.Counter[1].SetActive(true);

            CashCounterScript.CashCounterHand.SetActive(true);
            CashCounterScript.CashCounterHand.GetComponent<Animator>().SetBool("cashcounterAnim2", true);
        }

        // Only counts once the bill is inside (billGot). Until then, the bag is simply returned to
        // Pos like any other dragged object.
        if (this.gameObject.name == "Bag" && CashCounterScript.billGot)
        {
            for (int i = 0; i < CashCounterScript.CashPos.Length; i++)
            {
                // Undoes the tray placement and the hash and green rotations, so the next
                // CashCounterStart finds every piece upright in its original spot.
                CashCounterScript.Cash[i].transform.position = CashCounterScript.CashPos[i];
                CashCounterScript.Cash[i].transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            AudioSource.PlayClipAtPoint(GameScript.WonSnd, new Vector3(0, 0, -10));
            GameScript.MainSceneparticle.Play();
            GameScript.MainSceneparticleObj.SetActive(true);
            GameScript.MainSceneparticleObj.transform.position = new Vector2(0f, 0f);
            this.gameObject.transform.position = Pos;

            CashCounterScript.CashCounterHand.SetActive(false);
            CashCounterScript.CashCounterHand.GetComponent<Animator>().SetBool("cashcounterAnim3", false);

            this.gameObject.SetActive(false);
            CashCounterScript.CounterNextBtn.SetActive(true);
        }
    }
    void Update()
    {
        if (dragging)
        {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            var rayPoint = ray.GetPoint(distance);
            // The object sits 1 unit left and 1.5 units above the pointer, so it stays visible
            // under a finger.
            this.transform.position = new Vector2(rayPoint.x - 1, rayPoint.y + 1.5f);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (dragging)
        {
            // The bill counts as bagged as soon as its collider touches the bag while being
            // dragged. No release is needed.
            if (this.gameObject.name == "bill" && col.gameObject.name == "Bag")
            {
                CashCounterScript.Counter[1].SetActive(true);
                CashCounterScript.Counter[2].SetActive(false);
                CashCounterScript.billGot = true;

                CashCounterScript.CashCounterHand.SetActive(true);
                CashCounterScript.CashCounterHand.GetComponent<Animator>().SetBool("cashcounterAnim3", true);


                // Hiding the bill ends its drag. billGot is what the bag's OnMouseUp later checks.
                this.gameObject.SetActive(false);
                this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
                dragging = false;
            }
            //cash
            if (this.gameObject.tag == "gold" && col.gameObject.tag == "goldcoin")
            {
                AudioSource.PlayClipAtPoint(GameScript.CashSnd, new Vector3(0, 0, -10));
                dragging = false;
                CashCounterScript.cashcount++;
                // The offset grows with cashcount scaled by the frame time, which fans the pieces
                // out slightly. For example, at 60 fps (deltaTime ≈ 0.0167), the third piece lands
                // about 0.05 units right of and above the tray centre.
                this.transform.position = new Vector2(col.gameObject.transform.position.x + CashCounterScript.cashcount * Time.deltaTime, col.gameObject.transform.position.y + CashCounterScript.cashcount * Time.deltaTime);
                // Disabling the script stops Update from moving the piece again and marks it as
                // placed for OnMouseUp.
                this.gameObject.GetComponent<CashDragScript>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
                dragging = false;
            }

            if (this.gameObject.tag == "silver" && col.gameObject.tag == "silvercoin")
            {
                AudioSource.PlayClipAtPoint(GameScript.CashSnd, new Vector3(0, 0, -10));

                CashCounterScript.cashcount++;
                this.transform.position = new Vector2(col.gameObject.transform.position.x + CashCounterScript.cashcount * Time.deltaTime, col.gameObject.transform.position.y + CashCounterScript.cashcount * Time.deltaTime);
                this.gameObject.GetComponent<CashDragScript>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
                dragging = false;
            }
            if (this.gameObject.tag == "hash" && col.gameObject.tag == "hashcoin")
            {
                AudioSource.PlayClipAtPoint(GameScript.CashSnd, new Vector3(0, 0, -10));

                CashCounterScript.cashcount++;
                this.transform.position = new Vector2(col.gameObject.transform.position.x + CashCounterScript.cashcount * Time.deltaTime, col.gameObject.transform.position.y + CashCounterScript.cashcount * Time.deltaTime);
                // Hash and green pieces are turned to lie along their trays. The bag reset turns
                // them back to zero.
                this.transform.rotation = Quaternion.Euler(0, 0, -79f);
                this.gameObject.GetComponent<CashDragScript>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
                dragging = false;
            }
            if (this.gameObject.tag == "green" && col.gameObject.tag == "greencoin")
            {
                AudioSource.PlayClipAtPoint(GameScript.CashSnd, new Vector3(0, 0, -10));

                CashCounterScript.cashcount++;
                this.transform.position = new Vector2(col.gameObject.transform.position.x + CashCounterScript.cashcount * Time.deltaTime, col.gameObject.transform.position.y + CashCounterScript.cashcount * Time.deltaTime);
                this.transform.rotation = Quaternion.Euler(0, 0, 89f);
                this.gameObject.GetComponent<CashDragScript>().enabled = false;
                this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "UpBg";
                dragging = false;
            }
        }

    }
}
