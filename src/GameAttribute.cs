/*
 * Static, game-wide state: the current controller and mode, level and difficulty counters, lane
 * positions and score multipliers. Each Set*Controller picks a controller singleton and a mode.
 * The PVP, pass, rush and guide modes load the low multipliers and hard loads the high ones.
 * SetClassicController leaves the multipliers as the last mode set them, and the initial values
 * equal the low set. The level counter feeds into every ScoreAdd.
 */
using UnityEngine;

public class GameAttribute
{
    /// <summary>
    /// 游戏类型 关卡柱状图，游戏类型会影响积分公示
    /// </summary>
    public enum GameType { CLASSIC, PASS, HARD, PVP, RUSH }

    public static GameController curController;
    public static GameType gameType;

    public static bool InGame = false;

    /// <summary>
    /// 当前关卡
    /// </summary>
    private static int curLevelID = 1;
    /// <summary>
    /// Read by GameController.ScoreAdd as a multiplier, so each level-up scales all later score
    /// gains.
    /// </summary>
    public static int CurLevelID
    {
        get
        {
            return curLevelID;
        }
    }
    
    /// <summary>
    /// 车道的最大宽度，最左中右的坐标
    /// </summary>
    public static float[] lanePos = new float[] { -2f, 0f, 2f };

    /// <summary>
    /// 金币触发距离
    /// </summary>
    public static int coinTriggerDis = 1;

    /// <summary>
    /// 英雄出生点
    /// </summary>
    public static Vector3 defaultBirthPos = new Vector3(0, 0.2f, 0);
    /// <summary>
    /// 英雄出生车道
    /// </summary>
    public static HeroController.Lane defaultLane = HeroController.Lane.Middle;
    
    /// <summary>
    /// Moves together with curLevelID, except that SetHardLevel changes only this one.
    /// </summary>
    public static int hardLevel = 1;

    /// <summary>
    /// 积分距离倍率
    /// </summary>
    public static float disScoreRate = 0.4F;
    /// <summary>
    /// 星星奖励积分倍率
    /// </summary>
    public static float starScoreRate = 1.15f;
    /// <summary>
    /// 杀怪倍率
    /// </summary>
    public static float monsterScoreRate = 1.05f;
    /// <summary>
    /// BOSS倍率
    /// </summary>
    public static float bossScoreRate = 1.15f;

    /// <summary>
    /// Changes only the controller and mode; the multipliers stay as they were.
    /// </summary>
    public static void SetClassicController()
    {
        curController = ClassicController.Instance;
        gameType = GameType.CLASSIC;
    }

    public static void SetPVPController()
    {
        curController = PVPController.Instance;
        gameType = GameType.PVP;
        SetLowRate();
    }

    public static void SetPassController()
    {
        curController = PassController.Instance;
        gameType = GameType.PASS;
        SetLowRate();
    }
    public static void SetRushController()
    {
        curController = RushController.Instance;
        gameType = GameType.RUSH;
        SetLowRate();
    }

    public static void SetHardController()
    {
        // Hard mode reuses the PassController instance, told apart only by GameType.HARD and the
        // high rates.
        curController = PassController.Instance;
        gameType = GameType.HARD;
        SetHighRate();
    }

    public static void SetGuideController()
    {
        curController = GuideController.Instance;
        gameType = GameType.PASS;
        SetLowRate();
    }

    //设置低倍率上下文，默认使用疯狂模式的分数
    private static void SetLowRate()
    {
        disScoreRate = 0.4f;
        starScoreRate = 1.15f;
        monsterScoreRate = 1.05f;
        bossScoreRate = 1.15f;
    }
    //设置高倍率上下文， 仅仅用在地狱模式
    private static void SetHighRate()
    {
        disScoreRate = 0.5f;
        starScoreRate = 1.5f;
        monsterScoreRate = 1.3f;
        bossScoreRate = 1.3f;
    }

    /// <summary>
    /// 设置当前关卡编号
    /// </summary>
    public static void SetCurLevelID(int id)
    {
        // Sets both counters to the same value.
        curLevelID = id;
        hardLevel = id;
    }

    public static void SetInGame(bool value)
    {
        InGame = value;
    }

    public static void SetCoinTriggerDis()
    {
        coinTriggerDis = 7;
    }

    public static void ResetCoinTriggerDis()
    {
        coinTriggerDis = 1;
    }

    /// <summary>
    /// ClassicController calls this at every 1080-unit boundary, so a third section runs at level
    /// 3.
    /// </summary>
    public static void LevelHardUP()
    {
        curLevelID++;
        hardLevel++;
    }

    /// <summary>
    /// Called by ClassicController.ReadyGo, so each start or restart begins at level 1.
    /// </summary>
    public static void LevelHardReset()
    {
        curLevelID = 1;
        hardLevel = 1;
    }

    public static void SetHardLevel(int id)
    {
        hardLevel = id;
    }
}
