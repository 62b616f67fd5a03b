/*
 * Runs the main farm scene of a slime-raising game. It spawns saved slimes and collectible
 * shovels, refreshes the currency labels, and opens and closes the panels for hunting, upgrades,
 * options, the slime dictionary, healing and evolution. Persistent progress lives in
 * DataManager.Instance, which nearly every method reads and changes, while static flags such as
 * stopSlime, isShovelOff and earnGoldPanelOpen keep settings across scene loads. Start picks
 * either the tutorial path or normal play; normal play starts the repeating timers for shovel
 * spawning, label refresh and autosave, and TutorialEnd starts the same timers once the tutorial
 * finishes. Evolution works on two slimes tagged "EVOLUTION" and "ANOTHER": the panel methods read
 * those tags, the evolve methods destroy both objects and spawn the result, and closing a panel
 * retags them "SLIME".
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives this component; GameQuit sets it just before the application quits,
	/// after the save has been written.
	/// </summary>
	public static bool isGameSaved;
	
	public GameObject bottomPanel;
	
	public GameObject shovel;
	public GameObject goldenShovel;
	
	/// <summary>
	/// Scratch coordinates shared by GenerateShovel and GenerateGoldenShovel. Each call overwrites
	/// them before use, so no value carries between calls.
	/// </summary>
	float spawnX;
    float spawnY;
	
	public GameObject huntFade;
	public GameObject huntMessage;
	public GameObject huntMenu;
	public GameObject worldMap;
	public GameObject worldMapFade;
	/// <summary>
	/// Each xxxOpen flag below mirrors whether its panel was last toggled on by this script's click
	/// handler. The handlers flip the flag instead of reading the panel's active state, so a panel
	/// closed by another route leaves its flag stale.
	/// </summary>
	bool huntMenuOpen=false;
	
	public GameObject newSlimeDictionary;
	bool newSlimeDictionaryOpen=false;
	
	public GameObject upgradePanel;
	bool upgradePanelOpen=false;
	
	public GameObject evolutionPanel;
	bool evolutionPanelOpen=false;
	
	public GameObject specialEvolutionPanel;
	bool specialEvolutionPanelOpen=false;
    public GameObject specialEvolutionPanel2;
    bool specialEvolutionPanelOpen2 = false;

	public GameObject optionPanel;
	bool optionPanelOpen=false;
		
	public GameObject earnGoldPanel;
	public Text earnGoldText;
	/// <summary>
	/// Static and read by OpenEarnGoldPanel; only when it is true does the offline-earnings panel
	/// appear at Start. Start clears it when it shows the review panel, so the two panels never
	/// open together.
	/// </summary>
	public static bool earnGoldPanelOpen=false;
	
	public GameObject DiamondbyAdPanel;
	
	public Text moneyText;
	public Text diamondText;
	public Text blueSeedText;
	public Text redSeedText;
	public Text greenSeedText;
	
	/// <summary>
	/// Slime prefabs indexed by slime number. Indices 0–39 are ordinary slimes, 40–42 come from the
	/// first special evolution and 43–45 from the second, matching the numbers compared in the
	/// evolve methods.
	/// </summary>
	public GameObject[] slime;
	/// <summary>
	/// Filled in Awake with this object's own Transform, so writing to its position moves the
	/// GameManager object itself. The evolve methods use it as a movable spawn point.
	/// </summary>
	Transform evolutionSlimePosition;
	ParticleSystem evolutionParticle;
	
	public Image arrowImage;
	public Sprite upArrowSprite;
	public Sprite downArrowSprite;
	
	public Text specialEvolutionBlueSeedText;
	public Text specialEvolutionRedSeedText;
	public Text specialEvolutionGreenSeedText;

    public Text musicText;
	
	public GameObject RestSlimeDiamondPopUp;
    public Text RestSlimeDiamondText;
    public ParticleSystem cureEffect;
    /// <summary>
    /// Index into DataManager.Instance.slimeRestTime for the slime being healed. It must be set to
    /// a valid index before OpenSlimeCurePanel runs; -1 marks "none" after NoSlimeCure.
    /// </summary>
    public int slimeNumForRest = -1;
    /// <summary>
    /// Gem price of an instant heal. OpenSlimeCurePanel recomputes it, and NoSlimeCure puts it back
    /// to 1000.
    /// </summary>
    int restForDiamond = 1000;

    public GameObject exitDialog;
	
	public GameObject tutorialFinger;
	public GameObject tutorialMerge;
	public GameObject tutorialDownFinger;
	
	public GameObject reviewPanel;

	/// <summary>
	/// Static gate that other scripts can read during the tutorial; TutorialCreateMerge clears it
	/// once the merge step begins.
	/// </summary>
	public static bool tutorialDoNotMove = true;
	public GameObject tutorialDialog1;
	public GameObject tutorialDialog2;
	public GameObject tutorialEvolutionDialog;
	public Text tutorialEvolutionDialogText;
	
	public GameObject slimeFullDialog;
	
	/// <summary>
	/// Static so the hide-shovel choice survives scene reloads. GenerateShovel reapplies it after
	/// every spawn.
	/// </summary>
	static bool isShovelOff=false;
	public Text showShovelText;
    /// <summary>
    /// Static flag that OpenSlimeCurePanel raises while the heal popup is open; YesSlimeCure and
    /// NoSlimeCure lower it again.
    /// </summary>
    public static bool WhenOpenWorldMap = false;

    public GameObject fishingIcon;
    public GameObject reallyInstallDialog;
    public GameObject successToInstall;
    public Text inhouseIntroText;
    public Text inhouseGemText;
    public Text reallyInstallDialogText;
    public Text successToInstallText;
    /// <summary>
    /// Counter persisted in PlayerPrefs under "fishingInstall". Each decline adds 1 and a rewarded
    /// install adds 15. The promo icon shows at startup only while the count is below 2, and the
    /// reward is paid only while it is below 7.
    /// </summary>
    int fishingInstall;
	
	public Transform specialSlimeSpawnPoint;
	public SpriteRenderer bgSpriteRenderer;
	public Sprite getSpecialSprite;
	public GameObject cameraMoveObject;
	public GameObject specialTutorialFinger;

	public GameObject BR_evolutionEffect;
	public GameObject BG_evolutionEffect;
	public GameObject RG_evolutionEffect;
	
	
	
	
	public Text specialEvolutionSpecialSeedText;
	public Text specialEvolutionTitleText;
	public Text specialEvolutionExplanationText;
	public Text specialEvolutionButtonText;
	
	public Text specialEvolutionSpecialSeedText2;
	public Text specialEvolutionTitleText2;
	public Text specialEvolutionExplanationText2;
	public Text specialEvolutionButtonText2;
	
	/// <summary>
	/// Display names set by SetSpecialSlimeName and SetAnotherSpecialSlimeName. They are read right
	/// away when the special evolution panels build their explanation text.
	/// </summary>
	string specialSlimeName;
	string anotherSpecialSlimeName;
	
	public Font japFont;
	public Font thaiFont;

    public GameObject achievementDialog;

	/// <summary>
	/// True while the world map is shown. It blocks the heal popup so the two don't overlap.
	/// </summary>
	bool isWorldMapOpen = false;
	
	public Text stopSlimeMoveText;
	/// <summary>
	/// Static, so the freeze setting persists across scene loads; SetOptionStopSlimes syncs the
	/// button label from it at Start.
	/// </summary>
	public static bool stopSlime = false;
	
	/// <summary>
	/// Toggles movement for every object currently tagged "SLIME" and flips the label to offer the
	/// opposite action. Slimes tagged "EVOLUTION", "ANOTHER" or "CURE" at that moment are not
	/// found, so they keep their previous slimeMove value.
	/// </summary>
	public void StopSlimeMove()
	{
		if(!stopSlime)
		{
			GameObject[] slimelist=GameObject.FindGameObjectsWithTag("SLIME");
			
			for(int i=0;i<slimelist.Length;i++)
			{
				slimelist[i].GetComponent<SlimeCtrl>().slimeMove=false;
			}
			
			stopSlimeMoveText.text="Move Slimes";
			stopSlime=true;
		}else
		{
			GameObject[] slimelist=GameObject.FindGameObjectsWithTag("SLIME");
			
			for(int i=0;i<slimelist.Length;i++)
			{
				slimelist[i].GetComponent<SlimeCtrl>().slimeMove=true;
			}
			
			stopSlimeMoveText.text="Stop Slimes";		
			stopSlime=false;
		}
	}
	
	/// <summary>
	/// Only sets the label from the static flag. It changes no slime, because the label must match
	/// a state chosen in an earlier scene.
	/// </summary>
	void SetOptionStopSlimes()
	{
		if(stopSlime)
		{
			stopSlimeMoveText.text="Move Slimes";
		}
		else
		{
			stopSlimeMoveText.text="Stop Slimes";
		}
	}
    /// <summary>
    /// Flips between the two states and lets shovelOff and shovelOn update the flag and label.
    /// </summary>
    public void ShowShovelOnOFF()
    {
        if (isShovelOff)
        {
            shovelOn();
        }
        else
        {
            shovelOff();
        }
        
    }
    
    /// <summary>
    /// Disables rendering, animation and the collider rather than deactivating or destroying, so
    /// hidden shovels still exist and still count toward spawnShovelNum. Turning them back on
    /// restores them in place.
    /// </summary>
    void shovelOff()
    {
        GameObject[] shovellist = GameObject.FindGameObjectsWithTag("SHOVEL");

        for (int i = 0; i < shovellist.Length; i++)
        {
			shovellist[i].GetComponent<SpriteRenderer>().enabled = false;
			shovellist[i].GetComponent<Animator>().enabled = false;
			shovellist[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        isShovelOff = true;
        showShovelText.text="Show Shovel";
    }

    void shovelOn()
    {
        GameObject[] shovellist = GameObject.FindGameObjectsWithTag("SHOVEL");

        for (int i = 0; i < shovellist.Length; i++)
        {
			shovellist[i].GetComponent<SpriteRenderer>().enabled = true;
			shovellist[i].GetComponent<Animator>().enabled = true;
			shovellist[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        isShovelOff = false;
        showShovelText.text="Hide Shovel";
    }
	
	void SlimeMaxDialogOpen()
	{
		slimeFullDialog.SetActive(true);
	}
	
	public void SlimeMaxDialogClose()
	{
		SoundManager.Instance.ClickSound();
		slimeFullDialog.SetActive(false);
	}

    void ShowAchievementDialog()
    {
        achievementDialog.SetActive(true);
    }

	public void ShowAchievementDialogClose()
	{
		SoundManager.Instance.ClickSound();
		achievementDialog.SetActive(false);
	}

    /// <summary>
    /// Shows the gem price to heal the slime at slimeNumForRest, unless the world map is open. The
    /// price is the rest time divided by 600, rounded up. For example, a rest time of 1500 gives
    /// 2.5 and costs 3 gems; a rest time of 600 costs exactly 1 gem.
    /// </summary>
    void OpenSlimeCurePanel()
    {
		if (isWorldMapOpen == false)
		{
			WhenOpenWorldMap = true;
			SoundManager.Instance.ClickSound();
			
			RestSlimeDiamondPopUp.SetActive(true);
			restForDiamond = Mathf.CeilToInt(DataManager.Instance.slimeRestTime[slimeNumForRest] / 600f);
			
			// The system language picks the message. Japanese and Thai also swap in a font that
			// has their glyphs, and any other language falls through to English.
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				RestSlimeDiamondText.text = string.Empty + restForDiamond + "보석을 사용하여\n슬라임을 즉시 회복할까요?";		
			}
			else if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				RestSlimeDiamondText.font=japFont;
				RestSlimeDiamondText.text = string.Empty + restForDiamond + "宝石を使って\nスライムをすぐに\n回復しますか？";
			}
			else if (Application.systemLanguage == SystemLanguage.Thai) 
			{
				RestSlimeDiamondText.font=thaiFont;
				RestSlimeDiamondText.text = "ใช้เพชร" + restForDiamond + "ea เพื่อชุบสไลม์ของคุณทันที ?";
			}
			else
			{
				RestSlimeDiamondText.text = "Use " + restForDiamond + " gem\nto heal the slime?";	
			}
		}
    }

    /// <summary>
    /// Charges the quoted price, zeroes the slime's rest time, plays the cure effect at the object
    /// tagged "CURE", then retags it "SLIME" so it rejoins normal slime lookups. If gems are short,
    /// only the error sound plays and the popup stays open.
    /// </summary>
    public void YesSlimeCure()
    {
		WhenOpenWorldMap = false;
		
        if(DataManager.Instance.currentDiamond >= restForDiamond)
        {
            SoundManager.Instance.CureSound();

            DataManager.Instance.currentDiamond -= restForDiamond;
            DataManager.Instance.slimeRestTime[slimeNumForRest] = 0;
            RestSlimeDiamondPopUp.SetActive(false);

            cureEffect.transform.position = GameObject.FindGameObjectWithTag("CURE").transform.position;
            // Stop before Play restarts the effect from the beginning even if a previous cure is
            // still playing.
            cureEffect.Stop();
            cureEffect.Play();
            GameObject.FindGameObjectWithTag("CURE").transform.tag = "SLIME";
        }
        else
        {
            SoundManager.Instance.ErrorSound();
        }
    }
    /// <summary>
    /// Cancel path: it restores the defaults for the price and the slime index, closes the popup
    /// and retags the "CURE" slime back to "SLIME".
    /// </summary>
    public void NoSlimeCure()
    {
		WhenOpenWorldMap = false;
		
		SoundManager.Instance.ClickSound();
		
        restForDiamond = 1000;
        slimeNumForRest = -1;

        RestSlimeDiamondPopUp.SetActive(false);

        GameObject.FindGameObjectWithTag("CURE").transform.tag = "SLIME";
    }
		/// <summary>
		/// Caches the single evolution particle system found by tag, and this object's own
		/// Transform, which later serves as the spawn point for evolved slimes.
		/// </summary>
		void Awake()
	{
		evolutionParticle = GameObject.FindGameObjectWithTag("EVOLUTIONPARTICLE").GetComponent<ParticleSystem>();
		evolutionSlimePosition =	GetComponent<Transform>();
	}
	
	/// <summary>
	/// First tutorial step, run 2 s after Start. It spawns one shovel near the centre and a
	/// pointing finger, and counts the shovel in spawnShovelNum so the cap in GenerateShovel
	/// includes it.
	/// </summary>
	void TutorialShovel()
	{
		DataManager.Instance.spawnShovelNum++;
		
		Instantiate(shovel, new Vector3(0,0.5f,0), Quaternion.identity);
		
		Instantiate(tutorialFinger, new Vector3(0.0f,0.0f,0), Quaternion.identity);
		
		if(DataManager.Instance.tutorial)
		{
			tutorialDialog1.SetActive(true);
		}
	}
	/// <summary>
	/// Hides the first dialog and waits 2 s before TutorialCreateMerge shows the merge step.
	/// </summary>
	void TutorialMerge()
	{
		tutorialDialog1.SetActive(false);
		
		Invoke("TutorialCreateMerge",2);
	}
	
	void TutorialCreateMerge()
	{
		
		tutorialDialog2.SetActive(true);
		tutorialDoNotMove = false;
		Instantiate(tutorialMerge, new Vector3(-0.59f,0,0), Quaternion.identity);
	}
	
	/// <summary>
	/// Finishes the tutorial and starts the same timers as the normal Start path. It also schedules
	/// one extra shovel at 2 s and one extra golden shovel at 10 s, on top of the random golden
	/// shovel at 180–1200 s.
	/// </summary>
	void TutorialEnd()
	{
		Invoke("GenerateShovel", 2f);
		Invoke("GenerateGoldenShovel",10);
		DataManager.Instance.tutorial=false;
		// The delay and the repeat interval are each reduced by a random 0–1 s. The random value
		// is drawn once, so the interval stays fixed for the rest of the scene.
		InvokeRepeating("GenerateShovel", DataManager.Instance.shovelSpawnDelay-Random.Range(0f,1f), DataManager.Instance.shovelSpawnDelay-Random.Range(0f,1f));
		InvokeRepeating("UpdateText",0f,0.2f);
		Invoke("GenerateGoldenShovel",Random.Range(180f,1200f));
		// Autosave every 300 s, starting after the first 300 s.
		InvokeRepeating("SaveData",300,300);
	}
	
	void TutorialDialog2Close()
	{
		tutorialDialog2.SetActive(false);
	}
	
	void TutorialDownFinger()
	{
		Instantiate(tutorialDownFinger, new Vector3(0,-8.5f,0f), Quaternion.Euler(0,0,140));
	}

    // Use this for initialization
    void Start ()
    {
        // Sets up the promo icon and the option labels first, so they are correct before any panel
        // can appear.
        InitialFishingIcon();

		
		
		SetOptionStopSlimes();
		// Once the first special slime has been obtained, every later launch keeps the alternate
		// background and the camera-move object that Special1SlimeEvolution turned on.
		if(DataManager.Instance.firstSpecialSlimeGet)
		{
			cameraMoveObject.SetActive(true);
			bgSpriteRenderer.sprite=getSpecialSprite;	
		}

        MusicSet();

		// The review prompt shows once, on the visit where gotohuntCount equals exactly 3. Setting
		// reviewPanel marks it as shown so it never returns.
		if(DataManager.Instance.gotohuntCount==3 && DataManager.Instance.reviewPanel==false)
		{
			earnGoldPanelOpen=false;
			reviewPanel.SetActive(true);
			DataManager.Instance.reviewPanel=true;
		}
		
		UpdateText();
		// The tutorial path spawns only slime 0 and starts the tutorial chain; it skips the saved
		// slimes and the timers until TutorialEnd.
		if(DataManager.Instance.tutorial)
		{
			Instantiate(slime[0], new Vector3(2.5f,0,0), Quaternion.identity);
			Invoke("TutorialShovel",2);
		}
		else
		{	
			// Clamps the saved shovel count so no more than the maximum are recreated.
			if(DataManager.Instance.spawnShovelNum>DataManager.Instance.maxSpawnShovelNum)
			{
				DataManager.Instance.spawnShovelNum = DataManager.Instance.maxSpawnShovelNum;
			}
			
			// Each pass lowers the count by one, then GenerateShovel raises it back while placing
			// a shovel, so the count is unchanged and stays under the cap check. For example, with
			// 3 saved and a maximum of 5, the count goes 3→2→3 on each of 3 passes, giving 3
			// shovels.
			for(int i=0;i<DataManager.Instance.spawnShovelNum;i++)
			{	
				DataManager.Instance.spawnShovelNum--;
				GenerateShovel();
			}
			
				InvokeRepeating("GenerateShovel", DataManager.Instance.shovelSpawnDelay-Random.Range(0f,1f), DataManager.Instance.shovelSpawnDelay-Random.Range(0f,1f));
				// Saved slimes are spawned after the shovels, and the earnings panel opens once
				// the label timer has started.
				InstantiateSlime();
				InvokeRepeating("UpdateText",0f,0.2f);
				OpenEarnGoldPanel();
				Invoke("GenerateGoldenShovel",Random.Range(180f,1200f));
				InvokeRepeating("SaveData",300,300);
			
		}
    }
	
	public void YesReview()
	{
		SoundManager.Instance.ClickSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.Quatavia.SlimeEvolution");
		reviewPanel.SetActive(false);
	}
	
	public void NoReview()
	{
		SoundManager.Instance.ClickSound();
		reviewPanel.SetActive(false);
	}
	/// <summary>
	/// Destroys every shovel and recreates the same number at fresh random positions. The count
	/// stays the same through the same decrement-then-generate pairing used in Start.
	/// </summary>
	public void PauseAndSetting()
    {
		Debug.Log("pause");
        GameObject[] shovellist = GameObject.FindGameObjectsWithTag("SHOVEL");

        for (int i = 0; i < shovellist.Length; i++)
        {
            Destroy(shovellist[i]);
        }

        if (DataManager.Instance.spawnShovelNum > DataManager.Instance.maxSpawnShovelNum)
        {
            DataManager.Instance.spawnShovelNum = DataManager.Instance.maxSpawnShovelNum;
        }

        for (int i = 0; i < DataManager.Instance.spawnShovelNum; i++)
        {
            Debug.Log(i);
            DataManager.Instance.spawnShovelNum--;
            GenerateShovel();
        }
    }

    /// <summary>
    /// Applies the saved music setting at Start. AudioListener.volume mutes every sound in the
    /// game, not only the music.
    /// </summary>
    private void MusicSet()
    {
        if (DataManager.Instance.musicOFF)
        {
            AudioListener.volume = 0;
            musicText.text = "Music OFF";
        }
        else
        {
            AudioListener.volume = 1;
            musicText.text = "Music ON";
        }
    }

    /// <summary>
    /// Flips the saved musicOFF flag along with the global volume and the label. The else-if is
    /// always true when reached, so each call toggles exactly once.
    /// </summary>
    public void MusicOnOFF()
    {
        if(!DataManager.Instance.musicOFF)
        {
            AudioListener.volume = 0;
            DataManager.Instance.musicOFF = !DataManager.Instance.musicOFF;
            musicText.text = "Music OFF";
        }
        else if(DataManager.Instance.musicOFF)
        {
            AudioListener.volume = 1;
            DataManager.Instance.musicOFF = !DataManager.Instance.musicOFF;
            musicText.text = "Music ON";
        }
    }

    public void GoToFanCafe()
    {
        Application.OpenURL("http://cafe.naver.com/slimeevolution");
    }

    /// <summary>
    /// Both leaderboard and achievement views call LoginGPGS first, so a signed-out player is asked
    /// to log in before the Google Play Games UI opens.
    /// </summary>
    public void SeeRank()
    {
        GPGSManager.Instance.LoginGPGS();
        GPGSManager.Instance.ShowAllLeaderBoard();
    }

    public void SeeAchievement()
    {
        GPGSManager.Instance.LoginGPGS();
        GPGSManager.Instance.ShowAchievement();
    }

    void Update()
    {
        // On Android the back button arrives as KeyCode.Escape, so pressing back opens the exit
        // confirmation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			exitDialog.SetActive(true);
			

        }
    }

    /// <summary>
    /// Autosave target for InvokeRepeating. It saves the game data and the time data held by the
    /// "TimeManager" object's CalculateInfo.
    /// </summary>
    void SaveData()
    {
        SaveAndLoad.Save();
        GameObject.Find("TimeManager").GetComponent<CalculateInfo>().SaveTimeData();
    }

    /// <summary>
    /// Saves the same way as SaveData before quitting, so progress since the last autosave is kept.
    /// </summary>
    public void GameQuit()
    {
        SaveAndLoad.Save();
        GameObject.Find("TimeManager").GetComponent<CalculateInfo>().SaveTimeData();
        isGameSaved = true;
        Application.Quit();
    }

    public void NoExit()
    {
        SoundManager.Instance.ClickSound();
        exitDialog.SetActive(false);
    }

    /// <summary>
    /// Does nothing unless the static earnGoldPanelOpen flag is true. It formats
    /// CalculateInfo.Instance.sumOfEarn with TranslateNumberUnit into a localized message.
    /// </summary>
    public void OpenEarnGoldPanel()
    {
        if (earnGoldPanelOpen)
        {
            if(Application.systemLanguage == SystemLanguage.Korean)
            {
            earnGoldText.text = "당신의 슬라임은\n그동안 " + TranslateNumberUnit(CalculateInfo.Instance.sumOfEarn) + " 골드를\n벌었습니다.";            
            }
            else if(Application.systemLanguage == SystemLanguage.Japanese)
            {
			earnGoldText.font=japFont;
            earnGoldText.text = "あなたのスライムは\nこれまで " + TranslateNumberUnit(CalculateInfo.Instance.sumOfEarn) + " goldを稼ぎました";
            }
            else if(Application.systemLanguage == SystemLanguage.Thai)
            {
			earnGoldText.font=thaiFont;
			earnGoldText.text="สไลม์ของคุณได้รับ $"+ TranslateNumberUnit(CalculateInfo.Instance.sumOfEarn)+"ขณะที่คุณไม่อยู่";
			}
            else{
            earnGoldText.text = "Your Slime earned\n" + TranslateNumberUnit(CalculateInfo.Instance.sumOfEarn) + " gold \nin the meantime.";
            }
            earnGoldPanel.SetActive(true);
        }
    }

    public void CloseEarnGoldPanel()
    {
        SoundManager.Instance.ClickSound();
        earnGoldPanelOpen = false;
        earnGoldPanel.SetActive(false);
    }

    /// <summary>
    /// Places a shovel only while spawnShovelNum is below maxSpawnShovelNum, and counts it. A
    /// random pixel on the screen is mapped into world space, then clamped to x -4..4 and y -6.5..6
    /// so shovels stay in the play area. It spawns at z -6.
    /// </summary>
    void GenerateShovel()
    {
        if (DataManager.Instance.spawnShovelNum < DataManager.Instance.maxSpawnShovelNum)
        {
            DataManager.Instance.spawnShovelNum++;

            Vector3 shovel_vec = new Vector3(Random.Range(0f, Screen.width), Random.Range(0f, Screen.height), 0);
            Vector3 Target_vec = Camera.main.ScreenToWorldPoint(shovel_vec);
            spawnX = Mathf.Clamp(Target_vec.x, -4f, 4f);
            spawnY = Mathf.Clamp(Target_vec.y, -6.5f, 6f);

            Instantiate(shovel, new Vector3(spawnX, spawnY, -6), transform.rotation);
        }

        // Runs even when no shovel was spawned. It rehides every shovel so newly created ones
        // match the hidden setting.
        if(isShovelOff)
        {
            shovelOff();
        }
    }
    /// <summary>
    /// Golden shovels use the same placement but ignore the shovel cap and counter, and spawn at z
    /// 0.
    /// </summary>
    void GenerateGoldenShovel()
    {
        Vector3 shovel_vec = new Vector3(Random.Range(0f, Screen.width), Random.Range(0f, Screen.height), 0);
        Vector3 Target_vec = Camera.main.ScreenToWorldPoint(shovel_vec);
        spawnX = Mathf.Clamp(Target_vec.x, -4f, 4f);
        spawnY = Mathf.Clamp(Target_vec.y, -6.5f, 6f);

        Instantiate(goldenShovel, new Vector3(spawnX, spawnY, 0), transform.rotation);
    }

    /// <summary>
    /// Shortens a count to one decimal place with a unit suffix. Integer division by 10^(k-1) keeps
    /// one extra digit, and dividing by 10 restores the decimal. For example, 1,234,567 / 100,000 =
    /// 12, giving "1.2M"; 1500 / 100 = 15, giving "1.5K". Values below 1000, including negatives,
    /// print as they are, and values of 10^18 or more return null.
    /// </summary>
    string TranslateNumberUnit(long number)
    {
        if (number < 1E3)
        {
            return number.ToString();
        }
        else if (1E3 <= number && number < 1E6)
        {
            return (Mathf.Floor(number / 100L) / 10f).ToString() + "K";
        }
        else if (1E6 <= number && number < 1E9)
        {
            return (Mathf.Floor(number / 100000L) / 10f).ToString() + "M";
        }
        else if (1E9 <= number && number < 1E12)
        {
            return (Mathf.Floor(number / 100000000L) / 10f).ToString() + "G";
        }
        else if (1E12 <= number && number < 1E15)
        {
            return (Mathf.Floor(number / 100000000000L) / 10f).ToString() + "T";
        }
        else if (1E15 <= number && number < 1E18)
        {
            return (Mathf.Floor(number / 100000000000000L) / 10f).ToString() + "P";
        }

        return null;
    }

    /// <summary>
    /// Refreshed every 0.2 s by InvokeRepeating. Only money is shortened; gems and seeds print in
    /// full.
    /// </summary>
    void UpdateText()
    {
        moneyText.text = string.Empty + TranslateNumberUnit(DataManager.Instance.currentMoney);
        diamondText.text = string.Empty + DataManager.Instance.currentDiamond;
        blueSeedText.text = string.Empty + DataManager.Instance.currentBlueSeed;
        redSeedText.text = string.Empty + DataManager.Instance.currentRedSeed;
        greenSeedText.text = string.Empty + DataManager.Instance.currentGreenSeed;
    }

    /// <summary>
    /// Ignored during the tutorial and while the hunt selection menu is open; otherwise it toggles
    /// the dictionary. Upgrade and option clicks follow the same pattern.
    /// </summary>
    public void SlimeDictionaryClick()
    {
        if(DataManager.Instance.tutorial)
        {
            return;
        }
        else if(GoToHuntCtrl.openHuntSelectMenu)
        {
            return;
        }

        SoundManager.Instance.ClickSound();

        if (!newSlimeDictionaryOpen)
        {
            newSlimeDictionary.SetActive(true);            
        }
        else
        {
            newSlimeDictionary.SetActive(false);
        }
        newSlimeDictionaryOpen = !newSlimeDictionaryOpen;
    }
    
	/// <summary>
	/// Each call grants one gem and shows the confirmation panel.
	/// </summary>
	public void GetDiamnodbyAd()
	{
		SoundManager.Instance.AchievementSound();
		DataManager.Instance.currentDiamond+=1;
		DiamondbyAdPanel.SetActive(true);		

		}
	public void CloseGetDiamnodbyAd()
	{
		SoundManager.Instance.ClickSound();
		DiamondbyAdPanel.SetActive(false);
	}
	
	/// <summary>
	/// Opening asks the "HuntFade" object to prepare its slime info and shows the hunt message.
	/// Closing resets that info and also hides the world map, clearing isWorldMapOpen so the heal
	/// popup is allowed again.
	/// </summary>
	public void HuntClick()
	{
		if(DataManager.Instance.tutorial)
        {
            return;
        }
		
		SoundManager.Instance.ClickSound();
		
		if (!huntMenuOpen)
		{	
			GameObject.FindGameObjectWithTag("HuntFade").SendMessage("SetSlimeInfo");
			huntMessage.SetActive(true);	
		}
		else
		{
			GameObject.FindGameObjectWithTag("HuntFade").SendMessage("ResetSlimeInfo");
			huntMessage.SetActive(false);	
			isWorldMapOpen=false;
			worldMap.SetActive(false);
		}
		huntMenuOpen = !huntMenuOpen;
	}
	
	/// <summary>
	/// Marks the map as open so OpenSlimeCurePanel refuses to show over it.
	/// </summary>
	void OpenWorldMap()
	{	
		isWorldMapOpen = true;
		worldMap.SetActive(true);
	}
	
	public void UpgradePanelClick()
	{
		if(DataManager.Instance.tutorial)
        {
            return;
        }
        else if(GoToHuntCtrl.openHuntSelectMenu)
        {
            return;
        }
		SoundManager.Instance.ClickSound();
		if(!upgradePanelOpen)
		{
			upgradePanel.SetActive(true);
		}
		else
		{
			upgradePanel.SetActive(false);
		}
		
		upgradePanelOpen=!upgradePanelOpen;
	}
	
	public void OptionPanelClick()
	{
		if(DataManager.Instance.tutorial)
        {
            return;
        }
        else if(GoToHuntCtrl.openHuntSelectMenu)
        {
            return;
        }
		SoundManager.Instance.ClickSound();
		
		if(!optionPanelOpen)
		{
			optionPanel.SetActive(true);
		}
		else
		{
			optionPanel.SetActive(false);
		}
		
		optionPanelOpen=!optionPanelOpen;
	}
	
	/// <summary>
	/// Opening shows the current blue, red and green seed counts, and the first time it also shows
	/// a one-off dialog about where seeds come from. Closing cancels the pending merge: the
	/// "EVOLUTION" slime resets its collision info, both tagged slimes go back to "SLIME", and the
	/// special-evolution selection flag is cleared.
	/// </summary>
	public void EvolutionSlime()
	{
		if(!evolutionPanelOpen)
		{
			if(Application.systemLanguage == SystemLanguage.Korean)
            {
				specialEvolutionBlueSeedText.text = "보유:" + DataManager.Instance.currentBlueSeed;
				specialEvolutionRedSeedText.text="보유:"+DataManager.Instance.currentRedSeed;
				specialEvolutionGreenSeedText.text="보유:"+DataManager.Instance.currentGreenSeed;
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese)
			{
				specialEvolutionBlueSeedText.font=japFont;
				specialEvolutionRedSeedText.font=japFont;
				specialEvolutionGreenSeedText.font=japFont;
				specialEvolutionBlueSeedText.text = "保有:" + DataManager.Instance.currentBlueSeed;
				specialEvolutionRedSeedText.text="保有:"+DataManager.Instance.currentRedSeed;
				specialEvolutionGreenSeedText.text="保有:"+DataManager.Instance.currentGreenSeed;
			}
			else if(Application.systemLanguage == SystemLanguage.Thai)
			{
				specialEvolutionBlueSeedText.font=thaiFont;
				specialEvolutionRedSeedText.font=thaiFont;
				specialEvolutionGreenSeedText.font=thaiFont;

				specialEvolutionBlueSeedText.text = "จำนวนที่มีอยู่:" + DataManager.Instance.currentBlueSeed;
				specialEvolutionRedSeedText.text="จำนวนที่มีอยู่:"+DataManager.Instance.currentRedSeed;
				specialEvolutionGreenSeedText.text="จำนวนที่มีอยู่:"+DataManager.Instance.currentGreenSeed;
			}
			else
			{
				specialEvolutionBlueSeedText.text = "Possession:" + DataManager.Instance.currentBlueSeed;
				specialEvolutionRedSeedText.text="Possession:"+DataManager.Instance.currentRedSeed;
				specialEvolutionGreenSeedText.text="Possession:"+DataManager.Instance.currentGreenSeed;
			}
			
			evolutionPanel.SetActive(true);
			if(DataManager.Instance.evolutionTutorial == true)
			{
						if(Application.systemLanguage == SystemLanguage.Korean)
                        {
						tutorialEvolutionDialogText.text="씨앗은 상점에서 구매하거나,\n탐험에서 획득할 수 있습니다.";
						}
						else if(Application.systemLanguage == SystemLanguage.Japanese)
						{
						tutorialEvolutionDialogText.font=japFont;
						tutorialEvolutionDialogText.text="シードは、店で購入したり、\n探索で獲得することができます。";
						}
						else if(Application.systemLanguage == SystemLanguage.Thai)
						{
						tutorialEvolutionDialogText.font=thaiFont;
						tutorialEvolutionDialogText.text="คุณสามารถซื้อเมล็ด\nพันธุ์ได้จากร้านค้าหรือ\nจากการผจญภัย";

						}
						else
						{
						tutorialEvolutionDialogText.text="Seed can be purchased in the market or\nyou can get it during the adventure.";

						}
						tutorialEvolutionDialog.SetActive(true);
						DataManager.Instance.evolutionTutorial = false;
			}
			else
			{
				tutorialEvolutionDialog.SetActive(false);
			}
		}
		else
		{
			GameObject.FindGameObjectWithTag("EVOLUTION").SendMessage("ResetCollisionInfo");
			SlimeCtrl.selectedSpecialEvolution=false;
			evolutionPanel.SetActive(false);
			GameObject.FindGameObjectWithTag("EVOLUTION").transform.tag="SLIME";
			GameObject.FindGameObjectWithTag("ANOTHER").transform.tag="SLIME";
		}
		
		evolutionPanelOpen=!evolutionPanelOpen;
		}

	/// <summary>
	/// Maps slime numbers 19, 29, 39, 40, 41 and 42 to localized names, with Korean and Japanese
	/// names or the English set for every other language, Thai included. Any other number leaves
	/// the previous name unchanged.
	/// </summary>
	void SetSpecialSlimeName(int slimeNum)
	{
		if(Application.systemLanguage == SystemLanguage.Korean)
            {
				if(slimeNum == 19){specialSlimeName="모비";}
				else if(slimeNum == 29){specialSlimeName="보케노";}
				else if(slimeNum == 39){specialSlimeName="나퓨";}
				else if(slimeNum == 40){specialSlimeName="부라더";}
				else if(slimeNum == 41){specialSlimeName="포비";}
				else if(slimeNum == 42){specialSlimeName="나보";}

			}
			else if(Application.systemLanguage == SystemLanguage.Japanese)
			{
				if(slimeNum == 19){specialSlimeName="モービー";}
				else if(slimeNum == 29){specialSlimeName="ボ-ケノ";}
				else if(slimeNum == 39){specialSlimeName="ナピュ";}
				else if(slimeNum == 40){specialSlimeName="ブラザー";}
				else if(slimeNum == 41){specialSlimeName="ポビー";}
				else if(slimeNum == 42){specialSlimeName="ナボ";}
			}
			else
			{
				if(slimeNum == 19){specialSlimeName="Mobi";}
				else if(slimeNum == 29){specialSlimeName="Bokeno";}
				else if(slimeNum == 39){specialSlimeName="Napue";}
				else if(slimeNum == 40){specialSlimeName="Burado";}
				else if(slimeNum == 41){specialSlimeName="Pobi";}
				else if(slimeNum == 42){specialSlimeName="Nabo";}
				
			}			
	}
	
	void SetAnotherSpecialSlimeName(int slimeNum)
	{
		if(Application.systemLanguage == SystemLanguage.Korean)
            {
				if(slimeNum == 19){anotherSpecialSlimeName="모비";}
				else if(slimeNum == 29){anotherSpecialSlimeName="보케노";}
				else if(slimeNum == 39){anotherSpecialSlimeName="나퓨";}
				else if(slimeNum == 40){anotherSpecialSlimeName="부라더";}
				else if(slimeNum == 41){anotherSpecialSlimeName="포비";}
				else if(slimeNum == 42){anotherSpecialSlimeName="나보";}

			}
			else if(Application.systemLanguage == SystemLanguage.Japanese)
			{
				if(slimeNum == 19){anotherSpecialSlimeName="モービー";}
				else if(slimeNum == 29){anotherSpecialSlimeName="ボ-ケノ";}
				else if(slimeNum == 39){anotherSpecialSlimeName="ナピュ";}
				else if(slimeNum == 40){anotherSpecialSlimeName="ブラザー";}
				else if(slimeNum == 41){anotherSpecialSlimeName="ポビー";}
				else if(slimeNum == 42){anotherSpecialSlimeName="ナボ";}
			}
			else
			{
				if(slimeNum == 19){anotherSpecialSlimeName="Mobi";}
				else if(slimeNum == 29){anotherSpecialSlimeName="Bokeno";}
				else if(slimeNum == 39){anotherSpecialSlimeName="Napue";}
				else if(slimeNum == 40){anotherSpecialSlimeName="Burado";}
				else if(slimeNum == 41){anotherSpecialSlimeName="Pobi";}
				else if(slimeNum == 42){anotherSpecialSlimeName="Nabo";}
				
			}			
	}
	
	/// <summary>
	/// Fills the first special evolution panel with the names of the two tagged slimes and the
	/// special seed count. Its close branch undoes the selection the same way EvolutionSlime does.
	/// </summary>
	public void Special1EvolutionSlimeOpenPanel()
	{
		if(!specialEvolutionPanelOpen)
		{
		SetSpecialSlimeName(GameObject.FindGameObjectWithTag("EVOLUTION").GetComponent<SlimeCtrl>().slimeNum);
	SetAnotherSpecialSlimeName(GameObject.FindGameObjectWithTag("ANOTHER").GetComponent<SlimeCtrl>().slimeNum);
			if(Application.systemLanguage == SystemLanguage.Korean)
            {
				
				specialEvolutionTitleText.text=	"진화";
				specialEvolutionExplanationText.text="씨앗을 사용하여 스페셜 슬라임으로 진화시킬 수 있습니다.\n"+"합칠 슬라임 :"+specialSlimeName+","+anotherSpecialSlimeName;
	specialEvolutionSpecialSeedText.text = "보유:" + DataManager.Instance.currentSpecialSeed;
				specialEvolutionButtonText.text=	"진화";
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese)
			{
				specialEvolutionTitleText.font=japFont;
				specialEvolutionExplanationText.font=japFont;
				specialEvolutionSpecialSeedText.font=japFont;
				specialEvolutionButtonText.font=japFont;
				
				specialEvolutionTitleText.text=	"進化";
				specialEvolutionExplanationText.text="種を使ってスペシャルスライムへ進化させることができます。\n"+"合わせたいスライム :"+specialSlimeName+","+anotherSpecialSlimeName;
				specialEvolutionSpecialSeedText.text = "保有:" + DataManager.Instance.currentSpecialSeed;
				specialEvolutionButtonText.text=	"進化";
			}
			else if(Application.systemLanguage == SystemLanguage.Thai)
			{
				specialEvolutionTitleText.font=thaiFont;
				specialEvolutionExplanationText.font=thaiFont;
				specialEvolutionSpecialSeedText.font=thaiFont;
				specialEvolutionButtonText.font=thaiFont;

				specialEvolutionTitleText.text=	"วิวัฒนาการ";
				specialEvolutionExplanationText.text="คุณสามารถวิวัฒนาการสไลม์แบบพิเศษได้จากเมล็ดพันธุ์ต่างๆ.\n"+"สไลม์ที่จะใช้รวมร่าง :"+specialSlimeName+","+anotherSpecialSlimeName;
				specialEvolutionSpecialSeedText.text = "จำนวนที่มีอยู่:" + DataManager.Instance.currentSpecialSeed;
				specialEvolutionButtonText.text=	"วิวัฒนาการ";
			}
			else
			{
				specialEvolutionTitleText.text=	"Evolution";
				specialEvolutionExplanationText.text="You can evolve the slime into a special slime by using the seed.\n"+"Slimes to combine :"+specialSlimeName+","+anotherSpecialSlimeName;
				specialEvolutionSpecialSeedText.text = "Possession:" + DataManager.Instance.currentSpecialSeed;
				specialEvolutionButtonText.text=	"Evolution";
				
			}
			specialEvolutionPanel.SetActive(true);
		}
		else
		{
			GameObject.FindGameObjectWithTag("EVOLUTION").SendMessage("ResetCollisionInfo");
			SlimeCtrl.selectedSpecialEvolution=false;
			specialEvolutionPanel.SetActive(false);
			GameObject.FindGameObjectWithTag("EVOLUTION").transform.tag="SLIME";
			GameObject.FindGameObjectWithTag("ANOTHER").transform.tag="SLIME";
		}
		
		specialEvolutionPanelOpen=!specialEvolutionPanelOpen;
		
		
	}
	
	/// <summary>
	/// Costs one special seed. The seed is taken before checking that an "EVOLUTION" slime exists.
	/// Pair 19+29 gives slime 40, 19+39 gives 41, and 29+39 gives 42, in either order. The result
	/// spawns at specialSlimeSpawnPoint, while the particles play at the midpoint of the two
	/// parents.
	/// </summary>
	public void Special1SlimeEvolution()
	{	
		if(DataManager.Instance.currentSpecialSeed > 0)
		{
			DataManager.Instance.currentSpecialSeed -= 1;
			if(GameObject.FindGameObjectWithTag("EVOLUTION")!=null)
			{
				// Moves this object to the special spawn point. The Instantiate calls below read
				// that position.
				evolutionSlimePosition.position = specialSlimeSpawnPoint.position;

				int clashSlimeNum = GameObject.FindGameObjectWithTag("EVOLUTION").GetComponent<SlimeCtrl>().slimeNum;
				int anotherSlimeNum= GameObject.FindGameObjectWithTag("ANOTHER").GetComponent<SlimeCtrl>().slimeNum;
				
				// The midpoint must be read before the Destroy calls below. Destroy only takes
				// effect at the end of the frame, so the tagged objects can still be found until
				// then.
				Vector3 slimePosition= (GameObject.FindGameObjectWithTag("EVOLUTION").transform.position + GameObject.FindGameObjectWithTag("ANOTHER").transform.position)/2;
				
				evolutionParticle.transform.position=slimePosition;
				evolutionParticle.Clear();
				evolutionParticle.Play();
				
				Destroy(GameObject.FindGameObjectWithTag("EVOLUTION"));
				Destroy(GameObject.FindGameObjectWithTag("ANOTHER"));
				
				SoundManager.Instance.EvolutionSound();
				
				if((clashSlimeNum ==19 && anotherSlimeNum ==29 )|| (clashSlimeNum==29 && anotherSlimeNum==19))
				{
					Instantiate(BR_evolutionEffect,slimePosition,Quaternion.identity);
					SoundManager.Instance.SpecialEvolutionSound();

					Instantiate(slime[40], evolutionSlimePosition.position,Quaternion.identity);

					// Removes the two consumed parents from the saved per-slime counts.
					DataManager.Instance.slimeCount[19]-=1;
					DataManager.Instance.slimeCount[29]-=1;
				}
				else if((clashSlimeNum ==19 && anotherSlimeNum ==39 )|| (clashSlimeNum==39 && anotherSlimeNum==19))
				{
					Instantiate(BG_evolutionEffect,slimePosition,Quaternion.identity);
					SoundManager.Instance.SpecialEvolutionSound();

					Instantiate(slime[41], evolutionSlimePosition.position,Quaternion.identity);

					DataManager.Instance.slimeCount[19]-=1;
					DataManager.Instance.slimeCount[39]-=1;	
				}
				
				else if((clashSlimeNum ==29 && anotherSlimeNum ==39 )|| (clashSlimeNum==39 && anotherSlimeNum==29))
				{
					Instantiate(RG_evolutionEffect,slimePosition,Quaternion.identity);
					SoundManager.Instance.SpecialEvolutionSound();

					Instantiate(slime[42], evolutionSlimePosition.position,Quaternion.identity);

					DataManager.Instance.slimeCount[29]-=1;
					DataManager.Instance.slimeCount[39]-=1;	
				}
				

				specialEvolutionPanel.SetActive(false);
				specialEvolutionPanelOpen=!specialEvolutionPanelOpen;
				SlimeCtrl.selectedSpecialEvolution=false;
				
				// The first special slime switches the scene to the alternate background and shows
				// a tutorial finger. The flag makes Start repeat the background change on later
				// launches.
				if(DataManager.Instance.firstSpecialSlimeGet == false)
				{
					DataManager.Instance.firstSpecialSlimeGet=true;
					specialTutorialFinger.SetActive(true);
					cameraMoveObject.SetActive(true);
					bgSpriteRenderer.sprite=getSpecialSprite;	
				}

				// Tells the shop to refresh its labels, since the seed count it shows has changed.
				GameObject.Find("ShopManager").GetComponent<ShopManager>().SendMessage("ResetText");
			}
			
		}
		else
		{
			SoundManager.Instance.ErrorSound();
		}
	}
	
	/// <summary>
	/// Same flow as the first special panel, but for the 6-seed evolution, and its panel and open
	/// flag are kept separate.
	/// </summary>
	public void Special2EvolutionSlimeOpenPanel()
	{
		if(!specialEvolutionPanelOpen2)
		{
		SetSpecialSlimeName(GameObject.FindGameObjectWithTag("EVOLUTION").GetComponent<SlimeCtrl>().slimeNum);
	SetAnotherSpecialSlimeName(GameObject.FindGameObjectWithTag("ANOTHER").GetComponent<SlimeCtrl>().slimeNum);
			if(Application.systemLanguage == SystemLanguage.Korean)
            {
				
				specialEvolutionTitleText2.text=	"진화";
				specialEvolutionExplanationText2.text="6개의 씨앗을 사용하여 스페셜 슬라임으로 진화시킬 수 있습니다.\n"+"현재 슬라임 :"+specialSlimeName+","+anotherSpecialSlimeName;
	specialEvolutionSpecialSeedText2.text = "보유:" + DataManager.Instance.currentSpecialSeed;
				specialEvolutionButtonText2.text=	"진화";
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese)
			{
				specialEvolutionTitleText2.font=japFont;
				specialEvolutionExplanationText2.font=japFont;
				specialEvolutionSpecialSeedText2.font=japFont;
				specialEvolutionButtonText2.font=japFont;

				specialEvolutionTitleText2.text=	"進化";
				specialEvolutionExplanationText2.text="6 種を使ってスペシャルスライムへ進化させることができます。\n"+"合わせたいスライム :"+specialSlimeName+","+anotherSpecialSlimeName;
				specialEvolutionSpecialSeedText2.text = "保有:" + DataManager.Instance.currentSpecialSeed;
				specialEvolutionButtonText2.text=	"進化";
			}
			else if(Application.systemLanguage == SystemLanguage.Thai)
			{
				specialEvolutionTitleText2.font=thaiFont;
				specialEvolutionExplanationText2.font=thaiFont;
				specialEvolutionSpecialSeedText2.font=thaiFont;
				specialEvolutionButtonText2.font=thaiFont;

				specialEvolutionTitleText2.text=	"วิวัฒนาการ";
				specialEvolutionExplanationText2.text="คคุณสามารถวิวัฒนาการสไลม์เป็นแบบพิเศษได้โดยใช้เมล็ดพันธุ์ 6 ชิ้น\n"+"สไลม์ที่จะใช้รวมร่าง :"+specialSlimeName+","+anotherSpecialSlimeName;
				specialEvolutionSpecialSeedText2.text = "จำนวนที่มีอยู่:" + DataManager.Instance.currentSpecialSeed;
				specialEvolutionButtonText2.text=	"วิวัฒนาการ";
			}
			else
			{
				specialEvolutionTitleText2.text=	"Evolution";
				specialEvolutionExplanationText2.text="You can evolve the slime into a special slime by using the 6 seed.\n"+"Slimes to combine :"+specialSlimeName+","+anotherSpecialSlimeName;
				specialEvolutionSpecialSeedText2.text = "Possession:" + DataManager.Instance.currentSpecialSeed;
				specialEvolutionButtonText2.text=	"Evolution";
				
			}
			specialEvolutionPanel2.SetActive(true);
		}
		else
		{
			GameObject.FindGameObjectWithTag("EVOLUTION").SendMessage("ResetCollisionInfo");
			SlimeCtrl.selectedSpecialEvolution=false;
			specialEvolutionPanel2.SetActive(false);
			GameObject.FindGameObjectWithTag("EVOLUTION").transform.tag="SLIME";
			GameObject.FindGameObjectWithTag("ANOTHER").transform.tag="SLIME";
		}
		
		specialEvolutionPanelOpen2=!specialEvolutionPanelOpen2;		
		
	}
	
	/// <summary>
	/// Costs 6 special seeds. Pair 40+41 gives slime 43, 40+42 gives 44, and 41+42 gives 45, in
	/// either order. Unlike the first special evolution, the result spawns at the parents'
	/// midpoint.
	/// </summary>
	public void Special2SlimeEvolution()
	{
		if(DataManager.Instance.currentSpecialSeed >= 6)
		{
			DataManager.Instance.currentSpecialSeed = DataManager.Instance.currentSpecialSeed - 6;
			if(GameObject.FindGameObjectWithTag("EVOLUTION")!=null)
			{
				evolutionSlimePosition.position = specialSlimeSpawnPoint.position;

				int clashSlimeNum = GameObject.FindGameObjectWithTag("EVOLUTION").GetComponent<SlimeCtrl>().slimeNum;
				int anotherSlimeNum= GameObject.FindGameObjectWithTag("ANOTHER").GetComponent<SlimeCtrl>().slimeNum;
				
				
				Vector3 slimePosition= (GameObject.FindGameObjectWithTag("EVOLUTION").transform.position + GameObject.FindGameObjectWithTag("ANOTHER").transform.position)/2;
				
				evolutionParticle.transform.position=slimePosition;
				evolutionParticle.Clear();
				evolutionParticle.Play();
				
				Destroy(GameObject.FindGameObjectWithTag("EVOLUTION"));
				Destroy(GameObject.FindGameObjectWithTag("ANOTHER"));
				
				SoundManager.Instance.EvolutionSound();
				
				if((clashSlimeNum ==40 && anotherSlimeNum ==41 )|| (clashSlimeNum==41 && anotherSlimeNum==40))
				{
					
					SoundManager.Instance.SpecialEvolutionSound();

					Instantiate(slime[43], slimePosition,Quaternion.identity);

					DataManager.Instance.slimeCount[40]-=1;
					DataManager.Instance.slimeCount[41]-=1;
				}
				else if((clashSlimeNum ==40 && anotherSlimeNum ==42 )|| (clashSlimeNum==42 && anotherSlimeNum==40))
				{
					
					SoundManager.Instance.SpecialEvolutionSound();

					Instantiate(slime[44], slimePosition,Quaternion.identity);

					DataManager.Instance.slimeCount[40]-=1;
					DataManager.Instance.slimeCount[42]-=1;	
				}
				
				else if((clashSlimeNum ==41 && anotherSlimeNum ==42 )|| (clashSlimeNum==42 && anotherSlimeNum==41))
				{
					
					SoundManager.Instance.SpecialEvolutionSound();

					Instantiate(slime[45], slimePosition,Quaternion.identity);

					DataManager.Instance.slimeCount[41]-=1;
					DataManager.Instance.slimeCount[42]-=1;	
				}
				
				specialEvolutionPanel2.SetActive(false);
				specialEvolutionPanelOpen2=!specialEvolutionPanelOpen2;
				SlimeCtrl.selectedSpecialEvolution=false;

				GameObject.Find("ShopManager").GetComponent<ShopManager>().SendMessage("ResetText");
			}
			
		}
		else
		{
			SoundManager.Instance.ErrorSound();
		}
	}
	
	/// <summary>
	/// Costs one blue seed and always produces slime 10 at the midpoint of the two tagged slimes.
	/// Red and green follow the same steps and produce slimes 20 and 30; each also lowers
	/// slimeCount[4] by two.
	/// </summary>
	public void BlueSlimeEvolution()
	{	
		if(DataManager.Instance.currentBlueSeed > 0)
		{
			DataManager.Instance.currentBlueSeed -= 1;
			if(GameObject.FindGameObjectWithTag("EVOLUTION")!=null)
			{
				evolutionSlimePosition.position = (GameObject.FindGameObjectWithTag("EVOLUTION").transform.position + GameObject.FindGameObjectWithTag("ANOTHER").transform.position)/2;
				evolutionParticle.transform.position=evolutionSlimePosition.position;
				evolutionParticle.Clear();
				evolutionParticle.Play();
				
				Destroy(GameObject.FindGameObjectWithTag("EVOLUTION"));
				Destroy(GameObject.FindGameObjectWithTag("ANOTHER"));
				
				SoundManager.Instance.EvolutionSound();
				
				Instantiate(slime[10], evolutionSlimePosition.position,Quaternion.identity);

				evolutionPanel.SetActive(false);
				evolutionPanelOpen=!evolutionPanelOpen;
				DataManager.Instance.slimeCount[4]-=1;
				DataManager.Instance.slimeCount[4]-=1;	
				SlimeCtrl.selectedSpecialEvolution=false;
			}			
		}		
		else
		{
			SoundManager.Instance.ErrorSound();
		}
	}
	
	public void RedSlimeEvolution()
	{	
		if(DataManager.Instance.currentRedSeed > 0)
		{
			DataManager.Instance.currentRedSeed -= 1;
			if(GameObject.FindGameObjectWithTag("EVOLUTION")!=null)
			{
				evolutionSlimePosition.position = (GameObject.FindGameObjectWithTag("EVOLUTION").transform.position + GameObject.FindGameObjectWithTag("ANOTHER").transform.position)/2;
				evolutionParticle.transform.position=evolutionSlimePosition.position;
				evolutionParticle.Clear();
				evolutionParticle.Play();
				
				Destroy(GameObject.FindGameObjectWithTag("EVOLUTION"));
				Destroy(GameObject.FindGameObjectWithTag("ANOTHER"));
				
				SoundManager.Instance.EvolutionSound();
				
				Instantiate(slime[20], evolutionSlimePosition.position,Quaternion.identity);

				evolutionPanel.SetActive(false);
				evolutionPanelOpen=!evolutionPanelOpen;
				DataManager.Instance.slimeCount[4]-=1;
				DataManager.Instance.slimeCount[4]-=1;	
				SlimeCtrl.selectedSpecialEvolution=false;
			}			
		}		
		else
		{
			SoundManager.Instance.ErrorSound();
		}
	}
	
	public void GreenSlimeEvolution()
	{	
		if(DataManager.Instance.currentGreenSeed > 0)
		{
			DataManager.Instance.currentGreenSeed -= 1;
			if(GameObject.FindGameObjectWithTag("EVOLUTION")!=null)
			{
				evolutionSlimePosition.position = (GameObject.FindGameObjectWithTag("EVOLUTION").transform.position + GameObject.FindGameObjectWithTag("ANOTHER").transform.position)/2;
				evolutionParticle.transform.position=evolutionSlimePosition.position;
				evolutionParticle.Clear();
				evolutionParticle.Play();
				
				Destroy(GameObject.FindGameObjectWithTag("EVOLUTION"));
				Destroy(GameObject.FindGameObjectWithTag("ANOTHER"));
				
				SoundManager.Instance.EvolutionSound();
				
				
				Instantiate(slime[30], evolutionSlimePosition.position,Quaternion.identity);

				evolutionPanel.SetActive(false);
				evolutionPanelOpen=!evolutionPanelOpen;
				DataManager.Instance.slimeCount[4]-=1;
				DataManager.Instance.slimeCount[4]-=1;
				SlimeCtrl.selectedSpecialEvolution=false;
			}			
		}		
		else
		{
			SoundManager.Instance.ErrorSound();
		}
	}
	
	/// <summary>
	/// Recreates saved slimes at startup. Numbers below 40 go to a random spot within x -4..4 and y
	/// -6..6, and special slimes (40 and up) all go to specialSlimeSpawnPoint. Each Instantiate is
	/// paired with a decrement of slimeCount[i], and the loop bound re-reads that count on every
	/// pass.
	/// </summary>
	void InstantiateSlime()
	{
		for(int i=0;i<DataManager.Instance.slimeCount.Length;i++)
		{
			if(i<40)
			{
			if(DataManager.Instance.slimeCount[i] > 0)
			{
				for(int j=0;j<DataManager.Instance.slimeCount[i];j++)
				{
					Instantiate(slime[i], new Vector3(Random.Range(-4f,4f), Random.Range(-6f,6f),0), transform.rotation);
					DataManager.Instance.slimeCount[i]-=1;
				}
			}			
			}
			else if(i>=40)
			{
				if(DataManager.Instance.slimeCount[i] > 0)
				{
					for(int j=0;j<DataManager.Instance.slimeCount[i];j++)
					{
					Instantiate(slime[i], specialSlimeSpawnPoint.position, transform.rotation);
					DataManager.Instance.slimeCount[i]-=1;					
					}
				}
				
			}
		}
	}
    /// <summary>
    /// Shows the promo icon while fewer than two declines have been recorded. Its texts are Korean
    /// for Korean systems and English for all others, including Japanese and Thai.
    /// </summary>
    void InitialFishingIcon()
    {
        if (PlayerPrefs.HasKey("fishingInstall"))
        {
            fishingInstall = PlayerPrefs.GetInt("fishingInstall");
        }
        else
        {
            fishingInstall = 0;
        }

        if (fishingInstall < 2)
        {
            fishingIcon.SetActive(true);
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                inhouseIntroText.text = "행성을 보호하세요!";
                reallyInstallDialogText.text = "이 게임을 설치하시면 15개의 보석을 드립니다. 설치하시겠습니까?";
                successToInstallText.text = "성공적으로 보석 15개를 얻었습니다!";
            }
            else
            {
                inhouseIntroText.text = "PROTECT PLANET!";
                reallyInstallDialogText.text = "You will receive 15 free gems for installing the Stellar!\nWill you install it?";
                successToInstallText.text = "You have successfully earned 15 gems!\nCongratulations";
            }
            inhouseGemText.text = "+15";
        }
        else
        {
            fishingIcon.SetActive(false);
        }
    }

    public void ClickFishingIcon()
    {
        reallyInstallDialog.SetActive(true);
        SoundManager.Instance.ClickSound();
    }

    /// <summary>
    /// Opens the store page, then polls CheckInstallGame every second starting after 2 s. Only a
    /// successful check cancels the polling.
    /// </summary>
    public void YesInstall()
    {
        SoundManager.Instance.ClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Quatavia.SpaceDefense");

        InvokeRepeating("CheckInstallGame", 2.0f, 1f);

        reallyInstallDialog.SetActive(false);
    }

    /// <summary>
    /// Counts a decline and saves it. The icon hides at once only after the third decline, when the
    /// count passes 2.
    /// </summary>
    public void NoInstall()
    {
        SoundManager.Instance.ClickSound();

        fishingInstall += 1;
        PlayerPrefs.SetInt("fishingInstall", fishingInstall);

        reallyInstallDialog.SetActive(false);

        if (fishingInstall > 2)
        {
            fishingIcon.SetActive(false);
        }
    }


    /// <summary>
    /// Pays 15 gems once the other app is found, then adds 15 to the counter. That lifts it past
    /// both the reward limit of 7 and the icon limit of 2, so neither happens again.
    /// </summary>
    void CheckInstallGame()
    {
        if (IsAppInstalled("com.Quatavia.SpaceDefense") && fishingInstall < 7)
        {
            successToInstall.SetActive(true);

            DataManager.Instance.currentDiamond += 15;
            SoundManager.Instance.AchievementSound();

            fishingInstall += 15;
            PlayerPrefs.SetInt("fishingInstall", fishingInstall);

            fishingIcon.SetActive(false);

            CancelInvoke("CheckInstallGame");
        }
    }

    /// <summary>
    /// Asks Android's PackageManager, through the current Unity activity, for a launch intent for
    /// the package. A null intent, or an exception while asking, means "not installed". This works
    /// only on Android builds.
    /// </summary>
    public bool IsAppInstalled(string bundleID)
    {

        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");

        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (System.Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }

        if (launchIntent == null)
            return false;
        return true;

    }
}
