// Stand-in for Firebase (app set-up and Analytics): prints what would be logged.
using UnityEngine;

namespace Firebase
{
	public enum DependencyStatus
	{
		Available,
		UnavailableOther
	}

	public class FirebaseApp
	{
		public static DependencyStatus CheckDependencies()
		{
			// Always Available here. The real CheckDependencies can report missing or outdated
			// Google Play services on Android.
			return DependencyStatus.Available;
		}

		public static System.Threading.Tasks.Task FixDependenciesAsync()
		{
			Debug.Log("[Analytics] Firebase dependencies fixed");
			return System.Threading.Tasks.Task.CompletedTask;
		}
	}
}

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string UserPropertySignUpMethod = "sign_up_method";
		public const string EventLogin = "login";
		public const string EventUnlockAchievement = "unlock_achievement";

		public static void SetAnalyticsCollectionEnabled(bool enabled)
		{
			Debug.Log("[Analytics] Firebase collection enabled: " + enabled);
		}

		public static void SetUserProperty(string name, string property)
		{
			Debug.Log("[Analytics] Firebase user property " + name + " = " + property);
		}

		public static void LogEvent(string name)
		{
			Debug.Log("[Analytics] Firebase event: " + name);
		}

		public static void LogEvent(string name, string parameterName, int parameterValue)
		{
			Debug.Log("[Analytics] Firebase event: " + name + " " + parameterName + "=" + parameterValue);
		}

		public static void LogEvent(string name, string parameterName, string parameterValue)
		{
			Debug.Log("[Analytics] Firebase event: " + name + " " + parameterName + "=" + parameterValue);
		}
	}
}
