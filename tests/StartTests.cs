/*
 * Checks the scenes around the run: the Start high-score label, the music toggle stored in
 * PlayerPrefs, the leaderboard and sign-out actions of GPGSUnityPlugin, the intro animation and
 * the camera viewport fitting. Tests press on-screen buttons with touch coordinates through Step.
 * Console output is captured where the plugin reports through it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	[Fact]
	public void StartShowsTheHighScoreAndAStartsAFreshRun() {
		PlayerPrefs.SetInt("score", 77);
		// Adding 10 before Start loads shows that starting a run resets currentScore to 0.
		GameMaster.DoTheLoop(10);
		Engine.Load("Start");
		Step("1");
		Assert.Equal("High-Score: 77", Label());
		Step("a");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(0, GameMaster.currentScore);
	}

	[Fact]
	public void TheSpeakerSwitchesTheMusicOffAndOn() {
		Engine.Load("Start");
		Step("1");
		AudioSource music = Find<IntroMusic>().audio;
		Assert.True(music.isPlaying);
		// The touch at 1180, 648 toggles the sound flag: 1 stops the music and 0 starts it again.
		Step("touch 1180 648");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.False(music.isPlaying);
		Step("touch 1180 648");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SoundSwitchedOffSilencesTheRunAndTheGameOverScreen() {
		// A stored sound value of 1 must silence the run music, the player's audio and the
		// GameOver music.
		PlayerPrefs.SetInt("sound", 1);
		LoadCalmRun();
		Step("1");
		Assert.False(Find<GameMaster>().audio.isPlaying);
		Assert.Equal(0, Find<ControlMaxl>().audio.volume);
		Engine.Load("GameOver");
		Step("1");
		Assert.False(Find<GameOverMusic>().audio.isPlaying);
	}

	[Fact]
	public void TheLeaderboardButtonSignsInAndShowsTheLeaderboard() {
		Engine.Load("Start");
		GPGSUnityPlugin.leaderboards["YOUR_LEADERBOARD_ID"] = 40;
		// Console is redirected around the touch because the leaderboard is reported by writing to
		// it; the previous writer is put back before the asserts.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Step("touch 100 648");
		Console.SetOut(console);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: 40", output.ToString());
		Assert.True(GPGSUnityPlugin.IsSignedIn());
		Assert.Equal(1, PlayerPrefs.GetInt("google"));
	}

	[Fact]
	public void EscapeOnStartSignsOutAndQuits() {
		Engine.Load("Start");
		GPGSUnityPlugin.BeginUserInitiatedSignIn();
		Step("esc");
		Assert.False(GPGSUnityPlugin.IsSignedIn());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheIntroRunnerWrapsAndTheBlueFollowsOverAScrollingBackground() {
		Engine.Load("Start");
		Transform runner = Find<IntroPlayer>().transform, blue = Find<IntroBlue>().transform;
		// After 120 steps the runner has wrapped to between -10 and -9, the blue object trails it
		// by 2 units, and the background has scrolled past 0.2.
		Step("120");
		Assert.InRange(runner.position.x, -10f, -9f);
		Assert.Equal(2f, runner.position.x - blue.position.x, 3);
		Assert.True(Find<Background>().renderer.material.mainTextureOffset.x > 0.2f);
	}

	[Fact]
	public void TheCameraLetterboxesANarrowerScreenAndPillarboxesAWiderOne() {
		// The numbers match a 16:9 target: 4:3 keeps 0.75 of the height with 0.125 bars, and
		// 2048x768 keeps 2/3 of the width with 1/6 pillars.
		Screen.width = 1024;
		Screen.height = 768;
		Engine.Load("Start");
		Step("1");
		Assert.Equal(0.125f, Camera.main.rect.y, 3);
		Assert.Equal(0.75f, Camera.main.rect.height, 3);
		Screen.width = 2048;
		Engine.Load("Start");
		Step("1");
		Assert.Equal(1 / 6f, Camera.main.rect.x, 3);
		Assert.Equal(2 / 3f, Camera.main.rect.width, 3);
	}
}
