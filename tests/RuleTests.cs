// Rules the jobs rest on, in the game's own code, run in this process on a fresh save (the data
// modules keep static state, so they are set up once and the tests run one after another).
using System;
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// xunit builds this once for the collection: UNITY_SAVE_DIR points at a new folder before the data
/// modules Init, so they read and write a save apart from the player's.
/// </summary>
public class GameState
{
    public GameState()
    {
        System.Environment.SetEnvironmentVariable("UNITY_SAVE_DIR", GameProcess.NewSave());
        DataPowerUp.Init();
        DataMayDay.Init();
        DataHero.Init();
        DataTask.Init();
        DataSign.Init();
    }
}

[CollectionDefinition("game state")]
public class GameStateCollection : ICollectionFixture<GameState> { }

/// <summary>
/// Tests in one collection run one after another, so the static data modules see one test's calls
/// at a time, though what a test leaves behind stays for the next.
/// </summary>
[Collection("game state")]
public class RuleTests
{
    [Fact]
    public void DailyTasksWaitToBeClaimedOnceAndTheirScoreOpensTheChests()
    {
        // The coins before any reward, so the three claimed rewards can be checked as a sum.
        int coin = Player.Coin;
        DataTask.KillMonster(29);
        Assert.Equal(Task.TaskStatus.UNFINISH, DataTask.GetDailyTask(2).curStatus);
        DataTask.KillMonster(5);
        Assert.Equal(Task.TaskStatus.ACCEPTED, DataTask.GetDailyTask(2).curStatus);
        // 34 kills were counted, yet progress stays at the task's 30.
        Assert.Equal(30, DataTask.GetDailyTask(2).curProgress);
        DataTask.ReceiveDailyTaskReward(2);
        DataTask.KillMonster(100);
        // Kills after the claim leave task 2 claimed.
        Assert.Equal(Task.TaskStatus.COMPLETED, DataTask.GetDailyTask(2).curStatus);
        Assert.Equal(Task.TaskStatus.UNFINISH, DataTask.GetDailyTask(8).curStatus);

        DataTask.LevelPass();
        DataTask.LevelPass();
        DataTask.ReceiveDailyTaskReward(0);
        // Task 8 stayed closed until the claimed tasks 2 and 0 raised the daily score to 30.
        Assert.Equal(30, DataTask.DailyTaskScore);
        Assert.Equal(Task.TaskStatus.ACCEPTED, DataTask.GetDailyTask(8).curStatus);
        DataTask.ReceiveDailyTaskReward(8);
        // The three claimed daily tasks add 3300 coins between them.
        Assert.Equal(coin + 800 + 500 + 2000, Player.Coin);

        DataTask.KillBoss(10);
        // Ten boss kills finish achievement 2, which waits until ReceiveAchvReward claims it.
        Assert.Equal(Task.TaskStatus.WAITRECEIVE, DataTask.AchvDic[2].curStatus);
        DataTask.ReceiveAchvReward(2);
        Assert.Equal(Task.TaskStatus.COMPLETED, DataTask.AchvDic[2].curStatus);

        // The daily reset clears the score, statuses and progress of daily tasks, while the
        // claimed achievement stays claimed.
        DataTask.DailyReset();
        Assert.Equal(0, DataTask.DailyTaskScore);
        Assert.Equal(Task.TaskStatus.UNFINISH, DataTask.GetDailyTask(8).curStatus);
        Assert.Equal(0, DataTask.GetDailyTask(7).curProgress);
        Assert.Equal(Task.TaskStatus.COMPLETED, DataTask.AchvDic[2].curStatus);
    }

    [Fact]
    public void SignInGrantsOnceADayAndTheWeekStartsAgainAfterTheSeventhDay()
    {
        for (int day = 1; day <= 7; day++)
        {
            Assert.True(DataSign.CheckSignAvaible());
            // Signing twice on one day must raise CurDays by one.
            DataSign.Sign();
            DataSign.Sign();
            Assert.Equal(day, DataSign.CurDays);
            DataSign.DailyReset();
        }
        // The reset after the seventh day starts the week again at 0.
        Assert.Equal(0, DataSign.CurDays);
        Assert.True(DataSign.CheckSignAvaible());
    }

    [Fact]
    public void MiniJsonReadsWhatItWritesAndRefusesBrokenText()
    {
        Hashtable table = new Hashtable();
        table["name"] = "勇者\"1\"";
        // An int key and a list holding an int, a double, a bool and null test that keys become
        // text and values keep their kinds.
        table[3] = new ArrayList { 1, 2.5, true, null };
        string json = MiniJSON.jsonEncode(table);
        // Non-ASCII characters are written as escapes, so the raw character must not appear.
        Assert.DoesNotContain("勇", json);
        Hashtable back = (Hashtable)MiniJSON.jsonDecode(json);
        Assert.Equal("勇者\"1\"", back["name"]);
        ArrayList list = (ArrayList)back["3"];
        // The int is compared as text, which leaves out which number type the decoder returns.
        Assert.Equal("1", list[0].ToString());
        Assert.Equal(2.5, list[1]);
        Assert.Equal(true, list[2]);
        Assert.Null(list[3]);
        // An unclosed object and a trailing comma must both decode to null.
        Assert.Null(MiniJSON.jsonDecode("{\"a\":1"));
        Assert.Null(MiniJSON.jsonDecode("[1,]"));
    }

