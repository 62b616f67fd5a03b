/*
 * Holds the saved game state as public fields, with slimeCount and slimeRestTime indexed by slime
 * number 0 to 45. Awake sets Instance and then overwrites these defaults from the save file, so it
 * must awake before any script that reads Instance.
 */
using UnityEngine;

public class DataManager : MonoBehaviour {

	public static DataManager Instance;

	public int[] slimeCount = new int[46];
	public float[] slimeRestTime = new float[46];
	public long currentMoney = 0;
	public int currentDiamond = 0;
	public int currentBlueSeed = 0;
	public int currentRedSeed = 0;
	public int currentGreenSeed = 0;
	public int currentSpecialSeed = 0;

	public int spawnShovelNum = 0;
	public int maxSpawnShovelNum = 3;
	public float shovelSpawnDelay = 10f;
	public int maxSlimeNum = 15;

	public bool tutorial = true;
	public bool evolutionTutorial = true;
	public bool firstSpecialSlimeGet = false;
	public int gotohuntCount = 0;
	public bool reviewPanel = false;
	public bool musicOFF = false;

	void Awake()
	{
		Instance = this;
		SaveAndLoad.Load();
	}
}
