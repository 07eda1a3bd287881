// Stand-in for the Unity engine: the social platform interfaces that a sign-in service implements.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);

        bool authenticated { get; }

        string userName { get; }
    }
}
