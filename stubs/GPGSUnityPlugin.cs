// Stand-in for the Google Play Games plugin class: sign-in is accepted at once, and leaderboards and
// achievements are kept in memory for the life of the process.
using System;
using System.Collections.Generic;

public static class GPGSUnityPlugin {
	public static string response;
	public static Dictionary<string, long> leaderboards = new Dictionary<string, long>();
	public static HashSet<string> achievements = new HashSet<string>();
	static bool signedIn;

	public static void StartPlay(bool debug) {
	}

	public static void StartConnections() {
	}

	public static void StopPlay() {
		signedIn = false;
	}

	public static bool IsSignedIn() {
		return signedIn;
	}

	public static void BeginUserInitiatedSignIn() {
		signedIn = true;
	}

	public static void SubmitScoreImmediate(string leaderboardId, long score) {
		long best;
		if (signedIn && (!leaderboards.TryGetValue(leaderboardId, out best) || score > best)) {
			leaderboards[leaderboardId] = score;
		}
	}

	public static void UnlockAchievementImmediate(string achievementId) {
		if (signedIn) {
			achievements.Add(achievementId);
		}
	}

	public static void ShowLeaderboard(string leaderboardId) {
		long best;
		leaderboards.TryGetValue(leaderboardId, out best);
		Console.WriteLine("Leaderboard " + leaderboardId + ": " + best);
	}
}
