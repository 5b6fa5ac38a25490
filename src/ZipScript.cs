/*
 * Drag handler for a zip piece in the button-fixing scene. It follows the pointer from the moment
 * it is enabled. While it is dragged, a single MainEffect instance is shared through
 * FixingButtonScript.Effect1 to mark the target on the dress. Touching a "zibmark" collider copies
 * the zip sprite onto the mark and calls PlaceZib. Releasing anywhere else destroys the zip,
 * clears the effect and restores the hand hint.
 */
using UnityEngine;
public class ZipScript : MonoBehaviour
{
    private GameManager GameScript;
    public Vector3 Pos;
    public bool dragging = false;
    private float distance;
    private FixingButtonScript FixingBtnScript;
    private void Awake()
    {
        GameScript = GameObject.Find("World").GetComponent<GameManager>();
        FixingBtnScript = GameScript.ButtonFixingScene.GetComponent<FixingButtonScript>();
    }
    void OnEnable()
    {
        Pos = this.transform.position;
        // Dragging starts on enable, so the distance is measured here as well as on click.
        distance = Vector3.Distance(this.transform.position, Camera.main.transform.position);
        dragging = true;
    }

    void OnMouseDown()
    {
        AudioSource.PlayClipAtPoint(GameScript.ClickSnd, new Vector3(0, 0, -10));
        distance = Vector3.Distance(this.transform.position, Camera.main.transform.position);
        dragging = true;
    }

    void OnMouseUp()
    {
        dragging = false;
    }
    void Update()
    {
        if (dragging)
        {
            // The null check means only one effect exists, however many frames the drag lasts. It
            // is placed at the dress's first child.
            if (FixingBtnScript.Effect1 == null)
            {
                FixingBtnScript.Effect1 = Instantiate(GameScript.MainEffect);
                FixingBtnScript.Effect1.transform.position = new Vector2(GameScript.MainDress.transform.GetChild(0).gameObject.transform.position.x, GameScript.MainDress.transform.GetChild(0).gameObject.transform.position.y);
            }
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            var rayPoint = ray.GetPoint(distance);
            // The zip follows 1.5 units above the pointer.
            this.transform.position = new Vector2(rayPoint.x, rayPoint.y + 1.5f);

            // A release that arrives before the zip reaches a mark counts as a miss: the zip is
            // destroyed, and the hint hand switches from the stitching animation to the
            // button-fixing one.
            if (Input.GetMouseButtonUp(0))
            {
                if (FixingBtnScript.Effect1 != null)
                {
                    Destroy(FixingBtnScript.Effect1);
                    FixingBtnScript.Effect1 = null;
                }
                FixingBtnScript.buttonHand1.SetActive(true);
                FixingBtnScript.buttonHand1.GetComponent<Animator>().SetBool("stitchingHand3", false);
                FixingBtnScript.buttonHand1.GetComponent<Animator>().SetBool("buttonFixingHand1", true);

                dragging = false;
                Destroy(this.gameObject);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "zibmark")
        {
            // The mark takes on the zip's sprite at unit scale, so the placed zip looks like the
            // dragged one.
            col.gameObject.GetComponent<SpriteRenderer>().sprite = this.gameObject.GetComponent<SpriteRenderer>().sprite;
            col.gameObject.transform.localScale = new Vector2(1, 1);
            if (FixingBtnScript.Effect1 != null)
            {
                Destroy(FixingBtnScript.Effect1);
                FixingBtnScript.Effect1 = null;
            }

            FixingBtnScript.Effect1 = null;
            dragging = false;
            FixingBtnScript.PlaceZib();
            Destroy(this.gameObject);
        }
    }
}
