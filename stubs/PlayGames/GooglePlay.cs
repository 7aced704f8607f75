// Stand-in for the Google Play Games plug-in (GooglePlayConnection, GPConnectionState,
// GooglePlayManager): connect() connects on the next frame and raises ActionPlayerConnected;
// submitted scores are kept per leaderboard id, and the board shown is written to the log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection {
	public static readonly GooglePlayConnection instance = new GooglePlayConnection ();
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
	public static event Action ActionPlayerConnected;
#pragma warning disable CS0067 // nothing here disconnects
	public static event Action ActionPlayerDisconnected;
#pragma warning restore CS0067

	public void connect () {
		EngineHost.NextFrame (() => {
			state = GPConnectionState.STATE_CONNECTED;
			ActionPlayerConnected?.Invoke ();
		});
	}
}

public class GooglePlayManager {
	public static readonly GooglePlayManager instance = new GooglePlayManager ();
	public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>> ();

	public void SubmitScoreById (string leaderboardId, long score) {
		if (!scores.ContainsKey (leaderboardId)) scores [leaderboardId] = new List<long> ();
		scores [leaderboardId].Add (score);
	}

	public void ShowLeaderBoardById (string leaderboardId) {
		scores.TryGetValue (leaderboardId, out List<long> board);
		Debug.Log ("Leaderboard " + leaderboardId + ": " + (board == null ? "no scores" : string.Join (", ", board.OrderByDescending (s => s))));
	}
}
