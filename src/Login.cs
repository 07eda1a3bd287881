/*
 * Drives a Google Play Games sign-in screen through Unity's Social API. It switches which of three
 * buttons are active and writes progress to a status text. Start sets the buttons from the static
 * signedin flag, then configures and activates the Play Games platform, which signin, signout and
 * ShowAchievements rely on as Social.Active. The mWaitingForAuth flag blocks sign-in and sign-out
 * while an authentication callback is pending.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
public class Login : MonoBehaviour
{

    /// <summary>
    /// Set before Authenticate and cleared first in its callback, whether or not it succeeded, so
    /// repeated presses cannot start overlapping requests.
    /// </summary>
    private bool mWaitingForAuth;
    public UnityEngine.UI.Text mStatusText;
    public GameObject siginbutton;
    public GameObject signoutbutton;
    public GameObject PLaybutton;
    /// <summary>
    /// Static, so its value outlives this component and lets Start restore the signed-in layout
    /// when the object is created again.
    /// </summary>
    public static bool signedin;
    public void signin()
    {
        if (mWaitingForAuth)
        {
            // Ignore this call.
            return;
        }

        // An already authenticated user gets no status change or button update here.
        if (!Social.localUser.authenticated)
        {
            mWaitingForAuth = true;
            mStatusText.text = "Authenticating...";
            Social.localUser.Authenticate((bool success) =>
            {
                mWaitingForAuth = false;
                if (success)
                {
                    mStatusText.text = "Welcome :) " + Social.localUser.userName;
                    siginbutton.SetActive(false);
                    signoutbutton.SetActive(true);
                    PLaybutton.SetActive(true);
                    signedin = true;
                    // Progress of 100 unlocks the achievement on each successful sign-in, and the
                    // result callback ignores whether the report succeeded.
                    GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0f, (bool succ) => { });
                }
                else
                {
                    mStatusText.text = "Authentication failed :(";
                    signedin = false;
                }
            });
        }
    }
    public void signout()
    {
        
        if (mWaitingForAuth)
        {
            return;
        }

        if (Social.localUser.authenticated == true)
        {
            mStatusText.text = "Signing out....";
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
            siginbutton.SetActive(true);
            signoutbutton.SetActive(false);
            PLaybutton.SetActive(false);
            signedin = false;
            mStatusText.text = "Signed out....";

        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // The first load shows only the sign-in button, while a later load after a successful
        // sign-in greets the user by the current name.
        if (!signedin)
        {
            mStatusText.text = "Turn on your internet :D";
            siginbutton.SetActive(true);
            signoutbutton.SetActive(false);
            PLaybutton.SetActive(false);
        }
        else
        {
            mStatusText.text = "Hi :) " + Social.localUser.userName;
            siginbutton.SetActive(false);
            signoutbutton.SetActive(true);
            PLaybutton.SetActive(true);
        }
        // The invitation and match delegates only write to the status text.
        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder()
        .WithInvitationDelegate(OnGotInvitation).WithMatchDelegate(OnGotMatch).Build();

        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
    // Activate the Google Play Games platform
    GooglePlayGames.PlayGamesPlatform.Activate();

    }
        public void OnGotMatch(GooglePlayGames.BasicApi.Multiplayer.TurnBasedMatch match, bool shouldAutoLaunch)
        {

        mStatusText.text="Ongotmatch called";
        
        }
        public void OnGotInvitation(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept)
        {

        mStatusText.text="Ongotinvitation called";
        
        }


    // Update is called once per frame
    void Update()
    {
        

    }
    public void ShowAchievements()
{
    // Show achievements if the user is signed in
    if (Social.localUser.authenticated)
    {
        GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();

    }
    else 
    {
        mStatusText.text="Cannot show Achievements, not logged in";
    }
}
}
