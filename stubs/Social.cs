// Stand-in for Unity's Social API (UnityEngine, UnityEngine.SocialPlatforms) in place of a game
// service's sign-in and leaderboards: the user is signed in, and each leaderboard keeps the best
// score posted to it for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class User : ILocalUser
		{
			public void Authenticate (Action<bool> callback)
			{
				callback (true);
			}
		}

		internal static Dictionary<string, long> scores = new Dictionary<string, long> ();

		public static ILocalUser localUser { get { return new User (); } }

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			long best;
			if (!scores.TryGetValue (board, out best) || score > best)
				scores [board] = score;
			callback (true);
		}

		public static void ShowLeaderboardUI ()
		{
			Debug.Log ("Leaderboards:" + string.Concat (scores.Select (s => " " + s.Key + " " + s.Value)));
		}

		public static void ShowAchievementsUI ()
		{
			Debug.Log ("Achievements shown");
		}
	}
}
