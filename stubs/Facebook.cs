// Stand-in for the Facebook SDK for Unity (Facebook.Unity), a sign-in service that is not rebuilt
// here: it answers at once, and a log-in always succeeds.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public interface ILoginResult
    {
    }

    public static class FB
    {
        private class LoginResult : ILoginResult
        {
        }

        public static bool IsLoggedIn { get; private set; }

        public static void Init()
        {
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
        {
            IsLoggedIn = true;
            Engine.Print("Facebook: logged in (" + string.Join(", ", permissions) + ")");
            callback(new LoginResult());
        }

        public static void LogOut()
        {
            IsLoggedIn = false;
            Engine.Print("Facebook: logged out");
        }
    }
}
