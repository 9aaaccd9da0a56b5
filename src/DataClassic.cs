/*
 * Tracks the best score, best kills, farthest section and cumulative score in static fields
 * mirrored to saved prefs. It also keeps a fixed reward table indexed by section. GetRunReward
 * picks a section's reward and marks it as already claimed when the best section has passed it.
 * AddReward pays out through GameAttribute.curController. UpdateHistoryValue is the end-of-run
 * step that raises the bests, grows the total and refreshes the rank.
 */
using System.Collections.Generic;
/// <summary>
/// A value type, so each reward returned by GetRunReward is a copy and editing it never changes the
/// table.
/// </summary>
public struct RunReward
{
    /// <summary>
    /// 首次领取奖粒
    /// </summary>
    public int coinFirst;
    /// <summary>
    /// 首次领取钻石
    /// </summary>
    public int diamondFirst;
    /// <summary>
    /// 再次领取奖粒
    /// </summary>
    public int coin;
    /// <summary>
    /// 再次领取钻石
    /// </summary>
    public int diamond;
    /// <summary>
    /// 是否已领取过此奖励
    /// </summary>
    public bool isGetFirst;

    /// <summary>
    /// isGetFirst always starts false. A parameterless new RunReward() gives all zeros and false,
    /// which acts as an empty reward.
    /// </summary>
    public RunReward(int coinFirst, int diamondFirst, int coin, int diamond)
    {
        this.coinFirst = coinFirst; 
        this.diamondFirst = diamondFirst;
        this.coin = coin;
        this.diamond = diamond;
        this.isGetFirst = false;
    }
}

public class DataClassic {
    /// <summary>
    /// 历史到达区间
    /// </summary>
    private static int historySection;
    /// <summary>
    /// 历史最高转换为分数的得分
    /// </summary>
    private static int historyScore;
    /// <summary>
    /// 历史最高击败敌人数
    /// </summary>
    private static int historyKills;
    /// <summary>
    /// 总得分
    /// </summary>
    private static int totalScore;

    private static List<RunReward> rewardList = new List<RunReward>();
    #region 属性
    public static int HistorySection
    {
        get
        {
            return historySection;
        }
    }

    public static int HistoryScore
    {
        get
        {
            return historyScore;
        }
    }

    public static int HistoryKills
    {
        get
        {
            return historyKills;
        }
    }

    public static int TotalScore
    {
        get
        {
            return totalScore;
        }
    }
    #endregion

    //给出实体类的初始化值 
    public static void Init() {
        // Init must run once: the prefs are reloaded each time, but the table below is appended
        // to, not replaced.
        totalScore = DataHelper.LoadInt("totalScore", 0);
        historySection = DataHelper.LoadInt("historySection", 0);
        historyScore = DataHelper.LoadInt("historyScore", 0);
        historyKills = DataHelper.LoadInt("historyKills", 0);
        // 读取内置信息
        rewardList.Add(new RunReward(1000, 5, 500, 0));
        // Ten entries cover section indexes 0 to 9. Indexes 3, 5, 6 and 8 are empty rewards.
        rewardList.Add(new RunReward(2000, 8, 1000, 0));
        rewardList.Add(new RunReward(3000, 10, 1500, 1));
        rewardList.Add(new RunReward());
        rewardList.Add(new RunReward(5000, 15, 3000, 2));
        rewardList.Add(new RunReward());
        rewardList.Add(new RunReward());
        rewardList.Add(new RunReward(10000, 20, 5000, 3));
        rewardList.Add(new RunReward());
        rewardList.Add(new RunReward(20000, 30, 8000, 5));
    }

    /// <summary>
    /// 获取奖励详情
    /// </summary>
    /// <param name="index">选择奖励</param>
    /// <returns></returns>
    public static RunReward GetRunReward(int index)
    {
        RunReward reward;
        if (index < 10)
        {
            // A negative index throws ArgumentOutOfRangeException.
            reward = rewardList[index];
        }
        else if(index%2 == 0)
        {
            // Beyond index 9, even indexes always give an empty reward.
            reward = new RunReward();
        }
        else
        {
            // Odd indexes above 9 copy entry 9 and add a fixed step per pair of sections. Example:
            // index 13 gives (13-9)/2 = 2 steps, so 80000 first-time coins, 130 first-time
            // diamonds, 28000 repeat coins and 21 repeat diamonds.
            reward = rewardList[9];
            reward.coinFirst += 30000 * ((index-9)/2);
            reward.diamondFirst += 50 * ((index - 9) / 2);
            reward.coin += 10000 * ((index - 9) / 2);
            reward.diamond += 8 * ((index - 9) / 2);
        }
        // A reward counts as claimed purely from the best section. Example: historySection 5 marks
        // indexes 0 to 4 as already claimed.
        reward.isGetFirst = historySection > index;
        return reward;
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="reward"></param>
    public static void AddReward(RunReward reward)
    {
        // Unclaimed rewards pay the first-time amounts, and claimed ones pay the repeat amounts.
        // Nothing is recorded here; the claimed state changes only when historySection rises.
        if (!reward.isGetFirst)
        {
            GameAttribute.curController.CoinAdd(reward.coinFirst);
            GameAttribute.curController.DiamondAdd(reward.diamondFirst);
        }
        else
        {
            GameAttribute.curController.CoinAdd(reward.coin);
            GameAttribute.curController.DiamondAdd(reward.diamond);
        }
    }

    /// <summary>
    /// 更新历史最高成绩
    /// </summary>
    /// <param name="score"></param>
    public static bool UpdateHistoryValue(int score, int kills, int section)
    {

        // Returns true only for a new best score. Kills and section are raised silently.
        bool flag = false;
        if (score > historyScore)
        {
            historyScore = score;
            DataHelper.Save("historyScore", historyScore);
            flag = true;
        }
        if (kills > historyKills)
        {
            historyKills = kills;
            DataHelper.Save("historyKills", historyKills);
        }
        if (section > historySection)
        {
            historySection = section;
            DataHelper.Save("historySection", historySection);
        }
        // The total grows on every run, even when the score is below the best.
        totalScore += score;
        DataHelper.Save("totalScore", totalScore);
        // The rank is refreshed after all values are saved.
        DataRank.UpdateMyRank(); 
        return flag;
    }
}
