/*
 * Each slime clone counts itself in DataManager.slimeCount on Awake and wanders when allowed. On a
 * drop it either merges with its partner or marks the pair for an evolution panel handled by
 * GameManager. The tag carries the state: only SLIME slimes move, merge or ask for a cure.
 * SelectPair's static selectedSpecialEvolution flag blocks every later drop until something clears
 * it.
 */
using UnityEngine;

public class SlimeCtrl : MonoBehaviour {

	public int slimeNum;
	public bool slimeMove;
	public static bool selectedSpecialEvolution = false;

	public float speed = 0.5f;
	GameObject collisionSlime;
	Vector3 wanderTarget;
	float wanderTime = 0;

	void Awake()
	{
		DataManager.Instance.slimeCount[slimeNum] += 1;
		slimeMove = !GameManager.stopSlime;
	}

	void Update()
	{
		if (slimeMove && tag == "SLIME" && !DataManager.Instance.tutorial)
		{
			wanderTime -= Time.deltaTime;
			if (wanderTime <= 0)
			{
				// A new target in x -4..4, y -6..6 every 2 to 5 seconds; at speed 0.5, a
				// 0.1-second frame moves the slime at most 0.05.
				wanderTarget = new Vector3(Random.Range(-4f, 4f), Random.Range(-6f, 6f), 0);
				wanderTime = Random.Range(2f, 5f);
			}
			transform.position = Vector3.MoveTowards(transform.position, wanderTarget, speed * Time.deltaTime);
		}
	}

	// The player dropped this slime on another.
	void OnTriggerEnter2D(Collider2D other)
	{
		SlimeCtrl another = other.GetComponent<SlimeCtrl>();
		if (another == null || tag != "SLIME" || other.tag != "SLIME" || selectedSpecialEvolution || collisionSlime != null)
		{
			return;
		}
		if (DataManager.Instance.tutorial && GameManager.tutorialDoNotMove)
		{
			return;
		}

		GameObject gameManager = GameObject.Find("GameManager");

		// Two 4s open evolution, and different numbers among 19/29/39, or among 40 to 42, open a
		// special panel. Equal numbers below 4, or from 10 to 38 except those ending in 9, merge.
		// So two 12s make a 13, while two 19s do nothing.
		if (slimeNum == 4 && another.slimeNum == 4)
		{
			SelectPair(other.gameObject, "EvolutionSlime");
		}
		else if (slimeNum != another.slimeNum && IsFirstSpecial(slimeNum) && IsFirstSpecial(another.slimeNum))
		{
			SelectPair(other.gameObject, "Special1EvolutionSlimeOpenPanel");
		}
		else if (slimeNum != another.slimeNum && IsSecondSpecial(slimeNum) && IsSecondSpecial(another.slimeNum))
		{
			SelectPair(other.gameObject, "Special2EvolutionSlimeOpenPanel");
		}
		else if (slimeNum == another.slimeNum && (slimeNum < 4 || (slimeNum >= 10 && slimeNum < 40 && slimeNum % 10 != 9)))
		{
			Vector3 midpoint = (transform.position + other.transform.position) / 2;

			Destroy(other.gameObject);
			Destroy(gameObject);
			// Two are removed here, and the new clone's Awake adds one to slimeNum + 1.
			DataManager.Instance.slimeCount[slimeNum] -= 2;
			Instantiate(gameManager.GetComponent<GameManager>().slime[slimeNum + 1], midpoint, Quaternion.identity);

			if (DataManager.Instance.tutorial)
			{
				gameManager.SendMessage("TutorialDialog2Close");
				gameManager.SendMessage("TutorialEnd");
				gameManager.SendMessage("TutorialDownFinger");
			}
		}
	}

	bool IsFirstSpecial(int num)
	{
		return num == 19 || num == 29 || num == 39;
	}

	bool IsSecondSpecial(int num)
	{
		return num >= 40 && num <= 42;
	}

	void SelectPair(GameObject another, string panel)
	{
		collisionSlime = another;
		tag = "EVOLUTION";
		another.tag = "ANOTHER";
		selectedSpecialEvolution = true;
		GameObject.Find("GameManager").SendMessage(panel);
	}

	void ResetCollisionInfo()
	{
		collisionSlime = null;
	}

	void OnMouseDown()
	{
		if (DataManager.Instance.slimeRestTime[slimeNum] > 0 && !GameManager.WhenOpenWorldMap && tag == "SLIME")
		{
			// Retagging as CURE stops this slime wandering, merging and reopening the panel.
			tag = "CURE";
			GameObject gameManager = GameObject.Find("GameManager");
			gameManager.GetComponent<GameManager>().slimeNumForRest = slimeNum;
			gameManager.SendMessage("OpenSlimeCurePanel");
		}
	}
}
