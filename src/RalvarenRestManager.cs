using System;
using GameServer;
using UnityEngine;

/// <summary>
/// Client of the game's server: server time, purchases with a server payload, user-data backup and restore,
/// coupons and the ban check. Every request answers through its callback; an unreachable server reports
/// failure.
/// </summary>
public class RalvarenRestManager : MonoBehaviour
{
	public static RalvarenRestManager Instance;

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

	// The server's clock is US Pacific time.
	public void RequestGetCurrentTime(Action<bool, DateTime> callback)
	{
		callback(!RestServer.Offline, RestServer.Offline ? DateTime.MinValue : RestServer.PacificNow());
	}

	// Buys with a payload from the server; success only when the store approved and the server accepts the
	// receipt carrying that payload.
	public void RequestGooglePayLoad(int storeIndex, Action<bool> callback)
	{
		if (RestServer.Offline)
		{
			callback(false);
			return;
		}
		string payload = RestServer.NewPayload(DataClass.Instance.userData.GetUID(), storeIndex);
		PurchaseHandler.Instance.BuyItem(storeIndex, payload, (receipt, success) =>
		{
			callback(success && RestServer.VerifyPurchase(payload, receipt));
		});
	}

	public void RequestUserDataBackup(string uid, Action<bool> callback)
	{
		if (!RestServer.Offline)
		{
			RestServer.Backup(uid, DCFileManager.ObjectToString(DataClass.Instance.userData));
		}
		callback(!RestServer.Offline);
	}

	// No backup for the id counts as a failed restore.
	public void RequestUserDataRestore(string uid, Action<string, bool> callback)
	{
		string data = RestServer.Offline ? null : RestServer.Restore(uid);
		callback(data, data != null);
	}

	// Result codes: 0 granted, 1 already used, 2 used by this user, 3 not registered, -1 no answer.
	public void RequestConfirmCoupon(string uid, string coupon, Action<int, int, int> callback)
	{
		int bucks = 0, coin = 0;
		int result = RestServer.Offline ? -1 : RestServer.UseCoupon(uid, coupon, out bucks, out coin);
		callback(result, bucks, coin);
	}

	public void RequestCheckBan(string playerId, Action<bool, bool> callback)
	{
		callback(!RestServer.Offline, !RestServer.Offline && RestServer.IsBanned(playerId));
	}
}
