/*
 * Checks the card game through the same text commands a player types, with Example as the host.
 * Each test deals a fixed position with Deal, sends commands, and reads the script's card lists,
 * buttons and saved settings or the printed screen. Card codes run 0 to 51. code % 12 gives the
 * number, so 3, 15 and 27 share one, and 10 and 11 are the draw two and reverse. Codes from 48 up
 * are colour cards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Collects everything the example prints during a test unless cleared, so checks search the
    /// whole transcript with Contains.
    /// </summary>
    private readonly StringWriter screen = new StringWriter();
    private readonly Example example;
    private gamecontrol game;

    public GameTests()
    {
        // The stub keeps PlayerPrefs in a static dictionary and xUnit makes a new instance per
        // test, so this clears saved scores and settings before each test.
        PlayerPrefs.DeleteAll();
        example = new Example(screen);
    }

    // Deals at the level, then sets the face-up card, both hands and the top of the draw pile;
    // the other codes follow in the pile in their order.
    private void Deal(int level, int face, int[] hand, int[] mogambo, params int[] pileTop)
    {
        // OpenGame deals at random first; the values below overwrite that deal. Each sprite is set
        // again with AllotCard so that what the screen shows matches the codes.
        example.OpenGame(level);
        game = example.game;
        game.currentplaycardvalue = face;
        game.currentplaycard.GetComponent<Image>().sprite = game.AllotCard(face);
        Hand(game.playercard, game.playercardvalue, hand);
        Hand(game.computercard, game.computercardvalue, mogambo);
        // The pile gets pileTop in order, then every code not placed elsewhere in ascending order.
        // Deal(3, 3, {21, 30}, {40, 41}, 44, 45) gives 44, 45, 0, 1, 2, 4 and so on, and the draws
        // in OneDrawThenSkipHandsTheTurnToMogambo take 44, then 45.
        int[] given = hand.Concat(mogambo).Concat(pileTop).Append(face).ToArray();
        game.drawpilecardvalue.Clear();
        game.drawpilecardvalue.AddRange(pileTop.Concat(Enumerable.Range(0, 52).Except(given)));
    }

    private void Hand(List<GameObject> cards, List<int> values, int[] codes)
    {
        // Needs at least one card to clone. Clones keep the first card's Image and Button, and
        // surplus cards are cut from the end, so the list ends as long as codes.
        while (cards.Count < codes.Length)
        {
            cards.Add(UnityEngine.Object.Instantiate(cards[0], new Vector3(0, 0, 0), cards[0].transform.rotation));
        }
        cards.RemoveRange(codes.Length, cards.Count - codes.Length);
        values.Clear();
        values.AddRange(codes);
        for (int i = 0; i < codes.Length; i++)
        {
            cards[i].GetComponent<Image>().sprite = game.AllotCard(codes[i]);
        }
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void DealUsesTheCardsOfTheLevel(int level)
    {
        example.OpenGame(level);
        game = example.game;
        // Level 1 leaves out draw twos, reverses and colour cards; level 2 keeps the reverses.
        IEnumerable<int> expected = Enumerable.Range(0, 52).Where(code => level == 3 || code < 48 && code % 12 != 10 && (level == 2 || code % 12 != 11));
        IEnumerable<int> dealt = game.playercardvalue.Concat(game.computercardvalue).Concat(game.drawpilecardvalue).Append(game.currentplaycardvalue);
        Assert.Equal(expected, dealt.OrderBy(code => code));
        Assert.Equal(7, game.playercardvalue.Count);
        Assert.Equal(7, game.computercardvalue.Count);
        Assert.Equal(game.playercardvalue.Select(game.AllotCard), game.playercard.Select(card => card.GetComponent<Image>().sprite));
        Assert.Same(game.AllotCard(game.currentplaycardvalue), game.currentplaycard.GetComponent<Image>().sprite);
        Assert.True(game.turn);
    }

    [Fact]
    public void AThrowMustMatchColourOrNumber()
    {
        Deal(3, 3, new[] { 20, 15, 30 }, new[] { 40, 41 });
        // 20 shares neither colour nor number with the face-up 3, so the throw is refused and the
        // hand stays at three.
        example.Do("throw 0");
        Assert.Equal(3, game.currentplaycardvalue);
        Assert.Equal(3, game.playercard.Count);

        example.Do("throw 1");
        Assert.Equal(15, game.currentplaycardvalue);
        Assert.Equal(new[] { 20, 30 }, game.playercardvalue);
        // The thrown card also goes to the bottom of the draw pile.
        Assert.Equal(15, game.drawpilecardvalue.Last());
        Assert.False(game.turn);
        Assert.True(game.skipbutton.activeSelf);
        Assert.Equal(2, game.computercard.Count);
    }

    [Fact]
    public void AReverseAndAColourCardKeepTheTurn()
    {
        Deal(3, 3, new[] { 11, 48, 20 }, new[] { 40, 41 });
        example.Do("throw 0");
        Assert.Equal(11, game.currentplaycardvalue);
        Assert.True(game.turn);
        Assert.Contains("** Mogambo's turn skipped", screen.ToString());

        // After the reverse the hand is 48, 20, so index 0 now names the colour card.
        example.Do("throw 0");
        Assert.Equal(48, game.currentplaycardvalue);
        Assert.True(game.turn);
        Assert.False(game.skipbutton.activeSelf);
        Assert.Equal(new[] { 20 }, game.playercardvalue);
        Assert.Equal(2, game.computercard.Count);
    }

    [Fact]
    public void ADrawTwoMakesThePlayerDrawTwoThenMogamboPlaysOnTheNextCard()
    {
        Deal(3, 10, new[] { 3, 20 }, new[] { 6, 40 }, 25, 26, 5);
        // With a draw two face up, throwing 3 is refused and two draws are owed. After the second
        // draw the next pile card, 5, is turned up and Mogambo plays 6 on it.
        example.Do("throw 0");
        Assert.Equal(10, game.currentplaycardvalue);
        Assert.Equal(2, game.playercard.Count);
        Assert.Equal(2, game.draw);

        example.Do("draw");
        example.Do("draw");
        Assert.Equal(new[] { 3, 20, 25, 26 }, game.playercardvalue);
        Assert.Contains("face-up card: redcard5", screen.ToString());
        Assert.Equal(6, game.currentplaycardvalue);
        Assert.Equal(new[] { 40 }, game.computercardvalue);
        Assert.True(game.turn);
    }

    [Fact]
    public void OneDrawThenSkipHandsTheTurnToMogambo()
    {
        Deal(3, 3, new[] { 21, 30 }, new[] { 40, 41 }, 44, 45);
        example.Do("draw");
        // The second draw adds nothing, since no draw two is owed, and skip shows after the first.
        example.Do("draw");
        Assert.Equal(new[] { 21, 30, 44 }, game.playercardvalue);
        Assert.True(game.skipbutton.activeSelf);

        example.Do("skip");
        // Mogambo has no match: it draws one card, and the turn comes back.
        Assert.Equal(new[] { 40, 41, 45 }, game.computercardvalue);
        Assert.Equal(3, game.currentplaycardvalue);
        Assert.True(game.turn);
        Assert.True(game.drawpilecard.GetComponent<Button>().enabled);
    }

    [Fact]
    public void MogamboThrowsItsFirstMatch()
    {
        // Mogambo holds 40, 27 and 15, of which 27 and 15 both share the number 3. It throws 27,
        // the first in hand order, and then stops.
        Deal(3, 3, new[] { 21, 30 }, new[] { 40, 27, 15 }, 44);
        example.Do("draw");
        example.Do("skip");
        Assert.Equal(27, game.currentplaycardvalue);
        Assert.Equal(new[] { 40, 15 }, game.computercardvalue);
        Assert.Equal(2, game.computercard.Count);
        Assert.True(game.turn);
    }

    [Fact]
    public void AReverseGivesMogamboOneMoreTurnOnly()
    {
        Deal(3, 3, new[] { 21, 30 }, new[] { 11, 48, 5, 6, 40 }, 44);
        example.Do("draw");
        example.Do("skip");
        // The reverse gives one more turn: the colour card and the card that follows it end it.
        Assert.Equal(5, game.currentplaycardvalue);
        Assert.Equal(new[] { 6, 40 }, game.computercardvalue);
        Assert.True(game.turn);
    }

    [Fact]
    public void WithMultipleThrowThePlayerThrowsTheSameNumberAgain()
    {
        PlayerPrefs.SetInt("multiplecardthrow", 1);
        Deal(3, 3, new[] { 15, 27, 20 }, new[] { 40, 41 });
        example.Do("throw 0");
        example.Do("throw 0");
        // The third throw offers 20, which matches 27 in neither colour nor number, so it stays in
        // hand and the turn has not yet reached Mogambo.
        example.Do("throw 0");
        Assert.Equal(27, game.currentplaycardvalue);
        Assert.Equal(new[] { 20 }, game.playercardvalue);
        Assert.Equal(2, game.computercard.Count);
    }

    [Fact]
    public void WithMultipleThrowMogamboThrowsEveryCardOfTheSameNumber()
    {
        PlayerPrefs.SetInt("multiplecardthrow", 1);
        // On face-up 0, Mogambo throws 3 by colour, then 15 and 27 of the same number, keeping
        // only 20.
        Deal(3, 0, new[] { 21, 30 }, new[] { 3, 15, 27, 20 }, 44);
        example.Do("draw");
        example.Do("skip");
        Assert.Equal(new[] { 20 }, game.computercardvalue);
        Assert.Single(game.computercard);
        Assert.Equal(27, game.currentplaycardvalue);
    }

    [Fact]
    public void AfterMogambosDrawTwoTheFaceUpCardIsTheCardInPlay()
    {
        // From the pile 44, 36, 5, 37, 6, the player takes 44 and Mogambo gains 36 and 37 while 5
        // and 6 are turned up. The face-up sprite must read back as 6.
        Deal(3, 10, new[] { 21, 30 }, new[] { 3, 20 }, 44, 36, 5, 37, 6);
        example.Do("draw");
        example.Do("skip");
        Assert.Equal(new[] { 3, 20, 36, 37 }, game.computercardvalue);
        Assert.Equal(6, game.currentplaycardvalue);
        Assert.Equal(6, game.CardValue(game.currentplaycard.GetComponent<Image>().sprite));
        // The card turned up first and covered at once goes back under the pile.
        Assert.Equal(5, game.drawpilecardvalue.Last());
        Assert.True(game.turn);
    }

    [Fact]
    public void ThePlayersWinIsSavedOnce()
    {
        PlayerPrefs.SetInt("multiplecardthrow", 0);
        Deal(1, 3, new[] { 15 }, new[] { 40, 41 });
        // The only card, 15, matches 3, so the player wins at once with 100 points and three
        // coins. The return to the start screen sets login again.
        example.Do("throw 0");
        Assert.Equal(100, PlayerPrefs.GetInt("totalscore"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1p"));
        Assert.Contains("You won! POINTS :100, coins: 3", screen.ToString());
        Assert.Contains("saved: totalscore 100, Level1p 1, Level1c 0", screen.ToString());
        Assert.NotNull(example.login);
    }

    [Fact]
    public void MogambosWinScoresTenLessACardLeftAndAtLeastTwenty()
    {
        // After the draw the player holds 21, 30 and 44: 100 - 3 × 10 = 70.
        Deal(2, 3, new[] { 21, 30 }, new[] { 27 }, 44);
        example.Do("draw");
        example.Do("skip");
        Assert.Contains("Mogambo wins! POINTS :70, coins: 1", screen.ToString());
        Assert.Equal(70, PlayerPrefs.GetInt("totalscore"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level2c"));
        Assert.NotNull(example.login);

        // Nine cards left would give 100 - 90 = 10, raised to the floor of 20, so the total
        // becomes 70 + 20 = 90.
        Deal(3, 3, new[] { 21, 30, 31, 32, 33, 42, 43, 44 }, new[] { 27 }, 45);
        example.Do("draw");
        example.Do("skip");
        Assert.Contains("Mogambo wins! POINTS :20, coins: 1", screen.ToString());
        Assert.Equal(90, PlayerPrefs.GetInt("totalscore"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level3c"));

        // A thrown colour card reads back as 48, whatever its code; it must not count as left.
        screen.GetStringBuilder().Clear();
        Deal(3, 3, new[] { 50, 21, 30 }, new[] { 27 }, 44);
        example.Do("throw 0");
        example.Do("draw");
        example.Do("skip");
        Assert.Contains("Mogambo wins! POINTS :70, coins: 1", screen.ToString());
        // Only 21, 30 and 44 count, giving 70 again and 90 + 70 = 160 in total.
        Assert.Equal(160, PlayerPrefs.GetInt("totalscore"));
    }

    [Fact]
    public void MogambosLastCardBeingAColourCardWins()
    {
        // A colour card goes on any face-up card, so Mogambo empties its hand with it.
        Deal(3, 3, new[] { 21, 30 }, new[] { 48 }, 44);
        example.Do("draw");
        example.Do("skip");
        Assert.Contains("Mogambo wins! POINTS :70", screen.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("Level3c"));
    }
}
