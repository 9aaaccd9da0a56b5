/*
 * Runs the level modes played from the map. It builds a level from its data, counts metres into
 * score, and tracks a score goal and a kill goal read from curLevel.goal. Normal levels end in
 * Victory when the hero passes mapLength. In game mode 1, passing that point instead spawns the
 * boss once, and BossDie brings the Victory. Victory turns the finish plus the two goals into one
 * to three stars, saves a better star count, grants coins and starts a chain of reward pop-ups; on
 * death the run either continues through a team relay or shows a revive dialog, and End handles
 * failure.
 */
using UnityEngine;
using System.Collections;
using System;

public class PassController : GameController
{
    static PassController instance;

    Level curLevel;
    int mapLength;
    int bossID;

    /// <summary>
    /// The level's gameMode; 1 means the run ends on the boss kill rather than at the finish
    /// marker.
    /// </summary>
    int gameMode;

    int star;
    bool reachScoreGoal;
    bool reachKillGoal;
    
    bool bossShow;//GameMode=1 only

    int heroPosZ;

    DataLevel dataLevel;

    /// <summary>
    /// Reward entries in "title&amp;coins" form, shown one at a time by CheckReward.
    /// </summary>
    System.Collections.Generic.Queue<String> rewardQueue = new System.Collections.Generic.Queue<string>();

    public static PassController Instance
    {
        get { if (instance == null) { instance = new PassController(); } return instance; }
    }

    public override void GameBuild()
    {

        dataLevel = DataLevel.Current;

        if (GameAttribute.gameType == GameAttribute.GameType.HARD)
        {
            TeamRelay.SetDefaultTeam();
            // Hard mode registers the hard level as CurLevelID + 10.
            GameAttribute.SetHardLevel(GameAttribute.CurLevelID + 10);
            Umeng.Analytics.Event("level_hard_mode");
            Umeng.GA.StartLevel("jlevel" + GameAttribute.CurLevelID);
        }
        else
        {
            Umeng.Analytics.Event("level_mode");
            Umeng.GA.StartLevel("level" + GameAttribute.CurLevelID);
        }

        levelID = GameAttribute.CurLevelID;
        
        curLevel = dataLevel.GetLevel(levelID);
        gameMode = curLevel.gameMode;

        Debug.Log("gameType:" + GameAttribute.gameType);
        // Build returns "length&bossID"; length counts 10-metre tiles, so 80 gives an 800-metre
        // map.
        string backChapter = PassGenerator.Instance.Build(curLevel);

      
        string[] temp = backChapter.Split('&');
        mapLength = int.Parse(temp[0]) * 10;
        bossID = int.Parse(temp[1]);

        reachScoreGoal = reachKillGoal = isEnd = bossShow = false;

        // In boss mode the finish marker is left out, because the run ends on the boss.
        if (gameMode != 1)
        {
            //增加终点
            GameObject endOBJ = ObjectPool.GetSpeObj("env_190");
            endOBJ.transform.position = new Vector3(0, 0, mapLength);
        }
    }

    public override void ReadyGo()
    {
        GameCamera.Instance.SetGameLens();


        // ReadyGoRun runs only after the level task view calls back.
        ViewLevelTask.Open(true, ReadyGoRun);
    }

    void ReadyGoRun()
    {
        if (GameAttribute.gameType == GameAttribute.GameType.HARD)
        {
            TeamRelay.Reset();
            // GoRun is the callback once the team relay view closes.
            ViewTeamRelay.Open(GoRun);
        }
        else
        {
            HeroAgent.ReadyGo();
            ShowGo();
        }
    }

    void GoRun()
    {
        TeamRelay.HeroRelay();

        ShowGo();
    }



    public override void GameReStart()
    {
        // Flags are reset before the generator restarts, so the new run starts with no goal
        // reached.
        reachScoreGoal = reachKillGoal = isEnd = bossShow = false;
        base.GameReStart();
        PassGenerator.Instance.ReStart();
    }

    public override void GameQuit()
    {
        PassGenerator.Instance.Stop();

        base.GameQuit();
        ViewGame.Close();
        // Levels below 4 return to the home menu; later ones return to the map.
        if (levelID < 4)
        {
            Environment.Instance.SwichToMenu();
            ViewHome.Open();
        }
        else
        {
            ViewMap.Open();
            Environment.Instance.SkyHide();
        }
    }

    public override void GameUpdate(float posZ)
    {
        if (isEnd)
        {
            return;
        }

        heroPosZ = (int)posZ;
        if (heroPosZ > prePosZ)
        {
            
            prePosZ = heroPosZ;
            ViewGame.UpdateRunBar(posZ / mapLength);

            //result
            if (posZ > mapLength)
            {
                // The bossShow flag makes the boss spawn only once, even though this branch is
                // reached on every later metre.
                if (gameMode == 1)
                {
                    if (!bossShow)
                    {
                        bossShow = true;
                        ObjectPool.GetSpeObj("monster_" + bossID);
                    }
                }
                else
                {
                    Victory();
                }
                
            }

            // Score stops growing with distance once the boss is out.
            if (!bossShow)
            {
                ScoreAdd(GameAttribute.disScoreRate);
                ViewGame.UpdateGoalScore((int)score + "/" + curLevel.goal[1]);
            }
            // Once the score goal is reached, the check below is skipped for the rest of the run.
            if (reachScoreGoal)
            {
                return;
            }
            if (score >= curLevel.goal[1])//pass.score
            {
                reachScoreGoal = true;

                ViewGame.ReachGoalScore();
            }
        }
    }

