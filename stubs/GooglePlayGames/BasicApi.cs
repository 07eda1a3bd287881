// Stand-in for Google Play Games: the client configuration and the multiplayer types it hands on.
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    public class PlayGamesClientConfiguration
    {
        internal InvitationReceivedDelegate invitationDelegate;
        internal MatchDelegate matchDelegate;

        public class Builder
        {
            private readonly PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration();

            public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
            {
                configuration.invitationDelegate = invitationDelegate;
                return this;
            }

            public Builder WithMatchDelegate(MatchDelegate matchDelegate)
            {
                configuration.matchDelegate = matchDelegate;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return configuration;
            }
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);

    /// <summary>
    /// An Invitation here carries nothing, unlike the Play Games one, which has an id and an
    /// inviter.
    /// </summary>
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}
