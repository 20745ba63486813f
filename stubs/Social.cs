// Stand-in for UnityEngine's Social API (Google Play Games sign-in, achievements, leaderboards):
// no account can sign in here, so every call answers false.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public class LocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("[Sign-in] Sign-in failed: no account can sign in here");
				if (callback != null)
					callback(false);
			}
		}

		public static LocalUser localUser = new LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("[Sign-in] Achievement " + achievementID + " progress " + progress + " not reported: not signed in");
			if (callback != null)
				callback(false);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("[Sign-in] Score " + score + " for leaderboard " + board + " not reported: not signed in");
			if (callback != null)
				callback(false);
		}
	}
}

