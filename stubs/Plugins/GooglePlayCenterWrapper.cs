// Stand-in for the Google Play games wrapper: sign-in succeeds locally, and the best score per
// board and the unlocked achievements are kept while the program runs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GooglePlayCenterWrapper
{
	static bool signedIn;
	static readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
	static readonly List<string> achievements = new List<string> ();

	static void Print (string text) { Engine.Print ("play games", text); }

	public static bool isSignedIn () { return signedIn; }
	public static void beginSignIn () { signedIn = true; Print ("signed in"); }

	public static void SubmitScore (string board, long score)
	{
		if (!scores.TryGetValue (board, out long best) || score > best) scores [board] = score;
		Print ("score " + score + " on " + board);
	}

	public static void unlockAchievement (string id)
	{
		if (!achievements.Contains (id)) achievements.Add (id);
		Print ("achievement " + id);
	}

	public static void showLeaderboard (string board)
	{
		Print ("leaderboard " + board + ": " + (scores.TryGetValue (board, out long best) ? "best " + best : "no score"));
	}

	public static void showAcievements ()
	{
		Print ("achievements: " + (achievements.Any () ? string.Join (", ", achievements) : "none"));
	}
}
