// Stand-in for the game's REST server, in process with its own state: the US Pacific clock, purchase payloads,
// user-data backups by user id, a coupon table (single use, read from coupons.csv beside this file: code, bucks,
// coin) and banned player ids.
// Tests and the host may call AddCoupon and Ban, and set Offline (every request fails) or ClockOffset (added to
// the real clock). Host.Reset clears all of it and reads the coupon file again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace GameServer
{
	public static class RestServer
	{
		class Coupon
		{
			public int bucks, coin;
			public string usedBy;
		}

		static readonly TimeZoneInfo pacific = TimeZoneInfo.FindSystemTimeZoneById("America/Los_Angeles");
		static readonly Dictionary<string, string> payloads = new Dictionary<string, string>();
		static readonly Dictionary<string, string> backups = new Dictionary<string, string>();
		static readonly Dictionary<string, Coupon> coupons = new Dictionary<string, Coupon>();
		static readonly HashSet<string> banned = new HashSet<string>();
		public static bool Offline;
		public static TimeSpan ClockOffset;

		static RestServer()
		{
			ReadCoupons();
			Host.Resetting += () =>
			{
				Offline = false;
				ClockOffset = TimeSpan.Zero;
				payloads.Clear();
				backups.Clear();
				coupons.Clear();
				banned.Clear();
				ReadCoupons();
			};
		}

		static void ReadCoupons()
		{
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Server", "coupons.csv")).Skip(1))
			{
				string[] f = line.Split(',');
				AddCoupon(f[0], int.Parse(f[1]), int.Parse(f[2]));
			}
		}

		public static DateTime PacificNow()
		{
			return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow + ClockOffset, pacific);
		}

		public static string NewPayload(string uid, int storeIndex)
		{
			string payload = Guid.NewGuid().ToString("N");
			payloads[payload] = uid + ":" + storeIndex;
			return payload;
		}

		// A purchase counts once: its receipt must carry a payload this server issued and not yet used.
		public static bool VerifyPurchase(string payload, string receipt)
		{
			return receipt != null && receipt.Contains(payload) && payloads.Remove(payload);
		}

		public static void Backup(string uid, string data)
		{
			backups[uid] = data;
		}

		public static string Restore(string uid)
		{
			string data;
			return uid != null && backups.TryGetValue(uid, out data) ? data : null;
		}

		public static void AddCoupon(string code, int bucks, int coin)
		{
			coupons[code] = new Coupon { bucks = bucks, coin = coin };
		}

		// Result codes: 0 granted, 1 already used by another user, 2 used by this user, 3 not registered.
		public static int UseCoupon(string uid, string code, out int bucks, out int coin)
		{
			bucks = coin = 0;
			Coupon c;
			if (code == null || !coupons.TryGetValue(code, out c))
			{
				return 3;
			}
			if (c.usedBy != null)
			{
				return c.usedBy == uid ? 2 : 1;
			}
			c.usedBy = uid;
			bucks = c.bucks;
			coin = c.coin;
			return 0;
		}

		public static void Ban(string playerId)
		{
			banned.Add(playerId);
		}

		public static bool IsBanned(string playerId)
		{
			return playerId != null && banned.Contains(playerId);
		}
	}
}
