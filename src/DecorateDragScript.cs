/*
 * Drag logic for a decoration just spawned by DecorativeItems. It starts following the pointer as
 * soon as it is enabled. Trigger callbacks set the shared hitArea and hitArea1 flags on
 * DecorativeItems when a sticker touches the dress, and Update reads those flags when the mouse is
 * released. The item is either pinned where it was dropped, returned to its last pinned spot, or
 * destroyed with itemCount lowered. Touching the waste box discards the item at once.
 */
using UnityEngine;
public class DecorateDragScript : MonoBehaviour
{
    public bool dragging = false;
    private float distance;
    private GameManager GameScript;
    private DecorativeItems DecorateScript;
    public GameObject parentOb;
    private int itemNum;
    private RaycastHit2D hit;
    private Vector2 currentPoint1;
    private Vector2 rayPoint;
    private Vector2 Pos;

    private void Awake()
    {
        GameScript = GameObject.Find("World").GetComponent<GameManager>();
        DecorateScript = GameScript.DecorativeScene.GetComponent<DecorativeItems>();
    }

    void OnEnable()
    {
        // No click is needed: a freshly enabled item is already being dragged.
        dragging = true;
        DecorateScript.hitArea = false;
        DecorateScript.hitArea1 = false;
        itemNum = DecorateScript.itemCount;
            // The fallback position starts at the dress, so an item that only touched the dress
            // and then left snaps back to the dress.
            Pos = GameScript.MainDress.transform.position;
        if (this.gameObject.tag != "sticker")
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = DecorateScript.DragSprite;
        }
    }
    void OnMouseDown()
    {
        dragging = true;
    }
    void Update()
    {
        if (!DecorateScript.Finished)
        {
            if (dragging)
            {
                distance = Vector2.Distance(parentOb.transform.position, Camera.main.transform.position);
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                rayPoint = ray.GetPoint(distance);
                // z is fixed at -1.9 so the item always sits in front of the dress, whatever the
                // ray depth gives.
                parentOb.transform.position = new Vector3(rayPoint.x, rayPoint.y, -1.9f);
            }
            if (Input.GetMouseButtonUp(0) && dragging)
            {
                DecorateScript.DragCall = false;
                // hitArea is true while a sticker overlaps the dress, so it is pinned where
                // released, and that spot becomes the new fallback.
                if (DecorateScript.hitArea)
                {
                    parentOb.transform.position = new Vector3(rayPoint.x, rayPoint.y, -1.9f);
                    Pos = parentOb.transform.position;
                }
                else if (DecorateScript.hitArea1)
                {

                    parentOb.transform.position = new Vector3(Pos.x, Pos.y, -1.9f);
                }
                else
                {
                    // Guarded so that itemCount never drops below zero. Reaching zero brings back
                    // the hand hint that prompts the player to pick a new item.
                    if (DecorateScript.itemCount != 0)
                    {
                        DecorateScript.itemCount--;
                    }
                    if (DecorateScript.itemCount == 0)
                    {
                        DecorateScript.DecorateHand.SetActive(true);
                        DecorateScript.DecorateHand.GetComponent<Animator>().SetBool("DecorateHandAnim", true);
                    }
                    Destroy(this.gameObject);
                }
                dragging = false;
            }
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if ((this.gameObject.tag == "sticker") && col.gameObject == GameScript.MainDress)
        {
            DecorateScript.hitArea = false;

        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (this.gameObject.tag == "sticker" && col.gameObject == GameScript.MainDress)
        {
            DecorateScript.hitArea = true;

            AudioSource.PlayClipAtPoint(GameScript.buttonFix, new Vector3(0, 0, -10));
            DecorateScript.hitArea1 = true;
        }
        // The waste box discards the item even mid-drag, and it also removes the dress's
        // BoxCollider2D, so later items get no dress trigger until the collider exists again.
        if (col.gameObject.tag == "wastebox")
        {
            DecorateScript.hitArea = false;
            DecorateScript.hitArea1 = false;
            Destroy(GameScript.MainDress.GetComponent<BoxCollider2D>());
            dragging = false;
            if (DecorateScript.itemCount != 0)
            {
                DecorateScript.itemCount--;
            }
            DecorateScript.DragCall = false;
            Destroy(this.gameObject);
        }
    }
}
