// Stand-in for Google Play Games' Unity plug-in (GooglePlayGames), a sign-in service that can't be had here:
// it signs nobody in, and prints what it is asked to show.
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public enum SignInStatus { Success, InternalError, Canceled }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public void Authenticate(Action<SignInStatus> callback)
		{
			// Always Canceled; the real plug-in can succeed.
			callback(SignInStatus.Canceled);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Google Play Games: show the leaderboard");
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("Google Play Games: show the achievements");
		}
	}
}
