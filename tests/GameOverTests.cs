/*
 * Runs the GameOver scene after seeding GameMaster's totals with DoTheLoop. It then checks the
 * shown final score, the saved high score, what reaches the plugin stub, and the two buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest {
	[Fact]
	public void GameOverCountsUpSavesTheHighScoreAndAGoesBackToStart() {
		PlayerPrefs.SetInt("score", 30);
		GameMaster.DoTheLoop(100);
		// 100 plus 10 gives the 110 shown on the second frame. The first frame still shows 0, and
		// Home stays disabled until then.
		GameMaster.DoTheLoop(10);
		Engine.Load("GameOver");
		Renderer home = Find<Restart>().main.renderer;
		Step("1");
		Assert.Equal("Final Score: 0", Label());
		Assert.False(home.enabled);
		Step("1");
		Assert.Equal("Final Score: 110", Label());
		Assert.True(home.enabled);
		Assert.Equal(110, PlayerPrefs.GetInt("score"));
		Step("a");
		Assert.Equal("Start", Application.loadedLevelName);
	}

	[Fact]
	public void SignedUpRunsSubmitTheScoreAndUnlockTheAchievementsOfItsThresholds() {
		PlayerPrefs.SetInt("google", 1);
		GameMaster.DoTheLoop(50);
		for (int i = 0; i < 10; i++) {
			// 50 plus ten loops of 100 is 1050, the score expected on the leaderboard.
			GameMaster.DoTheLoop(100);
		}
		Engine.Load("GameOver");
		Step("1");
		Assert.Equal(1050, GPGSUnityPlugin.leaderboards["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(new[] { "ACHIEVEMENT_ID_PLACEHOLDER_1000", "ACHIEVEMENT_ID_PLACEHOLDER_MONSTERS" }, GPGSUnityPlugin.achievements.OrderBy(a => a, System.StringComparer.Ordinal));
		Assert.False(Find<PostToGPS>().renderer.enabled);
	}

	[Fact]
	public void NothingIsSubmittedWhileTheTalliesDisagreeWithTheScore() {
		PlayerPrefs.SetInt("google", 1);
		GameMaster.DoTheLoop(10);
		GameMaster.DoTheLoop(5);
		Engine.Load("GameOver");
		Step("2");
		Assert.Empty(GPGSUnityPlugin.leaderboards);
		Assert.Equal("Final Score: 15", Label());
	}

	[Fact]
	public void TheHomeButtonLoadsStart() {
		Engine.Load("GameOver");
		// With the camera at the origin, size 5 and a full-screen rect, ScreenToWorldPoint maps
		// 424, 216 to (-3, -2), the centre of Home's box. x gives (848 / 1280 - 1) × 5 × 1280 /
		// 720 = -3, and y gives (432 / 720 - 1) × 5 = -2. 856 mirrors this to (3, -2), which is
		// Post.
		Step("touch 424 216");
		Assert.Equal("Start", Application.loadedLevelName);
	}

	[Fact]
	public void ThePostButtonSignsInAndSubmitsTheScoreRebuiltFromTheTallies() {
		GameMaster.DoTheLoop(100);
		GameMaster.DoTheLoop(50);
		GameMaster.DoTheLoop(80);
		Engine.Load("GameOver");
		Step("touch 856 216");
		Assert.Equal(230, GPGSUnityPlugin.leaderboards["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(1, PlayerPrefs.GetInt("google"));
	}
}
