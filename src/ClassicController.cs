/*
 * Endless-mode controller. GameBuild starts ClassicGenerator and the analytics timer, and ReadyGo
 * sets the game lens, resets difficulty and runs the relay view before ShowGo. GameUpdate adds one
 * ScoreAdd per newly reached whole unit, shows progress through the current section, and raises
 * difficulty and hero speed at each section boundary. GameDie asks for a revive when
 * TeamRelay.HeroRelay returns false. End applies the coin bonus, pays out and records history.
 */
using System;
using UnityEngine;

/// <summary>
/// 无尽模式代码
/// </summary>
public class ClassicController : GameController
{
    private static ClassicController instance;
    public static ClassicController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClassicController();
            }
            return instance;
        }
    }

  

    private int heroPosZ = 0;
    /// <summary>
    /// Section length in z. It matches the generator: five stretches of 21 ten-unit tiles plus 3
    /// closing tiles make 108 tiles, or 1080 units.
    /// </summary>
    private int mapLength = 1080;

    /// <summary>
    /// 逻辑构建
    /// </summary>
    public override void GameBuild()
    {
        isEnd = false;
        ClassicGenerator.Instance.Build();
        TeamRelay.SetDefaultTeam();
        //友盟事件统计
        /* 无尽模式 */
        Umeng.Analytics.Event("endless_mode");
        Umeng.Analytics.EventBegin("endless_mode_time");
    }

    public override void ReadyGo()
    {
        GameCamera.Instance.SetGameLens();
        GameAttribute.LevelHardReset();
        TeamRelay.Reset();
        ViewTeamRelay.Open(ReadyGoRun);
    }

    private void ReadyGoRun()
    {
        TeamRelay.HeroRelay();
        ShowGo();
    }

    public override void GameReStart()
    {
        isEnd = false;
        base.GameReStart();
        ClassicGenerator.Instance.ReStart();
    }

    public override void GameQuit()
    {
        ClassicGenerator.Instance.Stop();
        base.GameQuit();
        ViewHome.Open();
        ViewGame.Close();
        Environment.Instance.SwichToMenu();
        //友盟事件统计
        /* 无尽模式 */
        Umeng.Analytics.EventEnd("endless_mode_time");
    }

    public override bool GameDie()
    {
        bool relay = TeamRelay.HeroRelay();
        if (!relay)
        {
            // Distance to the next section end, with heroPosZ pushed on by 10: at 500 this gives
            // 1080 - 510 = 570.
            int seg = mapLength - ((heroPosZ+10) % mapLength);
            string msg = "还差" + seg + "米即可获取阶段奖励\n是否复活？";
            ViewGame.ShowReviveDialog(msg);
            return true;
        }
        return false;
    }

    public override void ChangeSection()
    {
    }

    public override int KillCountAdd()
    {
        killCount++;
        // Kill score runs 100 * monsterScoreRate through ScoreAdd, which multiplies by level and
        // score rates. It then adds the flat monsterScoreExtra and returns both parts.
        return ScoreAdd(100 * GameAttribute.monsterScoreRate) + MonsterScoreExtra(monsterScoreExtra);
    }

    public override void GameUpdate(float posZ)
    {
        if (isEnd) return;
        heroPosZ = (int)posZ;
        // Each new furthest whole position scores, however many a frame passes, so standing still
        // or moving back earns nothing.
        while (heroPosZ > prePosZ)
        {
            prePosZ++;
            ScoreAdd(1);
            // Fraction through the current section: at posZ 1620 the bar shows 540/1080 = 0.5.
            ViewGame.UpdateRunBar((posZ % mapLength) / mapLength);
            // At multiples of 1080 the level rises, which also raises every later ScoreAdd through
            // CurLevelID.
            if (prePosZ % mapLength == 0)
            {
                GameAttribute.LevelHardUP();
                HeroAgent.SpeedAdd();
            }
        }
    }

    public override void End()
    {
        isEnd = true;
        HeroAgent.SetEnable(false);
        // Bonus is applied to the run's coins and truncated: 200 coins at rate 0.25 pay 250.
        coin = (int)(coin * (1 + coinplusRate));
        Player.ModifyCoin(coin);
        Player.ModifyDiamond(diamond);
        // Completed sections come from integer division: heroPosZ 2500 records 2.
        bool newRecord = DataClassic.UpdateHistoryValue((int)score, killCount, heroPosZ / mapLength);
        ViewResultClassic.Open((int)score, coin, diamond, HeroAgent.PlusScoreRate, newRecord);
        DataTask.PlayClassicScore(DataClassic.TotalScore);
        DataTask.PlayClassic();
    }

}
