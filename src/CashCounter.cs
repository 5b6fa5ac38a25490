/*
 * Runs the cash-counter round, where the player sorts ten pieces of money into their trays and
 * then bags a receipt. CashCounterStart resets the scene; CashDragScript on each piece raises
 * cashcount when a piece lands in the right tray. Update sees the tenth landing and starts a timed
 * Invoke chain (VisibleClosedCounter, then AnimCounter, then AnimationStopeed) that swaps the
 * Counter sprites, plays the till sound and shows the bill. The scene ends when CashDragScript
 * registers the bill in the bag.
 */
using UnityEngine;
using UnityEngine.UI;
public class CashCounter : MonoBehaviour
{
    public int cashcount;
    private GameManager GameScript;
    public GameObject[] Counter;
    public GameObject bill;
    public GameObject[] Cash;
    public GameObject Customer;
    public bool billGot;
    public GameObject CounterNextBtn;
    public GameObject cashTextOb;
    public GameObject CashCounterHand;
    public Vector2[] CashPos;
    public GameObject bag;

    private void Awake()
    {
        // Sized for 14 pieces, so Cash must hold 14 entries: CashCounterStart writes CashPos[i]
        // for every Cash entry, and the bag reset reads Cash[i] for every CashPos entry.
        CashPos = new Vector2[14];
        GameScript = GameObject.Find("World").GetComponent<GameManager>();
    }
    void OnEnable()
    {
        GameScript.MainDayBox.SetActive(false);
        GameScript.MainCashBox.rectTransform.anchoredPosition = new Vector2(757, 348);
    }
    public void CashCounterStart()
    {
        GameScript.MainGameObjects.SetActive(false);
        GameScript.CustInSelection.SetActive(true);
        GameScript.CustInSelection.GetComponent<SpriteRenderer>().sortingOrder = 240;
        // Moves the customer 4 units left and 2 units up from wherever it already stands.
        GameScript.CustInSelection.transform.position = new Vector2(GameScript.CustInSelection.transform.position.x - 4f, GameScript.CustInSelection.transform.position.y + 2f);

        billGot = false;
        for (int i = 0; i < Cash.Length; i++)
        {
            Cash[i].SetActive(true);
        }
        Counter[0].SetActive(true);
        for (int i = 1; i < Counter.Length; i++)
        {
            Counter[i].SetActive(false);
        }

        for (int i = 0; i < Cash.Length; i++)
        {
            // Saved start positions let the bag drop put every piece back in place for the next
            // round.
            CashPos[i] = Cash[i].transform.position;
            // Only the first ten pieces get their drag script re-enabled, which matches the count
            // of 10 that ends the round.
            if (i < 10)
            {
                Cash[i].GetComponent<CashDragScript>().enabled = true;
            }

        }
        CashCounterHand.SetActive(true);
        CashCounterHand.GetComponent<Animator>().SetBool("cashcounterAnim1", true);
        cashTextOb.SetActive(true);
        GameObject cashTextChild = cashTextOb.transform.GetChild(0).gameObject;
        cashTextChild.GetComponent<Text>().text = "$" + GameScript.calculatescore;


        bill.transform.position = new Vector2(-4f + 0.1f, 2.5f);
        cashcount = 0;
        billGot = false;
        bill.SetActive(false);
        CounterNextBtn.SetActive(false);
        bag.SetActive(true);
    }
    void Update()
    {
        // Setting cashcount to 11 in the same frame keeps the Invoke from being scheduled again on
        // later frames. The whole chain takes about 4 seconds: 1 s, then 1 s, then 2 s.
        if (cashcount == 10)
        {
            Invoke("VisibleClosedCounter", 1f);
            cashcount = 11;
        }
    }
    void VisibleClosedCounter()
    {
        for (int i = 0; i < Cash.Length; i++)
        {
            Cash[i].SetActive(false);
        }
        Counter[0].SetActive(false);
        Counter[1].SetActive(true);
        Invoke("AnimCounter", 1f);
    }
    void AnimCounter()
    {
        Counter[1].SetActive(false);
        Counter[2].SetActive(true);
        AudioSource.PlayClipAtPoint(GameScript.CashmachineSnd, new Vector3(0, 0, -10));
        Invoke("AnimationStopeed", 2f);

    }
    void AnimationStopeed()
    {
        // Returns to the Counter[1] sprite with the bill on show, ready for the player to drag it.
        Counter[0].SetActive(false);
        Counter[1].SetActive(true);
        Counter[2].SetActive(false);

        CashCounterHand.SetActive(true);
        CashCounterHand.GetComponent<Animator>().SetBool("cashcounterAnim2", true);
        bill.SetActive(true);
    }
}
