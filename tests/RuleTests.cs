/*
 * Checks the run's rules by setting GameMaster's statics, spawning template clones at chosen
 * points and stepping single frames. It covers speed-ups by score, which monster kinds spawn at
 * each score, hops at a hole's edge, and what stomping and the sunglasses do on contact.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest {
	[Fact]
	public void TheRunSpeedsUpOnceAtEachMultipleOf750BelowSevenThousand() {
		LoadCalmRun();
		Step("1");
		// 700 plus two loops of 100 passes 750 once. Later, 7490 plus 10 gives 7500, a multiple of
		// 750 but not below 7000, and after speedUpForRun, 740 plus 10 reaches 750 again.
		GameMaster.currentScore = 700;
		GameMaster.DoTheLoop(100);
		GameMaster.DoTheLoop(100);
		Step("1");
		Assert.Equal(10, GameMaster.speed);
		GameMaster.currentScore = 7490;
		GameMaster.DoTheLoop(10);
		Step("1");
		Assert.Equal(10, GameMaster.speed);
		GameMaster.speedUpForRun();
		GameMaster.currentScore = 740;
		GameMaster.DoTheLoop(10);
		Step("1");
		Assert.Equal(20, GameMaster.speed);
		GameMaster.resetSpeedUp();
		Assert.Equal(11.5f, GameMaster.speed);
	}

	[Fact]
	public void MonsterKindsJoinAboveOneTwoAndThreeThousandPoints() {
		Assert.Equal(new[] { "enemy" }, SpawnedKinds(1000));
		Assert.Equal(new[] { "enemy", "poorDevil" }, SpawnedKinds(2000));
		Assert.Equal(new[] { "duck", "enemy", "poorDevil" }, SpawnedKinds(3000));
		Assert.Equal(new[] { "duck", "enemy", "flameguy", "poorDevil" }, SpawnedKinds(3001));
	}

	static string[] SpawnedKinds(int score) {
		Engine.Load("Level1");
		GameMaster.currentScore = score;
		HashSet<string> kinds = new HashSet<string>();
		for (int i = 0; i < 40; i++) {
			// Step adds a frame before running it, so each pass runs frame 101 at time 2.02 and
			// frame 150 at time 3.0. Destroy only schedules removal and leaves Engine.live as it
			// is while it is enumerated.
			Time.frameCount = 100;
			Step("1");
			Time.frameCount = 149;
			Step("1");
			foreach (GameObject monster in Engine.live.Where(g => g.layer == 9)) {
				kinds.Add(monster.tag);
				Object.Destroy(monster);
			}
		}
		return kinds.OrderBy(k => k, System.StringComparer.Ordinal).ToArray();
	}

	[Fact]
	public void MonstersHopAtTheEdgeOfAHoleButNotOnceStomped() {
		SpawnMonster spawner = LoadCalmRun();
		Step("1");
		// The tile's 1.6 box at (0, -3.8) reaches up to -3.0. Hop's monster, 2 high at (0, -2.2),
		// reaches down to -3.2, so the two overlap.
		Spawn(Find<SpawnGround>().tile_left, 0, -3.8f).AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 1.6f);
		Assert.Equal(new Vector2(-400, 400), Hop(spawner.monsterDevil, false));
		Assert.Equal(new Vector2(), Hop(spawner.monsterDevil, true));
		Assert.Equal(new Vector2(0, 500), Hop(spawner.poorMonsterDevil, false));
		GameMaster.speed = 13;
		Assert.Equal(new Vector2(-300, 300), Hop(spawner.flameGuy, false));
	}

	static Vector2 Hop(GameObject prefab, bool stomped) {
		GameObject monster = Spawn(prefab, 0, -2.2f);
		monster.GetComponent<Animator>().SetBool("Die", stomped);
		Step("1");
		return monster.rigidbody2D.addedForce;
	}

	[Fact]
	public void ADyingMonsterNeitherDiesAgainNorKillsButADuckKills() {
		Engine.Load("Level1");
		Step("1");
		NormalDevil devil = Find<NormalDevil>();
		devil.GetComponent<Animator>().SetBool("Die", true);
		// -4.9 is 1.7 from the player at -6.6, and the half widths 1 and 0.75 add up to 1.75. The
		// boxes therefore overlap by 0.05, and Contacts reports the meeting.
		Place(devil, -4.9f, -2);
		Step("1");
		Assert.False(Dying(Find<ControlMaxl>()));
		Assert.Equal(0, GameMaster.currentScore);
		Spawn(Find<SpawnMonster>().duck, -4.9f, -2);
		Step("1");
		Assert.True(Dying(Find<ControlMaxl>()));
	}

	[Fact]
	public void TheSunGivesSunglassesThatKillOnContactAndAreUsedUpOnlyWhenThePlayerIsNotBig() {
		UnityEngine.Random.seed = 2;
		SpawnMonster spawner = LoadCalmRun();
		Step("1");
		Place(Find<SunCollider>(), -6.6f, -2);
		Step("1");
		Assert.True(GameMaster.SunGlasses);
		Spawn(spawner.monsterDevil, -4.9f, -2);
		Step("1");
		// The score rises by 150 for the devil, then by 100 for the duck, then by 80 for the poor
		// devil.
		Assert.Equal(150, GameMaster.currentScore);
		Assert.False(GameMaster.SunGlasses);
		GameMaster.SunGlasses = true;
		Spawn(spawner.duck, -4.9f, -2);
		Step("1");
		Assert.Equal(250, GameMaster.currentScore);
		Assert.False(GameMaster.SunGlasses);
		ControlMaxl.canKill = true;
		GameMaster.SunGlasses = true;
		Spawn(spawner.poorMonsterDevil, -4.9f, -2);
		Step("1");
		Assert.Equal(330, GameMaster.currentScore);
		Assert.True(GameMaster.SunGlasses);
		Assert.False(Dying(Find<ControlMaxl>()));
	}
}
