/*
 * Start shows DataManager's special-seed count in specialSeedText.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {

	public Text specialSeedText;

	void Start()
	{
		ResetText();
	}

	void ResetText()
	{
		specialSeedText.text = string.Empty + DataManager.Instance.currentSpecialSeed;
	}
}
