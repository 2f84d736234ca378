using System;
using System.Collections.Generic;
using GameService;
using UnityEngine;

/// <summary>
/// Sign-in, achievements, leaderboards, cloud save and profile icons through the game service. A signed-in
/// player must pass the server's ban check.
/// </summary>
public class GameServiceManager : MonoBehaviour
{
	public static GameServiceManager Instance;
	public PlayerInfo playerInfo = new PlayerInfo();
	Dictionary<string, Sprite> profileIcons = new Dictionary<string, Sprite>();

	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(this.gameObject);
		}
		else
		{
			Instance = this;
		}
	}

	public bool IsAuthenticated()
	{
		return PlayService.IsSignedIn;
	}

	// Callback (success, isBanned). A banned player, or one the server can't check, is signed out again.
	public void SignIn(Action<bool, bool> callback)
	{
		PlayService.SignIn(signedIn =>
		{
			if (!signedIn)
			{
				callback(false, false);
				return;
			}
			RalvarenRestManager.Instance.RequestCheckBan(PlayService.LocalPlayerId, (answered, banned) =>
			{
				if (!answered || banned)
				{
					PlayService.SignOut();
					callback(false, banned);
					return;
				}
				playerInfo = new PlayerInfo { id = PlayService.LocalPlayerId, name = PlayService.LocalPlayerName, avatarURL = PlayService.LocalAvatarUrl };
				LoadProfileIcon(playerInfo.avatarURL);
				callback(true, false);
			});
		});
	}

	public void SignOut()
	{
		PlayService.SignOut();
		playerInfo = new PlayerInfo();
	}

	public void CloudSave()
	{
		PlayService.SaveToCloud(DCFileManager.ObjectToString(DataClass.Instance.userData), saved =>
		{
			if (saved)
			{
				ToasterMessage.Instance.SetSimpleMessage(Localization.Get("saved"), string.Empty);
			}
		});
	}

	// Same steps as the server restore in UIOption. An empty slot or a failed load keeps the local data.
	public void CloudLoad()
	{
		PlayService.LoadFromCloud((loaded, data) =>
		{
			if (!loaded || string.IsNullOrEmpty(data))
			{
				return;
			}
			DataClass.Instance.userData = DCFileManager.StringToObject<UserData>(data);
			DataClass.Instance.userData.igaworksUserId = playerInfo.id;
			DataClass.Instance.userData.isGuest = 2;
			DataClass.Instance.userData.DataInit();
			DataClass.Instance.CheckPDTDayPass();
			DataClass.Instance.SaveUserData();
			GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
			AdmobHandler.Instance.HideBanner();
		});
	}

	public void ShowAchievementsUI()
	{
		PlayService.ShowAchievementsUI();
	}

	public void ShowLeaderboardUI(string leaderboardId)
	{
		PlayService.ShowLeaderboardUI(leaderboardId);
	}

	public void UnlockAchievement(string achievementId, Action<bool> callback)
	{
		PlayService.UnlockAchievement(achievementId, callback);
	}

	// Callback (rank, score); rank 0 when signed out or without a score.
	public void LoadRankFromLeaderboard(string leaderboardId, Action<int, long> callback)
	{
		long score;
		int rank = PlayService.LocalRank(leaderboardId, out score);
		callback(rank, score);
	}

	public bool IsProfileIcon(string url)
	{
		return !string.IsNullOrEmpty(url) && profileIcons.ContainsKey(url);
	}

	public void LoadProfileIcon(string url)
	{
		if (!string.IsNullOrEmpty(url) && !profileIcons.ContainsKey(url))
		{
			profileIcons[url] = Resources.Load<Sprite>(url);
		}
	}

	// A loaded avatar, else the named default sprite.
	public Sprite GetProfileIcon(string url, string defaultSpriteName)
	{
		Sprite icon;
		return !string.IsNullOrEmpty(url) && profileIcons.TryGetValue(url, out icon) ? icon : SpriteProvider.GetSprite(defaultSpriteName);
	}

	// The player's own versus entry: the service name and avatar (empty while signed out).
	public void SettingPlayerInfo()
	{
		DataClass.Instance.gameData.playerData = new CharacterData(false) { name = playerInfo.name, avatarURL = playerInfo.avatarURL };
	}
}
