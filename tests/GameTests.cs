/*
 * Plays the game without a screen by sending text commands through Program and then checking scene
 * objects, DataManager state and captured console output. Each test instance gets its own
 * temporary data directory, passed in an environment variable by the constructor and deleted
 * recursively by Dispose. A test builds a GameManager with Start or StartSaved, sends commands
 * with Do, and reads the results through Said, Slimes and Count. Tap and Drop turn names or slime
 * numbers into positions in Program.Listed, and they are worked out when their argument is
 * evaluated, before any command in the same Do call runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scene that the example lays out, through the example's own commands.
public class GameTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new instance for each test, so the Guid gives every test a fresh directory
	/// that no earlier run has touched.
	/// </summary>
	string dataPath = Path.Combine(Path.GetTempPath(), "slime-evolution-test-" + Guid.NewGuid());
	StringWriter output = new StringWriter();
	GameManager gm;

	public GameTests()
	{
		Environment.SetEnvironmentVariable("SLIME_EVOLUTION_DATA", dataPath);
		// The expected texts below are in English; tests that need Korean set LANG again before
		// they start the game.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		// Console output is redirected for the whole process, so everything the game writes ends
		// up in this writer, which Said then reads.
		Console.SetOut(output);
	}

	public void Dispose()
	{
		// Removes the test's data directory together with everything in it.
		Directory.Delete(dataPath, true);
	}

	void Start()
	{
		// Tests call this again in the middle of a run to act as a relaunch, and gm is replaced
		// with the new manager each time.
		gm = Program.Start();
	}

	// A game past the tutorial, with no slimes but those that edit sets, saved with no time kept, then started.
	void StartSaved(Action<DataManager> edit)
	{
		// The first start creates DataManager.Instance so it can be edited; the second start loads
		// what Save wrote.
		Start();
		// Entries are indexed by slime number, as the tests show with slimeCount[40]; a fresh
		// array starts every count at zero.
		DataManager.Instance.slimeCount = new int[46];
		DataManager.Instance.tutorial = false;
		edit(DataManager.Instance);
		SaveAndLoad.Save();
		Start();
	}

	void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Command(command);
		}
	}

	// What was played, opened or logged since the last call.
	string Said()
	{
		// Clearing the builder means the next call sees only newer output, which is why tests call
		// Said once just to throw away earlier sounds.
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	List<SlimeCtrl> Slimes()
	{
		List<SlimeCtrl> slimes = new List<SlimeCtrl>();
		// Keeps Listed's order, so Slimes()[0] is the first listed object that carries a
		// SlimeCtrl.
		foreach (GameObject listed in Program.Listed())
		{
			if (listed.GetComponent<SlimeCtrl>() != null)
			{
				slimes.Add(listed.GetComponent<SlimeCtrl>());
			}
		}
		return slimes;
	}

	string Drop(int slimeNum, int anotherNum)
	{
		List<GameObject> listed = Program.Listed();
		// Takes the first match for the dropped slime and the last match for the target, so
		// Drop(4, 4) picks two different objects when at least two exist. Only objects tagged
		// SLIME can match, and FindIndex gives -1 when nothing matches.
		int dropped = listed.FindIndex(item => item.tag == "SLIME" && item.GetComponent<SlimeCtrl>().slimeNum == slimeNum);
		int target = listed.FindLastIndex(item => item.tag == "SLIME" && item.GetComponent<SlimeCtrl>().slimeNum == anotherNum);
		return "drop " + dropped + " " + target;
	}

	string Tap(string name)
	{
		// Copies made by Instantiate get the "(Clone)" suffix; the first match is tapped, and -1
		// is sent if there is none.
		return "tap " + Program.Listed().FindIndex(item => item.name == name + "(Clone)");
	}

	int Count(string name)
	{
		// Counts objects in StubHost.Scene instead of Program.Listed, and the hidden-shovel test
		// counts shovels that were turned off this way.
		return StubHost.Scene.FindAll(item => item.name == name + "(Clone)").Count;
	}

	[Fact]
	public void NewGameStartsTheTutorialAndKeepsTheMenusShut()
	{
		Start();
		// A new game begins with exactly one slime, and no shovel appears until two seconds have
		// passed.
		Assert.Single(Slimes());
		Assert.Equal(0, Count("Shovel"));
		Do("wait 2");
		Assert.Equal(1, Count("Shovel"));
		Assert.Equal(1, Count("TutorialFinger"));
		Assert.True(gm.tutorialDialog1.activeSelf);
		Said();
		// While the tutorial runs, none of these buttons opens its panel, and they play no sound
		// either.
		Do("GameManager SlimeDictionaryClick", "GameManager UpgradePanelClick", "GameManager OptionPanelClick", "GameManager HuntClick");
		Assert.False(gm.newSlimeDictionary.activeSelf || gm.upgradePanel.activeSelf || gm.optionPanel.activeSelf || gm.huntMessage.activeSelf);
		Assert.DoesNotContain("play", Said());
	}

	[Fact]
	public void SavedGameComesBackAndRuns()
	{
		StartSaved(data =>
		{
			data.slimeCount[2] = 2;
			data.slimeCount[40] = 1;
			data.spawnShovelNum = 1;
			data.currentMoney = 1234567;
			data.currentDiamond = 7;
			data.currentBlueSeed = 1;
			data.currentRedSeed = 2;
			data.currentGreenSeed = 3;
			data.firstSpecialSlimeGet = true;
			data.gotohuntCount = 3;
		});
		Assert.Equal(3, Slimes().Count);
		Assert.InRange(Slimes().Find(slime => slime.slimeNum == 40).transform.position.y, 4.5f, 5.5f);
		Assert.Equal(1, Count("Shovel"));
		// 1234567 is shown as "1.2M", with a single decimal after the millions unit.
		Assert.Equal(new string[] { "1.2M", "7", "1", "2", "3" }, new string[] { gm.moneyText.text, gm.diamondText.text, gm.blueSeedText.text, gm.redSeedText.text, gm.greenSeedText.text });
		Assert.Equal("SpecialBackground", gm.bgSpriteRenderer.sprite.name);
		Assert.True(gm.reviewPanel.activeSelf);
		Assert.False(gm.earnGoldPanel.activeSelf);

		// One more shovel appears after ten seconds; after thirty more, the count has reached
		// maxSpawnShovelNum.
		Do("wait 10");
		Assert.Equal(2, Count("Shovel"));
		Do("wait 30");
		Assert.Equal(DataManager.Instance.maxSpawnShovelNum, Count("Shovel"));
		DataManager.Instance.currentDiamond = 99;
		Do("wait 1200");
		Assert.Equal(1, Count("GoldenShovel"));
		// The 99 gems were set after loading and no GameQuit was sent, yet they come back after
		// the restart, so the state was saved during the waits. On the second start the review
		// panel stays shut.
		Start();
		Assert.Equal(99, DataManager.Instance.currentDiamond);
		Assert.False(gm.reviewPanel.activeSelf);
	}

	[Fact]
	public void MoneyIsShownInUnits()
	{
		StartSaved(data => { });
		// Each unit is a thousand times the previous one, for example 1500 → "1.5K" and 3000000000
		// → "3G". The short wait gives the text time to refresh.
		long[] money = { 999, 1500, 2500000, 3000000000, 4200000000000, 5000000000000000 };
		string[] shown = { "999", "1.5K", "2.5M", "3G", "4.2T", "5P" };
		for (int i = 0; i < money.Length; i++)
		{
			DataManager.Instance.currentMoney = money[i];
			Do("wait 0.2");
			Assert.Equal(shown[i], gm.moneyText.text);
		}
	}

	[Fact]
	public void SlimesEarnWhileTheGameIsAway()
	{
		StartSaved(data => data.slimeCount[3] = 2);
		// SaveTime holds a DateTime in its binary form as a string; moving it back one hour lets
		// the two slimes earn 28800 gold, which is 8 gold a second for the pair over 3600 seconds.
		PlayerPrefs.SetString("SaveTime", DateTime.Now.AddHours(-1).ToBinary().ToString());
		Start();
		Assert.True(gm.earnGoldPanel.activeSelf);
		Assert.Equal("Your Slime earned\n28.8K gold \nin the meantime.", gm.earnGoldText.text);
		Assert.Equal(28800, DataManager.Instance.currentMoney);
		Do("GameManager CloseEarnGoldPanel");
		Assert.False(gm.earnGoldPanel.activeSelf);

		// The language of the text follows LANG when the game starts.
		Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
		Start();
		Assert.StartsWith("당신의 슬라임은\n그동안 28.8K", gm.earnGoldText.text);
	}

	[Fact]
	public void MusicTurnsOffAndStaysOff()
	{
		StartSaved(data => { });
		// With the music off, the volume drops to zero and the option click plays no sound; the
		// setting survives GameQuit and a restart.
		Do("GameManager MusicOnOFF", "GameManager OptionPanelClick");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("Music OFF", gm.musicText.text);
		Assert.DoesNotContain("play", Said());
		Do("GameManager GameQuit");
		Start();
		Assert.Equal(0f, AudioListener.volume);
		Do("GameManager MusicOnOFF", "GameManager OptionPanelClick");
		Assert.Equal("Music ON", gm.musicText.text);
		Assert.Contains("play Click", Said());
	}

	[Fact]
	public void BackKeyAsksAndQuitSaves()
	{
		StartSaved(data => data.slimeCount[5] = 1);
		// Escape opens the exit dialog, NoExit closes it again, and GameQuit ends the program and
		// writes SaveTime.
		Do("key Escape");
		Assert.True(gm.exitDialog.activeSelf);
		Do("GameManager NoExit");
		Assert.False(gm.exitDialog.activeSelf);
		DataManager.Instance.currentDiamond = 3;
		Do("key Escape", "GameManager GameQuit");
		Assert.True(StubHost.HasQuit);
		Assert.True(PlayerPrefs.HasKey("SaveTime"));
		Start();
		Assert.Equal(5, Slimes()[0].slimeNum);
		Assert.Equal(3, DataManager.Instance.currentDiamond);
	}

	[Fact]
	public void MenusOpenAndClose()
	{
		StartSaved(data => { });
		GameObject[] panels = { gm.newSlimeDictionary, gm.upgradePanel, gm.optionPanel };
		string[] buttons = { "SlimeDictionaryClick", "UpgradePanelClick", "OptionPanelClick" };
		// Each button opens its panel with a click sound on the first press and closes it on the
		// second press.
		for (int i = 0; i < panels.Length; i++)
		{
			Do("GameManager " + buttons[i]);
			Assert.True(panels[i].activeSelf);
			Assert.Contains("play Click", Said());
			Do("GameManager " + buttons[i]);
			Assert.False(panels[i].activeSelf);
		}
	}

	[Fact]
	public void HuntMenuKeepsTheOtherMenusShut()
	{
		StartSaved(data => { });
		Do("GameManager HuntClick");
		Assert.True(gm.huntMessage.activeSelf);
		Assert.True(GoToHuntCtrl.openHuntSelectMenu);
		// While the hunt menu is open the dictionary stays shut but the world map opens; a second
		// hunt click closes the message, the map and the static flag.
		Do("GameManager SlimeDictionaryClick", "GameManager OpenWorldMap");
		Assert.False(gm.newSlimeDictionary.activeSelf);
		Assert.True(gm.worldMap.activeSelf);
		Do("GameManager HuntClick");
		Assert.False(gm.huntMessage.activeSelf || gm.worldMap.activeSelf || GoToHuntCtrl.openHuntSelectMenu);
	}

	[Fact]
	public void ShovelsHideAndAreLaidAnew()
	{
		StartSaved(data => data.spawnShovelNum = 1);
		// Tap is evaluated before ShowShovelOnOFF runs, so the index is taken while the shovel is
		// still listed. Tapping a hidden shovel digs nothing, and the shovel that appears during
		// the wait is hidden as well.
		Do("GameManager ShowShovelOnOFF", Tap("Shovel"), "wait 10");
		Assert.Equal("Show Shovel", gm.showShovelText.text);
		Assert.Empty(Slimes());
		Assert.Equal(2, Count("Shovel"));
		foreach (GameObject shovel in GameObject.FindGameObjectsWithTag("SHOVEL"))
		{
			Assert.False(shovel.GetComponent<SpriteRenderer>().enabled || shovel.GetComponent<Animator>().enabled);
		}
		Do("GameManager ShowShovelOnOFF", Tap("Shovel"));
		Assert.Equal("Hide Shovel", gm.showShovelText.text);
		Assert.Single(Slimes());

		// After PauseAndSetting the shovels are laid again, and their number equals
		// maxSpawnShovelNum.
		DataManager.Instance.spawnShovelNum = 9;
		Do("GameManager PauseAndSetting");
		Assert.Equal(DataManager.Instance.maxSpawnShovelNum, Count("Shovel"));
	}

	[Fact]
	public void ReviewAndLinksOpenTheirPages()
	{
		StartSaved(data => data.gotohuntCount = 3);
		// Both the review answer and the community link write an "open" line; answering yes or no
		// closes the review panel.
		Do("GameManager YesReview", "GameManager GoToFanCafe");
		Assert.False(gm.reviewPanel.activeSelf);
		string said = Said();
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.Quatavia.SlimeEvolution", said);
		Assert.Contains("open http://cafe.naver.com/slimeevolution", said);
		gm.reviewPanel.SetActive(true);
		Do("GameManager NoReview");
		Assert.False(gm.reviewPanel.activeSelf);
	}

	[Fact]
	public void RankAndAchievementsAskGooglePlayGames()
	{
		StartSaved(data => { });
		// The host reports the sign-in as canceled, yet both the leaderboard and the achievements
		// are still asked for.
		Do("GameManager SeeRank", "GameManager SeeAchievement");
		string said = Said();
		Assert.Contains("Google Play Games sign-in: Canceled", said);
		Assert.Contains("Google Play Games: show the leaderboard", said);
		Assert.Contains("Google Play Games: show the achievements", said);
	}

	[Fact]
	public void AdGivesAGem()
	{
		StartSaved(data => data.currentDiamond = 4);
		// A single ad raises the gems by exactly one, from 4 to 5.
		Do("GameManager GetDiamnodbyAd");
		Assert.Equal(5, DataManager.Instance.currentDiamond);
		Assert.True(gm.DiamondbyAdPanel.activeSelf);
		Assert.Contains("play Achievement", Said());
		Do("GameManager CloseGetDiamnodbyAd");
		Assert.False(gm.DiamondbyAdPanel.activeSelf);
	}

	[Fact]
	public void CrossPromotionGivesGemsOnlyOnceInstalled()
	{
		StartSaved(data => { });
		Assert.True(gm.fishingIcon.activeSelf);
		Assert.Equal("PROTECT PLANET!", gm.inhouseIntroText.text);
		// Opening the store page gives no gems by itself; only after the app is installed do the
		// next waits add 15 gems, show the success panel and hide the icon.
		Do("GameManager ClickFishingIcon", "GameManager YesInstall", "wait 5");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.Quatavia.SpaceDefense", Said());
		Assert.Equal(0, DataManager.Instance.currentDiamond);
		StubHost.InstallApp("com.Quatavia.SpaceDefense");
		Do("wait 1", "wait 5");
		Assert.Equal(15, DataManager.Instance.currentDiamond);
		Assert.True(gm.successToInstall.activeSelf);
		Assert.False(gm.fishingIcon.activeSelf);
	}

	[Fact]
	public void CrossPromotionRefusalsHideTheIcon()
	{
		Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
		StartSaved(data => { });
		Assert.Equal("행성을 보호하세요!", gm.inhouseIntroText.text);
		// Two refusals close the dialog and keep the icon; the third refusal hides it, and it
		// stays hidden after a restart.
		Do("GameManager ClickFishingIcon", "GameManager NoInstall", "GameManager NoInstall");
		Assert.False(gm.reallyInstallDialog.activeSelf);
		Assert.True(gm.fishingIcon.activeSelf);
		Do("GameManager NoInstall");
		Assert.False(gm.fishingIcon.activeSelf);
		Start();
		Assert.False(gm.fishingIcon.activeSelf);
	}

	[Fact]
	public void AchievementDialogOpensAndCloses()
	{
		StartSaved(data => { });
		Do("GameManager ShowAchievementDialog");
		Assert.True(gm.achievementDialog.activeSelf);
		Do("GameManager ShowAchievementDialogClose");
		Assert.False(gm.achievementDialog.activeSelf);
	}

	[Fact]
	public void TutorialRunsToItsEnd()
	{
		Start();
		Do("wait 2");
		Do(Tap("Shovel"));
		Assert.Equal(2, Slimes().Count);
		Assert.False(gm.tutorialDialog1.activeSelf);
		// The first drop during the tutorial does not merge, since the count stays at 2; after the
		// second dialog appears, the same drop makes slime 1 and ends the tutorial.
		Do(Drop(0, 0));
		Assert.Equal(2, Slimes().Count);
		Do("wait 2");
		Assert.True(gm.tutorialDialog2.activeSelf);
		Assert.Equal(1, Count("TutorialMerge"));
		Do(Drop(0, 0));
		Assert.Equal(1, Slimes()[0].slimeNum);
		Assert.False(gm.tutorialDialog2.activeSelf);
		Assert.Equal(1, Count("TutorialDownFinger"));
		Assert.False(DataManager.Instance.tutorial);
		// Ten seconds after the tutorial a golden shovel appears, and the finished tutorial
		// survives GameQuit and a restart.
		Do("wait 10", "GameManager OptionPanelClick");
		Assert.Equal(1, Count("GoldenShovel"));
		Assert.True(Count("Shovel") > 0);
		Assert.True(gm.optionPanel.activeSelf);
		Do("GameManager GameQuit");
		Start();
		Assert.False(DataManager.Instance.tutorial);
		Assert.Equal(1, Slimes()[0].slimeNum);
	}

	[Fact]
	public void ShovelDigsASlimeUntilTheFieldIsFull()
	{
		StartSaved(data => data.spawnShovelNum = data.maxSpawnShovelNum);
		// Digging takes one shovel away and adds a slime 0, and ten seconds bring the field back
		// to the maximum.
		Do(Tap("Shovel"));
		Assert.Equal(0, Slimes()[0].slimeNum);
		Assert.Equal(DataManager.Instance.maxSpawnShovelNum - 1, Count("Shovel"));
		Do("wait 10");
		Assert.Equal(DataManager.Instance.maxSpawnShovelNum, Count("Shovel"));
		// Once slimeCount[0] reaches maxSlimeNum, a tap opens the full dialog and adds no slime.
		DataManager.Instance.slimeCount[0] = DataManager.Instance.maxSlimeNum;
		Do(Tap("Shovel"));
		Assert.True(gm.slimeFullDialog.activeSelf);
		Assert.Single(Slimes());
		Do("GameManager SlimeMaxDialogClose");
		Assert.False(gm.slimeFullDialog.activeSelf);
	}

	[Fact]
	public void EqualSlimesOfAGrowingLevelMerge()
	{
		StartSaved(data =>
		{
			data.slimeCount[2] = 2;
			data.slimeCount[12] = 2;
			data.slimeCount[9] = 2;
			data.slimeCount[3] = 1;
		});
		// Trace of the drops: 2 on 2 makes a 3, 12 on 12 makes a 13, 9 on 9 stays as two 9s, and 3
		// on 13 merges nothing. That gives counts[2] = 0, counts[3] = 2, counts[9] = 2, counts[12]
		// = 0 and counts[13] = 1, and two slime-3 objects are still there after the restart.
		Do(Drop(2, 2));
		Do(Drop(12, 12));
		Do(Drop(9, 9));
		Do(Drop(3, 13));
		Do("GameManager GameQuit");
		Start();
		int[] counts = DataManager.Instance.slimeCount;
		Assert.Equal(new int[] { 0, 2, 2, 0, 1, 2 }, new int[] { counts[2], counts[3], counts[9], counts[12], counts[13], Slimes().FindAll(slime => slime.slimeNum == 3).Count });
	}

	[Fact]
	public void SlimesStopAndMoveAgain()
	{
		StartSaved(data =>
		{
			data.slimeCount[1] = 1;
			data.spawnShovelNum = 1;
		});
		// Slimes dug while movement is stopped also start with slimeMove false, and the label
		// changes to offer the opposite action.
		Do("GameManager StopSlimeMove", Tap("Shovel"));
		Assert.Equal("Move Slimes", gm.stopSlimeMoveText.text);
		Vector3 before = Slimes()[0].transform.position;
		Do("wait 5");
		Assert.Equal(before, Slimes()[0].transform.position);
		Assert.False(Slimes()[1].slimeMove);
		Do("GameManager StopSlimeMove", "wait 5");
		Assert.Equal("Stop Slimes", gm.stopSlimeMoveText.text);
		Assert.NotEqual(before, Slimes()[0].transform.position);
	}

	[Fact]
	public void TwoSlimesFourEvolveWithASeed()
	{
		StartSaved(data =>
		{
			data.slimeCount[4] = 4;
			data.currentBlueSeed = 1;
		});
		// Dropping a 4 on a 4 opens the evolution panel instead of merging. A second drop while
		// the panel is open marks one object ANOTHER, and trying red with no red seed plays only
		// Error.
		Do(Drop(4, 4));
		Assert.True(gm.evolutionPanel.activeSelf);
		Assert.True(gm.tutorialEvolutionDialog.activeSelf);
		Assert.Equal("Possession:1", gm.specialEvolutionBlueSeedText.text);
		Do(Drop(4, 4));
		Assert.Single(GameObject.FindGameObjectsWithTag("ANOTHER"));
		Said();
		Do("GameManager RedSlimeEvolution");
		Assert.Equal("play Error", Said().Trim());
		// EvolutionSlime closes the panel, clears the static flag and leaves all four slimes
		// tagged SLIME.
		Do("GameManager EvolutionSlime");
		Assert.False(gm.evolutionPanel.activeSelf || SlimeCtrl.selectedSpecialEvolution);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("SLIME").Length);

		// On the second evolution the tutorial dialog does not come back, and blue evolution turns
		// two 4s into one 10: counts[4] goes from 4 to 2, counts[10] to 1, and the seeds from 1 to
		// 0.
		Do(Drop(4, 4));
		Assert.False(gm.tutorialEvolutionDialog.activeSelf);
		Do("GameManager BlueSlimeEvolution");
		Assert.Contains("play Evolution", Said());
		Assert.True(GameObject.FindGameObjectWithTag("EVOLUTIONPARTICLE").GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(new int[] { 2, 1, 0 }, new int[] { DataManager.Instance.slimeCount[4], DataManager.Instance.slimeCount[10], DataManager.Instance.currentBlueSeed });
		Assert.False(gm.evolutionPanel.activeSelf);
	}

	[Fact]
	public void SpecialSlimesEvolveWithASpecialSeed()
	{
		StartSaved(data =>
		{
			data.slimeCount[19] = 2;
			data.slimeCount[29] = 1;
			data.slimeCount[39] = 1;
			data.currentSpecialSeed = 1;
		});
		// Dropping 19 on 29 with one special seed makes a 40. The first special slime sets the
		// flag and the background, and the shop shows 0 seeds.
		Do(Drop(19, 29));
		Assert.True(gm.specialEvolutionPanel.activeSelf);
		Assert.EndsWith("Mobi,Bokeno", gm.specialEvolutionExplanationText.text);
		Do("GameManager Special1SlimeEvolution");
		Assert.Contains("play SpecialEvolution", Said());
		Assert.InRange(Slimes().Find(slime => slime.slimeNum == 40).transform.position.y, 4.5f, 5.5f);
		Assert.Equal(1, Count("BR_EvolutionEffect"));
		Assert.True(gm.cameraMoveObject.activeSelf && gm.specialTutorialFinger.activeSelf && DataManager.Instance.firstSpecialSlimeGet);
		Assert.Equal("SpecialBackground", gm.bgSpriteRenderer.sprite.name);
		Assert.Equal("0", GameObject.Find("ShopManager").GetComponent<ShopManager>().specialSeedText.text);

		// With no seeds left the attempt plays Error and leaves the 19 and the 39 as they were;
		// closing the panel leaves three SLIME objects, the 19, the 39 and the 40.
		Do(Drop(39, 19), "GameManager Special1SlimeEvolution");
		Assert.Contains("play Error", Said());
		Assert.Equal(2, DataManager.Instance.slimeCount[19] + DataManager.Instance.slimeCount[39]);
		Do("GameManager Special1EvolutionSlimeOpenPanel");
		Assert.False(gm.specialEvolutionPanel.activeSelf);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("SLIME").Length);
	}

	[Fact]
	public void SecondSpecialEvolutionTakesSixSeeds()
	{
		StartSaved(data =>
		{
			data.slimeCount[40] = 1;
			data.slimeCount[42] = 1;
			data.currentSpecialSeed = 5;
		});
		// Five special seeds are not enough; with six, 40 and 42 become a 44 and all six seeds are
		// used up.
		Do(Drop(40, 42), "GameManager Special2SlimeEvolution");
		Assert.True(gm.specialEvolutionPanel2.activeSelf);
		Assert.Contains("play Error", Said());
		DataManager.Instance.currentSpecialSeed = 6;
		Do("GameManager Special2SlimeEvolution");
		Assert.Equal(44, Slimes()[0].slimeNum);
		Assert.Equal(0, DataManager.Instance.currentSpecialSeed);
		Assert.False(gm.specialEvolutionPanel2.activeSelf);
	}

	[Fact]
	public void RestingSlimeIsCuredWithGems()
	{
		StartSaved(data =>
		{
			data.slimeCount[3] = 2;
			data.slimeRestTime[3] = 1300;
			data.currentDiamond = 2;
		});
		// When a slime 3 is resting, tapping opens a popup asking for 3 gems and puts one CURE
		// object in the scene. With only 2 gems, yes plays Error, and no closes the popup with the
		// slime still tagged SLIME.
		Do("tap 0", "tap 1");
		Assert.True(gm.RestSlimeDiamondPopUp.activeSelf);
		Assert.Single(GameObject.FindGameObjectsWithTag("CURE"));
		Assert.Equal("Use 3 gem\nto heal the slime?", gm.RestSlimeDiamondText.text);
		Said();
		Do("GameManager YesSlimeCure");
		Assert.Equal("play Error", Said().Trim());
		Do("GameManager NoSlimeCure");
		Assert.False(gm.RestSlimeDiamondPopUp.activeSelf);
		Assert.Equal("SLIME", Slimes()[0].tag);

		// With 5 gems the cure takes 3, leaving 2, clears slimeRestTime[3] to zero and plays the
		// cure effect.
		DataManager.Instance.currentDiamond = 5;
		Do("tap 0", "GameManager YesSlimeCure");
		Assert.Contains("play Cure", Said());
		Assert.Equal(2, DataManager.Instance.currentDiamond);
		Assert.Equal(0, DataManager.Instance.slimeRestTime[3]);
		Assert.True(gm.cureEffect.isPlaying);
		Assert.False(gm.RestSlimeDiamondPopUp.activeSelf);
		Assert.Equal("SLIME", Slimes()[0].tag);
	}
}
