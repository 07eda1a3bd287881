/*
 * Builds, in place of a loaded scene, the objects the Login and gamecontrol scripts read: either
 * the status text and three buttons, or seven cards per hand, the face-up card, draw pile, skip
 * button, notification and result texts, coins, hand containers and turn indicators. AddComponent
 * runs each script's Awake at once, before any field below is assigned, but only queues its Start.
 * Start therefore finds every field set once the host advances a frame.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes as Unity would load them: each script on its object, with every
/// inspector field set.
/// </summary>
public static class Scenes
{
    public static Login StartScreen()
    {
        Login login = new GameObject("Login").AddComponent<Login>();
        login.mStatusText = new GameObject("status").AddComponent<Text>();
        login.siginbutton = Make<Button>("signin");
        login.signoutbutton = Make<Button>("signout");
        login.PLaybutton = Make<Button>("play");
        return login;
    }

    public static gamecontrol Game(int level)
    {
        gamecontrol game = new GameObject("gamecontrol").AddComponent<gamecontrol>();
        game.level = level;
        // Every Sprite field gets a blank placeholder named after the field.
        foreach (FieldInfo field in typeof(gamecontrol).GetFields())
        {
            // GetFields lists only public fields, so a private Sprite field stays null. Each
            // public one gets its own Sprite, so sprites compare by reference, and the field name
            // is what the screen prints, as in redcard5.
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(game, new Sprite(field.Name));
            }
        }
        game.playercard = new List<GameObject>();
        game.computercard = new List<GameObject>();
        // Only the player's cards get a Button, which Example's Clickable needs; the tests' Hand
        // grows a hand by cloning its first card, so the Button is carried over.
        for (int i = 0; i < 7; i++)
        {
            GameObject card = Make<Image>("playercard" + i);
            card.AddComponent<Button>();
            game.playercard.Add(card);
            game.computercard.Add(Make<Image>("computercard" + i));
        }
        game.currentplaycard = Make<Image>("currentplaycard");
        // Objects the script animates get an Animator, whose triggers do nothing in the stub.
        game.currentplaycard.AddComponent<Animator>();
        game.drawpilecard = Make<Button>("drawpilecard");
        game.skipbutton = Make<Button>("skipbutton");
        game.notify = new GameObject("notify");
        game.notification = new GameObject("notification").AddComponent<Text>();
        game.winner = new GameObject("winner");
        game.score = new GameObject("score").AddComponent<Text>();
        game.winning = new GameObject("winning").AddComponent<Text>();
        game.coin1 = new GameObject("coin1");
        game.coin2 = new GameObject("coin2");
        game.coin3 = new GameObject("coin3");
        game.contenthere = new GameObject("contenthere").transform;
        game.computercontenthere = new GameObject("computercontenthere").transform;
        game.playerturn = Make<Image>("playerturn");
        game.playerturn.AddComponent<Animator>();
        game.Computerturn = Make<Image>("Computerturn");
        game.Computerturn.AddComponent<Animator>();
        return game;
    }

    private static GameObject Make<T>(string name) where T : Component, new()
    {
        GameObject obj = new GameObject(name);
        obj.AddComponent<T>();
        return obj;
    }
}
