using UnityEngine;

// Does the engine's part: loads the scene Start and runs frames from typed input, one line a step:
// "a" presses A for a frame, "a N" holds it N frames, "esc" presses Escape, "touch X Y" taps that
// screen point, and a number N runs N frames with no input.
public static class Program {
	static string shown = "";

	public static void Main() {
		Scenes.Register();
		Screen.width = 1280;
		Screen.height = 720;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.LoadLevel("Start");
		Step("1");
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null) {
			Step(line);
		}
	}

	public static void Step(string line) {
		string[] words = line.Trim().Split(' ');
		int frames = 1;
		if (words[0] == "a" || words[0] == "esc") {
			KeyCode key = words[0] == "a" ? KeyCode.A : KeyCode.Escape;
			Input.down.Add(key);
			Input.held.Add(key);
			if (words.Length > 1) {
				int.TryParse(words[1], out frames);
			}
		} else if (words[0] == "touch" && words.Length == 3) {
			Input.touches.Add(new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])), phase = TouchPhase.Began });
		} else {
			int.TryParse(words[0], out frames);
		}
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Frame();
		}
		Input.down.Clear();
		Input.held.Clear();
		Input.touches.Clear();
	}

	// One frame, then the scene's name when one has loaded and the labels when they have changed. A
	// new scene gets one more frame with no input, so that its labels show.
	static void Frame() {
		string scene = Application.loadedLevelName;
		Engine.Frame();
		Input.down.Clear();
		Input.touches.Clear();
		if (scene != Application.loadedLevelName) {
			System.Console.WriteLine("[" + Application.loadedLevelName + "]");
			Input.held.Clear();
			Engine.Frame();
		}
		string labels = string.Join("\n", Engine.labels);
		if (labels != shown) {
			System.Console.WriteLine(shown = labels);
		}
	}
}
