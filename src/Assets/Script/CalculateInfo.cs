using UnityEngine;

public class CalculateInfo : MonoBehaviour {

	public static CalculateInfo Instance;

	public long sumOfEarn = 0;

	// DataManager, before this in the scene, has loaded the game: the saved slimes earn for the time away.
	void Awake()
	{
		Instance = this;

		if (PlayerPrefs.HasKey("SaveTime"))
		{
			// Whole seconds since SaveTimeData ran; a clock set back gives a negative count and so
			// a loss.
			long seconds = (long)(System.DateTime.Now - System.DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("SaveTime")))).TotalSeconds;

			for (int i = 0; i < DataManager.Instance.slimeCount.Length; i++)
			{
				// Each slime of kind i earns i + 1 a second: three of kind 2 over 60 s give 3 * 3
				// * 60 = 540.
				sumOfEarn += DataManager.Instance.slimeCount[i] * (i + 1L) * seconds;
			}

			DataManager.Instance.currentMoney += sumOfEarn;

			if (sumOfEarn > 0)
			{
				GameManager.earnGoldPanelOpen = true;
			}
		}
	}

	public void SaveTimeData()
	{
		PlayerPrefs.SetString("SaveTime", System.DateTime.Now.ToBinary().ToString());
	}
}
