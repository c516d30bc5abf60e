using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's and the engine's state is static: each test starts from it cleared, then loads a scene
// as the example registers it and drives frames and input as the example does.
public abstract class GameTest {
	protected GameTest() {
		Scenes.Register();
		Screen.width = 1280;
		Screen.height = 720;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Engine.quit = false;
		Time.frameCount = 0;
		UnityEngine.Random.seed = 1;
		PlayerPrefs.SetInt("score", 0);
		PlayerPrefs.SetInt("google", 0);
		PlayerPrefs.SetInt("sound", 0);
		GPGSUnityPlugin.StopPlay();
		GPGSUnityPlugin.leaderboards.Clear();
		GPGSUnityPlugin.achievements.Clear();
		GameMaster.Reset();
		ControlMaxl.grow = false;
		ControlMaxl.canKill = false;
		ControlMaxl.growInit = true;
		CameraInit.doTheZoom = false;
		SpawnGround.groundSpeed = 5;
	}

	protected static void Step(string line) {
		Program.Step(line);
	}

	protected static T Find<T>() {
		return Engine.All<T>().First();
	}

	protected static string Label() {
		return Engine.labels.Single();
	}

	protected static void Place(Component c, float x, float y) {
		c.transform.position = new Vector2(x, y);
	}

	// Level1 without its monster spawner, for the jobs that no monster should cut short; the spawner
	// still holds the monsters' prefabs.
	protected static SpawnMonster LoadCalmRun() {
		Engine.Load("Level1");
		SpawnMonster spawner = Find<SpawnMonster>();
		Engine.live.Remove(spawner.gameObject);
		return spawner;
	}

	protected static GameObject Spawn(GameObject prefab, float x, float y) {
		return (GameObject)Object.Instantiate(prefab, new Vector2(x, y), new Quaternion());
	}

	protected static bool Dying(Component c) {
		return c.GetComponent<Animator>().GetBool("Die");
	}
}
