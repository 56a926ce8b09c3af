// The engine's state is static, so the tests share one class, run one at a time and each starts clean.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Test double that records each Shoot or Zoom message reaching its object. Tests put it on
/// weaponManager.
/// </summary>
public class Weapon : MonoBehaviour {
	public List<string> got = new List<string>();
	void Shoot () { got.Add("Shoot"); }
	void Zoom () { got.Add("Zoom"); }
}

public class GameTests {

	/// <summary>
	/// Collects console output, so a test can check the ad request that the AdsManager stub logs.
	/// </summary>
	StringWriter log = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the static engine and game state
	/// before every test.
	/// </summary>
	public GameTests () {
		GameObject.scene.Clear();
		PlayerPrefs.ints.Clear();
		Time.timeScale = 1;
		Application.loadedLevel = 0;
		PlayerMovement.index = 0;
		PlayerMovement.waveCmp = false;
		LevelSwitch.checkad = false;
		Console.SetOut(log);
	}

	static float[] Enemies () {
		return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.transform.position.x).ToArray();
	}

	/// <summary>
	/// Kill removes the live enemies, then one frame lets the spawner react to the empty scene.
	/// </summary>
	static void KillAndRun (Game game) {
		game.Kill();
		game.Frame();
	}

	[Fact]
	public void Wave1SpawnsAtStart () {
		new Game();
		// Wave 1 is already out after the constructor's Start and first frame.
		Assert.Equal(new float[] { 0, 1, 2, 45 }, Enemies());
	}

	[Fact]
	public void WavesFollowOneAnotherUntilWave16 () {
		Game game = new Game();
		enemyHealth.enemyHitted = 5;
		KillAndRun(game);
		Assert.Equal(new float[] { 3, 4, 5, 46 }, Enemies());
		Assert.Equal(0, enemyHealth.enemyHitted);
		// Thirteen more rounds reach wave 15. Wave n uses points 3(n-1) to 3(n-1)+2 plus point
		// 44+n: for n=15 that gives 42, 43, 44 and 59.
		for (int wave = 3; wave <= 15; wave++) KillAndRun(game);
		Assert.Equal(new float[] { 42, 43, 44, 59 }, Enemies());
		// Further rounds leave no enemy, and index stops at 15.
		for (int frame = 0; frame < 5; frame++) KillAndRun(game);
		Assert.Empty(Enemies());
		Assert.Equal(15, PlayerMovement.index);
	}

	[Fact]
	public void UntaggedEnemyDoesNotHoldBackTheNextWave () {
		Game game = new Game();
		// Instantiate copies the template's tag, so clones of Enemy[0] are Untagged. Kill and
		// Enemies both miss them, yet two rounds still reach wave 3, which is 6,7,8,47 without 6.
		game.spwaner.Enemy[0].tag = "Untagged";
		KillAndRun(game);
		KillAndRun(game);
		Assert.Equal(new float[] { 7, 8, 47 }, Enemies());
	}

	[Fact]
	public void StartWiresButtonsResetsKillsAndShowsGamePanel () {
		// Set before Start, so the assertion below shows that Start resets it to 0.
		PlayerPrefs.SetInt("KilledEnemy", 7);
		Game game = new Game();
		GamePlayController c = game.controller;
		foreach (GameObject button in new[] { c.shootButton, c.zoomButton, c.pauseButton, c.resumeButton, c.homeButton, c.replayButton1, c.homeButton1, c.replayButton2, c.homeButton2, c.nextStageButton, c.replayButton3, c.homeButton3, c.nextStageButton1, c.replayButton4, c.homeButton4 })
			Assert.NotNull(button.GetComponent<UIEventListener>().onClick);
		Assert.Equal(0, PlayerPrefs.GetInt("KilledEnemy"));
		Assert.True(c.gamePanel.activeSelf);
		Assert.False(c.pausePanel.activeSelf || c.gameOverPanel.activeSelf);
	}

	[Fact]
	public void ShootAndZoomReachTheWeaponAndZoomSoundFollowsGameSound () {
		Game game = new Game();
		// Added after Start, it still gets messages, because SendMessage reads the components at
		// send time.
		Weapon weapon = game.controller.weaponManager.AddComponent<Weapon>();
		AudioSource zoomSound = game.controller.GetComponent<AudioSource>();
		game.Click("shootButton");
		// With GameSound unset, GetInt gives 0, so zoom stops the sound. GameSound = 1 starts it,
		// and 0 stops it again.
		zoomSound.Play();
		game.Click("zoomButton");
		Assert.False(zoomSound.isPlaying);
		PlayerPrefs.SetInt("GameSound", 1);
		game.Click("zoomButton");
		Assert.True(zoomSound.isPlaying);
		PlayerPrefs.SetInt("GameSound", 0);
		game.Click("zoomButton");
		Assert.False(zoomSound.isPlaying);
		// All four clicks reach the weapon, whatever the sound setting.
		Assert.Equal(new[] { "Shoot", "Zoom", "Zoom", "Zoom" }, weapon.got);
	}

	[Fact]
	public void PauseTurnsOffShootZoomAndPauseUntilResumeOrHome () {
		Game game = new Game();
		Weapon weapon = game.controller.weaponManager.AddComponent<Weapon>();
		game.Click("pauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.controller.pausePanel.activeSelf);
		Assert.False(game.controller.gamePanel.activeSelf);
		Assert.Contains("Ad asked for: Heyzap", log.ToString());
		// While paused, these three clicks do nothing: the weapon gets nothing and timeScale stays
		// 0.
		game.Click("shootButton");
		game.Click("zoomButton");
		game.Click("pauseButton");
		Assert.Empty(weapon.got);
		Assert.Equal(0, Time.timeScale);
		game.Click("resumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.controller.pausePanel.activeSelf);
		Assert.True(game.controller.gamePanel.activeSelf);
		Assert.Equal(0, Application.loadedLevel);
		game.Click("pauseButton");
		// Home from pause also restores timeScale to 1 and loads level 1.
		game.Click("homeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(game.controller.gamePanel.activeSelf);
	}

	/// <summary>
	/// Each row gives the button, the level expected after the click, a panel shown first that must
	/// end hidden (null for none) and the expected checkad.
	/// </summary>
	[Theory]
	[InlineData("replayButton1", 1, "gameOverPanel", false)]
	[InlineData("homeButton1", 1, "gameOverPanel", false)]
	[InlineData("replayButton2", 1, "levelUpPanel", true)]
	[InlineData("homeButton2", 1, "levelUpPanel", true)]
	[InlineData("nextStageButton", 0, "levelUpPanel", true)]
	[InlineData("replayButton3", 2, null, false)]
	[InlineData("homeButton3", 1, null, false)]
	[InlineData("nextStageButton1", 0, null, false)]
	[InlineData("replayButton4", 1, "gameFinishedPanel", false)]
	[InlineData("homeButton4", 1, "gameFinishedPanel", false)]
	public void PanelButtonsLoadTheirLevelAndRestoreTime (string button, int level, string hiddenPanel, bool checkad) {
		Game game = new Game();
		GameObject panel = hiddenPanel == null ? null : (GameObject)typeof(GamePlayController).GetField(hiddenPanel).GetValue(game.controller);
		panel?.SetActive(true);
		// Time is stopped first, so reading 1 afterwards shows that the click restored it.
		Time.timeScale = 0;
		game.Click(button);
		Assert.Equal(level, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(checkad, LevelSwitch.checkad);
		// A null panel counts as hidden.
		Assert.False(panel?.activeSelf ?? false);
	}
}
