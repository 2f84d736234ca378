/*
 * Plays the clay range frame by frame and records the x position of each new clay, each word
 * pop-up with its text, lifetime and background fit, and the sounds in the log. The tests check
 * launch timing and the alternation of launchers, the break rate and the pay of 10 coins per
 * break. They also check the share of breaks that show a word, and a shorter launch interval with
 * a faster shotgun.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ClayTests : GameTest
{
	// Clays launched (their x at the first frame seen) and word pop-ups shown while the range runs.
	readonly List<float> clays = new List<float>();
	readonly List<UIMenuShotgunWord> words = new List<UIMenuShotgunWord>();
	/// <summary>
	/// born keeps the time each word was first seen; a word gets its lifetime once its reference
	/// compares equal to null, and the key itself stays usable.
	/// </summary>
	readonly Dictionary<UIMenuShotgunWord, float> born = new Dictionary<UIMenuShotgunWord, float>(), lifetimes = new Dictionary<UIMenuShotgunWord, float>();
	readonly List<string> wordTexts = new List<string>();
	/// <summary>
	/// Stays true only if every word seen had its size fitter off and a background exactly 60 by 30
	/// larger than its text.
	/// </summary>
	bool fitted = true;

	void Play(float seconds)
	{
		HashSet<ClayMove> seen = new HashSet<ClayMove>();
		for (float t = 0f; t < seconds; t += HostInput.FrameTime)
		{
			Host.Frame(HostInput.FrameTime);
			foreach (ClayMove c in Object.FindObjectsOfType<ClayMove>())
			{
				if (seen.Add(c))
					clays.Add(c.transform.position.x);
			}
			foreach (UIMenuShotgunWord w in Object.FindObjectsOfType<UIMenuShotgunWord>().Where(w => !words.Contains(w)))
			{
				words.Add(w);
				born[w] = Time.time;
				wordTexts.Add(w.wordText.text);
				fitted &= !w.sizeFitter.enabled && ((RectTransform)w.bgImg.transform).sizeDelta == ((RectTransform)w.wordText.transform).sizeDelta + new Vector2(60f, 30f);
			}
			foreach (UIMenuShotgunWord w in born.Keys.Where(w => w == null && !lifetimes.ContainsKey(w)).ToList())
				lifetimes[w] = Time.time - born[w];
		}
	}

	int Sounds(string name)
	{
		// The trailing space stops a sound name from matching a longer name that starts with it.
		return Regex.Matches(Log.ToString(), "sound " + name + " ").Count;
	}

	[Fact]
	public void ClaysFlyFromBothLaunchersInTurnAndBrokenOnesPayCoinsWithAWord()
	{
		int coin = User.Coin;
		Do("press fsmMain SendEvent CLAY");
		Assert.Equal("fsmClay", Top);
		Assert.Contains("MenuClay/title: CLAY RANGE", Screen());
		Play(1.9f);
		Assert.Empty(clays);
		Play(30f);
		// About 30 s after the first quiet 1.9 s, 14 or 15 launches happen, roughly one every two
		// seconds; even-indexed clays start left of 0 and odd ones right of it.
		Assert.InRange(clays.Count, 14, 15);
		for (int i = 0; i < clays.Count; i++)
			Assert.True(i % 2 == 0 ? clays[i] < 0f : clays[i] > 0f, "launcher of clay " + i);
		int broken = Sounds("clayBreak");
		Assert.True(broken > 0 && broken < clays.Count);
		Assert.Equal(coin + 10 * broken, User.Coin);
		Assert.NotEmpty(words);
		Do("back");
		Assert.Equal("main", State);
		Assert.False(Shown("autoFire"));
		int launched = Sounds("whoosh");
		Do("wait 5");
		Assert.Equal(launched, Sounds("whoosh"));
		Assert.Contains("coinText/text: " + User.Coin, Screen());
	}

	[Fact]
	public void AboutSevenShotsInTenBreakAndHalfTheBreaksShowAWord()
	{
		int coin = User.Coin;
		Do("press fsmMain SendEvent CLAY");
		Play(200f);
		int shots = Sounds("skeetShot"), broken = Sounds("clayBreak");
		Assert.Equal(clays.Count, shots);
		// Over about 200 s, breaks must be 55–85% of shots, and words 30–70% of breaks, each text
		// one of the seven localized shotgunWord entries.
		Assert.InRange(broken, shots * 55 / 100, shots * 85 / 100);
		Assert.Equal(coin + 10 * broken, User.Coin);
		Assert.InRange(words.Count, broken * 30 / 100, broken * 70 / 100);
		string[] texts = Enumerable.Range(1, 7).Select(i => Localization.Get("shotgunWord" + i)).ToArray();
		Assert.All(wordTexts, w => Assert.Contains(w, texts));
		// Missed clays leave after their lifetime; a word's background fits its text and it leaves after 1.2 s.
		Assert.InRange(Object.FindObjectsOfType<ClayMove>().Length, 0, 3);
		Assert.True(fitted);
		Assert.All(lifetimes.Values, t => Assert.InRange(t, 1.15f, 1.25f));
	}

	[Theory]
	[InlineData(null, 4)]
	[InlineData("shotgun02", 8)]
	public void AFastBulletShotgunShortensTheLaunchInterval(string shotgun, int launched)
	{
		if (shotgun != null)
		{
			User.purchasedItemList.Add(shotgun);
			User.EquipItem(ItemStatic.list.Find(i => i.itemName == shotgun));
		}
		Do("press fsmMain SendEvent CLAY");
		Play(10.5f);
		// In 10.5 s the default gun sees 4 launches and shotgun02 sees 8.
		Assert.Equal(launched, clays.Count);
	}
}