    [Fact]
    public void ObjectPoolReusesWhatWasRecoveredUnderItsKey()
    {
        ObjectPool.Init();
        GameObject first = ObjectPool.GetEnvObj("floor_100");
        GameObject second = ObjectPool.GetEnvObj("floor_100");
        // While the first object is still out, a second get must build another.
        Assert.NotSame(first, second);
        Assert.Equal("floor_100", first.name);
        // Recovering deactivates every object handed out, and the next get reuses one of them.
        ObjectPool.RecoveryAll();
        Assert.False(first.activeSelf);
        GameObject again = ObjectPool.GetEnvObj("floor_100");
        Assert.True(again == first || again == second);
        Assert.True(again.activeSelf);
    }

    [Fact]
    public void ButtonEffectCirclesAButtonItWasAddedToWithTheDefaultSquare()
    {
        GameObject button = new GameObject("button");
        ButtonEffect.Add(button).Play(ButtonEffect.EffectType.Circle);
        // One 0.1 second step of the engine lets the effect build its parts before they are
        // checked.
        Engine.Run(0.1f);
        Assert.True(button.transform.Find("rotateCenter/ButtonEffectParticle").gameObject.activeSelf);
    }

    [Fact]
    public void LevelTaskGiftPackPaidBeforeARunLetsTheRunGoOn()
    {
        ViewRoot.Init();
        DataLevel.InitData();
        DataLevel.SetCurrentData(DataLevelNormal.Instance);
        GameAttribute.SetCurLevelID(1);
        DataShop.Init();
        // The game sends its billing calls through this AndroidInterface component.
        new GameObject("Native").AddComponent<AndroidInterface>();
        bool goesOn = false;
        // The callback passed to Open records whether the run may go on.
        ViewLevelTask.Open(true, () => goesOn = true);
        ViewRoot.GetTransformByPath("ViewLevelTask/content/buy").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // The billing stand-in answers unpaid; here the phone answers paid.
        AndroidInterface.Instance.BuyCallback("{\"pid\":\"DDXZ.And.V1.GiftPack3\",\"state\":0}");
        // timeScale is read and set back to 1 before the asserts, so a failing assert can't leave
        // game time stopped for the tests after it in the shared collection.
        float scale = Time.timeScale;
        Time.timeScale = 1;
        Assert.Equal(1, scale);
        Assert.True(goesOn);
    }

    [Fact]
    public void TestSceneLoadsTheGameSceneAfterOneSecond()
    {
        bool loaded = false;
        UnityEngine.SceneManagement.SceneManager.RegisterScene("Game", () => loaded = true);
        new GameObject("Test").AddComponent<Test>();
        // 0.9 seconds is not yet enough; the next 0.2 takes the total to 1.1, past one second.
        Engine.Run(0.9f);
        Assert.False(loaded);
        Engine.Run(0.2f);
        Assert.True(loaded);
    }

    [Fact]
    public void MatchSdkUserInfoComesUnpaddedAndACommittedResultCountsAsFinished()
    {
        GameObject go = new GameObject("TallaRen");
        go.AddComponent<TallaRenUnityScript>();
        // One engine step lets the component start before the engine instance is used.
        Engine.Run(0.1f);
        // The listener is made by DispatchProxy, so every callback lands in Heard.Invoke and its
        // arguments are kept.
        TallaRen.ITallaRenEngineListener heard = System.Reflection.DispatchProxy.Create<TallaRen.ITallaRenEngineListener, Heard>();
        TallaRen.TallaRenEngine.getInstance().addTallaRenEngineListener(heard);
        TallaRenUnityScript.getInstance().EnterLobby();
        Engine.Run(1);
        TallaRenUnityScript.getInstance().overGame(1, 0, 0, 500);
        Engine.Run(0.2f);
        // The listener, lobby and object are taken down before the asserts, so a failing assert
        // leaves nothing running for later tests.
        TallaRen.TallaRenEngine.getInstance().removeTallaRenEngineListener(heard);
        TallaRenUnityScript.getInstance().exitLobby();
        UnityEngine.Object.Destroy(go);
        // The second argument of onGetUserInfo is the user; its fields must come back without
        // padding.
        TallaRen.TallaRenUser user = (TallaRen.TallaRenUser)Heard.Calls["onGetUserInfo"][1];
        Assert.Equal(("local-token", "Player", "avatar0", "0"), (user.token, user.userName, user.avatar, user.other));
        // A result committed by overGame must come back with status 2 in onGameOver's first score.
        Assert.Equal(2, ((TallaRen.TallaRenScore[])Heard.Calls["onGameOver"][0])[0].status);
    }
}

/// <summary>A match listener that keeps the last arguments of each callback.</summary>
public class Heard : System.Reflection.DispatchProxy
{
    /// <summary>
    /// Static and keyed by method name only, so every Heard proxy writes here and a later call of a
    /// callback replaces the arguments of the earlier one.
    /// </summary>
    public static readonly System.Collections.Generic.Dictionary<string, object[]> Calls = new System.Collections.Generic.Dictionary<string, object[]>();

    protected override object Invoke(System.Reflection.MethodInfo method, object[] args)
    {
        Calls[method.Name] = args;
        return null;
    }
}
