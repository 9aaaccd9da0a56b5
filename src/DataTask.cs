/*
 * Daily tasks and achievements. Daily items 0-7 count today's play and, once done, wait to be
 * claimed (ACCEPTED); each claim pays its reward and adds its activity score (up to 100), which
 * opens the chests 8-10. Achievements count for the whole game and wait as WAITRECEIVE. The game
 * reports play through the hooks below; DailyReset, run by NetTimeUtil on a new day, starts the
 * daily list again. Progress and states are saved through DataHelper.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Both dictionaries hold Task objects keyed by the same number as each task's own id, so Load and
/// Join can match saved entries by id. Every hook and claim changes those objects in place and then
/// saves all three keys at once.
/// </summary>
public class DataTask
{
    // task kinds, shared by the daily list and the achievements
    const int LEVEL_PASS = 0;
    const int PLAY_CLASSIC = 1;
    const int KILL_MONSTER = 2;
    const int KILL_BOSS = 3;
    const int USE_POWERUP = 4;
    const int TRIGGER_POWERUP = 5;
    const int USE_RMB = 6;
    const int CLASSIC_SCORE = 7;
    const int HERO_COUNT = 8;
    const int HERO_LEVEL_5 = 9;
    const int HERO_LEVEL_25 = 10;
    /// <summary>
    /// No hook passes CHEST to Progress, so the chests 8-10 move only when ReceiveDailyTaskReward
    /// raises dailyTaskScore.
    /// </summary>
    const int CHEST = 11;

    public static Dictionary<int, Task> DailyTaskDic = new Dictionary<int, Task>();
    public static Dictionary<int, Task> AchvDic = new Dictionary<int, Task>();

    /// <summary>
    /// Kept between 0 and 100: claims add to it through Math.Min, and DailyReset sets it back to 0.
    /// </summary>
    private static int dailyTaskScore;

    public static int DailyTaskScore
    {
        get { return dailyTaskScore; }
    }

    public static void Init()
    {
        // The last argument of the eight non-chest daily tasks adds up to 15×4 + 10×4 = 100, which
        // is the cap on dailyTaskScore.
        DailyTaskDic.Add(0, new Task(0, LEVEL_PASS, "通关关卡2次", "500金币", 2, 0, 500, null, 15));
        DailyTaskDic.Add(1, new Task(1, PLAY_CLASSIC, "进行无尽模式1次", "500金币", 1, 0, 500, null, 15));
        DailyTaskDic.Add(2, new Task(2, KILL_MONSTER, "消灭30个怪物", "800金币", 30, 0, 800, null, 15));
        DailyTaskDic.Add(3, new Task(3, KILL_BOSS, "击败1个BOSS", "1000金币", 1, 0, 1000, null, 15));
        DailyTaskDic.Add(4, new Task(4, USE_POWERUP, "使用道具3次", "5钻石", 3, 1, 5, null, 10));
        DailyTaskDic.Add(5, new Task(5, TRIGGER_POWERUP, "拾取道具5次", "800金币", 5, 0, 800, null, 10));
        DailyTaskDic.Add(6, new Task(6, USE_RMB, "购买商品1次", "10钻石", 1, 1, 10, null, 10));
        DailyTaskDic.Add(7, new Task(7, KILL_MONSTER, "消灭100个怪物", "2000金币", 100, 0, 2000, null, 10));
        // chests: coins, HP bottles, then "propId-count"
        DailyTaskDic.Add(8, new Task(8, CHEST, "活跃宝箱", "2000金币+10钻石", 30, 3, 0, new string[] { "2000", "0", "1-10" }, 0));
        DailyTaskDic.Add(9, new Task(9, CHEST, "活跃宝箱", "5000金币+血瓶+20钻石", 60, 3, 0, new string[] { "5000", "1", "1-20" }, 0));
        DailyTaskDic.Add(10, new Task(10, CHEST, "活跃宝箱", "10000金币+血瓶x2+50钻石", 100, 3, 0, new string[] { "10000", "2", "1-50" }, 0));

        AchvDic.Add(0, new Task(0, LEVEL_PASS, "累计通关10次", "20钻石", 10, 1, 20, null, 0));
        AchvDic.Add(1, new Task(1, KILL_MONSTER, "累计消灭500个怪物", "30钻石", 500, 1, 30, null, 0));
        AchvDic.Add(2, new Task(2, KILL_BOSS, "累计击败10个BOSS", "30钻石", 10, 1, 30, null, 0));
        AchvDic.Add(3, new Task(3, CLASSIC_SCORE, "无尽模式总积分达到100000", "30钻石", 100000, 1, 30, null, 0));
        AchvDic.Add(4, new Task(4, HERO_COUNT, "拥有3名英雄", "50钻石", 3, 1, 50, null, 0));
        AchvDic.Add(5, new Task(5, HERO_LEVEL_5, "1名英雄达到5级", "20钻石", 1, 1, 20, null, 0));
        AchvDic.Add(6, new Task(6, HERO_LEVEL_25, "1名英雄达到满级", "100钻石", 1, 1, 100, null, 0));
        AchvDic.Add(7, new Task(7, USE_POWERUP, "累计使用道具50次", "20钻石", 50, 1, 20, null, 0));

        // Load runs after the Add calls because it only overwrites tasks already in the
        // dictionaries. Calling Init a second time would throw, since Dictionary.Add rejects a key
        // that is already present.
        dailyTaskScore = DataHelper.LoadInt("dailyTaskScore", 0);
        Load("dailyTaskData", DailyTaskDic);
        Load("achvData", AchvDic);
    }

    public static Task GetDailyTask(int id)
    {
        return DailyTaskDic[id];
    }

    public static void ReceiveDailyTaskReward(int id)
    {
        Task task = DailyTaskDic[id];
        // A chest claim pays its pack only; it adds no activity score and opens no other chest.
        if (task.type == CHEST)
        {
            string[] pack = task.packReward;
            // Each pack field goes through int.Parse, which throws if a field is not a number.
            DataProp.GetAeward(new Prop(0, "金币", int.Parse(pack[0])));
            if (int.Parse(pack[1]) > 0)
            {
                DataProp.GetAeward(new Prop(300, "血瓶", int.Parse(pack[1])));
            }
            // "1-10" splits into prop id 1 and count 10. A leading 0 means the chest has no extra
            // prop.
            string[] extra = pack[2].Split('-');
            if (int.Parse(extra[0]) != 0)
            {
                DataProp.GetAeward(new Prop(int.Parse(extra[0]), string.Empty, int.Parse(extra[1])));
            }
        }
        else
        {
            DataProp.GetAeward(new Prop(task.rewardType, string.Empty, task.reward));
            // Example: with a score of 90, claiming a task worth 15 gives Math.Min(100, 105) =
            // 100. Every chest still UNFINISH whose neededCount is at most 100 then becomes
            // ACCEPTED.
            dailyTaskScore = Math.Min(100, dailyTaskScore + task.score);
            foreach (Task chest in DailyTaskDic.Values)
            {
                if (chest.type == CHEST && chest.curStatus == Task.TaskStatus.UNFINISH && dailyTaskScore >= chest.neededCount)
                {
                    chest.curStatus = Task.TaskStatus.ACCEPTED;
                }
            }
        }
        // Once a task is COMPLETED, Step and the chest loop skip it until DailyReset makes it
        // UNFINISH again.
        task.curStatus = Task.TaskStatus.COMPLETED;
        Save();
    }

    public static void ReceiveAchvReward(int id)
    {
        Task task = AchvDic[id];
        DataProp.GetAeward(new Prop(task.rewardType, string.Empty, task.reward));
        task.curStatus = Task.TaskStatus.COMPLETED;
        Save();
    }

    public static void DailyReset()
    {
        // Only the daily list is reset; achievement progress and states carry over from day to
        // day.
        foreach (Task task in DailyTaskDic.Values)
        {
            task.curProgress = 0;
            task.curStatus = Task.TaskStatus.UNFINISH;
        }
        dailyTaskScore = 0;
        Save();
    }

    public static void LevelPass()
    {
        Progress(LEVEL_PASS, 1, false);
    }

    public static void PlayClassic()
    {
        Progress(PLAY_CLASSIC, 1, false);
    }

    /// <summary>
    /// Takes the total classic score, which stands for the progress as it is.
    /// </summary>
    public static void PlayClassicScore(int score)
    {
        // Because this is a total, the value replaces the progress instead of adding to it.
        // Example: 40000 sets achievement 3 to 40000, and Step caps any value at 100000.
        Progress(CLASSIC_SCORE, score, true);
    }

    public static void KillMonster(int count)
    {
        Progress(KILL_MONSTER, count, false);
    }

    public static void KillBoss(int count)
    {
        Progress(KILL_BOSS, count, false);
    }

    public static void UsePowerUp(int count)
    {
        Progress(USE_POWERUP, count, false);
    }

    public static void TriggerPowerUp(int count)
    {
        Progress(TRIGGER_POWERUP, count, false);
    }

    public static void HeroCount()
    {
        // The owned-hero count is passed as a total, so achievement 4 follows it directly.
        Progress(HERO_COUNT, DataHero.HeroOwnCount(), true);
    }

    public static void HeroStats()
    {
        // Only stats[0] and stats[4] are read, as totals, for the level-5 and full-level
        // achievements.
        int[] stats = DataHero.HeroStats();
        Progress(HERO_LEVEL_5, stats[0], true);
        Progress(HERO_LEVEL_25, stats[4], true);
    }

    public static void UseRMB()
    {
        Progress(USE_RMB, 1, false);
    }

    /// <summary>
    /// Adds to (or sets) the progress of the unfinished tasks of a kind; a daily task that gets
    /// there waits to be claimed as ACCEPTED, an achievement as WAITRECEIVE.
    /// </summary>
    private static void Progress(int type, int value, bool isTotal)
    {
        // Counts of zero or less are dropped so that progress never goes down. Totals still pass
        // through, and a total of 0 sets an unfinished task's progress to 0.
        if (value <= 0 && !isTotal)
        {
            return;
        }
        // One kind can advance several tasks in both lists. Example: KillMonster(40) moves daily 2
        // to min(30, 40) = 30, which makes it ACCEPTED; it moves daily 7 to 40 and achievement 1
        // to 40.
        Step(DailyTaskDic, type, value, isTotal, Task.TaskStatus.ACCEPTED);
        Step(AchvDic, type, value, isTotal, Task.TaskStatus.WAITRECEIVE);
        Save();
    }

    private static void Step(Dictionary<int, Task> dic, int type, int value, bool isTotal, Task.TaskStatus done)
    {
        foreach (Task task in dic.Values)
        {
            // Tasks that are waiting to be claimed or already claimed keep their progress.
            if (task.type != type || task.curStatus != Task.TaskStatus.UNFINISH)
            {
                continue;
            }
            // The clamp keeps progress at or below neededCount, so a stored value never exceeds
            // the target.
            task.curProgress = Math.Min(task.neededCount, isTotal ? value : task.curProgress + value);
            if (task.curProgress >= task.neededCount)
            {
                task.curStatus = done;
            }
        }
    }

    private static void Load(string key, Dictionary<int, Task> dic)
    {
        string localStr = DataHelper.LoadString(key, string.Empty);
        // An empty string means nothing has been saved yet, so the defaults from Init stay.
        if (localStr == string.Empty)
        {
            return;
        }
        foreach (string str in localStr.Split(','))
        {
            // Each entry has the form "id:progress:status". Ids that the dictionary does not
            // contain are skipped, and a malformed entry makes int.Parse throw.
            string[] localArr = str.Split(':');
            int id = int.Parse(localArr[0]);
            if (dic.ContainsKey(id))
            {
                dic[id].curProgress = int.Parse(localArr[1]);
                // The status is stored as the enum's integer value, which is the same form Join
                // writes.
                dic[id].curStatus = (Task.TaskStatus)int.Parse(localArr[2]);
            }
        }
    }

    private static void Save()
    {
        DataHelper.Save("dailyTaskScore", dailyTaskScore);
        DataHelper.Save("dailyTaskData", Join(DailyTaskDic));
        DataHelper.Save("achvData", Join(AchvDic));
    }

    private static string Join(Dictionary<int, Task> dic)
    {
        List<string> parts = new List<string>();
        foreach (Task task in dic.Values)
        {
            // This writes the exact format that Load reads back, so the two methods must change
            // together.
            parts.Add(task.id + ":" + task.curProgress + ":" + (int)task.curStatus);
        }
        return string.Join(",", parts.ToArray());
    }
}
