/*
 * Save writes DataManager.Instance's public fields as JSON to SaveData.json under
 * persistentDataPath; Load overwrites them from that file and keeps the defaults when it is
 * missing.
 */
using System.IO;
using UnityEngine;

public class SaveAndLoad : MonoBehaviour {

	static string SavePath()
	{
		return Path.Combine(Application.persistentDataPath, "SaveData.json");
	}

	public static void Save()
	{
		File.WriteAllText(SavePath(), JsonUtility.ToJson(DataManager.Instance));
	}

	public static void Load()
	{
		if (File.Exists(SavePath()))
		{
			JsonUtility.FromJsonOverwrite(File.ReadAllText(SavePath()), DataManager.Instance);
		}
	}
}
