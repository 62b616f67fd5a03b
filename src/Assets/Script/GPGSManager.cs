/*
 * Awake sets Instance; the public methods forward to PlayGamesPlatform.Instance, and sign-in only
 * logs the status it receives.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GPGSManager : MonoBehaviour {

	public static GPGSManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void LoginGPGS()
	{
		PlayGamesPlatform.Instance.Authenticate(SignInDone);
	}

	void SignInDone(SignInStatus status)
	{
		Debug.Log("Google Play Games sign-in: " + status);
	}

	public void ShowAllLeaderBoard()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI();
	}

	public void ShowAchievement()
	{
		PlayGamesPlatform.Instance.ShowAchievementsUI();
	}
}
