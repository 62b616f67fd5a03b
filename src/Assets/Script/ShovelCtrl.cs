/*
 * A tap sums every slimeCount entry. At maxSlimeNum or more it asks GameManager for the full
 * dialog and stays. Otherwise it spawns a slime[0] clone where it lies, lowers spawnShovelNum,
 * destroys itself and, during the tutorial, prompts the merge step.
 */
using UnityEngine;

public class ShovelCtrl : MonoBehaviour {

	void OnMouseDown()
	{
		GameObject gameManager = GameObject.Find("GameManager");

		int slimes = 0;
		for (int i = 0; i < DataManager.Instance.slimeCount.Length; i++)
		{
			slimes += DataManager.Instance.slimeCount[i];
		}

		if (slimes >= DataManager.Instance.maxSlimeNum)
		{
			gameManager.SendMessage("SlimeMaxDialogOpen");
			return;
		}

		Instantiate(gameManager.GetComponent<GameManager>().slime[0], new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
		DataManager.Instance.spawnShovelNum -= 1;
		Destroy(gameObject);

		if (DataManager.Instance.tutorial)
		{
			gameManager.SendMessage("TutorialMerge");
		}
	}
}