    public override int KillCountAdd()
    {
        killCount++;
        ViewGame.UpdateGoalKill(killCount + "/" + curLevel.goal[2]);//pass.killCount
        if ((!reachKillGoal) && killCount >= curLevel.goal[2])
        {
            reachKillGoal = true;
            ViewGame.ReachGoalKill();
        }

        return ScoreAdd(100 * GameAttribute.monsterScoreRate) + MonsterScoreExtra(monsterScoreExtra);
    }

    public override void BossDie()
    {
        bossKillCount++;
        // A boss kill can push the score over the goal, so the goal is checked here too.
        if (score >= curLevel.goal[1])
        {
            reachScoreGoal = true;
            ViewGame.ReachGoalScore();
        }
        if (gameMode == 1)
        {
            
            Victory();
        }
    }

    

    public override void Victory()
    {
        HeroAgent.ForceDown();
        isEnd = true;
        star = 1;//only reach line
        if (reachScoreGoal)
        {
            star++;
        }
        // Finishing with both goals gives 3 stars; finishing with neither gives 1.
        if (reachKillGoal)
        {
            star++;
        }
        // Only a better result than the stored star count is saved and shown on the map.
        if (star > curLevel.star)
        {
            dataLevel.UpdateLevelStar(curLevel.id, star);
            ViewMap.UpdateStar(curLevel.id, star);
        }


        // For example, 200 coins at coinplusRate 0.5 become 300; the score is raised the same way
        // by endScoreRate.
        coin = (int)(coin * (1f + coinplusRate));
        score = score * (1f + endScoreRate);

        Player.ModifyCoin(coin);

        int[] reachGoal = new int[] { 1, (int)score, killCount };

        //关卡达成统计
        ViewResult.OpenVictory(star, (int)score, coin, reachGoal, curLevel, HeroAgent.PlusScoreRate);


        // Reward pop-ups start two seconds later, over the result view.
        CoroutineRunner.StartCoroutineRunner(PopReward());

        DataTask.LevelPass();

        Debug.Log("levelID:" + levelID + "  TargetLevID:" + dataLevel.TargetLevID);
        //if can forward
        if (levelID == dataLevel.TargetLevID)
        {
            // Only clearing the current target level can advance progress; when it does, the map
            // allows moving forward.
            bool reach = dataLevel.LevelForward();
            if (reach)
            {
                ViewMap.SetCanForward();
            }
        }

        if (GameAttribute.gameType == GameAttribute.GameType.HARD)
        {
            Umeng.GA.FinishLevel("jlevel" + levelID);
        }
        else
        {
            Umeng.GA.FinishLevel("level" + levelID);
        }
    }


    public override bool GameDie()
    {
        bool canRelay = false;
        // PASS-type levels never offer a relay; other types ask TeamRelay whether another hero can
        // take over.
        if (GameAttribute.gameType == GameAttribute.GameType.PASS)
        {
            canRelay = false;
        }
        else
        {
            canRelay = TeamRelay.HeroRelay();
        }

        if (!canRelay)
        {
            // Remaining metres shown in the dialog, e.g. 800 - 650 = 150.
            int fitLength = mapLength - heroPosZ;
            string msg = "好可惜!还差" + fitLength + "米达到终点！\n是否复活？";


            ViewGame.ShowReviveDialog(msg);
            // Returning true means the run waits on the revive dialog; false means a relay hero
            // continues the run.
            return true;
        }
        else
        {
            return false;
        }
    }

    IEnumerator PopReward()
    {
        yield return new WaitForSeconds(2f);
        rewardQueue.Clear();
        // The pass reward is always queued; the bonus rewards are queued only for goals reached.
        rewardQueue.Enqueue("过关奖励&" + curLevel.reward[0]);


        if (reachScoreGoal)
        {
            rewardQueue.Enqueue("达成积分奖励&" + curLevel.reward[1]);
        }

        if (reachKillGoal)
        {
            rewardQueue.Enqueue("达成击杀奖励&" + curLevel.reward[2]);
        }

        CheckReward();
    }

    void CheckReward()
    {
        if (rewardQueue.Count > 0)
        {
            string[] temp = rewardQueue.Dequeue().Split('&');
            int coin = int.Parse(temp[1]);
            // Passing CheckReward as the close callback shows the next queued reward after each
            // pop-up, and each amount is credited as it is shown.
            ViewAward.Open(temp[0], coin, CheckReward);
            Player.ModifyCoin(coin);
        }
        else
        {
            if (NetTimeUtil.isMayDay)
            {
                if (GameAttribute.gameType == GameAttribute.GameType.PASS)
                {
                    // Random.Range(0, 2) yields 0 or 1, so PASS-type levels give the badge half
                    // the time, while other types always give it.
                    if (UnityEngine.Random.Range(0, 2) > 0)
                    {
                        DataMayDay.CheckBadgeTask(1);

                        Prop[] props = new Prop[] { new Prop(10014, "徽章", 1) };
                        ViewAward.Open("额外获得", props, null);
                    }
                }
                else
                {
                    DataMayDay.CheckBadgeTask(1);

                    Prop[] props = new Prop[] { new Prop(10014, "徽章", 1) };
                    ViewAward.Open("额外获得", props, null);
                }
            }
        }

    }

    public override void End()
    {
        isEnd = true;
        HeroAgent.SetEnable(false);
        // Even on failure the collected coins are kept, with the same bonus rate.
        coin = (int)(coin * (1f + coinplusRate));
        Player.ModifyCoin(coin);



        ViewResult.OpenFail((int)score, coin, HeroAgent.PlusScoreRate);
        ViewRedPaper.OpenGameFail();

        if (GameAttribute.gameType == GameAttribute.GameType.HARD)
        {
            Umeng.GA.FailLevel("jlevel" + levelID);
        }
        else
        {
            Umeng.GA.FailLevel("level" + levelID);
        }
    }

}
