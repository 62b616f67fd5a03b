/*
 * Build returns a fresh scene: it resets StubHost and the Panels list, creates the objects and
 * components the game's scripts use, and wires GameManager's fields to them as an inspector would.
 * It then sends Awake through LoadScene. Creation order matters because LoadScene awakes active
 * objects in scene order, and DataManager must load the save before CalculateInfo's Awake reads
 * it. Prefabs are taken out of the scene, so they never awake or appear in the view and serve only
 * as sources for Instantiate. Panels start inactive, which keeps them from awaking and from
 * GameObject.Find.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The game's scene, laid out in code as the Unity scene would hold it (scenes are not written), then loaded.
public static class SceneLayout
{
	// Panels, dialogs, icons and placed effects, as the view names them.
	public static List<GameObject> Panels = new List<GameObject>();

	public static GameManager Build()
	{
		// Restores the game's MonoBehaviour static fields to their first values, so a second Build
		// starts as clean as the first.
		StubHost.Reset(typeof(GameManager).Assembly);
		// Panels is static and Show checks membership in it, so the previous run's panels must go.
		Panels.Clear();

		// First in the scene: its Awake sets DataManager.Instance and loads the save, which the
		// TimeManager's CalculateInfo and every slime clone's Awake then use.
		new GameObject("DataManager").AddComponent<DataManager>();
		GameObject sound = new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		// SoundManager's Awake takes the AudioSource on this same object with GetComponent.
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.clickClip = new AudioClip { name = "Click" };
		soundManager.cureClip = new AudioClip { name = "Cure" };
		soundManager.errorClip = new AudioClip { name = "Error" };
		soundManager.evolutionClip = new AudioClip { name = "Evolution" };
		soundManager.specialEvolutionClip = new AudioClip { name = "SpecialEvolution" };
		soundManager.achievementClip = new AudioClip { name = "Achievement" };
		new GameObject("GPGSManager").AddComponent<GPGSManager>();
		new GameObject("TimeManager").AddComponent<CalculateInfo>();
		GameObject shop = new GameObject("ShopManager");
		shop.AddComponent<ShopManager>().specialSeedText = Label(shop, "SpecialSeeds");
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject particle = new GameObject("EvolutionParticle");
		particle.tag = "EVOLUTIONPARTICLE";
		particle.AddComponent<ParticleSystem>();
		GameObject hud = new GameObject("HUD");

		// Filled in before LoadScene, so these fields are in place by the time any Awake runs.
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
		gm.huntFade = new GameObject("HuntFade");
		gm.huntFade.tag = "HuntFade";
		gm.huntFade.AddComponent<GoToHuntCtrl>();

		gm.bottomPanel = new GameObject("BottomPanel");
		gm.arrowImage = gm.bottomPanel.AddComponent<Image>();
		gm.upArrowSprite = new Sprite { name = "UpArrow" };
		gm.downArrowSprite = new Sprite { name = "DownArrow" };
		gm.moneyText = Label(hud, "Money");
		gm.diamondText = Label(hud, "Gems");
		gm.blueSeedText = Label(hud, "BlueSeeds");
		gm.redSeedText = Label(hud, "RedSeeds");
		gm.greenSeedText = Label(hud, "GreenSeeds");

		// The shovel prefab carries a collider, so its clones are numbered and tappable, and
		// ShovelCtrl answers the tap.
		gm.shovel = Prefab("Shovel", "SHOVEL");
		gm.shovel.AddComponent<SpriteRenderer>();
		gm.shovel.AddComponent<Animator>();
		gm.shovel.AddComponent<BoxCollider2D>();
		gm.shovel.AddComponent<ShovelCtrl>();
		// A collider but no script: its clones are listed, yet tapping one reaches no behaviour.
		gm.goldenShovel = Prefab("GoldenShovel", "Untagged");
		gm.goldenShovel.AddComponent<BoxCollider2D>();
		// 46 slime prefabs, indexed by slimeNum as DataManager's 46-entry arrays are; a merge
		// instantiates slime[slimeNum + 1].
		gm.slime = new GameObject[46];
		for (int i = 0; i < gm.slime.Length; i++)
		{
			gm.slime[i] = Prefab("Slime" + i, "SLIME");
			// Set on the prefab's component and carried to each clone by Instantiate's copy; the
			// prefab itself never awakes, so it never counts itself in slimeCount.
			gm.slime[i].AddComponent<SlimeCtrl>().slimeNum = i;
			gm.slime[i].AddComponent<BoxCollider2D>();
		}
		gm.tutorialFinger = Prefab("TutorialFinger", "Untagged");
		gm.tutorialMerge = Prefab("TutorialMerge", "Untagged");
		gm.tutorialDownFinger = Prefab("TutorialDownFinger", "Untagged");
		gm.BR_evolutionEffect = Prefab("BR_EvolutionEffect", "Untagged");
		gm.BG_evolutionEffect = Prefab("BG_EvolutionEffect", "Untagged");
		gm.RG_evolutionEffect = Prefab("RG_EvolutionEffect", "Untagged");

		gm.huntMessage = Panel("HuntMessage", false);
		gm.huntMenu = Panel("HuntMenu", false);
		gm.worldMap = Panel("WorldMap", false);
		gm.worldMapFade = Panel("WorldMapFade", false);
		gm.newSlimeDictionary = Panel("SlimeDictionary", false);
		gm.upgradePanel = Panel("UpgradePanel", false);
		gm.optionPanel = Panel("OptionPanel", false);
		// Several unnamed Texts share one object, so Show prints each under the panel's name.
		gm.musicText = gm.optionPanel.AddComponent<Text>();
		gm.showShovelText = gm.optionPanel.AddComponent<Text>();
		gm.stopSlimeMoveText = gm.optionPanel.AddComponent<Text>();
		gm.evolutionPanel = Panel("EvolutionPanel", false);
		gm.specialEvolutionBlueSeedText = gm.evolutionPanel.AddComponent<Text>();
		gm.specialEvolutionRedSeedText = gm.evolutionPanel.AddComponent<Text>();
		gm.specialEvolutionGreenSeedText = gm.evolutionPanel.AddComponent<Text>();
		gm.specialEvolutionPanel = Panel("SpecialEvolutionPanel", false);
		gm.specialEvolutionTitleText = gm.specialEvolutionPanel.AddComponent<Text>();
		gm.specialEvolutionExplanationText = gm.specialEvolutionPanel.AddComponent<Text>();
		gm.specialEvolutionSpecialSeedText = gm.specialEvolutionPanel.AddComponent<Text>();
		gm.specialEvolutionButtonText = gm.specialEvolutionPanel.AddComponent<Text>();
		gm.specialEvolutionPanel2 = Panel("SpecialEvolutionPanel2", false);
		gm.specialEvolutionTitleText2 = gm.specialEvolutionPanel2.AddComponent<Text>();
		gm.specialEvolutionExplanationText2 = gm.specialEvolutionPanel2.AddComponent<Text>();
		gm.specialEvolutionSpecialSeedText2 = gm.specialEvolutionPanel2.AddComponent<Text>();
		gm.specialEvolutionButtonText2 = gm.specialEvolutionPanel2.AddComponent<Text>();
		gm.tutorialEvolutionDialog = Panel("SeedTipDialog", false);
		gm.tutorialEvolutionDialogText = gm.tutorialEvolutionDialog.AddComponent<Text>();
		gm.earnGoldPanel = Panel("EarnGoldPanel", false);
		gm.earnGoldText = gm.earnGoldPanel.AddComponent<Text>();
		gm.DiamondbyAdPanel = Panel("GemByAdPanel", false);
		gm.RestSlimeDiamondPopUp = Panel("RestSlimeGemPopUp", false);
		gm.RestSlimeDiamondText = gm.RestSlimeDiamondPopUp.AddComponent<Text>();
		gm.exitDialog = Panel("ExitDialog", false);
		gm.reviewPanel = Panel("ReviewPanel", false);
		gm.tutorialDialog1 = Panel("TutorialDialog1", false);
		gm.tutorialDialog2 = Panel("TutorialDialog2", false);
		gm.slimeFullDialog = Panel("SlimeFullDialog", false);
		gm.achievementDialog = Panel("AchievementDialog", false);
		gm.fishingIcon = Panel("CrossPromotionIcon", false);
		gm.inhouseIntroText = gm.fishingIcon.AddComponent<Text>();
		gm.inhouseGemText = gm.fishingIcon.AddComponent<Text>();
		gm.reallyInstallDialog = Panel("ReallyInstallDialog", false);
		gm.reallyInstallDialogText = gm.reallyInstallDialog.AddComponent<Text>();
		gm.successToInstall = Panel("SuccessToInstallDialog", false);
		gm.successToInstallText = gm.successToInstall.AddComponent<Text>();
		gm.cameraMoveObject = Panel("CameraMoveObject", false);
		gm.specialTutorialFinger = Panel("SpecialTutorialFinger", false);

		gm.cureEffect = new GameObject("CureEffect").AddComponent<ParticleSystem>();
		gm.specialSlimeSpawnPoint = new GameObject("SpecialSlimeSpawnPoint").transform;
		gm.specialSlimeSpawnPoint.position = new Vector3(0, 5, 0);
		// Show prints this renderer's sprite name on every view, so the Background object must
		// stay active with a sprite.
		gm.bgSpriteRenderer = new GameObject("Background").AddComponent<SpriteRenderer>();
		gm.bgSpriteRenderer.sprite = new Sprite { name = "Background" };
		gm.getSpecialSprite = new Sprite { name = "SpecialBackground" };
		gm.japFont = new Font { name = "JapaneseFont" };
		gm.thaiFont = new Font { name = "ThaiFont" };

		// Awake only, for active objects in creation order; Start waits for the first Step.
		StubHost.LoadScene();
		return gm;
	}

	/// <summary>
	/// Every call here passes false: each panel starts hidden and LoadScene skips it.
	/// </summary>
	static GameObject Panel(string name, bool active)
	{
		GameObject panel = new GameObject(name);
		panel.SetActive(active);
		Panels.Add(panel);
		return panel;
	}

	/// <summary>
	/// Names the Text component rather than its object, giving Show a label distinct from the
	/// holder's name.
	/// </summary>
	static Text Label(GameObject holder, string name)
	{
		Text text = holder.AddComponent<Text>();
		text.name = name;
		return text;
	}

	/// <summary>
	/// Removed from the scene at once: it gets no Awake, no frames and no listing, but Instantiate
	/// can still copy it, tag included.
	/// </summary>
	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name);
		prefab.tag = tag;
		StubHost.MakePrefab(prefab);
		return prefab;
	}
}
