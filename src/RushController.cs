/*
 * Runs the smash levels, where stars come from kill counts rather than from reaching goals of
 * score. PassGenerator builds the level as in other modes, and each new metre adds distance score.
 * Each kill is compared with the three thresholds in curLevel.goal. Passing mapLength ends the run
 * in Victory with one to three stars, or in End if no threshold was met. Level 5 also pauses the
 * hero twice to show guide messages.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class RushController : GameController
{
    static RushController instance;

    Level curLevel;
    int mapLength;

    int star;
    int heroPosZ;
    bool reachOneStar;
    bool reachTwoStar;
    bool reachThreeStar;

    DataLevel dataLevel;

    bool guideEnable;
    bool inGuide;
    int curKeyIndex;
    /// <summary>
    /// Z positions of the guide stops; msgs holds one message for each stop, in the same order.
    /// </summary>
    int[] keyPosZ = new int[] { 50, 100 };
    string[] msgs = new string[] { "看到前面的糖豆怪了吗？\n撞碎他们吧！", "干得漂亮！\n撞击越多！获得星数越高！\n撞碎他们吧！" };

    System.Collections.Generic.Queue<String> rewardQueue = new System.Collections.Generic.Queue<string>();

    public static RushController Instance
    {
        get { if (instance == null) { instance = new RushController(); } return instance; }
    }

    public override void GameBuild()
    {

        dataLevel = DataLevel.Current;


        Umeng.Analytics.Event("level_mode");
        Umeng.GA.StartLevel("level" + GameAttribute.CurLevelID);

        levelID = GameAttribute.CurLevelID;

        curLevel = dataLevel.GetLevel(levelID);
        string backChapter = PassGenerator.Instance.Build(curLevel);

        string[] temp = backChapter.Split('&');
        mapLength = int.Parse(temp[0]) * 10;

        reachOneStar = reachTwoStar = reachThreeStar = isEnd = false;
        inGuide = false;
        curKeyIndex = 0;

        //增加终点
        GameObject endOBJ = ObjectPool.GetSpeObj("env_190");
        endOBJ.transform.position = new Vector3(0, 0, mapLength);

        // Only level 5 shows the guide.
        guideEnable = levelID == 5 ? true : false;
    }



    public override void ReadyGo()
    {
        GameCamera.Instance.SetGameLens();


        ViewLevelTask.Open(true, ReadyGoRun);
    }

    void ReadyGoRun()
    {
        HeroAgent.ReadyGo();
        ShowGo();
        // A power-up with id 400 is applied at the start of every run.
        HeroAgent.UsePowerUp(400, true);


    }

    public override void GameReStart()
    {
        reachOneStar = reachTwoStar = reachThreeStar = isEnd = false;

        // Guide progress resets, so a restarted level 5 shows both stops again.
        inGuide = false;
        curKeyIndex = 0;
        base.GameReStart();
        PassGenerator.Instance.ReStart();
    }

    public override void GameQuit()
    {
        PassGenerator.Instance.Stop();

        base.GameQuit();
        ViewGame.Close();

        ViewMap.Open();
        Environment.Instance.SkyHide();
    }

    public override bool GameDie()
    {

        string msg = "好可惜!已经撞击" + killCount + "个怪物了！\n是否复活？";
        ViewGame.ShowReviveDialog(msg);
        return true;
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

            if (posZ > mapLength)
            {
                // Star counts the thresholds reached, e.g. goals {5,10,20} with 12 kills give 2
                // stars; Victory reads this field.
                star = 0;
                if (reachOneStar)
                {
                    star++;
                }
                if (reachTwoStar)
                {
                    star++;
                }
                if (reachThreeStar)
                {
                    star++;
                }


                // Finishing without reaching any threshold counts as a failure.
                if (star == 0)
                {
                    End();
                }
                else
                {
                    Victory();
                }
            }

            ScoreAdd(GameAttribute.disScoreRate);
        }
        
        // Runs every frame, outside the new-metre check, so a tap is caught while the hero stands
        // still.
        if (guideEnable)
        {
            GuideUpdate(posZ);
        }
    }

    void GuideUpdate(float posZ)
    {
        // A tap during a stop restores default speed and closes the guide.
        if (Input.GetMouseButtonDown(0) && inGuide)
        {
            inGuide = false;
            HeroAgent.SpeedDefault();
            ViewGuide.Close();
        }

        if (curKeyIndex > (keyPosZ.Length-1))
        {
            return;
        }

        // Each stop fires once because curKeyIndex moves on; passing 50 stops the hero and shows
        // the first message.
        if (posZ > keyPosZ[curKeyIndex])
        {
            HeroAgent.SetSpeed(0);
            inGuide = true;
            ViewGuide.SimpleMsgShow(msgs[curKeyIndex]);
            Debug.Log("pause:" + curKeyIndex);
            curKeyIndex++;
        }
    }

    public override int KillCountAdd()
    {
        killCount++;

        // The three flags are checked independently and stay set until a restart.
        if (killCount >= curLevel.goal[0])
        {
            reachOneStar = true;
        }
        if (killCount >= curLevel.goal[1])
        {
            reachTwoStar = true;
        }
        if (killCount >= curLevel.goal[2])
        {
            reachThreeStar = true;
        }

        ViewGame.UpdateGoalRushKill(killCount, curLevel.goal);


        // Kills add only the base monster score, without the extra added in the other modes.
        return ScoreAdd(100 * GameAttribute.monsterScoreRate);
    }

    public override void Victory()
    {
        HeroAgent.ForceDown();
        isEnd = true;
        if (star > curLevel.star)
        {
            dataLevel.UpdateLevelStar(curLevel.id, star);
            ViewMap.UpdateStar(curLevel.id, star);
        }


        coin = (int)(coin * (1f + coinplusRate));
        score = score * (1f + endScoreRate);

        Player.ModifyCoin(coin);

        // The kill count fills all three goal slots, since every star depends on kills.
        int[] reachGoal = new int[] { killCount, killCount, killCount };

        //关卡达成统计
        ViewResult.OpenVictory(star, (int)score, coin, reachGoal, curLevel, HeroAgent.PlusScoreRate);

        CoroutineRunner.StartCoroutineRunner(PopReward());

        DataTask.LevelPass();

        Debug.Log("levelID:" + levelID + "  TargetLevID:" + dataLevel.TargetLevID);
        //if can forward
        if (levelID == dataLevel.TargetLevID)
        {
            bool reach = dataLevel.LevelForward();
            if (reach)
            {
                ViewMap.SetCanForward();
            }
        }

        Umeng.GA.FinishLevel("level" + levelID);
    }

    IEnumerator PopReward()
    {
        yield return new WaitForSeconds(2f);
        rewardQueue.Clear();
        // The first-star reward is always queued, since Victory runs only with at least one star.
        rewardQueue.Enqueue("一星奖励&" + curLevel.reward[0]);
        if (reachTwoStar)
        {
            rewardQueue.Enqueue("二星奖励&" + curLevel.reward[1]);
        }
        if (reachThreeStar)
        {
            rewardQueue.Enqueue("三星奖励&" + curLevel.reward[2]);
        }

        CheckReward();
    }

    void CheckReward()
    {
        if (rewardQueue.Count > 0)
        {
            string[] temp = rewardQueue.Dequeue().Split('&');
            int coin = int.Parse(temp[1]);
            // Each close calls CheckReward again, so queued rewards show one after another and
            // coins are credited as each one appears.
            ViewAward.Open(temp[0], coin, CheckReward);
            Player.ModifyCoin(coin);
        }
        else
        {
            // After the last reward, the red-paper view opens with the star count.
            ViewRedPaper.OpenGamePass(star);
        }
    }

    public override void End()
    {
        isEnd = true;
        HeroAgent.SetEnable(false);
        // Failure still pays out the collected coins with the bonus rate.
        coin = (int)(coin * (1f + coinplusRate));
        Player.ModifyCoin(coin);

        ViewResult.OpenFail((int)score, coin, HeroAgent.PlusScoreRate);
        ViewRedPaper.OpenGameFail();
        Umeng.GA.FailLevel("level" + levelID);
    }
}
