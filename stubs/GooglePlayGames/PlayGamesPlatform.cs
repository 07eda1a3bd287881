// Stand-in for Google Play Games: the platform that signs the player in and keeps achievements.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesClientConfiguration configuration;
        private readonly LocalPlayer player = new LocalPlayer();

        // Achievement progress by player, then by achievement.
        private readonly Dictionary<string, Dictionary<string, double>> achievements = new Dictionary<string, Dictionary<string, double>>();

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public ILocalUser localUser => player;

        public static void InitializeInstance(PlayGamesClientConfiguration config)
        {
            configuration = config;
        }

        public static void Activate()
        {
            Social.Active = Instance;
        }

        /// <summary>
        /// Keeps the progress of the achievement for the signed-in player.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!achievements.ContainsKey(player.userName))
            {
                achievements[player.userName] = new Dictionary<string, double>();
            }
            achievements[player.userName][achievementID] = progress;
            callback(true);
        }

        public void SignOut()
        {
            player.SignOut();
        }

        /// <summary>
        /// Prints the signed-in player's achievements, in place of the overlay.
        /// </summary>
        public void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> achievement in achievements[player.userName])
            {
                Console.WriteLine("achievement " + achievement.Key + ": " + achievement.Value + "%");
            }
        }

        /// <summary>
        /// Host side: another player starts a match, which the service hands to the game.
        /// </summary>
        public static void ReceiveMatch()
        {
            configuration.matchDelegate(new TurnBasedMatch(), false);
        }

        /// <summary>
        /// Host side: another player sends an invitation, which the service hands to the game.
        /// </summary>
        public static void ReceiveInvitation()
        {
            configuration.invitationDelegate(new Invitation(), false);
        }
    }

    internal class LocalPlayer : ILocalUser
    {
        public bool authenticated { get; private set; }

        public string userName { get; private set; }

        /// <summary>
        /// Signs in the device's account, named by PLAYGAMES_ACCOUNT. With none, as on a device with
        /// no account or no network, sign-in fails.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            userName = Environment.GetEnvironmentVariable("PLAYGAMES_ACCOUNT");
            authenticated = !string.IsNullOrEmpty(userName);
            callback(authenticated);
        }

        public void SignOut()
        {
            authenticated = false;
            userName = null;
        }
    }
}
