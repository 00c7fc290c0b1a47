/*
 * Builds a fresh Level per case, runs it with Frame and Wait at 0.1 s a frame, and checks what was
 * drawn, the PlayerPrefs values, the active wave, the camera and the ad count. All of this state
 * is static, so each test relies on Dispose having restored it after the one before.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// What GameGUI1 does, each through the level that example/ builds and its frames.
public class GameTests : IDisposable {
	
	/// <summary>
	/// xUnit calls this after each test, and nothing static resets itself, so any value left set
	/// here would carry into the next test.
	/// </summary>
	public void Dispose() {
		foreach (string key in new[] { "WavePoints", "CurrentScore", "BonusScore", "TotalScore" })
			PlayerPrefs.SetInt(key, 0);
		PlayerPrefs.SetString("Sound", "");
		AudioListener.pause = false;
		GameGUI1.isGameOver = GameGUI1.isPause = false;
		GameGUI1.lastWaveRemTime = 0;
		Hit_Body.showNextWave = Hit_Body.showFinalWave = Hit_Body.showGameEnd = false;
		AdsManager.interstitials = 0;
		// Frame only ever moves Time.time forward, so the next test's clock would otherwise start
		// late.
		Time.time = 0;
	}
	
	[Fact]
	public void RoundStartResetsTheScoresAndAppliesSound() {
		PlayerPrefs.SetInt("WavePoints", 4);
		PlayerPrefs.SetInt("CurrentScore", 99);
		PlayerPrefs.SetInt("BonusScore", 5);
		PlayerPrefs.SetString("Sound", "muted");
		// Building a Level sends Awake, which is where these resets and the sound setting take
		// effect.
		new Level();
		Assert.Equal(new[] { 1, 0, 0 }, new[] { "WavePoints", "CurrentScore", "BonusScore" }.Select(PlayerPrefs.GetInt));
		Assert.True(AudioListener.pause);
		PlayerPrefs.SetString("Sound", "enabled");
		new Level();
		Assert.False(AudioListener.pause);
	}
	
	[Fact]
	public void ClockCountsDownAndCashShowsTheScore() {
		Level level = new Level();
		level.Frame();
		// Indexes 1 (clock) and 3 (cash) used below depend on this draw order.
		Assert.Equal(new[] { "timeBG", "00:50", "cashBG", "$ 0", "pause", "scope", "fire" }, GUI.drawn);
		level.Wait(2.4f);	// last frame at 2.4 s: 47.6 s left, rounded up
		Assert.Equal("00:48", GUI.drawn[1]);
		PlayerPrefs.SetInt("CurrentScore", 7);
		level.Frame();
		Assert.Equal("$ 7", GUI.drawn[3]);
	}
	
	[Fact]
	public void ScoreMovesThroughTheWaves() {
		Level level = new Level();
		PlayerPrefs.SetInt("CurrentScore", 11);
		level.Frame();
		Assert.Equal(new[] { false, true, false, false, false, false }, level.waves.Select(w => w.activeSelf));
		Assert.Equal("01:05", GUI.drawn[1]);
		// Each score moves the level on one wave; the fifth frame draws at 0.4 s, so 02:20 is read
		// then.
		foreach (int score in new[] { 31, 56, 91, 136 }) {
			PlayerPrefs.SetInt("CurrentScore", score);
			level.Frame();
		}
		Assert.Equal(new[] { false, false, false, false, false, true }, level.waves.Select(w => w.activeSelf));
		Assert.Equal("02:20", GUI.drawn[1]);
	}
	
	[Fact]
	public void MissionCompleteLeadsToTheNextLevelOrTheMenu() {
		foreach ((string button, int levelAsked) in new[] { ("next", 2), ("menu", 0) }) {
			Level level = new Level();
			PlayerPrefs.SetInt("CurrentScore", 191);
			level.Frame();
			Assert.Contains("missioncompleteBG", GUI.drawn);
			// The click lands only on the frame after the mission ends, since GUI.click is set per
			// frame.
			level.Frame(click: button);
			Assert.Equal(levelAsked, Application.levelToLoad);
		}
		Assert.Equal(2, AdsManager.interstitials);	// one a round
	}
	
	[Fact]
	public void PauseStopsTheClockAndAsksForOneAd() {
		Level level = new Level();
		level.Wait(1.5f);
		level.Frame(click: "pause");	// at 1.5 s: 48.5 s left
		Assert.Equal(new[] { "timeBG", "00:49", "cashBG", "$ 0", "pause", "dialogBG", "pauseBG", "resume", "restart", "menu" }, GUI.drawn);
		level.Wait(1.9f);
		Assert.Equal("00:49", GUI.drawn[1]);
		level.Frame(click: "resume");	// at 3.5 s, 2 s of them paused
		// 50 - 3.5 + 2 = 48.5 s left, which rounds up to 00:49, so the paused time is not counted.
		Assert.Equal("00:49", GUI.drawn[1]);
		level.Frame(key: KeyCode.Escape);
		Assert.Contains("pauseBG", GUI.drawn);
		// Two pauses, the clicked one and the Escape one, but only one ad so far.
		Assert.Equal(1, AdsManager.interstitials);
		level.Frame(click: "restart");
		Assert.Equal(1, Application.levelToLoad);
		level = new Level();
		level.Frame(click: "pause");
		level.Frame(click: "menu");
		Assert.Equal(0, Application.levelToLoad);
	}
	
	[Fact]
	public void ScopeZoomsAndHidesTheSniperThenBack() {
		Level level = new Level();
		level.Frame(click: "scope");
		// The camera starts at the stub's default of 60, and the second click must restore exactly
		// that value.
		Assert.True(Camera.main.fieldOfView < 60);
		Assert.False(level.sniper.activeSelf);
		level.Frame(click: "scope");
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.True(level.sniper.activeSelf);
	}
	
	[Fact]
	public void GameOverWhenTimeRunsOutKeepsTheBestTotal() {
		PlayerPrefs.SetInt("TotalScore", 5);
		// Total is score plus bonus when it beats the stored best: 7 + 2 = 9 beats 5, while 3 + 2
		// = 5 leaves 9.
		foreach ((int score, int total) in new[] { (7, 9), (3, 9) }) {
			// The 50 s clock runs out after Wait(50) only if Time.time starts at 0.
			Time.time = 0;
			Level level = new Level();
			PlayerPrefs.SetInt("CurrentScore", score);
			PlayerPrefs.SetInt("BonusScore", 2);
			// 500 frames reach 49.9 s; game over appears only on the frame at 50.0 s.
			level.Wait(50);
			Assert.DoesNotContain("GameOverBG", GUI.drawn);
			level.Frame();
			Assert.Contains("GameOverBG", GUI.drawn);
			Assert.Equal(total, PlayerPrefs.GetInt("TotalScore"));
			level.Wait(1);	// a restart within the second after 00:00 meets the clock at 0 again
			level.Frame(click: "restart");
		}
		Assert.Equal(2, AdsManager.interstitials);	// one a round
	}
	
	[Fact]
	public void HitBodyFlagsRecordTheSecondsLeft() {
		Level level = new Level();
		level.Wait(2.5f);
		// No flag has been set yet, so nothing is recorded.
		Assert.Equal(0, GameGUI1.lastWaveRemTime);
		Hit_Body.showNextWave = true;
		level.Frame();	// at 2.5 s: 47.5 s left
		Assert.Equal(48, GameGUI1.lastWaveRemTime);
		Hit_Body.showNextWave = false;
		Hit_Body.showFinalWave = true;
		level.Wait(1);
		// Ten frames end at 3.5 s: 46.5 s left, rounded up to 47; the next Wait ends at 4.5 s,
		// giving 46.
		Assert.Equal(47, GameGUI1.lastWaveRemTime);
		Hit_Body.showFinalWave = false;
		Hit_Body.showGameEnd = true;
		level.Wait(1);
		Assert.Equal(46, GameGUI1.lastWaveRemTime);
	}
}
