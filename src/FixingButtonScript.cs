/*
 * Runs the step where buttons and zips go onto the dress chosen in GameManager. On enable it
 * resets its state, shows the dress, sets whether one or two marks need filling and saves the
 * marks' sprites. A FancybuttonScript piece landing on a mark calls StitchButton, which starts a
 * close-up copy that Update grows before bringing in the needle. gotoScaleToLow makes Update
 * shrink the copy, swap the mark for a threaded sprite and count it. When the count reaches the
 * number of marks, NextBtn appears two seconds later. Goback undoes the dress changes.
 */
using System.Collections.Generic;
using UnityEngine;
public class FixingButtonScript : MonoBehaviour
{
    GameManager Gamescript;
    GameObject shadeOb;
    Sprite shadeObjects, buttons;
    GameObject MainOb, butOb;
    /// <summary>
    /// Child index, 0 or 1, of the mark being stitched. StitchButton sets it and Update uses it to
    /// place the threaded sprite.
    /// </summary>
    int tookBut1;
    public GameObject stitchButtonOb;
    public GameObject[] BtnNeedleWithThread;
    public GameObject[] stitchBtns;
    public Sprite[] stitchLastbtnpoint;
    public bool Finished = false;
    public bool FixStarted = false;
    /// <summary>
    /// Number of marks to fill, 1 or 2, set by gotoVisibleColor. checkcountbtndress counts finished
    /// stitches, and the step ends when the two are equal.
    /// </summary>
    public int maincountBtndress = 0;
    public int  checkcountbtndress = 0;
    public bool StitchStarted = false;
    public bool StitchToBackPos = false;
    /// <summary>
    /// Current scale of stitchButtonOb. It starts at 0.3, the size a filled mark is given, and
    /// moves between 0.3 and 1.
    /// </summary>
    float scalepos=0f;
    public int countpiece=0;
    public GameObject NextBtn;
    /// <summary>
    /// 1-based index of the chosen button sprite, kept so Update can pick the matching threaded
    /// sprite.
    /// </summary>
    public int buttonname;
    public GameObject MainDressOb;
    StitchingScript stichScript;
    public GameObject buttonHand1;
    /// <summary>
    /// Untouched sprites of mark child 0 and, for two marks, child 1, in that order, so Goback can
    /// restore them.
    /// </summary>
    public List<Sprite> zipSprites;
    public GameObject StitchHand;
    BoxCollider2D collider;
    /// <summary>
    /// maindressob is MainOb's starting position. ZibButFunc, ZibFunc and Goback put the dress back
    /// there.
    /// </summary>
    Vector2 maindressob, shadedressob;
    /// <summary>
    /// Effect1 is the highlight over the next free mark. FancybuttonScript creates it during a
    /// drag, and whichever script removes it also sets it to null so a new one can be made.
    /// </summary>
    public GameObject Effect1, particleob;
    public ParticleSystem particleobPart;
    /// <summary>
    /// Dress sprites for patterns 1 to 6, indexed by colorPattern - 1. CheckWhichSpriteDress uses
    /// BT for dressType 1, GT for 2, BB for 3 and GB for 4.
    /// </summary>
    public Sprite[] BTDressSprite1, BTDressSprite2, BTDressSprite3, BTDressSprite4, BTDressSprite5, BTDressSprite6;
    public Sprite[] BBDressSprite1, BBDressSprite2, BBDressSprite3, BBDressSprite4, BBDressSprite5, BBDressSprite6;
    public Sprite[] GTDressSprite1, GTDressSprite2, GTDressSprite3, GTDressSprite4, GTDressSprite5, GTDressSprite6;
    public Sprite[] GBDressSprite1, GBDressSprite2, GBDressSprite3, GBDressSprite4, GBDressSprite5, GBDressSprite6;
    void Awake()
    {
         Gamescript=GameObject.Find("World").GetComponent<GameManager>();
        stichScript =Gamescript.StitchingScene.GetComponent<StitchingScript>();
    }
    void OnEnable()
    {
        buttonHand1.SetActive(true);
         buttonHand1.GetComponent<Animator>().SetBool("buttonFixingHand1", true);
        Gamescript.MainCashBox.rectTransform.anchoredPosition = new Vector2(757f, 348f);
        StitchHand.SetActive(false);
        // The object is enabled again on each visit, so all counters and flags go back to their
        // start. zipSprites starts empty so Goback's indices 0 and 1 refer to this visit's
        // sprites.
        maincountBtndress = 0;
        checkcountbtndress = 0;
        StitchStarted = false;
        Finished = false;
        FixStarted = false;
        countpiece = 0;
        StitchToBackPos = false;
        zipSprites = new List<Sprite>();
        for(int i=0; i <BtnNeedleWithThread.Length; i++)
        {
            BtnNeedleWithThread[i].SetActive(false);
        }
        Gamescript.Expandbox2ForZip.SetActive(false);
        Gamescript.Expandbox1Forbutton.SetActive(false);
        NextBtn.SetActive(false);
        // This call must come after the resets, because it sets maincountBtndress and fills
        // zipSprites.
        gotoVisibleColor(Gamescript.dressType);
     }
    /// <summary>
    /// Picks the dress and the mark count from dressType and dressPattern, and writes fancyzips to
    /// GameManager. For example, dressType 4 with pattern 5 gives two marks and fancyzips 1, while
    /// dressType 4 with pattern 6 gives one mark and fancyzips 2. A dressType outside 1 to 4
    /// matches no case, so no dress is shown and MainOb is left as it was.
    /// </summary>
    void gotoVisibleColor(int i)
    {
        switch(i)
        {
            case 1:
               maincountBtndress = 1;
               if(Gamescript.dressPattern == 4 ||Gamescript.dressPattern == 6)
               {
                   Gamescript.fancyzips = 1;
               }
               else
               {
                Gamescript.fancyzips = 2;
               }
         
                Gamescript.MainDressType[0].SetActive(true);
                MainDressOb = Gamescript.MainDressType[0];
                 gotoVisiblePattern(Gamescript.MainDressType[0]);
                break;
   
            case 2:
                maincountBtndress = 1;
               if(Gamescript.dressPattern == 6)
               {Gamescript.fancyzips = 2;}
               else
               {
                   // For dressType 2, only pattern 4 needs two marks.
                   if(Gamescript.dressPattern == 4)
                   {maincountBtndress = 2;}
                   Gamescript.fancyzips = 1;
               }
                Gamescript.MainDressType[1].SetActive(true);
                MainDressOb = Gamescript.MainDressType[1];
                 gotoVisiblePattern(Gamescript.MainDressType[1]);
                break;

            case 3:
               maincountBtndress = 1;
               Gamescript.fancyzips = 2;
                Gamescript.MainDressType[2].SetActive(true);
                MainDressOb = Gamescript.MainDressType[2];
                 gotoVisiblePattern(Gamescript.MainDressType[2]);
                break;

            case 4:
              maincountBtndress = 1;
              if(Gamescript.dressPattern == 6)
               {Gamescript.fancyzips = 2;}
               else
               {
                   // For dressType 4, patterns 2 and 5 need two marks.
                   if(Gamescript.dressPattern == 2 ||Gamescript.dressPattern == 5)
                   {maincountBtndress = 2;}
                   Gamescript.fancyzips = 1;
               }
                Gamescript.MainDressType[3].SetActive(true);
                MainDressOb = Gamescript.MainDressType[3];
                 gotoVisiblePattern(Gamescript.MainDressType[3]);
                break;
        }
    }
    /// <summary>
    /// Picks the sprite array by dressPattern and then by dressType, and the entry by colorPattern
    /// - 1. For example, pattern 3, dressType 3 and colorPattern 2 give BBDressSprite3[1]. A
    /// pattern outside 1 to 6, or a type outside 1 to 4, leaves the sprite as it is.
    /// </summary>
    void CheckWhichSpriteDress(GameObject ob)
    {
        switch(Gamescript.dressPattern)
        {
            case 1:
                if(Gamescript.dressType == 1)
                {
                    ob.GetComponent<SpriteRenderer>().sprite = BTDressSprite1[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 2)
                {
                    ob.GetComponent<SpriteRenderer>().sprite = GTDressSprite1[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 3)
                {
                    ob.GetComponent<SpriteRenderer>().sprite = BBDressSprite1[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 4)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = GBDressSprite1[Gamescript.colorPattern - 1];
                }
              
            break;
            case 2:
              if(Gamescript.dressType == 1)
                {
                    ob.GetComponent<SpriteRenderer>().sprite = BTDressSprite2[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 2)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = GTDressSprite2[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 3)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = BBDressSprite2[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 4)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = GBDressSprite2[Gamescript.colorPattern - 1];
                }
              
            break;
            case 3:
                if(Gamescript.dressType == 1)
                {
                    ob.GetComponent<SpriteRenderer>().sprite = BTDressSprite3[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 2)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = GTDressSprite3[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 3)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = BBDressSprite3[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 4)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = GBDressSprite3[Gamescript.colorPattern - 1];
                }
              
            break;
            case 4:
              if(Gamescript.dressType == 1)
                {
                   ob.GetComponent<SpriteRenderer>().sprite = BTDressSprite4[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 2)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = GTDressSprite4[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 3)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = BBDressSprite4[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 4)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = GBDressSprite4[Gamescript.colorPattern - 1];
                }
              
            break;
            case 5:
              if(Gamescript.dressType == 1)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = BTDressSprite5[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 2)
                {
                    ob.GetComponent<SpriteRenderer>().sprite = GTDressSprite5[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 3)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = BBDressSprite5[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 4)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = GBDressSprite5[Gamescript.colorPattern - 1];
                }
              
            break;
            case 6:
                 if(Gamescript.dressType == 1)
                {
                     ob.GetComponent<SpriteRenderer>().sprite = BTDressSprite6[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 2)
                {
                   ob.GetComponent<SpriteRenderer>().sprite = GTDressSprite6[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 3)
                {
                   ob.GetComponent<SpriteRenderer>().sprite = BBDressSprite6[Gamescript.colorPattern - 1];
                }
                if(Gamescript.dressType == 4)
                {
                    ob.GetComponent<SpriteRenderer>().sprite = GBDressSprite6[Gamescript.colorPattern - 1];
                }
              
            break;
        }
    }
    /// <summary>
    /// Shows child dressPattern - 1 of the chosen dress, gives it its sprite and, for colorPattern
    /// 1, tints it with clothColor. That child's own children 0 and 1 are the button marks.
    /// </summary>
    void gotoVisiblePattern(GameObject gameOb)
    {
        gameOb.transform.GetChild(Gamescript.dressPattern - 1).gameObject.SetActive(true);
        CheckWhichSpriteDress(gameOb.transform.GetChild(Gamescript.dressPattern - 1).gameObject);
        MainOb = gameOb.transform.GetChild(Gamescript.dressPattern - 1).gameObject;
        if(Gamescript.colorPattern == 1)
        {
            MainOb.GetComponent<SpriteRenderer>().color = Gamescript.clothColor;
        }
        if(maincountBtndress == 1)
        {
            zipSprites.Add(MainOb.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite);
        }
        else
        {
            zipSprites.Add(MainOb.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite);
            zipSprites.Add(MainOb.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite);
        }
        // Putting the dress in GameManager.MainDress lets FancybuttonScript find the marks for its
        // effect.
        Gamescript.MainDress = MainOb;
        maindressob = MainOb.transform.position;
    }
    /// <summary>
    /// Undoes the visit's changes: it clears the tint, removes the effect, moves the dress back to
    /// its saved place, hides it and restores the mark sprites from zipSprites.
    /// </summary>
    public void Goback()
    {
        if(Gamescript.colorPattern == 1)
        {
            MainOb.GetComponent<SpriteRenderer>().color = Color.white;
        }
         if(Effect1 != null)
        {
            Destroy(Effect1);
            Effect1 = null;
        }
        MainOb.transform.position = maindressob;
        MainOb.SetActive(false);
        MainDressOb.SetActive(false);
        // With two marks, both tags are set back to "butmark" so they can take a button again.
        if(maincountBtndress == 1)
        {
            MainOb.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = zipSprites[0];
        }
        else
        {
            MainOb.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = zipSprites[0];
            MainOb.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = zipSprites[1];
            MainOb.transform.GetChild(0).gameObject.tag="butmark";
             MainOb.transform.GetChild(1).gameObject.tag="butmark";
        }
        GobackFromThisback();
    }
  
   /// <summary>
   /// Removes the dragged piece and the close-up copy if they still exist. Unity's bool test on an
   /// object is false once that object has been destroyed.
   /// </summary>
   public void GobackFromThisback()
    {
        if(butOb)
        {
        Destroy(butOb);
        }
         if(stitchButtonOb)
        {
        Destroy(stitchButtonOb);
        }
        
    }
    /// <summary>
    /// Ends the step at once with the fix sound, the scene particles and NextBtn, and skips the
    /// stitching phases.
    /// </summary>
    public void PlaceZib()
    {
        
        AudioSource.PlayClipAtPoint(Gamescript.buttonFix, new Vector3(0,0,-10f));
        FixStarted=true;
        Gamescript.MainSceneparticle.Play();
        Gamescript.MainSceneparticleObj.SetActive(true);;
        Gamescript.MainSceneparticleObj.transform.position = new Vector2(0, 0);
        NextBtn.SetActive(true);
        Finished=true;
    }
    /// <summary>
    /// Spawns a draggable button at mg's position, using t as a 1-based index into
    /// fancybuttonsSprite. It first moves the dress back to its saved place and hides the hand
    /// while the piece is held.
    /// </summary>
    public void ZibButFunc(GameObject mg,int t)
    {
         MainOb.transform.position = maindressob;
         buttonHand1.SetActive(false);
         buttonHand1.GetComponent<Animator>().SetBool("stitchingHand6", false);
         buttonname = t;
        butOb = new GameObject();
        butOb.AddComponent<SpriteRenderer>();
        butOb.GetComponent<SpriteRenderer>().sprite=Gamescript.fancybuttonsSprite[t-1];
        // Setting a component's name renames its GameObject, so the piece is called "sprite" + t,
        // and StitchButton copies that name.
        butOb.GetComponent<SpriteRenderer> ().name = "sprite" + t;
        butOb.GetComponent<SpriteRenderer>().sortingOrder=300;
        butOb.GetComponent<SpriteRenderer> ().sortingLayerName = "UpBg";
        butOb.AddComponent<BoxCollider2D>();
        // The Rigidbody2D lets the trigger collider report contacts with the marks, and zero
        // gravity keeps the piece from falling.
        butOb.AddComponent<Rigidbody2D>();
        butOb.GetComponent<Rigidbody2D>().gravityScale = 0f;
        butOb.transform.localScale = new Vector2(1f, 1f);
        butOb.GetComponent<BoxCollider2D>().isTrigger = true;
        // The new object is active, so FancybuttonScript's Awake and OnEnable run inside
        // AddComponent, before the next line moves the piece. Its camera distance is therefore
        // measured from the object's starting point at the origin.
        butOb.AddComponent<FancybuttonScript>();
        butOb.transform.position=mg.transform.position;
    }
    /// <summary>
    /// Same steps as ZibButFunc, but the sprite comes from fancyzipsSprite and ZipScript drives the
    /// piece.
    /// </summary>
    public void ZibFunc(GameObject mg,int t)
    {

        MainOb.transform.position = maindressob;
         buttonHand1.SetActive(false);
         buttonHand1.GetComponent<Animator>().SetBool("stitchingHand6", false);
         buttonname = t;
        butOb = new GameObject();
        butOb.AddComponent<SpriteRenderer>();
        butOb.GetComponent<SpriteRenderer>().sprite=Gamescript.fancyzipsSprite[t-1];
        butOb.GetComponent<SpriteRenderer> ().name = "sprite" + t;
        butOb.GetComponent<SpriteRenderer>().sortingOrder=300;
        butOb.GetComponent<SpriteRenderer> ().sortingLayerName = "UpBg";
        butOb.AddComponent<BoxCollider2D>();
        butOb.AddComponent<Rigidbody2D>();
        butOb.GetComponent<Rigidbody2D>().gravityScale = 0f;
        butOb.transform.localScale = new Vector2(1f, 1f);
        butOb.GetComponent<BoxCollider2D>().isTrigger = true;
        butOb.AddComponent<ZipScript>();
        butOb.transform.position=mg.transform.position;
    }
    /// <summary>
    /// FancybuttonScript calls this when a button lands on mark mg. It records which mark was hit
    /// and builds a close-up copy drawn above the dragged piece (sorting order 310 over 300). The
    /// copy starts at the 0.3 scale the mark was given, so Update can grow it.
    /// </summary>
    public void StitchButton(GameObject mg)
    {
        AudioSource.PlayClipAtPoint(Gamescript.buttonFix, new Vector3(0,0,-10f));
        FixStarted=true;
        // With two marks, tookBut1 is 0 when mg is child 0 and 1 otherwise. With one mark it is
        // always 0.
        if(maincountBtndress == 2)
        {
            if(MainOb.transform.GetChild(0).gameObject == mg)
            {
                
                tookBut1=0;
            }
            else
            {
            tookBut1=1;
            }
        }
        else
        {
            tookBut1=0;
        }
         stitchButtonOb = new GameObject();
        stitchButtonOb.AddComponent<SpriteRenderer>();
        stitchButtonOb.GetComponent<SpriteRenderer>().sprite=mg.GetComponent<SpriteRenderer>().sprite;
         stitchButtonOb.GetComponent<SpriteRenderer> ().name =butOb.GetComponent<SpriteRenderer> ().name;
        stitchButtonOb.GetComponent<SpriteRenderer>().sortingOrder=310;
        stitchButtonOb.GetComponent<SpriteRenderer> ().sortingLayerName = "UpBg";
        // The collider is kept in a field so Update can resize it once the copy reaches full size.
        collider =stitchButtonOb.AddComponent<BoxCollider2D>();
        stitchButtonOb.transform.position=mg.transform.position;
        stitchButtonOb.transform.localScale = new Vector2(0.3f, 0.3f);
        scalepos = 0.3f;
        StitchStarted=true;
    }
    /// <summary>
    /// Runs two timed phases on stitchButtonOb, each started by a flag set elsewhere: growing after
    /// StitchButton and shrinking after gotoScaleToLow.
    /// </summary>
    void Update ()
    {
        if(StitchStarted)
        {
        // At 0.5 per second, growing from 0.3 to 1 takes 0.7 / 0.5 = 1.4 seconds, and the copy
        // also moves down 0.01 units every frame.
        scalepos += 0.5f * Time.deltaTime;
        stitchButtonOb.transform.localScale = new Vector2(scalepos, scalepos);
        stitchButtonOb.transform.position = new Vector2(stitchButtonOb.transform.position.x, stitchButtonOb.transform.position.y - 0.01f);
        if(scalepos >= 1f)
        {
            collider.size = new Vector2(0.8f, 0.9f);
            buttonHand1.SetActive(true);
            buttonHand1.GetComponent<Animator>().SetBool("buttonFixingHand2", true);
            StitchHand.SetActive(true);
            // ColorVal from StitchingScript picks the needle and thread. For example, ColorVal 1
            // shows BtnNeedleWithThread[0].
            BtnNeedleWithThread[stichScript.ColorVal - 1].SetActive(true);
            StitchStarted =false;
         
        }
        }
        if(StitchToBackPos)
        {
            // Works the other way round from the growth phase: the copy shrinks and moves up until
            // it is back at mark size.
            scalepos -= 0.5f * Time.deltaTime;
        stitchButtonOb.transform.localScale = new Vector2(scalepos, scalepos);
        stitchButtonOb.transform.position = new Vector2(stitchButtonOb.transform.position.x, stitchButtonOb.transform.position.y + 0.01f);
        if(scalepos <= 0.3)
        {
            // Each return to mark size counts one finished stitch.
            checkcountbtndress++;
            // With one mark, only the first count changes the sprite. The threaded sprite comes
            // from the red, yellow or green array for ColorVal 1, 2 or 3, at index buttonname - 1.
            if(maincountBtndress == 1)
            {
                if(checkcountbtndress == 1)
                {
                    if(stichScript.ColorVal == 1)
                    {
                        MainOb.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Gamescript.fancybutsWiththreadRed[buttonname - 1];
                    }
                    if(stichScript.ColorVal == 2)
                    {
                        MainOb.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Gamescript.fancybutsWiththreadYellow[buttonname -1 ];
                    }
                    if(stichScript.ColorVal == 3)
                    {
                        MainOb.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Gamescript.fancybutsWiththreadGreen[buttonname - 1];
                    }
                    particleobPart.Play();
                    particleob.transform.position = new Vector2(MainOb.transform.GetChild(0).gameObject.transform.position.x,MainOb.transform.GetChild(0).gameObject.transform.position.y);
                }
            }
            else
            {
                    if(stichScript.ColorVal == 1)
                    {
                        MainOb.transform.GetChild(tookBut1).gameObject.GetComponent<SpriteRenderer>().sprite = Gamescript.fancybutsWiththreadRed[buttonname - 1];
                    }
                    if(stichScript.ColorVal == 2)
                    {
                        MainOb.transform.GetChild(tookBut1).gameObject.GetComponent<SpriteRenderer>().sprite = Gamescript.fancybutsWiththreadYellow[buttonname - 1];
                    }
                    if(stichScript.ColorVal == 3)
                    {
                        MainOb.transform.GetChild(tookBut1).gameObject.GetComponent<SpriteRenderer>().sprite = Gamescript.fancybutsWiththreadGreen[buttonname - 1];
                    }
                    particleobPart.Play();
                    particleob.transform.position = new Vector2(MainOb.transform.GetChild(tookBut1).gameObject.transform.position.x,MainOb.transform.GetChild(tookBut1).gameObject.transform.position.y);
            }
            // Example with two marks: after the first stitch the count is 1, so the hand prompts
            // for another button. After the second stitch it is 2 and the step finishes.
            if(checkcountbtndress == maincountBtndress)
            {
                // The marks get their "butmark" tag back, which reverses FancybuttonScript's
                // clearing, so the dress can be used again later.
                if(maincountBtndress == 1)
                {
                    MainOb.transform.GetChild(0).gameObject.tag ="butmark";
                }
                else
                {
                    MainOb.transform.GetChild(0).gameObject.tag ="butmark";
                    MainOb.transform.GetChild(1).gameObject.tag ="butmark";
                }
                Gamescript.MainSceneparticle.Play();
                Gamescript.MainSceneparticleObj.SetActive(true);;
                Gamescript.MainSceneparticleObj.transform.position = new Vector2(0, 0);
                // GoToNextScene shows NextBtn two seconds later, while the particles and the won
                // sound play.
                Invoke("GoToNextScene", 2);
                AudioSource.PlayClipAtPoint(Gamescript.WonSnd, new Vector3(0,0,-10f));
                Finished=true;
                FixStarted=false;
            }
            else
            {
                buttonHand1.SetActive(true);
                buttonHand1.GetComponent<Animator>().SetBool("stitchingHand3", false);
                buttonHand1.GetComponent<Animator>().SetBool("buttonFixingHand1", true);
                FixStarted=false;
            }
           
            // Both branches destroy the copy and clear the flag, so this phase runs once per
            // stitch.
            Destroy(stitchButtonOb);
            StitchToBackPos =false;
        }
        }

    }
    void GoToNextScene()
    {
        NextBtn.SetActive(true);
    }
    /// <summary>
    /// Public entry for the shrink phase, and the only place that sets StitchToBackPos to true.
    /// </summary>
    public void gotoScaleToLow()
    {
        StitchToBackPos =true;
    }
}
