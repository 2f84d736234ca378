/*
 * Shows global ranks from three leaderboards, requesting them one at a time from Update. Each
 * board's load flag in gameData is 0 when not requested, 1 while loading and 2 when done. The
 * results go into the static rankCache, which OnEnable and OnLocalize redraw from, so the ranks
 * survive new instances and language changes.
 */
using UnityEngine;

public class UISimpleRank : MonoBehaviour {

    /// <summary>
    /// Static and shared by every instance; a value of 0 means no rank yet and is displayed as "?".
    /// </summary>
    public static int[] rankCache = new int[3];
    public TextMesh rankText1;
    public TextMesh rankText2;
    public TextMesh rankText3;

     void OnEnable () {
        UpdateUIWithCache();
    }

    void Update () {
        // Once all three boards report state 2, there is nothing left to do on any frame.
        if (DataClass.Instance.gameData.loadeLeaderboard1 == 2 &&
        DataClass.Instance.gameData.loadeLeaderboard2 == 2 &&
        DataClass.Instance.gameData.loadeLeaderboard3 == 2)
        {
            return;
        }

        // A board in state 1 blocks new requests, so at most one leaderboard request is
        // outstanding at a time.
        if (DataClass.Instance.gameData.loadeLeaderboard1 == 1 ||
        DataClass.Instance.gameData.loadeLeaderboard2 == 1 ||
        DataClass.Instance.gameData.loadeLeaderboard3 == 1)
        {
            return;
        }

        // Only the first board still at state 0 is requested on this frame; the others follow on
        // later frames after it reaches 2.
        if (DataClass.Instance.gameData.loadeLeaderboard1 == 0)
        {
            DataClass.Instance.gameData.loadeLeaderboard1 = 1;
            // 로딩 중~
            this.rankText1.text = string.Format("{0} {1}", Localization.Get("globalRank"), "-");
            GameServiceManager.Instance.LoadRankFromLeaderboard("LEADERBOARD_ID_1", (rank, data) =>
            {
                // When the rank arrives, the callback updates the text, marks the board as done
                // and caches the rank; a rank of 0 displays as "?".
                this.rankText1.text = string.Format("{0} {1}", Localization.Get("globalRank"), rank == 0 ? "?" : rank.GetNumberSeqString());
                DataClass.Instance.gameData.loadeLeaderboard1 = 2;
                rankCache[0] = rank;
            });
        }
        else if (DataClass.Instance.gameData.loadeLeaderboard2 == 0)
        {
            DataClass.Instance.gameData.loadeLeaderboard2 = 1;
            // 로딩 중~
            this.rankText2.text = string.Format("{0} {1}", Localization.Get("globalRank"), "-");
            GameServiceManager.Instance.LoadRankFromLeaderboard("LEADERBOARD_ID_2", (rank, data) =>
            {
                this.rankText2.text = string.Format("{0} {1}", Localization.Get("globalRank"), rank == 0 ? "?" : rank.GetNumberSeqString());
                DataClass.Instance.gameData.loadeLeaderboard2 = 2;
                rankCache[1] = rank;
            });
        }
        else if (DataClass.Instance.gameData.loadeLeaderboard3 == 0)
        {
            // A "-" placeholder is shown while the third board loads.
            DataClass.Instance.gameData.loadeLeaderboard3 = 1;
            this.rankText3.text = string.Format("{0} {1}", Localization.Get("globalRank"), "-");
            GameServiceManager.Instance.LoadRankFromLeaderboard("LEADERBOARD_ID_3", (rank, data) =>
            {
                this.rankText3.text = string.Format("{0} {1}", Localization.Get("globalRank"), rank == 0 ? "?" : rank.GetNumberSeqString());
                DataClass.Instance.gameData.loadeLeaderboard3 = 2;
                rankCache[2] = rank;
            });
        }
    }

    void OnLocalize()
    {
        this.UpdateUIWithCache();
    }

    /// <summary>
    /// Redraws all three lines from the cache; it does not request anything.
    /// </summary>
    void UpdateUIWithCache()
    {
        this.rankText1.text = string.Format("{0} {1}", Localization.Get("globalRank"), rankCache[0] == 0 ? "?" : rankCache[0].GetNumberSeqString());
        this.rankText2.text = string.Format("{0} {1}", Localization.Get("globalRank"), rankCache[1] == 0 ? "?" : rankCache[1].GetNumberSeqString());
        this.rankText3.text = string.Format("{0} {1}", Localization.Get("globalRank"), rankCache[2] == 0 ? "?" : rankCache[2].GetNumberSeqString());
    }
}
