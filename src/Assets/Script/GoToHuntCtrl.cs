/*
 * Two message handlers set and clear the shared openHuntSelectMenu flag.
 */
using UnityEngine;

public class GoToHuntCtrl : MonoBehaviour {

	public static bool openHuntSelectMenu = false;

	void SetSlimeInfo()
	{
		openHuntSelectMenu = true;
	}

	void ResetSlimeInfo()
	{
		openHuntSelectMenu = false;
	}
}
