/*
 * Drives the Level1 run through scripted steps and checks ground tile recycling, monster and
 * pickup spawning, scoring, jumping and firing, the bonus and the move to GameOver. Each test
 * loads a scene directly or through LoadCalmRun, advances it with Step using numeric or key
 * inputs, and moves objects with Place or Spawn to force contacts. It then asserts on the static
 * GameMaster and SpawnGround values and on Engine.live.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest {
	[Fact]
	public void TheGroundRecyclesItsTilesAndMakesAHole() {
		LoadCalmRun();
		Step("1");
		GameObject leftmost = Engine.live.First(g => g.name == "tile_middle(Clone)");
		Step("40");
		// A plain null comparison is used because Unity's overloaded equality reports a destroyed
		// object as null even though the C# reference is still set.
		Assert.True(leftmost == null);
		Step("560");
		// After 601 steps in total, the asserted layout is one right tile, two unnamed objects and
		// one left tile.
		Assert.Single(Engine.live, g => g.name == "tile_right(Clone)");
		Assert.Equal(2, Engine.live.Count(g => g.name == "New Game Object"));
		Assert.Single(Engine.live, g => g.name == "tile_left(Clone)");
	}

	[Fact]
	public void AMonsterSpawnsEachThreeSecondsAndWalksLeft() {
		Engine.Load("Level1");
		Step("1");
		Transform first = Find<NormalDevil>().transform;
		Step("10");
		// The next devil appears at x 12, so falling below 11 shows the first one walked left.
		Assert.True(first.position.x < 11);
		// At 149 steps in total no devil exists; the 150th step spawns the next one at x 12.
		Step("138");
		Assert.Empty(Engine.All<NormalDevil>());
		Step("1");
		Assert.Equal(12, Find<NormalDevil>().transform.position.x);
	}

	[Fact]
	public void PickupsComeEachSixSecondsAndOnlyThePlayerScoresThem() {
		// Fixing the seed keeps the random pickups the same on every run, so the counts asserted
		// below hold.
		UnityEngine.Random.seed = 5;
		GameObject duck = LoadCalmRun().duck;
		Step("1");
		CoinCollider[] coins = Engine.All<CoinCollider>();
		Assert.Equal(3, coins.Length);
		// The spot -6.6, -2 is used throughout for touching the player: a coin there gives 10, and
		// the fire pickup adds 100 and three fire.
		Place(coins[0], -6.6f, -2);
		Step("1");
		Assert.Equal(10, GameMaster.currentScore);
		Place(Find<FireCollider>(), -6.6f, -2);
		Step("1");
		Assert.Equal(110, GameMaster.currentScore);
		Assert.Equal(3, GameMaster.GetFire());
		// The spawned duck is handed straight to Destroy, yet the coin still vanishes on the next
		// step while the score stays at 110.
		Object.Destroy(Spawn(duck, coins[1].transform.position.x, -2));
		Step("1");
		Assert.True(coins[1] == null);
		Assert.Equal(110, GameMaster.currentScore);
		// At 299 steps in total no coin remains; the 300th step brings three new ones.
		Step("295");
		Assert.Empty(Engine.All<CoinCollider>());
		Step("1");
		Assert.Equal(3, Engine.All<CoinCollider>().Length);
	}

	[Fact]
	public void TheHudShowsFireAndScore() {
		LoadCalmRun();
		Step("1");
		Assert.Equal("Fire: 0  Score: 0", Label());
		GameMaster.AddFire(3);
		// These calls change only static state; the label shows them after the next step.
		GameMaster.DoTheLoop(50);
		Step("1");
		Assert.Equal("Fire: 3  Score: 50", Label());
	}

	[Fact]
	public void AJumpsOnTheGroundAndFiresInTheAirWhileShotsLast() {
		LoadCalmRun();
		Step("1");
		ControlMaxl player = Find<ControlMaxl>();
		Step("a");
		Assert.Same(player.jumpSound, player.audio.lastOneShot);
		Assert.True(player.rigidbody2D.addedForce.y >= 400);
		// Lifting groundCheck to y 3 puts the player in the air, so a press fires instead of
		// jumping, and with no fire nothing is shot.
		Place(player.groundCheck, -6.6f, 3);
		Step("a");
		Assert.Empty(Engine.All<KillingBall>());
		GameMaster.AddFire(3);
		Step("a");
		Assert.Single(Engine.All<KillingBall>());
		Assert.Same(player.laserSound, player.audio.lastOneShot);
		// One shot spends one fire, taking 3 to 2.
		Assert.Equal(2, GameMaster.GetFire());
	}

	[Fact]
	public void AFireballKillsTheMonsterItTouches() {
		Engine.Load("Level1");
		Step("1");
		NormalDevil devil = Find<NormalDevil>();
		GameMaster.AddFire(1);
		Place(Find<ControlMaxl>().groundCheck, -6.6f, 3);
		Step("a");
		Place(Find<KillingBall>(), 0, 0);
		Place(devil, 0, 0);
		Step("1");
		Assert.Equal(50, GameMaster.currentScore);
		Assert.True(devil.GetComponent<BoxCollider2D>().isTrigger);
		// A duck hit by a fireball is worth 100, bringing the total from 50 to 150.
		Spawn(Find<SpawnMonster>().duck, 3, 0);
		Place(Find<KillingBall>(), 3, 0);
		Step("1");
		Assert.Equal(150, GameMaster.currentScore);
	}

	[Fact]
	public void AStompKillsAMonsterAndASideHitKillsThePlayer() {
		Engine.Load("Level1");
		Step("1");
		NormalDevil devil = Find<NormalDevil>();
		ControlMaxl player = Find<ControlMaxl>();
		// A devil placed under the player's x counts as a stomp: the devil dies for 50 points and
		// the player lives.
		Place(devil, -6.6f, -4);
		Step("1");
		Assert.True(Dying(devil));
		Assert.Equal(50, GameMaster.currentScore);
		Assert.False(Dying(player));
		// A monster meeting the player from the side kills the player and adds no score.
		Spawn(Find<SpawnMonster>().poorMonsterDevil, -4.9f, -2);
		Step("1");
		Assert.True(Dying(player));
		Assert.Equal(50, GameMaster.currentScore);
	}

	[Fact]
	public void TheBonusMakesThePlayerGrowAndSpeedsTheRunUpForEightSeconds() {
		UnityEngine.Random.seed = 13;
		LoadCalmRun();
		Step("1");
		Transform player = Find<ControlMaxl>().transform;
		Place(Find<BonusCollider>(), -6.6f, -2);
		// Sixty steps after the touch the grown state holds; 540 more bring scale, camera size and
		// both speeds back to 1, 5, 8.5 and 5.
		Step("60");
		Assert.True(player.localScale.x > 1.5f);
		Assert.True(Camera.main.orthographicSize > 5.5f);
		Assert.Equal(20, GameMaster.speed);
		Assert.Equal(8, SpawnGround.groundSpeed);
		Step("540");
		Assert.True(player.localScale.x < 1.01f);
		Assert.True(Camera.main.orthographicSize < 5.0001f);
		Assert.Equal(8.5f, GameMaster.speed);
		Assert.Equal(5, SpawnGround.groundSpeed);
	}

	[Fact]
	public void GameOverLoadsThreeSecondsAfterAFallAndAtOnceFromTheKillZone() {
		LoadCalmRun();
		Step("1");
		// A fall to y -8 kills the player: at 147 steps Level1 is still loaded, and by 157
		// GameOver is.
		Place(Find<ControlMaxl>(), -6.6f, -8);
		Step("1");
		Assert.True(Dying(Find<ControlMaxl>()));
		Step("145");
		Assert.Equal("Level1", Application.loadedLevelName);
		Step("10");
		Assert.Equal("GameOver", Application.loadedLevelName);
		LoadCalmRun();
		Step("1");
		// At y -3.3 the player is in the kill zone, and GameOver loads on the very next step.
		Place(Find<ControlMaxl>(), -6.6f, -3.3f);
		Step("1");
		Assert.Equal("GameOver", Application.loadedLevelName);
	}
}
