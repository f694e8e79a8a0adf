// Stand-in for the game's Facebook layer and SDK, which cannot be had here: not Facebook's code.
// No network: a stand-in user logs in at once, and the scores are kept in memory for the run.
// Each call says what it did with Debug.Log.
using System;
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public class FacebookManager
{
	public static FacebookManager Instance { get; set; } = new FacebookManager();

	readonly List<LeaderboardEntry> scores = new List<LeaderboardEntry>();

	public bool LoggedIn { get; private set; }
	public string UserID { get; private set; }

	public void Login(string permissions, Action onSuccess, Action<string> onFailure)
	{
		LoggedIn = true;
		UserID = "stand-in user";
		Debug.Log("Facebook: logged in as " + UserID + " (" + permissions + ")");
		onSuccess();
	}

	/// <summary>
	/// Keeps the user's best score when logged in.
	/// </summary>
	public void PostScore(float score, Action onSuccess, Action<string> onFailure)
	{
		if (!LoggedIn)
		{
			Debug.Log("Facebook: score " + score + " not posted, not logged in");
			onFailure("not logged in");
			return;
		}
		LeaderboardEntry entry = scores.Find(e => e.Id == UserID);
		if (entry == null)
		{
			entry = new LeaderboardEntry { Id = UserID, Score = score };
			scores.Add(entry);
		}
		entry.Score = Math.Max(entry.Score, score);
		Debug.Log("Facebook: posted score " + score + ", best " + entry.Score);
		onSuccess();
	}

	public void RequestScores(Action<List<LeaderboardEntry>> onSuccess, Action<string> onFailure)
	{
		Debug.Log("Facebook: " + scores.Count + " scores sent");
		onSuccess(scores);
	}

	public void PostToWall(float score)
	{
		Debug.Log("Facebook: wall post, survived " + score + " days");
	}
}
