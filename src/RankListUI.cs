/*
 * When enabled, each scoreboard entry becomes a record keyed by its list index and the records are
 * sorted. The slot widgets are then filled in ranked order while their rows animate open one after
 * another.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

public class RankListUI : MonoBehaviour
{
	public Transform[] rankTrans;
	public RankSlotUI[] rankSlot;
	private List<RankRecord> rankRecord;
	private int playerRank;

	void Awake () {
		rankTrans = new Transform[rankSlot.Length];
		for (int i = 0; i < rankSlot.Length; i++) {
			rankTrans[i] = rankSlot[i].transform;
		}
	}

	void OnEnable ()
	{
		var gd = DataClass.Instance.gameData;
		rankRecord = new List<RankRecord>();

		for (int i = 0; i < rankTrans.Length; i++)
		{
			// Kills tweens left from an earlier enable so the rows restart cleanly from zero
			// height.
			rankTrans[i].DOKill();
		}

		for (int i = 0; i < rankTrans.Length; i++)
		{
			rankTrans[i].localScale = new Vector3(1f, 0f, 1f);
		}
		for (int i = 0; i < rankTrans.Length; i++)
		{
			// Rows grow in staggered: row 0 starts at 0.3 s and row 2 at 0.5 s, each taking 0.2 s.
			rankTrans[i].DOScaleY(1f, 0.2f).SetDelay(i * 0.1f + 0.3f);
		}

		for (int i = 0; i < gd.scoreboardList.Count; i++)
		{
			rankRecord.Add(new RankRecord(i, gd.scoreboardList[i].GetTotalScore(), gd.scoreboardList[i].lastShotTime));
		}

		// A higher score ranks first; on a tie, the smaller lastShotTime ranks first.
		rankRecord = rankRecord.OrderByDescending(kp => kp.score).ThenBy(kp => kp.shotTime).Select(kp => kp).ToList();
		
		for (int i = 0; i < rankRecord.Count; i++)
		{
			// Index 0 is the entry treated as the player, matching the isPlayerSlot flag passed in
			// UpdateUI.
			if (rankRecord[i].index == 0)
			{
				playerRank = i;
				break;
			}
		}
		UpdateUI();
	}

	void UpdateUI () {
		// Reads rankRecord[i] for every slot, so the scoreboard needs at least as many entries as
		// there are slots.
		for (int i = 0; i < rankSlot.Length; i++) {
			rankSlot[i].Init(rankRecord[i].index, (rankRecord[i].index == 0));
		}
	}

	private class RankRecord
	{
		public int index;
		public float score;
		public float shotTime;

		public RankRecord (int _index, float _score, float _shotTime)
		{
			index = _index;
			score = _score;
			shotTime = _shotTime;
		}
	}
}
