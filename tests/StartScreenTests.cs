/*
 * Tests drive the start screen through an Example, sending text commands and checking the status
 * text, button visibility and sign-in flags that result. Each test begins from the constructor's
 * state: cleared preferences, a signed-out Play Games platform, Login.signedin false, the account
 * variable set to Asha and a freshly opened screen. Reopening the screen shows what persists.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The scripts share static state (gamecontrol.Instance, Login.signedin, PlayerPrefs, Social.Active).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartScreenTests
{
    /// <summary>
    /// Example writes to TextWriter.Null, so its output is discarded.
    /// </summary>
    private readonly Example example = new Example(TextWriter.Null);

    public StartScreenTests()
    {
        // xUnit creates a new instance for each test, so this resets the shared static state
        // before every test and keeps one test's sign-in out of the next.
        PlayerPrefs.DeleteAll();
        PlayGamesPlatform.Instance.SignOut();
        Login.signedin = false;
        // This name appears in the greeting text, and SignInWithNoAccountFails clears it to make
        // sign-in fail.
        Environment.SetEnvironmentVariable("PLAYGAMES_ACCOUNT", "Asha");
        example.OpenStartScreen();
    }

    [Fact]
    public void OpensWithOnlyTheSignInButton()
    {
        Assert.Equal("Turn on your internet :D", example.login.mStatusText.text);
        Assert.True(example.login.siginbutton.activeSelf);
        Assert.False(example.login.signoutbutton.activeSelf);
        Assert.False(example.login.PLaybutton.activeSelf);
    }

    [Fact]
    public void SignInShowsTheAccountAndStaysAcrossScenes()
    {
        example.Do("signin");
        Assert.Equal("Welcome :) Asha", example.login.mStatusText.text);
        Assert.False(example.login.siginbutton.activeSelf);
        Assert.True(example.login.PLaybutton.activeSelf);

        // After reopening, the screen greets with Hi instead of Welcome and shows sign-out, so the
        // sign-in outlasts a fresh screen.
        example.OpenStartScreen();
        Assert.Equal("Hi :) Asha", example.login.mStatusText.text);
        Assert.True(example.login.signoutbutton.activeSelf);
    }

    [Fact]
    public void SignInWithNoAccountFails()
    {
        Environment.SetEnvironmentVariable("PLAYGAMES_ACCOUNT", null);
        example.Do("signin");
        Assert.Equal("Authentication failed :(", example.login.mStatusText.text);
        Assert.True(example.login.siginbutton.activeSelf);
        Assert.False(Login.signedin);
    }

    [Fact]
    public void SignOutBringsBackTheSignInButton()
    {
        example.Do("signin");
        example.Do("signout");
        Assert.Equal("Signed out....", example.login.mStatusText.text);
        Assert.True(example.login.siginbutton.activeSelf);
        Assert.False(example.login.PLaybutton.activeSelf);
        Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void AchievementsNeedASignIn()
    {
        example.Do("achievements");
        Assert.Equal("Cannot show Achievements, not logged in", example.login.mStatusText.text);
    }

    [Fact]
    public void MatchAndInvitationReachTheScreen()
    {
        example.Do("match");
        Assert.Equal("Ongotmatch called", example.login.mStatusText.text);
        example.Do("invitation");
        Assert.Equal("Ongotinvitation called", example.login.mStatusText.text);
    }
}
