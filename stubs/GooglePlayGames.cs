// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): sign-in services
// are not rebuilt here. Activating it only says so; Social (Social.cs) answers in its place.
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames ()
			{
				return this;
			}

			public Builder RequireGooglePlus ()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build ()
			{
				return new PlayGamesClientConfiguration ();
			}
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void InitializeInstance (BasicApi.PlayGamesClientConfiguration configuration)
		{
		}

		public static void Activate ()
		{
			Debug.Log ("Play Games activated");
		}
	}
}
