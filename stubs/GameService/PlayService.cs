// Stand-in for the sign-in and game service: signs in as the local player (the host sets LocalPlayerId and
// LocalPlayerName; no avatar URL unless set), achievements, leaderboards (scores reported to it; the local
// player's rank, 0 when absent), one cloud-save slot; the "show UI" calls log.
// RefuseSignIn is a test switch (sign-in fails). Host.Reset signs out and clears everything back to defaults.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameService
{
	public static class PlayService
	{
		public static string LocalPlayerId;
		public static string LocalPlayerName;
		public static string LocalAvatarUrl;
		public static bool RefuseSignIn;
		public static bool IsSignedIn { get; private set; }
		public static string CloudSlot;
		static readonly HashSet<string> achievements = new HashSet<string>();
		static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

		static PlayService()
		{
			Host.Resetting += Clear;
			Clear();
		}

		static void Clear()
		{
			LocalPlayerId = "local-player";
			LocalPlayerName = "Player";
			LocalAvatarUrl = null;
			RefuseSignIn = IsSignedIn = false;
			CloudSlot = null;
			achievements.Clear();
			boards.Clear();
		}

		public static void SignIn(Action<bool> done)
		{
			IsSignedIn = !RefuseSignIn;
			Debug.Log("Game service: sign-in " + (IsSignedIn ? "as " + LocalPlayerId : "failed"));
			done(IsSignedIn);
		}

		public static void SignOut()
		{
			IsSignedIn = false;
		}

		public static void UnlockAchievement(string id, Action<bool> done)
		{
			if (IsSignedIn)
			{
				achievements.Add(id);
			}
			if (done != null)
			{
				done(IsSignedIn);
			}
		}

		public static bool IsUnlocked(string id)
		{
			return achievements.Contains(id);
		}

		// Keeps each player's best score; playerId null means the local player.
		public static void ReportScore(string boardId, long score, string playerId = null)
		{
			Dictionary<string, long> board;
			if (!boards.TryGetValue(boardId, out board))
			{
				boards[boardId] = board = new Dictionary<string, long>();
			}
			string id = playerId ?? LocalPlayerId;
			long old;
			board[id] = board.TryGetValue(id, out old) ? Math.Max(old, score) : score;
		}

		// 1 + the number of players with a higher score; 0 when signed out or without a score.
		public static int LocalRank(string boardId, out long score)
		{
			score = 0;
			Dictionary<string, long> board;
			if (!IsSignedIn || !boards.TryGetValue(boardId, out board) || !board.TryGetValue(LocalPlayerId, out score))
			{
				return 0;
			}
			long mine = score;
			return 1 + board.Values.Count(s => s > mine);
		}

		public static void SaveToCloud(string data, Action<bool> done)
		{
			if (IsSignedIn)
			{
				CloudSlot = data;
			}
			done(IsSignedIn);
		}

		public static void LoadFromCloud(Action<bool, string> done)
		{
			done(IsSignedIn && CloudSlot != null, IsSignedIn ? CloudSlot : null);
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Game service: achievements UI");
		}

		public static void ShowLeaderboardUI(string boardId)
		{
			Debug.Log("Game service: leaderboard UI " + (boardId ?? "(all)"));
		}
	}
}
