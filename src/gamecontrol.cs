/*
 * Runs a card game between the player and a computer hand, keeping all game state in one
 * scene-wide instance that UI buttons reach through static entry points. Start builds a deck of
 * integer card codes for the current level and shuffles it. It then deals the player's hand, seven
 * computer cards, one face-up card and a draw pile, and reveals them in timed steps. A player
 * click goes through TaskOnClick, which tests the clicked card against the face-up code and plays
 * it. After that the player either keeps the turn (reverse or colour card), waits for the skip
 * button, or the Placecomputercard coroutine starts. That coroutine plays, draws or takes a draw
 * two for the computer, restarts itself when the computer earns another turn, and otherwise
 * re-enables the player's buttons. Each throw keeps a hand's object list and code list in step and
 * appends the played code to the end of the draw pile; an empty hand leads to pwin or cwin, which
 * store points in PlayerPrefs and load another scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Card codes run 0–47 in four blocks of twelve, matching AllotCard's sprites: red 0–11, blue
/// 12–23, green 24–35, yellow 36–47. Inside a block, offsets 0–9 are numbers, 10 is a draw two and
/// 11 a reverse, and codes 48–51 are colour cards. So code / 12 gives the colour block and code %
/// 12 gives the face: 29 is block 2 (green), face 5.
/// </summary>
public class gamecontrol : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so the static entry points choose, skipthisturn and call can reach this
    /// instance. If more than one instance wakes, the last one to run Awake is the one they use.
    /// </summary>
    public static gamecontrol Instance;

    /// <summary>
    /// Chooses the deck in Start (1 and 2 strip special cards, any other value keeps all 52). It
    /// also chooses which per-level PlayerPrefs counter pwin and cwin raise.
    /// </summary>
    public int level;

    /// <summary>
    /// While true, TaskOnClick's normal play path is closed to the player. It is set after the
    /// player throws or skips and while the computer's turn runs, and cleared when the computer
    /// hands the turn back. With the multiple-throw setting on 1, it opens TaskOnClick's
    /// extra-throw path instead.
    /// </summary>
    public bool taskonclick;

    /// <summary>
    /// Raised by one for each colour card the player plays, and zeroed right after such a play, at
    /// the start of every computer turn, and in Start. TaskOnClick ignores clicks on its normal
    /// path while this is 2 or more.
    /// </summary>
    public int previouscolorcard;
    /// <summary>
    /// Turn-phase flags. startcompagain makes the computer turn restart itself; compickcard records
    /// that the computer has drawn this turn; playcolorcard and playdraw2 mark a player colour card
    /// and a pending player draw two; comcolorcard marks a computer colour-card follow-up.
    /// </summary>
    public bool startcompagain, compickcard, playcolorcard, comcolorcard, playdraw2, findacard, comdraw2;

    public int foundacard;

    public bool playthrowcard;

    public bool reversecards;

    /// <summary>
    /// End-of-game panel and its text, score label and up to three coin icons; all stay hidden
    /// until pwin or cwin shows them.
    /// </summary>
    public GameObject winner;
    public Text score;
    public GameObject coin1, coin2, coin3;
    /// <summary>
    /// Parent for the card objects pickcards clones into the player's hand.
    /// </summary>
    public Transform contenthere;
    /// <summary>
    /// Parent for the card objects cloned into the computer's hand when the computer draws.
    /// </summary>
    public Transform computercontenthere;
    public Text winning;
    /// <summary>
    /// Slot counter for the player's drawn cards: it sets each clone's x offset (24 units per step)
    /// and tilt, and wraps to 0 once the row passes half the screen width.
    /// </summary>
    private int pic;
    /// <summary>
    /// Computer card objects, kept index-aligned with computercardvalue. Placecomputercard pairs
    /// computercard[i] with computercardvalue[i], so every add or remove has to touch both lists at
    /// the same position.
    /// </summary>
    public List<GameObject> computercard;
    /// <summary>
    /// Codes of the computer's hand, filled with seven codes in chooseCards. Removal is by value,
    /// which stays aligned with computercard because a freshly built deck holds each code once.
    /// </summary>
    public List<int> computercardvalue = new List<int>();
    /// <summary>
    /// Player card objects. The entries present at Start receive their sprites in chooseCards, and
    /// drawn cards are appended as clones of entry 0, so the list must never be empty when
    /// pickcards runs.
    /// </summary>
    public List<GameObject> playercard;
    /// <summary>
    /// Codes of the player's hand. TaskOnClick reads a clicked card's code back from its sprite
    /// rather than from this list, and removes the code by value.
    /// </summary>
    public List<int> playercardvalue = new List<int>();
    /// <summary>
    /// Face-up card object; its sprite is replaced on every throw and its "addcurr" animation
    /// trigger is fired each time.
    /// </summary>
    public GameObject currentplaycard;
    /// <summary>
    /// Code of the face-up card that every match test compares against.
    /// </summary>
    public int currentplaycardvalue;
    /// <summary>
    /// Draw pile object. Its Button is enabled at each hand-back and disabled once the player has
    /// drawn or the turn has passed.
    /// </summary>
    public GameObject drawpilecard;
    /// <summary>
    /// Shuffled deck used only for the deal in chooseCards. Later play works on the hand lists and
    /// drawpilecardvalue.
    /// </summary>
    public List<int> cards = new List<int>();
    /// <summary>
    /// Draw pile used as a queue: draws take index 0 and thrown codes are appended, so played cards
    /// come back after the rest of the pile. An empty pile makes each index-0 read throw.
    /// </summary>
    public List<int> drawpilecardvalue = new List<int>();
    /// <summary>
    /// Set when a reverse is played; the side that played it takes another turn, and the flag is
    /// cleared once that is applied.
    /// </summary>
    public bool playerreverse, computerreverse;

    /// <summary>
    /// Cards the player still owes for a draw two: set to 2 in TaskOnClick and counted down by
    /// pickcards. At 0, pickcards closes the draw pile.
    /// </summary>
    public int draw;

    /// <summary>
    /// Button through which the player hands the turn to the computer; it calls skipthisturn.
    /// </summary>
    public GameObject skipbutton;

    /// <summary>
    /// Panel and text shown briefly by noti.
    /// </summary>
    public GameObject notify;
    public Text notification;

    //sprite
    public Sprite redcard0, redcard1, redcard2, redcard3, redcard4, redcard5, redcard6, redcard7, redcard8, redcard9, redcard_skip, redcard_reverse, redcard_draw2,
     bluecard0, bluecard1, bluecard2, bluecard3, bluecard4, bluecard5, bluecard6, bluecard7, bluecard8, bluecard9, bluecard_skip, bluecard_reverse, bluecard_draw2,
      yellowcard0, yellowcard1, yellowcard2, yellowcard3, yellowcard4, yellowcard5, yellowcard6, yellowcard7, yellowcard8, yellowcard9, yellowcard_skip, yellowcard_reverse, yellowcard_draw2,
       greencard0, greencard1, greencard2, greencard3, greencard4, greencard5, greencard6, greencard7, greencard8, greencard9, greencard_skip, greencard_reverse, greencard_draw2,
        colorcard;
    /// <summary>
    /// Last card object cloned by pickcards or by the computer draws; it is only a working
    /// reference.
    /// </summary>
    GameObject newobj;

    /// <summary>
    /// Sprites for the two turn indicators: play on the side that moves, stop on the other.
    /// </summary>
    public Sprite play, stop;
    public GameObject playerturn, Computerturn;


    /// <summary>
    /// True while it is the player's turn. It is set false on a player throw or skip and true at
    /// hand-back and in pwin and cwin.
    /// </summary>
    public bool turn;


    public int currentcard;
    public int drawpile;

    /// <summary>
    /// Slot counter for the computer's drawn cards; it shifts each clone left by Screen.width / 50
    /// and, through integer halving, tilts it by whole degrees.
    /// </summary>
    public int cick;

    /// <summary>
    /// Runs before any Start, so Instance is set before a UI callback can use it.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Builds the deck for the current level, deals it, clears every turn flag and hides all card
    /// objects so placeCards can reveal them; the player moves first.
    /// </summary>
    void Start()
    {

        // Codes are added in order 0–51 and shuffled afterwards, so the exclusions below depend
        // only on the code and not on its position.
        for (int i = 0; i < 52; i++)
        {
            if (level == 1)
            {
                // Level 1 leaves out the four draw twos (10, 22, 34, 46), the four reverses (11,
                // 23, 35, 47) and the colour cards 48–51, leaving 40 number cards.
                if (i == 10 || i == 22 || i == 34 || i == 46 || i == 11 || i == 23 || i == 35 || i == 47 || i == 51 || i == 50 || i == 49 || i == 48)
                    continue;
                else
                    cards.Add(i);
            }
            else if (level == 2)
            {
                // Level 2 keeps the reverses but drops the draw twos and colour cards, leaving 44
                // codes; any other level keeps all 52.
                if (i == 10 || i == 22 || i == 34 || i == 46 || i == 51 || i == 50 || i == 49 || i == 48)
                    continue;
                else
                    cards.Add(i);
            }
            else
                cards.Add(i);
        }
        // Shuffling has to come before chooseCards, which deals strictly from the front of the
        // list.
        RandomizeArray(cards);
        // The deal fills playercardvalue, computercardvalue, the face-up code and the draw pile in
        // one pass over cards.
        chooseCards();
        // These resets bring every turn flag and counter to its neutral value, so the first click
        // meets an open TaskOnClick path (taskonclick false, playdraw2 false, previouscolorcard
        // 0).
        reversecards = false;
        previouscolorcard = 0;
        taskonclick = false;
        startcompagain = false;
        skipbutton.SetActive(false);
        playerreverse = false;
        computerreverse = false;
        playcolorcard = false;
        comcolorcard = false;
        compickcard = false;
        playdraw2 = false;
        comdraw2 = false;
        findacard = false;
        winner.SetActive(false);
        coin1.SetActive(false);
        coin2.SetActive(false);
        coin3.SetActive(false);
        draw = 0;
        notify.SetActive(false);
        pic = 0;
        cick = 0;
        // Hiding the scene's pre-placed card objects lets placeCards bring them in at one-second
        // steps; the player's sprites were already set by the deal.
        for (int i = 0; i < computercard.Count; i++)
        {
            computercard[i].SetActive(false);
        }

        for (int i = 0; i < playercard.Count; i++)
        {
            playercard[i].SetActive(false);
        }

        currentplaycard.SetActive(false);
        drawpilecard.SetActive(false);

        // The reveal runs in the background, so the turn flag and the indicators below are set at
        // once, before any card is visible.
        StartCoroutine(placeCards());
        turn = true;

        // Player indicator shows play and fires its "turned" animation; the computer indicator
        // shows stop.
        Image im = playerturn.GetComponent<Image>();
        im.sprite = play;
        playerturn.GetComponent<Animator>().SetTrigger("turned");
        im = Computerturn.GetComponent<Image>();
        im.sprite = stop;

    }


    /// <summary>
    /// Deals from the front of the shuffled list with one running index c. For a 40-card level-1
    /// deck and 7 player objects, codes 0–6 go to the player, 7–13 to the computer, 14 face up and
    /// the remaining 25 to the draw pile.
    /// </summary>
    public void chooseCards()
    {
        Image im;
        int c = 0;
        // One code per existing player object, and its sprite is set right away; the hand size
        // comes from how many objects playercard holds.
        for (int j = 0; j < playercard.Count; j++)
        {
            im = playercard[j].GetComponent<Image>();
            im.sprite = AllotCard(cards[c]);
            playercardvalue.Add(cards[c]);
            c++;
        }

        // The computer receives exactly seven codes with no sprite change, and the seven objects
        // in computercard are paired with them by index.
        computercardvalue.Add(cards[c]);
        computercardvalue.Add(cards[c + 1]);
        computercardvalue.Add(cards[c + 2]);
        computercardvalue.Add(cards[c + 3]);
        computercardvalue.Add(cards[c + 4]);
        computercardvalue.Add(cards[c + 5]);
        computercardvalue.Add(cards[c + 6]);
        c = c + 7;

        // The face-up code is set along with its sprite, so the first match test in TaskOnClick
        // has a value to compare.
        im = currentplaycard.GetComponent<Image>();
        im.sprite = AllotCard(cards[c]);
        currentplaycardvalue = cards[c];
        c++;

        int w = 0;
        // Whatever is left, in shuffled order, becomes the draw pile, so index 0 is the next card
        // drawn.
        while (c < cards.Count)
        {
            drawpilecardvalue.Add(cards[c]);
            Debug.Log("Draw pile value of" + w + "is" + cards[c]);
            c++;
            w++;
        }
    }

    /// <summary>
    /// Maps a card code to its sprite. Codes 48–51 and any code outside 0–51, negatives included,
    /// all return the one colour-card sprite.
    /// </summary>
    public Sprite AllotCard(int value)
    {
        // Each colour block of twelve runs 0–9 for numbers, then its draw-two sprite at offset 10
        // and its reverse sprite at offset 11; for example 22 is blue draw two and 35 is green
        // reverse.
        if (value == 0)
            return redcard0;
        else if (value == 1)
            return redcard1;
        else if (value == 2)
            return redcard2;
        else if (value == 3)
            return redcard3;
        else if (value == 4)
            return redcard4;
        else if (value == 5)
            return redcard5;
        else if (value == 6)
            return redcard6;
        else if (value == 7)
            return redcard7;
        else if (value == 8)
            return redcard8;
        else if (value == 9)
            return redcard9;
        else if (value == 10)
            return redcard_draw2;
        else if (value == 11)
            return redcard_reverse;
        else if (value == 12)
            return bluecard0;
        else if (value == 13)
            return bluecard1;
        else if (value == 14)
            return bluecard2;
        else if (value == 15)
            return bluecard3;
        else if (value == 16)
            return bluecard4;
        else if (value == 17)
            return bluecard5;
        else if (value == 18)
            return bluecard6;
        else if (value == 19)
            return bluecard7;
        else if (value == 20)
            return bluecard8;
        else if (value == 21)
            return bluecard9;
        else if (value == 22)
            return bluecard_draw2;
        else if (value == 23)
            return bluecard_reverse;
        else if (value == 24)
            return greencard0;
        else if (value == 25)
            return greencard1;
        else if (value == 26)
            return greencard2;
        else if (value == 27)
            return greencard3;
        else if (value == 28)
            return greencard4;
        else if (value == 29)
            return greencard5;
        else if (value == 30)
            return greencard6;
        else if (value == 31)
            return greencard7;
        else if (value == 32)
            return greencard8;
        else if (value == 33)
            return greencard9;
        else if (value == 34)
            return greencard_draw2;
        else if (value == 35)
            return greencard_reverse;
        else if (value == 36)
            return yellowcard0;
        else if (value == 37)
            return yellowcard1;
        else if (value == 38)
            return yellowcard2;
        else if (value == 39)
            return yellowcard3;
        else if (value == 40)
            return yellowcard4;
        else if (value == 41)
            return yellowcard5;
        else if (value == 42)
            return yellowcard6;
        else if (value == 43)
            return yellowcard7;
        else if (value == 44)
            return yellowcard8;
        else if (value == 45)
            return yellowcard9;
        else if (value == 46)
            return yellowcard_draw2;
        else if (value == 47)
            return yellowcard_reverse;
        else if (value == 48)
            return colorcard;
        else if (value == 49)
            return colorcard;
        else if (value == 50)
            return colorcard;
        else if (value == 51)
            return colorcard;
        else
            return colorcard;
    }


    /// <summary>
    /// Fisher–Yates shuffle in place: it walks from the last index down to 1 and swaps each slot
    /// with a random slot at or below it. An empty or one-element list is left unchanged.
    /// </summary>
    private static void RandomizeArray(List<int> cards)
    {
        // Stopping at i > 0 is enough, because by then slot 0 is the only one left and takes
        // whatever remains.
        for (int i = cards.Count - 1; i > 0; i--)
        {
            // Unity's integer Random.Range excludes its upper bound, so i + 1 makes k fall in 0..i
            // and lets a slot keep its own value.
            int k = Random.Range(0, i + 1);
            int value = cards[i];
            cards[i] = cards[k];
            cards[k] = value;
        }
    }

    /// <summary>
    /// Turns a sprite back into a code by comparing it with each sprite field. Codes 0–47 come back
    /// unchanged, while any colour card reads as 48 because all four share one sprite; for example
    /// a code of 50 placed in a hand is read back as 48.
    /// </summary>
    public int CardValue(Sprite image)
    {
        // Comparison is by reference to the assigned sprite assets, so two fields holding the same
        // asset would make the earlier code win.
        if (image == redcard0)
        {
            return 0;
        }
        else if (image == redcard1)
        {
            return 1;
        }
        else if (image == redcard2)
        {
            return 2;
        }
        else if (image == redcard3)
        {
            return 3;
        }
        else if (image == redcard4)
        {
            return 4;
        }
        else if (image == redcard5)
        {
            return 5;
        }
        else if (image == redcard6)
        {
            return 6;
        }
        else if (image == redcard7)
        {
            return 7;
        }
        else if (image == redcard8)
        {
            return 8;
        }
        else if (image == redcard9)
        {
            return 9;
        }
        else if (image == redcard_draw2)
        {
            // Draw twos read back at offset 10 of their block, which is what the draw-two tests
            // elsewhere (10, 22, 34, 46) expect.
            return 10;
        }
        else if (image == redcard_reverse)
        {
            // Reverses read back at offset 11 (11, 23, 35, 47), the values the reverse tests
            // expect.
            return 11;
        }
        else if (image == bluecard0)
        {
            return 12;
        }
        else if (image == bluecard1)
        {
            return 13;
        }
        else if (image == bluecard2)
        {
            return 14;
        }
        else if (image == bluecard3)
        {
            return 15;
        }
        else if (image == bluecard4)
        {
            return 16;
        }
        else if (image == bluecard5)
        {
            return 17;
        }
        else if (image == bluecard6)
        {
            return 18;
        }
        else if (image == bluecard7)
        {
            return 19;
        }
        else if (image == bluecard8)
        {
            return 20;
        }
        else if (image == bluecard9)
        {
            return 21;
        }
        else if (image == bluecard_draw2)
        {
            return 22;
        }
        else if (image == bluecard_reverse)
        {
            return 23;
        }
        else if (image == greencard0)
        {
            return 24;
        }
        else if (image == greencard1)
        {
            return 25;
        }
        else if (image == greencard2)
        {
            return 26;
        }
        else if (image == greencard3)
        {
            return 27;
        }
        else if (image == greencard4)
        {
            return 28;
        }
        else if (image == greencard5)
        {
            return 29;
        }
        else if (image == greencard6)
        {
            return 30;
        }
        else if (image == greencard7)
        {
            return 31;
        }
        else if (image == greencard8)
        {
            return 32;
        }
        else if (image == greencard9)
        {
            return 33;
        }
        else if (image == greencard_draw2)
        {
            return 34;
        }
        else if (image == greencard_reverse)
        {
            return 35;
        }
        else if (image == yellowcard0)
        {
            return 36;
        }
        else if (image == yellowcard1)
        {
            return 37;
        }
        else if (image == yellowcard2)
        {
            return 38;
        }
        else if (image == yellowcard3)
        {
            return 39;
        }
        else if (image == yellowcard4)
        {
            return 40;
        }
        else if (image == yellowcard5)
        {
            return 41;
        }
        else if (image == yellowcard6)
        {
            return 42;
        }
        else if (image == yellowcard7)
        {
            return 43;
        }
        else if (image == yellowcard8)
        {
            return 44;
        }
        else if (image == yellowcard9)
        {
            return 45;
        }
        else if (image == yellowcard_draw2)
        {
            return 46;
        }
        else if (image == yellowcard_reverse)
        {
            return 47;
        }
        else if (image == colorcard)
        {
            // The colour-card sprite gives 48, and any sprite not matched above, such as one that
            // is not a card face, falls through to 51, which the match tests also treat as a
            // colour card.
            return 48;
        }
        else
            return 51;
    }

    /// <summary>
    /// Staged reveal of the deal: computer cards, then player cards, then the face-up card, then
    /// the draw pile, one second apart, so the table is complete after four seconds.
    /// </summary>
    IEnumerator placeCards()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < computercard.Count; i++)
        {
            computercard[i].SetActive(true);
        }
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < playercard.Count; i++)
        {
            playercard[i].SetActive(true);
        }
        yield return new WaitForSeconds(1f);
        currentplaycard.SetActive(true);
        yield return new WaitForSeconds(1f);
        drawpilecard.SetActive(true);
    }



    /// <summary>
    /// Static hook for the draw pile button, forwarding to pickcards on the scene instance.
    /// </summary>
    public static void choose()
    {
        Debug.Log("pick cards!");
        Instance.pickcards();
    }

    /// <summary>
    /// Draws the front code of the draw pile into the player's hand by cloning playercard[0] and
    /// giving the clone the new sprite. It also settles any draw two the player owes: once draw
    /// reaches 0, it closes the draw pile and, after a draw two, hands the turn to the computer.
    /// </summary>
    public void pickcards()
    {
        Debug.Log("pick cards 0!");
        Image im;
        // Reading index 0 needs a non-empty draw pile; the same code is removed a few lines below.
        int value = drawpilecardvalue[0];
        Debug.Log("pick cards 1!");
        // Clone position x = -Screen.width / 5 + pic * 24 in integer arithmetic; with a 1080-wide
        // screen and pic 3 that is -216 + 72 = -144. The tilt is -pic / 2 degrees, truncated, so
        // pic 5 tilts by -2.
        newobj = Instantiate(playercard[0].gameObject, new Vector3(-Screen.width / 5 + pic * 24, 0, 0), (playercard[0].gameObject.transform.rotation) * Quaternion.Euler(0, 0, -pic / 2));
        // Placing the clone under contenthere puts it into the player's hand layout; it keeps the
        // world position given above.
        newobj.transform.SetParent(contenthere);
        Debug.Log("pick cards 2!");
        im = newobj.GetComponent<Image>();
        Debug.Log("pick cards 3!");
        im.sprite = AllotCard(value);
        Debug.Log("pick cards 4!");
        // The code and the object are appended together, so playercardvalue and playercard grow by
        // one each.
        playercardvalue.Add(value);
        Debug.Log("pick cards 5!");
        Debug.Log("pick cards 6!");
        playercard.Add(newobj);
        Debug.Log("created card!" + value);
        // Remove by value drops the first matching code, which is the card just taken from index 0
        // unless the same code appears earlier.
        drawpilecardvalue.Remove(value);
        // Wraps the slot once the row passes half the screen: with width 1080 the limit is 540,
        // and pic 23 gives 552, so pic goes back to 0.
        pic = pic + 1;
        if (pic * 24 > Screen.width / 2)
        {
            pic = 0;
        }
        // During a draw two, each pick lowers the debt by one; outside one, draw is already 0 and
        // stays there.
        if (draw > 0)
        {
            draw = draw - 1;
            Debug.Log("player draw value!" + draw);
        }
        // With no draw two pending this also runs, so an ordinary pick allows one card and then
        // closes the pile.
        if (draw == 0)
        {

            Debug.Log("player draw value is 0");
            // Only the Button component is turned off, so the pile stays visible while further
            // clicks on it are ignored until a hand-back re-enables it.
            drawpilecard.GetComponent<Button>().enabled = false;
            // After the player has paid a draw two, the draw two on top is covered: the next pile
            // card is moved face up, so it no longer forces a draw on the computer.
            if (playdraw2)
            {
                // The replacing card leaves the pile and is not appended back, so it leaves
                // circulation until it is played and appended again.
                currentplaycardvalue = drawpilecardvalue[0];
                drawpilecardvalue.Remove(currentplaycardvalue);
                Image im1 = currentplaycard.GetComponent<Image>();
                currentplaycard.GetComponent<Animator>().SetTrigger("addcurr");
                im1.sprite = AllotCard(currentplaycardvalue);
                playdraw2 = false;
                // taskonclick closes the normal play path before the computer turn starts;
                // Placecomputercard hides the skip button again at its start.
                skipbutton.SetActive(true);
                taskonclick = true;
                StartCoroutine(Placecomputercard());
            }
            else
                skipbutton.SetActive(true);
        }
    }


    /// <summary>
    /// Ends the player's turn: it swaps the indicators, hides the skip button, disables every
    /// player card and the draw pile, and starts the computer turn.
    /// </summary>
    public void doskipping()
    {
        turn = false;
        Image im = playerturn.GetComponent<Image>();
        im.sprite = stop;
        im = Computerturn.GetComponent<Image>();
        im.sprite = play;
        Computerturn.GetComponent<Animator>().SetTrigger("turned");
        skipbutton.SetActive(false);
        // Only the Button components are disabled, so the cards stay on screen while clicks on
        // them are ignored until the hand-back turns them back on.
        for (int i = 0; i < playercard.Count; i++)
        {
            if (playercard[i].GetComponent<Button>().enabled)
            {
                playercard[i].GetComponent<Button>().enabled = false;
            }
        }
        if (drawpilecard.GetComponent<Button>().enabled)
        {
            drawpilecard.GetComponent<Button>().enabled = false;
        }
        // Setting taskonclick before the computer starts keeps clicks during its turn away from
        // the normal play path.
        taskonclick = true;
        StartCoroutine(Placecomputercard());
    }

    /// <summary>
    /// Static hook for the skip button, forwarding to doskipping on the scene instance.
    /// </summary>
    public static void skipthisturn()
    {
        Debug.Log("cskip!");
        Instance.doskipping();
    }


    /// <summary>
    /// Static hook for the player card buttons; obj is the card that was clicked and is passed on
    /// unchanged.
    /// </summary>
    public static void call(GameObject obj)
    {
        Debug.Log("calling sprite checker!");
        Instance.TaskOnClick(obj);
    }

    /// <summary>
    /// Handles a click on a player card. It has two paths: an extra-throw path used while
    /// taskonclick is true, and the normal path used when no draw two is pending and taskonclick is
    /// false. Both read the clicked card's code from its sprite, compare it with the face-up code,
    /// and on a match put the card face up, destroy its object and recycle its code to the draw
    /// pile.
    /// </summary>
    public void TaskOnClick(GameObject obj)
    {
        // Extra-throw path: it only acts when the multiple-throw setting is 1, and a missing key
        // counts as off.
        if (taskonclick)
        {
            if (PlayerPrefs.HasKey("multiplecardthrow"))
            {
                if (PlayerPrefs.GetInt("multiplecardthrow") == 1)
                {
                    // value is the face-up code and value1 the clicked card's code; colour cards
                    // read as 48 here.
                    int value = currentplaycardvalue;
                    int value1 = CardValue(obj.GetComponent<Image>().sprite);
                    bool cardthrow = false;
                    // Only a number card with the same face in a different colour is accepted.
                    // With a face-up red 0, only 12, 24 and 36 qualify; same-colour cards, draw
                    // twos, reverses and colour cards are all refused.
                    if (value == 0)
                    {

                        if (value1 == 12 || value1 == 24 || value1 == 36)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 1)
                    {
                        if (value1 == 13 || value1 == 25 || value1 == 37)
                        {
                            cardthrow = true;
                        }
                    }
                    else if (value == 2)
                    {

                        if (value1 == 14 || value1 == 26 || value1 == 38)
                        {
                            cardthrow = true;
                        }
                    }
                    else if (value == 3)
                    {

                        if (value1 == 15 || value1 == 27 || value1 == 39)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 4)
                    {

                        if (value1 == 16 || value1 == 28 || value1 == 40)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 5)
                    {
                        if (value1 == 17 || value1 == 29 || value1 == 41)
                        {
                            cardthrow = true;

                        }
                    }
                    else if (value == 6)
                    {
                        if (value1 == 18 || value1 == 30 || value1 == 42)
                        {
                            cardthrow = true;

                        }
                    }
                    else if (value == 7)
                    {

                        if (value1 == 19 || value1 == 31 || value1 == 43)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 8)
                    {

                        if (value1 == 20 || value1 == 32 || value1 == 44)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 9)
                    {

                        if (value1 == 21 || value1 == 33 || value1 == 45)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 12)
                    {
                        // Same face, other colours: on blue 0 (12) the matches are red 0, green 0
                        // and yellow 0 (0, 24, 36).
                        if (value1 == 0 || value1 == 24 || value1 == 36)
                        {
                            cardthrow = true;
                        }
                    }
                    else if (value == 13)
                    {
                        if (value1 == 1 || value1 == 25 || value1 == 37)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 14)
                    {
                        if (value1 == 2 || value1 == 26 || value1 == 38)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 15)
                    {

                        if (value1 == 3 || value1 == 27 || value1 == 39)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 16)
                    {
                        if (value1 == 4 || value1 == 28 || value1 == 40)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 17)
                    {
                        if (value1 == 5 || value1 == 29 || value1 == 41)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 18)
                    {
                        if (value1 == 6 || value1 == 30 || value1 == 42)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 19)
                    {
                        if (value1 == 7 || value1 == 31 || value1 == 43)
                        {
                            cardthrow = true;
                        }
                    }
                    else if (value == 20)
                    {

                        if (value1 == 8 || value1 == 32 || value1 == 44)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 21)
                    {
                        if (value1 == 9 || value1 == 33 || value1 == 45)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 24)
                    {

                        // Green faces accept the red, blue and yellow codes with the same face, so
                        // 24 takes 0, 12 or 36.
                        if (value1 == 0 || value1 == 12 || value1 == 36)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 25)
                    {

                        if (value1 == 1 || value1 == 13 || value1 == 37)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 26)
                    {

                        if (value1 == 2 || value1 == 14 || value1 == 38)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 27)
                    {

                        if (value1 == 3 || value1 == 15 || value1 == 39)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 28)
                    {

                        if (value1 == 4 || value1 == 16 || value1 == 40)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 29)
                    {
                        if (value1 == 5 || value1 == 17 || value1 == 41)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 30)
                    {

                        if (value1 == 6 || value1 == 18 || value1 == 42)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 31)
                    {

                        if (value1 == 7 || value1 == 19 || value1 == 43)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 32)
                    {

                        if (value1 == 8 || value1 == 20 || value1 == 44)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 33)
                    {

                        if (value1 == 9 || value1 == 21 || value1 == 45)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 36)
                    {
                        // Yellow faces close the table; a face-up draw two, reverse or colour card
                        // matches nothing in this path.
                        if (value1 == 0 || value1 == 24 || value1 == 12)
                        {
                            cardthrow = true;

                        }
                    }
                    else if (value == 37)
                    {
                        if (value1 == 1 || value1 == 25 || value1 == 13)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 38)
                    {

                        if (value1 == 2 || value1 == 26 || value1 == 14)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 39)
                    {

                        if (value1 == 3 || value1 == 27 || value1 == 15)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 40)
                    {

                        if (value1 == 4 || value1 == 28 || value1 == 16)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 41)
                    {

                        if (value1 == 5 || value1 == 29 || value1 == 17)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 42)
                    {

                        if (value1 == 6 || value1 == 30 || value1 == 18)
                        {

                            cardthrow = true;
                        }
                    }
                    else if (value == 43)
                    {

                        if (value1 == 7 || value1 == 31 || value1 == 19)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 44)
                    {

                        if (value1 == 8 || value1 == 32 || value1 == 20)
                        {

                            cardthrow = true;

                        }
                    }
                    else if (value == 45)
                    {
                        if (value1 == 9 || value1 == 33 || value1 == 21)
                        {

                            cardthrow = true;

                        }
                    }
                    // An accepted extra throw changes the face-up card but not taskonclick, so the
                    // player can chain more same-face cards and then pass with the skip button.
                    if (cardthrow)
                    {
                        Image im1 = currentplaycard.GetComponent<Image>();
                        currentplaycard.GetComponent<Animator>().SetTrigger("addcurr");
                        im1.sprite = AllotCard(value1);
                        currentplaycardvalue = value1;
                        Destroy(obj);

                        // The object is removed from playercard right after Destroy, so the list
                        // no longer holds it.
                        playercard.Remove(obj);
                        // The thrown code goes to the end of the draw pile and will come up again
                        // after every card ahead of it.
                        drawpilecardvalue.Add(value1);
                        playercardvalue.Remove(value1);
                    }
                }
            }
        }


        // Normal play path. If a draw two is pending, clicks do nothing until pickcards clears it,
        // and while the computer is moving or the player has already thrown, taskonclick keeps
        // this path closed.
        if (!playdraw2 && !taskonclick)
        {
            // Clicks are ignored once two or more colour cards have been counted without a reset.
            if (previouscolorcard < 2)
            {
                int value = currentplaycardvalue;

                bool cardthrow = false;

                // Clearing compickcard here means the next computer turn may draw a card if it has
                // no match.
                compickcard = false;

                // The clicked card's code comes from its current sprite, so a clone created by
                // pickcards is read the same way as a dealt card.
                int value1 = CardValue(obj.GetComponent<Image>().sprite);

                Debug.Log("here value returned is !" + value);

                // Face-up number card rule: any card in the same colour block, including that
                // colour's draw two and reverse, or the same face in another colour. On red 0 that
                // is codes 0–11 plus 12, 24 and 36.
                if (value == 0)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 12 || value1 == 24 || value1 == 36)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 1)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 13 || value1 == 25 || value1 == 37)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 2)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 14 || value1 == 26 || value1 == 38)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 3)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 15 || value1 == 27 || value1 == 39)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 4)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 16 || value1 == 28 || value1 == 40)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 5)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 17 || value1 == 29 || value1 == 41)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 6)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 18 || value1 == 30 || value1 == 42)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 7)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 19 || value1 == 31 || value1 == 43)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 8)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 20 || value1 == 32 || value1 == 44)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 9)
                {
                    if ((value1 >= 0 && value1 < 12) || value1 == 21 || value1 == 33 || value1 == 45)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 12)
                {
                    // Blue block: with blue 2 (14) face up, codes 12–23 match, and so do red,
                    // green and yellow 2 (2, 26, 38).
                    if ((value1 >= 12 && value1 < 24) || value1 == 0 || value1 == 24 || value1 == 36)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 13)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 1 || value1 == 25 || value1 == 37)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 14)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 2 || value1 == 26 || value1 == 38)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 15)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 3 || value1 == 27 || value1 == 39)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 16)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 4 || value1 == 28 || value1 == 40)
                    {
                        cardthrow = true;
                    }
                }

                else if (value == 17)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 5 || value1 == 29 || value1 == 41)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 18)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 6 || value1 == 30 || value1 == 42)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 19)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 7 || value1 == 31 || value1 == 43)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 20)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 8 || value1 == 32 || value1 == 44)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 21)
                {
                    if ((value1 >= 12 && value1 < 24) || value1 == 9 || value1 == 33 || value1 == 45)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 24)
                {
                    // Green block: with green 5 (29) face up, codes 24–35 match, and so do 5, 17
                    // and 41.
                    if ((value1 >= 24 && value1 < 36) || value1 == 0 || value1 == 12 || value1 == 36)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 25)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 1 || value1 == 13 || value1 == 37)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 26)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 2 || value1 == 14 || value1 == 38)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 27)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 3 || value1 == 15 || value1 == 39)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 28)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 4 || value1 == 16 || value1 == 40)
                    {
                        cardthrow = true;
                    }
                }

                else if (value == 29)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 5 || value1 == 17 || value1 == 41)
                    {
                        cardthrow = true;

                    }
                }
                else if (value == 30)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 6 || value1 == 18 || value1 == 42)
                    {

                        cardthrow = true;

                    }
                }
                else if (value == 31)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 7 || value1 == 19 || value1 == 43)
                    {
                        cardthrow = true;
                    }
                }

                else if (value == 32)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 8 || value1 == 20 || value1 == 44)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 33)
                {
                    if ((value1 >= 24 && value1 < 36) || value1 == 9 || value1 == 21 || value1 == 45)
                    {
                        cardthrow = true;
                    }
                }

                else if (value == 36)
                {
                    // Yellow block: with yellow 9 (45) face up, codes 36–47 match, and so do 9, 33
                    // and 21.
                    if ((value1 >= 36 && value1 < 48) || value1 == 0 || value1 == 24 || value1 == 12)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 37)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 1 || value1 == 25 || value1 == 13)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 38)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 2 || value1 == 26 || value1 == 14)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 39)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 3 || value1 == 27 || value1 == 15)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 40)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 4 || value1 == 28 || value1 == 16)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 41)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 5 || value1 == 29 || value1 == 17)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 42)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 6 || value1 == 30 || value1 == 18)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 43)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 7 || value1 == 31 || value1 == 19)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 44)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 8 || value1 == 32 || value1 == 20)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 45)
                {
                    if ((value1 >= 36 && value1 < 48) || value1 == 9 || value1 == 33 || value1 == 21)
                    {
                        cardthrow = true;
                    }
                }
                else if (value == 48 || value == 49 || value == 50 || value == 51)
                {
                    // Any clicked card can go on a face-up colour card; the notice only tells the
                    // player what is on the table.
                    StartCoroutine(noti("Color Card"));

                    // A colour card on a colour card also gives the player another turn and counts
                    // toward previouscolorcard.
                    if (value1 >= 48 && value1 < 52)
                    {
                        cardthrow = true;
                        playcolorcard = true;
                        previouscolorcard = previouscolorcard + 1;
                        Debug.Log("player  found coorcard!");
                    }
                    else
                    {
                        cardthrow = true;

                    }
                }
                else if (value == 10 || value == 22 || value == 34 || value == 46)
                {
                    // A face-up draw two can only be answered with another draw two of any colour.
                    StartCoroutine(noti("Draw 2"));
                    if (value1 == 10 || value1 == 22 || value1 == 34 || value1 == 46)
                    {

                        cardthrow = true;
                        Debug.Log("player found draw2!");

                    }
                    else
                    {
                        Debug.Log("player not found draw2!");
                        // Any other card is not thrown; the player owes two draws, and playdraw2
                        // now closes this path until pickcards has taken both cards.
                        if (!playdraw2)
                        {
                            playdraw2 = true;
                            Debug.Log("player now draw2!");

                            draw = 2;
                        }
                    }
                }
                else if (value == 11 || value == 23 || value == 35 || value == 47)
                {
                    // A face-up reverse accepts another reverse of any colour, giving the player
                    // another turn, or a card of its own colour.
                    Debug.Log("curren card reverse!");

                    if (value1 == 11 || value1 == 23 || value1 == 35 || value1 == 47)
                    {
                        cardthrow = true;
                        playerreverse = true;
                        Debug.Log("found another reverse!");
                    }
                    else
                    {
                        Debug.Log("no another reverse!");
                        // Clearing playerreverse keeps a flag left over from an earlier reverse
                        // from giving an extra turn now.
                        playerreverse = false;
                        // Colour test by block: face-up red reverse (11) accepts 0–11, blue (23)
                        // 12–23, green (35) 24–35, yellow (47) 36–47.
                        if (value == 11)
                        {
                            if (value1 >= 0 && value1 < 12)
                            {
                                cardthrow = true;
                            }
                        }
                        else if (value == 23)
                        {
                            if (value1 >= 12 && value1 < 24)
                            {
                                cardthrow = true;
                            }
                        }
                        else if (value == 35)
                        {
                            if (value1 >= 24 && value1 < 36)
                            {
                                cardthrow = true;
                            }
                        }
                        else if (value == 47)
                        {
                            if (value1 >= 36 && value1 < 48)
                            {
                                cardthrow = true;
                            }
                        }
                    }
                }

                // Colour cards are a fallback that fits any face-up card except an unanswered draw
                // two; for example a colour card clicked on red 7 is accepted here.
                if (!cardthrow && value1 >= 48 && value1 < 52 && !playdraw2)
                {
                    cardthrow = true;
                    playcolorcard = true;
                    previouscolorcard = previouscolorcard + 1;
                    Debug.Log("player  found coorcard!");
                }

                // Marks extra turns by what was actually thrown, whatever lay face up. A red
                // reverse played on red 3 sets playerreverse, and a colour card counts toward
                // previouscolorcard a second time when it was already counted above.
                if (cardthrow && draw == 0)
                {

                    if (value1 == 11 || value1 == 23 || value1 == 35 || value1 == 47)
                    {
                        cardthrow = true;
                        playerreverse = true;
                    }
                    if (value1 >= 48 && value1 < 52)
                    {
                        cardthrow = true;
                        playcolorcard = true;
                        previouscolorcard = previouscolorcard + 1;
                    }

                }
                // Applying a throw: the face-up sprite and code become the thrown card, the
                // clicked object is destroyed and dropped from playercard, and its code leaves the
                // hand and goes to the end of the draw pile.
                if (cardthrow)
                {
                    Debug.Log("match found!");
                    Image im1 = currentplaycard.GetComponent<Image>();
                    currentplaycard.GetComponent<Animator>().SetTrigger("addcurr");
                    im1.sprite = AllotCard(value1);
                    currentplaycardvalue = value1;
                    // The object is removed from playercard right after Destroy, so the win check
                    // below counts the hand correctly.
                    Destroy(obj);

                    playercard.Remove(obj);
                    drawpilecardvalue.Add(value1);
                    playercardvalue.Remove(value1);

                    // An ordinary card ends the player's turn; after a reverse or colour card the
                    // player moves again.
                    if (!(playerreverse || playcolorcard))
                    {
                        turn = false;
                        skipbutton.SetActive(false);
                        // With taskonclick true, further clicks go only to the extra-throw path,
                        // and the skip button stays visible for passing the turn.
                        taskonclick = true;
                        skipbutton.SetActive(true);
                        drawpilecard.GetComponent<Button>().enabled = false;

                        // With the setting at 0 the computer starts at once. With it at 1, or the
                        // key missing, the turn passes only through the skip button, leaving room
                        // for extra throws.
                        if (PlayerPrefs.HasKey("multiplecardthrow"))
                        {
                            if (PlayerPrefs.GetInt("multiplecardthrow") == 0)
                                StartCoroutine(Placecomputercard());
                        }

                    }
                    else
                    {
                        // After a reverse, the notice says the computer's turn is skipped; the
                        // player simply keeps the turn.
                        if (playerreverse)
                        {
                            StartCoroutine(noti("Mogambo's turn skipped"));

                        }


                        // Resetting these flags after each extra turn means every new reverse or
                        // colour card has to earn its own extra turn.
                        playerreverse = false;
                        playcolorcard = false;
                        previouscolorcard = 0;
                    }
                }
            }

            // Win check after a click: an empty player hand wins before an empty computer hand.
            // StopAllCoroutines first halts any computer turn or notice still running on this
            // object.
            if (playercard.Count == 0)
            {
                StopAllCoroutines();
                StartCoroutine(pwin());

            }
            else if (computercard.Count == 0)
            {
                StopAllCoroutines();
                StartCoroutine(cwin());

            }
        }
    }

    /// <summary>
    /// Shows a notice for one second. A second call within that second replaces the text, while the
    /// earlier call's timer still hides the panel.
    /// </summary>
    IEnumerator noti(string s)
    {
        notify.SetActive(true);
        notification.text = s;
        yield return new WaitForSeconds(1f);
        notify.SetActive(false);
    }

    /// <summary>
    /// Plays one computer turn. After two pauses it throws the first hand card that fits the
    /// face-up code, possibly followed by same-face extra throws. If nothing fits it takes a draw
    /// two or draws one card. It then either restarts itself for another computer turn or hands the
    /// turn back and re-enables the player's buttons.
    /// </summary>
    IEnumerator Placecomputercard()
    {

        int valuetobechecked = 0;
        // Win check on entry catches a hand that was emptied by the last player throw before the
        // computer moves.
        if (playercard.Count == 0)
        {
            StopAllCoroutines();
            StartCoroutine(pwin());

        }
        else if (computercard.Count == 0)
        {
            StopAllCoroutines();
            StartCoroutine(cwin());
        }
        // A computer turn clears the player's colour-card count, so the next player turn starts
        // from 0.
        previouscolorcard = 0;
        Debug.Log("In Place computer card !");
        skipbutton.SetActive(false);
        Debug.Log("set player turn inactive");
        // Per-turn locals: draw2cards marks that the computer must take a draw two, and colorcard
        // marks that the computer threw a colour card and follows it with another.
        bool draw2cards = false;
        bool colorcard = false;
        startcompagain = false;
        // One second before the indicators swap, and two more before any card is chosen; both
        // pauses only set the pace of play.
        yield return new WaitForSeconds(1f);
        Image im = playerturn.GetComponent<Image>();
        im.sprite = stop;
        im = Computerturn.GetComponent<Image>();
        im.sprite = play;
        Computerturn.GetComponent<Animator>().SetTrigger("turned");
        // Player buttons are disabled again here because this turn can also start from pickcards
        // or from the multiple-throw flow.
        for (int i = 0; i < playercard.Count; i++)
        {
            if (playercard[i].GetComponent<Button>().enabled)
            {
                playercard[i].GetComponent<Button>().enabled = false;
            }
        }
        if (drawpilecard.GetComponent<Button>().enabled)
        {
            drawpilecard.GetComponent<Button>().enabled = false;
        }
        Debug.Log("enable everything");
        yield return new WaitForSeconds(2f);
        bool cardthrow = false;

        int value = currentplaycardvalue;
        Debug.Log("currenplay card value returned is !" + value);

        int value1 = 0;
        // Scans the hand in order and throws the first card that fits, so the computer's choice
        // depends only on hand order.
        for (int i = 0; i < computercardvalue.Count; i++)
        {
            value1 = computercardvalue[i];

            // The object at the same index is the one destroyed if this code is thrown, which
            // relies on the two hand lists staying aligned.
            GameObject obj = computercard[i];
            Debug.Log("computer card value is !" + value1);

            // The computer follows the same number-card rule as the player: same colour block or
            // same face. On red 0, codes 0–11, 12, 24 and 36 fit.
            if (value == 0)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 12 || value1 == 24 || value1 == 36)
                {

                    cardthrow = true;

                }
            }
            else if (value == 1)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 13 || value1 == 25 || value1 == 37)
                {

                    cardthrow = true;

                }
            }
            else if (value == 2)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 14 || value1 == 26 || value1 == 38)
                {

                    cardthrow = true;

                }
            }
            else if (value == 3)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 15 || value1 == 27 || value1 == 39)
                {

                    cardthrow = true;

                }
            }
            else if (value == 4)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 16 || value1 == 28 || value1 == 40)
                {

                    cardthrow = true;

                }
            }
            else if (value == 5)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 17 || value1 == 29 || value1 == 41)
                {

                    cardthrow = true;

                }
            }
            else if (value == 6)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 18 || value1 == 30 || value1 == 42)
                {

                    cardthrow = true;

                }
            }
            else if (value == 7)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 19 || value1 == 31 || value1 == 43)
                {

                    cardthrow = true;

                }
            }
            else if (value == 8)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 20 || value1 == 32 || value1 == 44)
                {

                    cardthrow = true;

                }
            }
            else if (value == 9)
            {
                if ((value1 >= 0 && value1 < 12) || value1 == 21 || value1 == 33 || value1 == 45)
                {

                    cardthrow = true;

                }
            }
            else if (value == 12)
            {
                // Blue block: with blue 0 (12) face up, any of 12–23 fits, and so do 0, 24 and 36.
                if ((value1 >= 12 && value1 < 24) || value1 == 0 || value1 == 24 || value1 == 36)
                {

                    cardthrow = true;

                }
            }
            else if (value == 13)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 1 || value1 == 25 || value1 == 37)
                {
                    cardthrow = true;

                }
            }
            else if (value == 14)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 2 || value1 == 26 || value1 == 38)
                {
                    cardthrow = true;

                }
            }
            else if (value == 15)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 3 || value1 == 27 || value1 == 39)
                {
                    cardthrow = true;

                }
            }
            else if (value == 16)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 4 || value1 == 28 || value1 == 40)
                {
                    cardthrow = true;

                }
            }
            else if (value == 17)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 5 || value1 == 29 || value1 == 41)
                {
                    cardthrow = true;

                }
            }
            else if (value == 18)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 6 || value1 == 30 || value1 == 42)
                {
                    cardthrow = true;

                }
            }
            else if (value == 19)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 7 || value1 == 31 || value1 == 43)
                {
                    cardthrow = true;

                }
            }
            else if (value == 20)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 8 || value1 == 32 || value1 == 44)
                {
                    cardthrow = true;

                }
            }
            else if (value == 21)
            {
                if ((value1 >= 12 && value1 < 24) || value1 == 9 || value1 == 33 || value1 == 45)
                {
                    cardthrow = true;

                }
            }
            else if (value == 24)
            {
                // Green block: with green 0 (24) face up, codes 24–35 fit, and so do 0, 12 and 36.
                if ((value1 >= 24 && value1 < 36) || value1 == 0 || value1 == 12 || value1 == 36)
                {
                    cardthrow = true;

                }
            }
            else if (value == 25)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 1 || value1 == 13 || value1 == 37)
                {
                    cardthrow = true;

                }
            }
            else if (value == 26)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 2 || value1 == 14 || value1 == 38)
                {
                    cardthrow = true;

                }
            }
            else if (value == 27)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 3 || value1 == 15 || value1 == 39)
                {
                    cardthrow = true;

                }
            }
            else if (value == 28)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 4 || value1 == 16 || value1 == 40)
                {
                    cardthrow = true;

                }
            }
            else if (value == 29)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 5 || value1 == 17 || value1 == 41)
                {
                    cardthrow = true;

                }
            }
            else if (value == 30)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 6 || value1 == 18 || value1 == 42)
                {
                    cardthrow = true;

                }
            }
            else if (value == 31)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 7 || value1 == 19 || value1 == 43)
                {
                    cardthrow = true;

                }
            }
            else if (value == 32)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 8 || value1 == 20 || value1 == 44)
                {
                    cardthrow = true;

                }
            }
            else if (value == 33)
            {
                if ((value1 >= 24 && value1 < 36) || value1 == 9 || value1 == 21 || value1 == 45)
                {
                    cardthrow = true;

                }
            }
            else if (value == 36)
            {
                // Yellow block: with yellow 0 (36) face up, codes 36–47 fit, and so do 0, 24 and
                // 12.
                if ((value1 >= 36 && value1 < 48) || value1 == 0 || value1 == 24 || value1 == 12)
                {
                    cardthrow = true;

                }
            }
            else if (value == 37)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 1 || value1 == 25 || value1 == 13)
                {
                    cardthrow = true;

                }
            }
            else if (value == 38)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 2 || value1 == 26 || value1 == 14)
                {
                    cardthrow = true;

                }
            }
            else if (value == 39)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 3 || value1 == 27 || value1 == 15)
                {
                    cardthrow = true;

                }
            }
            else if (value == 40)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 4 || value1 == 28 || value1 == 16)
                {
                    cardthrow = true;

                }
            }
            else if (value == 41)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 5 || value1 == 29 || value1 == 17)
                {
                    cardthrow = true;

                }
            }
            else if (value == 42)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 6 || value1 == 30 || value1 == 18)
                {
                    cardthrow = true;

                }
            }
            else if (value == 43)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 7 || value1 == 31 || value1 == 19)
                {
                    cardthrow = true;

                }
            }
            else if (value == 44)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 8 || value1 == 32 || value1 == 20)
                {
                    cardthrow = true;

                }
            }
            else if (value == 45)
            {
                if ((value1 >= 36 && value1 < 48) || value1 == 9 || value1 == 33 || value1 == 21)
                {
                    cardthrow = true;

                }
            }
            else if (value == 48 || value == 49 || value == 50 || value == 51)
            {
                // Any card fits on a colour card, and a second colour card makes the computer
                // follow it with one more card.
                if (value1 >= 48 && value1 < 52)
                {
                    cardthrow = true;
                    colorcard = true;
                }
                else
                {
                    colorcard = false;
                    cardthrow = true;
                }
            }
            else if (value == 10 || value == 22 || value == 34 || value == 46)
            {
                // Only a draw two answers a draw two. Each non-matching card starts the notice
                // again and sets draw2cards, which stops the colour-card fallback for the rest of
                // the scan.
                if (value1 == 10 || value1 == 22 || value1 == 34 || value1 == 46)
                {
                    cardthrow = true;

                }
                else
                {
                    StartCoroutine(noti("Mogambo has to draw 2 cards"));
                    draw2cards = true;
                }
            }
            else if (value == 11 || value == 23 || value == 35 || value == 47)
            {
                // The notice starts again for every card scanned while a reverse is face up.
                StartCoroutine(noti("Current card is a reverse"));
                if (value1 == 11 || value1 == 23 || value1 == 35 || value1 == 47)
                {
                    cardthrow = true;
                    computerreverse = true;
                }
                else if (value1 / 12 == value / 12)
                {
                    // value / 12 gives the colour block, so on green reverse 35 (block 2) a card
                    // 30 (block 2) fits while 48 (block 4) does not.
                    cardthrow = true;
                }
            }
            // A colour card fits when nothing else has, unless a draw two is pending.
            if (!cardthrow && value1 >= 48 && value1 < 52 && !draw2cards)
            {
                cardthrow = true;
                colorcard = true;
                Debug.Log("player  found coorcard!");
            }

            // Extra-turn marks depend on the card thrown: a reverse of any colour sets
            // computerreverse and a colour card sets colorcard, whatever lay face up.
            if (cardthrow)
            {
                if (value1 == 11 || value1 == 23 || value1 == 35 || value1 == 47)
                {
                    cardthrow = true;
                    computerreverse = true;
                }
                if (value1 >= 48 && value1 < 52)
                {
                    cardthrow = true;
                    colorcard = true;

                }

            }

            // Throwing updates the face-up card, saves the thrown code for the extra-throw scan,
            // and removes the card from both hand lists by object and by value.
            if (cardthrow)
            {
                Debug.Log("match found so throwig a card!");
                Image im1 = currentplaycard.GetComponent<Image>();
                currentplaycard.GetComponent<Animator>().SetTrigger("addcurr");
                im1.sprite = AllotCard(value1);
                currentplaycardvalue = value1;
                valuetobechecked = value1;
                Destroy(obj);
                // Object and code are removed together so computercard[i] and computercardvalue[i]
                // stay paired for later scans.
                computercard.Remove(obj);
                drawpilecardvalue.Add(value1);
                computercardvalue.Remove(value1);
                // One throw per scan; any further throws come only from the extra-throw block
                // below or from a restarted turn.
                break;
            }
            Debug.Log("looping");
        }
        Debug.Log("outside of loop");


        // With the multiple-throw setting at 1, the computer also throws every card with the same
        // face in another colour.
        if (cardthrow)
        {
            if (PlayerPrefs.HasKey("multiplecardthrow"))
            {
                if (PlayerPrefs.GetInt("multiplecardthrow") == 1)
                {
                    // Matching is against the first thrown code, so a red 3 (3) leads to throws of
                    // 15, 27 and 39, in hand order; a draw two, reverse or colour card finds no
                    // extras.
                    value = valuetobechecked;
                    Debug.Log(valuetobechecked + "value to be checked");
                    int i = 0;
                    // A while loop is used because throwing removes an entry and shifts the rest
                    // down; i only advances past cards that are kept.
                    while (i < computercardvalue.Count)
                    {
                        value1 = computercardvalue[i];
                        GameObject obj = computercard[i];

                        bool extrathrow = false;


                        // Same table as the player's extra throws: on face 0 only the other
                        // colours' 0s (12, 24, 36) fit.
                        if (value == 0)
                        {
                            if ((value1 == 12 || value1 == 24 || value1 == 36))
                            {

                                extrathrow = true;

                            }
                        }

                        else if (value == 1)
                        {
                            if ((value1 == 13 || value1 == 25 || value1 == 37))
                            {
                                extrathrow = true;
                            }
                        }
                        else if (value == 2)
                        {

                            if ((value1 == 14 || value1 == 26 || value1 == 38))
                            {
                                extrathrow = true;
                            }


                        }
                        else if (value == 3)
                        {

                            if ((value1 == 15 || value1 == 27 || value1 == 39))
                            {

                                extrathrow = true;

                            }


                        }
                        else if (value == 4)
                        {

                            if ((value1 == 16 || value1 == 28 || value1 == 40))
                            {

                                extrathrow = true;

                            }


                        }
                        else if (value == 5)
                        {

                            if ((value1 == 17 || value1 == 29 || value1 == 41))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 6)
                        {

                            if ((value1 == 18 || value1 == 30 || value1 == 42))
                            {

                                extrathrow = true;

                            }

                        }


                        else if (value == 7)
                        {
                            if ((value1 == 19 || value1 == 31 || value1 == 43))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 8)
                        {

                            if ((value1 == 20 || value1 == 32 || value1 == 44))
                            {

                                extrathrow = true;

                            }


                        }
                        else if (value == 9)
                        {

                            if ((value1 == 21 || value1 == 33 || value1 == 45))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 12)
                        {
                            if ((value1 == 0 || value1 == 24 || value1 == 36))
                            {

                                extrathrow = true;

                            }
                        }

                        else if (value == 13)
                        {
                            if ((value1 == 1 || value1 == 25 || value1 == 37))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 14)
                        {

                            if ((value1 == 2 || value1 == 26 || value1 == 38))
                            {

                                extrathrow = true;

                            }


                        }
                        else if (value == 15)
                        {
                            if ((value1 == 3 || value1 == 27 || value1 == 39))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 16)
                        {
                            if ((value1 == 4 || value1 == 28 || value1 == 40))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 17)
                        {
                            if ((value1 == 5 || value1 == 29 || value1 == 41))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 18)
                        {
                            if ((value1 == 6 || value1 == 30 || value1 == 42))
                            {

                                extrathrow = true;
                            }
                        }
                        else if (value == 19)
                        {
                            if ((value1 == 7 || value1 == 31 || value1 == 43))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 20)
                        {

                            if ((value1 == 8 || value1 == 32 || value1 == 44))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 21)
                        {
                            if ((value1 == 9 || value1 == 33 || value1 == 45))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 24)
                        {
                            if ((value1 == 0 || value1 == 12 || value1 == 36))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 25)
                        {
                            if ((value1 == 1 || value1 == 13 || value1 == 37))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 26)
                        {

                            if ((value1 == 2 || value1 == 14 || value1 == 38))
                            {

                                extrathrow = true;

                            }


                        }
                        else if (value == 27)
                        {
                            if ((value1 == 3 || value1 == 15 || value1 == 39))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 28)
                        {
                            if ((value1 == 4 || value1 == 16 || value1 == 40))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 29)
                        {
                            if ((value1 == 5 || value1 == 17 || value1 == 41))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 30)
                        {
                            if ((value1 == 6 || value1 == 18 || value1 == 42))
                            {

                                extrathrow = true;
                            }
                        }
                        else if (value == 31)
                        {
                            if ((value1 == 7 || value1 == 19 || value1 == 43))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 32)
                        {

                            if ((value1 == 8 || value1 == 20 || value1 == 44))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 33)
                        {
                            if ((value1 == 9 || value1 == 21 || value1 == 45))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 36)
                        {
                            if ((value1 == 0 || value1 == 24 || value1 == 12))
                            {
                                extrathrow = true;

                            }

                        }
                        else if (value == 37)
                        {
                            if ((value1 == 1 || value1 == 25 || value1 == 13))
                            {

                                extrathrow = true;

                            }

                        }

                        else if (value == 38)
                        {
                            if ((value1 == 2 || value1 == 26 || value1 == 14))
                            {

                                extrathrow = true;

                            }


                        }
                        else if (value == 39)
                        {
                            if ((value1 == 3 || value1 == 27 || value1 == 15))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 40)
                        {
                            if ((value1 == 4 || value1 == 28 || value1 == 16))
                            {

                                extrathrow = true;

                            }

                        }
                        else if (value == 41)
                        {
                            if ((value1 == 5 || value1 == 29 || value1 == 17))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 42)
                        {
                            if ((value1 == 6 || value1 == 30 || value1 == 18))
                            {

                                extrathrow = true;
                            }
                        }
                        else if (value == 43)
                        {
                            if ((value1 == 7 || value1 == 31 || value1 == 19))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 44)
                        {
                            if ((value1 == 8 || value1 == 32 || value1 == 20))
                            {

                                extrathrow = true;

                            }
                        }
                        else if (value == 45)
                        {
                            if ((value1 == 9 || value1 == 33 || value1 == 21))
                            {

                                extrathrow = true;

                            }

                        }

                        // Each extra throw waits two seconds first so each card lands visibly, and
                        // during the wait clicks stay closed because taskonclick is still set.
                        if (extrathrow)
                        {
                            Debug.Log(valuetobechecked + "found a value similar " + value1);

                            yield return new WaitForSeconds(2f);
                            Image im1 = currentplaycard.GetComponent<Image>();
                            currentplaycard.GetComponent<Animator>().SetTrigger("addcurr");
                            im1.sprite = AllotCard(value1);
                            currentplaycardvalue = value1;
                            Destroy(obj);
                            computercard.Remove(obj);
                            drawpilecardvalue.Add(value1);
                            // Object and code leave together, as in the main throw, keeping the
                            // two hand lists aligned.
                            computercardvalue.Remove(value1);
                            // The next card now stands at index i.
                            continue;
                        }
                        // Reached only when the card at i stays in the hand.
                        i++;
                    }
                }
            }
        }
        // No throw means the computer either takes a draw two or draws one card, and the notice
        // tells the player the turn is coming back.
        if (!cardthrow)
        {
            StartCoroutine(noti("Your turn!"));

            // The computer takes two cards for a draw two. After each one, the next draw-pile card
            // is moved off the pile onto the face-up spot, so the draw two stops applying. The
            // first of those goes back under the pile when the second covers it.
            // cardthrow is then set, so no further draw happens this turn.
            if (draw2cards)
            {
                value = drawpilecardvalue[0];
                // The clone sits near the top-right and shifts left per drawn card: with width
                // 1000 and height 600, cick 3 gives x = 1000 - 83 - 60 = 857 and y = 600 - 60 =
                // 540.
                newobj = Instantiate(computercard[0].gameObject, new Vector3(Screen.width - Screen.width / 12 - (Screen.width / 50 * cick) % Screen.width, Screen.height - Screen.height / 10, 0), (computercard[0].gameObject.transform.rotation) * Quaternion.Euler(0, 0, -cick / 2));
                computercardvalue.Add(value);

                newobj.transform.SetParent(computercontenthere);
                computercard.Add(newobj);
                Debug.Log("created card!" + value);
                drawpilecardvalue.Remove(value);
                cick = cick + 1;
                // Covering the draw two now means the next card drawn here is the following pile
                // card.
                currentplaycardvalue = drawpilecardvalue[0];
                drawpilecardvalue.Remove(currentplaycardvalue);
                Image im1 = currentplaycard.GetComponent<Image>();
                currentplaycard.GetComponent<Animator>().SetTrigger("addcurr");
                im1.sprite = AllotCard(currentplaycardvalue);
                value = drawpilecardvalue[0];
                newobj = Instantiate(computercard[0].gameObject, new Vector3(Screen.width - Screen.width / 12 - (Screen.width / 50 * cick) % Screen.width, Screen.height - Screen.height / 10, 0), (computercard[0].gameObject.transform.rotation) * Quaternion.Euler(0, 0, -cick / 2));
                computercardvalue.Add(value);

                newobj.transform.SetParent(computercontenthere);
                computercard.Add(newobj);
                Debug.Log("created card!" + value);
                drawpilecardvalue.Remove(value);
                cick = cick + 1;
                // The card covered by the second replacement goes to the end of the draw pile, so
                // no code leaves circulation.
                drawpilecardvalue.Add(currentplaycardvalue);
                currentplaycardvalue = drawpilecardvalue[0];
                drawpilecardvalue.Remove(currentplaycardvalue);
                im1.sprite = AllotCard(currentplaycardvalue);
                cardthrow = true;
            }

        }
        // Only an ordinary miss gets here: the computer draws one card and the turn then goes back
        // to the player without a second try.
        if (!cardthrow)
        {
            Debug.Log("did not find a card");
            // compickcard limits the computer to one draw per turn; it is cleared at hand-back and
            // by the player's next click.
            if (!compickcard)
            {
                Debug.Log("hasn't picked a card");
                StartCoroutine(noti("Mogambo Draws a card"));
                // Same front-of-pile draw as the draw two, but this clone sits higher up: y =
                // Screen.height - Screen.height / 7, or 515 on a 600-high screen.
                value = drawpilecardvalue[0];
                newobj = Instantiate(computercard[0].gameObject, new Vector3(Screen.width - Screen.width / 12 - (Screen.width / 50 * cick) % Screen.width, Screen.height - Screen.height / 7, 0), (computercard[0].gameObject.transform.rotation) * Quaternion.Euler(0, 0, -cick / 2));
                computercardvalue.Add(value);

                newobj.transform.SetParent(computercontenthere);
                computercard.Add(newobj);
                Debug.Log("created card!" + value);
                drawpilecardvalue.Remove(value);
                cick = cick + 1;
                Debug.Log("so we pick a card");
                compickcard = true;

            }
            Debug.Log("now start finding a card that can be placed");





        }

        // A throw decides whether the computer moves again: after a reverse it restarts the turn,
        // and after a colour card it throws one more card first.
        if (cardthrow)
        {
            // computerreverse is cleared at once so the restarted turn does not inherit it.
            if (computerreverse)
            {
                computerreverse = false;
                cardthrow = true;
                if (!startcompagain)
                {
                    startcompagain = true;
                }
            }
            else if (colorcard && computercardvalue.Count > 0)
            {

                // After a colour card, the computer follows with the first card in its hand, with
                // no match check. With no card left, the turn goes on to the hand-back's win check.
                comcolorcard = true;

                // Short pause so the follow-up card lands after the colour card.
                yield return new WaitForSeconds(1f);



                value = currentplaycardvalue;
                // The follow-up is the first code in the hand, thrown without any match check.
                value1 = computercardvalue[0];

                Debug.Log("currenplay card value returned is !" + value);

                GameObject obj = computercard[0];
                Debug.Log("computer card value is !" + value1);


                Image im1 = currentplaycard.GetComponent<Image>();
                currentplaycard.GetComponent<Animator>().SetTrigger("addcurr");
                im1.sprite = AllotCard(value1);
                currentplaycardvalue = value1;
                Destroy(obj);
                computercard.Remove(obj);
                drawpilecardvalue.Add(value1);
                // Removed by object and by value, like the main throw, so the hand lists stay
                // aligned.
                computercardvalue.Remove(value1);

                cardthrow = true;
                // If the follow-up is itself a reverse (11, 23, 35, 47) or a colour card (48–51),
                // the computer moves again; any other card ends the turn.
                if (value1 == 11 && !startcompagain)
                {
                    startcompagain = true;
                }
                if (value1 == 23 && !startcompagain)
                {
                    startcompagain = true;
                }
                if (value1 == 35 && !startcompagain)
                {
                    startcompagain = true;
                }
                if (value1 == 47 && !startcompagain)
                {
                    startcompagain = true;

                }

                if (value1 == 48 && !startcompagain)
                {
                    startcompagain = true;

                }
                if (value1 == 49 && !startcompagain)
                {
                    startcompagain = true;

                }
                if (value1 == 50 && !startcompagain)
                {
                    startcompagain = true;

                }
                if (value1 == 51 && !startcompagain)
                {
                    startcompagain = true;

                }


            }
            else
            {
                // An ordinary throw clears startcompagain, so the code below hands the turn back.
                startcompagain = false;
            }

        }
        // Hand-back: clears taskonclick and the turn flags, swaps the indicators, and re-enables
        // every player card and the draw pile, with a win check before and after.
        if (!startcompagain)
        {

            // Reopening the normal play path comes first, so the player's next click is handled as
            // a fresh turn.
            taskonclick = false;
            if (playercard.Count == 0)
            {
                StopAllCoroutines();
                StartCoroutine(pwin());

            }
            else if (computercard.Count == 0)
            {
                StopAllCoroutines();
                StartCoroutine(cwin());

            }


            // turn, compickcard and computerreverse are reset here, so a new computer turn starts
            // clean.
            turn = true;
            findacard = false;
            comdraw2 = false;
            comcolorcard = false;
            Image im1 = playerturn.GetComponent<Image>();
            im1.sprite = play;
            playerturn.GetComponent<Animator>().SetTrigger("turned");

            im1 = Computerturn.GetComponent<Image>();
            compickcard = false;
            computerreverse = false;
            im1.sprite = stop;
            // Player cards drawn during the computer's turn are cloned from playercard[0] and may
            // already be enabled; the check only turns on those that are off.
            for (int i = 0; i < playercard.Count; i++)
            {
                if (playercard[i].GetComponent<Button>().enabled == false)
                {
                    playercard[i].GetComponent<Button>().enabled = true;

                }
            }
            if (drawpilecard.GetComponent<Button>().enabled == false)
            {
                drawpilecard.GetComponent<Button>().enabled = true;
            }
            if (playercard.Count == 0)
            {
                StopAllCoroutines();
                StartCoroutine(pwin());

            }
            else if (computercard.Count == 0)
            {
                StopAllCoroutines();
                StartCoroutine(cwin());

            }
        }
        else
        {
            // Another computer turn: the win check runs first, then a new Placecomputercard starts
            // and this one ends, so a chain of reverses or colour cards is a series of coroutines
            // rather than a loop.
            if (playercard.Count == 0)
            {
                StopAllCoroutines();
                StartCoroutine(pwin());

            }
            else if (computercard.Count == 0)
            {
                StopAllCoroutines();
                StartCoroutine(cwin());

            }
            // taskonclick stays set so the player's clicks are ignored while the computer keeps
            // playing.
            taskonclick = true;
            StartCoroutine(Placecomputercard());

        }
    }
    /// <summary>
    /// Player win: after one second it shows the panel with all three coins, adds 100 to the stored
    /// total and hides the table. It then raises the win counter for the level and loads scene
    /// build index 9.
    /// </summary>
    IEnumerator pwin()
    {
        yield return new WaitForSeconds(1f);
        winner.SetActive(true);
        winning.text = "You won!";
        coin1.SetActive(true);
        coin2.SetActive(true);
        coin3.SetActive(true);


        // A player win is always worth a flat 100 points, whatever is left in the computer's hand.
        score.text = "POINTS :" + 100;
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first win stores 100.
        int totalscore = PlayerPrefs.GetInt("totalscore");
        PlayerPrefs.SetInt("totalscore", totalscore + 100);


        // All card objects and both piles are hidden so only the result panel stays in view.
        for (int i = 0; i < computercard.Count; i++)
        {
            computercard[i].SetActive(false);
        }

        for (int i = 0; i < playercard.Count; i++)
        {
            playercard[i].SetActive(false);
        }

        currentplaycard.SetActive(false);
        drawpilecard.SetActive(false);
       

        // The counter key depends on level; levels other than 1–3 record no win count but still
        // add points.
        if (level == 1)
        {


            int winningcount = PlayerPrefs.GetInt("Level1p");

            PlayerPrefs.SetInt("Level1p", winningcount + 1);



        }

        else if (level == 2)
        {


            int winningcount = PlayerPrefs.GetInt("Level2p");

            PlayerPrefs.SetInt("Level2p", winningcount + 1);



        }

        else if (level == 3)
        {


            int winningcount = PlayerPrefs.GetInt("Level3p");

            PlayerPrefs.SetInt("Level3p", winningcount + 1);



        }


        // turn is set back to true, the value Start also uses.
        turn = true;





        yield return new WaitForSeconds(2f);




        // The next scene is loaded by build index 9 two seconds after the result appears.
        SceneManager.LoadSceneAsync(9);

        // A final wait inside the coroutine after the async load has begun.
        yield return new WaitForSeconds(2f);
    }
    /// <summary>
    /// Computer win: it shows the panel and scores the player by how few cards they still hold,
    /// with at least 20 points. It adds the score to the stored total, hides the table, raises the
    /// loss counter for the level and loads scene build index 9.
    /// </summary>
    IEnumerator cwin()
    {
        yield return new WaitForSeconds(1f);
        winner.SetActive(true);
        winning.text = "Mogambo wins!";
        coin1.SetActive(true);

        // 10 points off per card left: 1 card gives 90 and three coins, 2 gives 80 and two coins,
        // 3 gives 70 and one coin.
        int sc = 100 - playercard.Count * 10;
        if (sc > 70)
        {
            coin2.SetActive(true);
        }
        if (sc > 80)
        {
            coin3.SetActive(true);
        }
        // The floor of 20 is applied after the coin checks: 9 cards gives 10, shown and stored as
        // 20.
        if (sc < 20)
        {
            sc = 20;
        }


        score.text = "POINTS :" + sc;
        // The score is added to the same total that pwin uses, so a loss still raises it.
        int totalscore = PlayerPrefs.GetInt("totalscore");
        PlayerPrefs.SetInt("totalscore", totalscore + sc);


        for (int i = 0; i < computercard.Count; i++)
        {
            computercard[i].SetActive(false);
        }

        for (int i = 0; i < playercard.Count; i++)
        {
            playercard[i].SetActive(false);
        }

        currentplaycard.SetActive(false);
        drawpilecard.SetActive(false);


        // Loss counters use the same per-level pattern as pwin, with a "c" suffix in place of "p".
        if (level == 1)
        {


            int losingcount = PlayerPrefs.GetInt("Level1c");

            PlayerPrefs.SetInt("Level1c", losingcount + 1);



        }

        else if (level == 2)
        {


            int losingcount = PlayerPrefs.GetInt("Level2c");

            PlayerPrefs.SetInt("Level2c", losingcount + 1);

        }

        else if (level == 3)
        {


            int losingcount = PlayerPrefs.GetInt("Level3c");

            PlayerPrefs.SetInt("Level3c", losingcount + 1);



        }
        // turn is set back to true before the scene changes, as in pwin.
        turn = true;



        yield  return new WaitForSeconds(2f);



        // Same build index 9 as pwin, so a win and a loss lead to the same scene.
        SceneManager.LoadSceneAsync(9);

        yield return new WaitForSeconds(2f);
    }
}
