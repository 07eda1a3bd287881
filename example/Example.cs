/*
 * Plays Unity's part for the start-screen and game scripts from typed text. OpenStartScreen and
 * OpenGame build a fresh scene through Scenes, and Do turns a command into the handler a click
 * would call, ignoring it when that button is hidden or disabled. After each step RunFrames
 * advances the host in quarter-second frames until no Start or routine is pending. Watch prints
 * each new notification and face-up card as it appears, and PrintScreen then writes the status or
 * the board. Once a scene is open exactly one of login and game is set, and that one decides how
 * commands are read.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;

/// <summary>
/// Does Unity's part for the two scripts: loads a scene, runs its frames, passes the player's
/// clicks on and prints what the screen shows.
/// </summary>
public class Example
{
    private readonly TextWriter output;
    private string shownNotification;
    /// <summary>
    /// Last face-up card printed. Unlike the notification it is not cleared when the card hides, so
    /// only a different card prints again.
    /// </summary>
    private string shownCard;

    public Example(TextWriter output)
    {
        this.output = output;
    }

    public Login login { get; private set; }

    public gamecontrol game { get; private set; }

    public void OpenStartScreen()
    {
        // The old scene's routines and pending Starts are dropped before the new objects are
        // built, since building them queues their own Start, which must survive.
        Host.NewScene();
        game = null;
        login = Scenes.StartScreen();
        RunFrames();
        PrintScreen();
    }

    public void OpenGame(int level)
    {
        Host.NewScene();
        login = null;
        shownCard = null;
        game = Scenes.Game(level);
        RunFrames();
        PrintScreen();
    }

    /// <summary>
    /// Carries out one typed command; false once the run should end.
    /// </summary>
    public bool Do(string line)
    {
        // A missing second word leaves number at -1, which every range check below rejects. An
        // unparsable one becomes 0, since TryParse writes 0 when it fails, so "throw x" acts as
        // "throw 0".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        int number = -1;
        if (words.Length > 1)
        {
            int.TryParse(words[1], out number);
        }
        if (command == "quit")
        {
            return false;
        }
        if (login != null)
        {
            if (command == "signin" && login.siginbutton.activeSelf)
            {
                login.signin();
            }
            else if (command == "signout" && login.signoutbutton.activeSelf)
            {
                login.signout();
            }
            else if (command == "achievements")
            {
                login.ShowAchievements();
            }
            else if (command == "play" && login.PLaybutton.activeSelf && number >= 1 && number <= 3)
            {
                OpenGame(number);
                return true;
            }
            else if (command == "match")
            {
                // match and invitation stand for events from the service rather than clicks: the
                // stub hands them to the delegates in the configuration the platform was
                // initialised with.
                PlayGamesPlatform.ReceiveMatch();
            }
            else if (command == "invitation")
            {
                PlayGamesPlatform.ReceiveInvitation();
            }
            else if (command != "signin" && command != "signout" && command != "play")
            {
                output.WriteLine("commands: signin, signout, achievements, play 1|2|3, match, invitation, quit");
            }
        }
        else
        {
            if (command == "throw" && number >= 0 && number < game.playercard.Count && Clickable(game.playercard[number]))
            {
                gamecontrol.call(game.playercard[number]);
            }
            else if (command == "draw" && Clickable(game.drawpilecard))
            {
                gamecontrol.choose();
            }
            else if (command == "skip" && Clickable(game.skipbutton))
            {
                gamecontrol.skipthisturn();
            }
            else if (command != "throw" && command != "draw" && command != "skip")
            {
                output.WriteLine("commands: throw N, draw, skip, quit");
            }
        }
        // Frames run after every command, even an ignored one, so any routine the command started
        // plays out before the screen prints.
        RunFrames();
        PrintScreen();
        // A request for scene 9 is handled here by printing the saved values and reopening the
        // start screen. Clearing sceneAsked first keeps it from being handled twice; any other
        // request is left as it is.
        if (SceneManager.sceneAsked == 9)
        {
            SceneManager.sceneAsked = null;
            output.WriteLine("saved: totalscore " + PlayerPrefs.GetInt("totalscore")
                + ", Level1p " + PlayerPrefs.GetInt("Level1p") + ", Level1c " + PlayerPrefs.GetInt("Level1c")
                + ", Level2p " + PlayerPrefs.GetInt("Level2p") + ", Level2c " + PlayerPrefs.GetInt("Level2c")
                + ", Level3p " + PlayerPrefs.GetInt("Level3p") + ", Level3c " + PlayerPrefs.GetInt("Level3c"));
            OpenStartScreen();
        }
        return true;
    }

    // A hidden or disabled button takes no click.
    private static bool Clickable(GameObject button)
    {
        return button.activeSelf && button.GetComponent<Button>().enabled;
    }

    // Runs frames until no routine waits, printing each notification and face-up card as it shows.
    private void RunFrames()
    {
        // Watch runs before the first frame so that changes the command made at once are seen. The
        // loop always advances at least one frame, which runs queued Starts, and with 0.25 s
        // frames a routine waiting 1 second resumes on the fourth.
        Watch();
        do
        {
            Host.Advance(0.25f);
            Watch();
        }
        while (Host.Waiting);
    }

    private void Watch()
    {
        if (game == null)
        {
            return;
        }
        string notification = game.notify.activeSelf ? game.notification.text : null;
        if (notification != null && notification != shownNotification)
        {
            output.WriteLine("** " + notification);
        }
        shownNotification = notification;
        string card = game.currentplaycard.activeSelf ? game.currentplaycard.GetComponent<Image>().sprite?.name : null;
        if (card != null && card != shownCard)
        {
            output.WriteLine("face-up card: " + card);
            shownCard = card;
        }
    }

    private void PrintScreen()
    {
        if (login != null)
        {
            output.WriteLine("status: " + login.mStatusText.text);
            output.WriteLine("buttons:" + (login.siginbutton.activeSelf ? " signin" : "")
                + (login.signoutbutton.activeSelf ? " signout" : "") + (login.PLaybutton.activeSelf ? " play" : "")
                + " achievements");
            output.WriteLine();
            return;
        }
        output.WriteLine("face-up: " + game.currentplaycard.GetComponent<Image>().sprite.name);
        string hand = "hand:";
        for (int i = 0; i < game.playercard.Count; i++)
        {
            hand += " " + i + "=" + game.playercard[i].GetComponent<Image>().sprite.name;
        }
        output.WriteLine(hand);
        output.WriteLine("Mogambo: " + game.computercard.Count + " cards, draw pile: " + game.drawpilecardvalue.Count + " cards");
        // It is the player's turn when the turn indicator shows the play sprite, compared by
        // reference.
        output.WriteLine("turn: " + (game.playerturn.GetComponent<Image>().sprite == game.play ? "yours" : "Mogambo's")
            + (game.skipbutton.activeSelf ? " (skip shown)" : ""));
        if (game.winner.activeSelf)
        {
            int coins = (game.coin1.activeSelf ? 1 : 0) + (game.coin2.activeSelf ? 1 : 0) + (game.coin3.activeSelf ? 1 : 0);
            output.WriteLine(game.winning.text + " " + game.score.text + ", coins: " + coins);
        }
        output.WriteLine();
    }
}
