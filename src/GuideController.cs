/*
 * Runs the tutorial level (level 0), started by the guide from ViewReady. It is built and scored
 * like a pass level. At each lesson point, before the obstacle it teaches, the hero stops and
 * ViewGuide shows the move to make: a swipe left or right, a jump, a roll, a tap to shoot; the run
 * goes on once the hero has made it.
 * The tutorial cannot be lost: a hero that runs out of health stands up again. Passing the end of
 * the level is a victory with the level's coins.
 */
using UnityEngine;

public class GuideController : GameController
{
    static GuideController instance;

    Level curLevel;
    int mapLength;
    int heroPosZ;
    int lesson;
    bool inLesson;
    HeroController.Lane lessonLane;

    /// <summary>
    /// Where each lesson stops the hero, the guide key that ViewGuide.LevelGuide shows, and its
    /// message.
    /// </summary>
    int[] lessonPosZ = new int[] { 45, 85, 128, 157, 175 };
    int[] lessonKey = new int[] { 1, 2, 3, 4, 8 };
    string[] lessonMsg = new string[] { "向左滑动，换到左边的跑道", "向右滑动，回到中间的跑道", "向上滑动，跳过障碍", "向下滑动，从障碍下滚过", "点击屏幕，发射大招" };

    public static GuideController Instance
    {
        get { if (instance == null) { instance = new GuideController(); } return instance; }
    }

    public override void GameBuild()
    {
        levelID = GameAttribute.CurLevelID;
        curLevel = DataLevel.Current.GetLevel(levelID);
        string[] temp = PassGenerator.Instance.Build(curLevel).Split('&');
        mapLength = int.Parse(temp[0]) * 10;
        GameObject endOBJ = ObjectPool.GetSpeObj("env_190");
        endOBJ.transform.position = new Vector3(0, 0, mapLength);
        isEnd = inLesson = false;
        lesson = 0;
    }

    public override void ReadyGo()
    {
        GameCamera.Instance.SetGameLens();
        HeroAgent.ReadyGo();
        ShowGo();
    }

    public override void GameReStart()
    {
        isEnd = inLesson = false;
        if (lesson > 0)
        {
            ViewGuide.ArrowHide();
        }
        lesson = 0;
        base.GameReStart();
        PassGenerator.Instance.ReStart();
    }

    public override void GameQuit()
    {
        PassGenerator.Instance.Stop();
        if (lesson > 0)
        {
            ViewGuide.Close();
        }
        base.GameQuit();
        ViewGame.Close();
        Environment.Instance.SwichToMenu();
        ViewHome.Open();
    }

    public override void GameUpdate(float posZ)
    {
        if (isEnd)
        {
            return;
        }
        LessonUpdate(posZ);

        heroPosZ = (int)posZ;
        if (heroPosZ > prePosZ)
        {
            prePosZ = heroPosZ;
            ViewGame.UpdateRunBar(posZ / mapLength);
            ScoreAdd(GameAttribute.disScoreRate);
            if (posZ > mapLength)
            {
                Victory();
            }
        }
    }

    void LessonUpdate(float posZ)
    {
        if (inLesson)
        {
            if (LessonDone())
            {
                inLesson = false;
                ViewGuide.ArrowHide();
                HeroAgent.SpeedDefault();
            }
            return;
        }
        if (lesson < lessonPosZ.Length && posZ > lessonPosZ[lesson])
        {
            HeroAgent.SetSpeed(0);
            lessonLane = HeroAgent.GetCurController().CurLane;
            ViewGuide.Open();
            ViewGuide.LevelGuide(lessonKey[lesson], lessonMsg[lesson]);
            inLesson = true;
            lesson++;
        }
    }

    bool LessonDone()
    {
        HeroController controller = HeroAgent.GetCurController();
        switch (lessonKey[lesson - 1])
        {
            case 1: return controller.CurLane < lessonLane;
            case 2: return controller.CurLane > lessonLane;
            case 3: return controller.isFly;
            case 4: return controller.isRoll;
            default: return Input.GetMouseButtonUp(0);
        }
    }

    public override bool GameDie()
    {
        HeroAgent.Revive();
        return false;
    }

    public override int KillCountAdd()
    {
        killCount++;
        return ScoreAdd(100 * GameAttribute.monsterScoreRate);
    }

    public override void Victory()
    {
        isEnd = true;
        HeroAgent.ForceDown();
        if (lesson > 0)
        {
            ViewGuide.Close();
        }
        coin = (int)(coin * (1f + coinplusRate)) + curLevel.reward[0];
        Player.ModifyCoin(coin);
        ViewResult.OpenVictory(1, (int)score, coin, new int[] { 1, (int)score, killCount }, curLevel, HeroAgent.PlusScoreRate);
    }
}
