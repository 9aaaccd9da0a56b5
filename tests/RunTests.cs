// Runs in every mode, played through run/ as a player would (jobs 14, 15, 16, 18, 19).
using System.Text.RegularExpressions;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Home screen settle time that opens most scripts; the tutorial and sign-in scripts spell out
    /// their own opening wait instead.
    /// </summary>
    const string Home = "wait 5\n";
    /// <summary>
    /// Enters the level map from the home screen and waits 2 s, so the map points exist before
    /// Start clicks one.
    /// </summary>
    const string Map = "click ViewHome/bottom/btn_enter_pass\nwait 2\n";

    /// <summary>
    /// Builds the script from a chosen map point to a running level: it opens the ready view,
    /// presses start, waits 3 s and dismisses the level task screen by clicking its background. The
    /// point is a path below ViewMap/scroll/viewPort, such as contentNormal/point/point_1 or
    /// contentHard/point/point_1.
    /// </summary>
    static string Start(string point)
    {
        return "click ViewMap/scroll/viewPort/" + point + "\nwait 1\nclick ViewReady/right/btn_start\nwait 3\nclick ViewLevelTask/bg\n";
    }

    [Fact]
    public void PassLevelIsWonWithStarsAndRewardsAndOpensTheNextLevel()
    {
        string save = GameProcess.Veteran(1);
        // On a phone set to French, whose decimal mark is a comma: the level's "0.5" heights still read.
        string output = GameProcess.Play(Home + Map + Start("contentNormal/point/point_1") + "wait 30\ntree ViewResult\nwait 3\ntree ViewAward", save, null, "LC_ALL=fr_FR.UTF-8");
        Assert.Contains("闯关成功", output);
        Assert.Contains("过关奖励", output);
        Assert.Contains("[umeng] start level level1", output);
        Assert.Contains("[umeng] finish level level1", output);
        // The saved target level moves from 1 to 2, so winning level 1 opened the next level.
        Assert.Equal("2", GameProcess.Saved(save, "targetLevID"));
        // The second '&'-separated field of localDataLev must also read 2, the same next level.
        Assert.Equal("2", GameProcess.Saved(save, "localDataLev").Split('&')[1]);
        // The coin total must end above 1000 for the rewards to count.
        Assert.True(int.Parse(GameProcess.Saved(save, "coin")) > 1000);
    }

    [Fact]
    public void ReadyItemsAndTheRolledScoreBonusChangeTheRun()
    {
        // Each call plays level 1 from a save of its own under UNITY_SEED=7, so the runs differ
        // only by the ready buttons clicked in between.
        string Run(string save, string ready)
        {
            string output = GameProcess.Play(Home + Map + "click ViewMap/scroll/viewPort/contentNormal/point/point_1\nwait 1\n" + ready
                + "click ViewReady/right/btn_start\nwait 3\nclick ViewLevelTask/bg\nwait 30\ntree ViewResult/content\ntree Hero_0(Clone)", save, null, "UNITY_SEED=7");
            // Cuts the output at the result's coins line, so the later Number lookups find the
            // result and hero values and skip earlier text. The output must contain that line.
            return output.Substring(output.IndexOf("\n  coins"));
        }
        // Each run gets a fresh veteran save with 50000 coins, so nothing bought or spent in one
        // run carries into the next.
        string plain = Run(GameProcess.Veteran(12, "coin=50000"), "");
        string bonus = Run(GameProcess.Veteran(12, "coin=50000"), "click ViewReady/top/btn_random\n");
        string save = GameProcess.Veteran(12, "coin=50000");
        string items = Run(save, "click ViewReady/top/btn_rush\nclick ViewReady/top/btn_doubleCoin\n");
        // Under the same seed, the random bonus from btn_random must raise the score above the
        // plain run.
        Assert.True(PlayerSave.Number(bonus, "score") > PlayerSave.Number(plain, "score"));
        Assert.True(PlayerSave.Number(items, "score") > PlayerSave.Number(plain, "score"));
        // With btn_doubleCoin the result's value is exactly twice the plain run's. For example, a
        // plain value of 120 must read 240.
        Assert.Equal(2 * PlayerSave.Number(plain, "value"), PlayerSave.Number(items, "value"));
        // Both item stocks in the saved power-ups read 0&0 after the run.
        Assert.Contains("\"202\":\"0&0\"", GameProcess.Saved(save, "localDataPowerUp"));
        Assert.Contains("\"303\":\"0&0\"", GameProcess.Saved(save, "localDataPowerUp"));
        Assert.Contains("Hero_0(Clone)", items);
        Assert.DoesNotContain("PowerUp_202", items);   // the double score effect goes when it ends
    }

    [Fact]
    public void BossLevelEndsInVictoryWhenTheBossDies()
    {
        // With the MP rate upgraded the MP is full when the boss comes; the tap's skill shot does 1.5 times the auto-shot's 41.
        string output = GameProcess.Play(Home + Map + Start("contentNormal/point/point_3") + "wait 17.5\ntap\nwait 0.3\ntree ViewWidget\nwait 27\ntree ViewResult/content/score",
            GameProcess.Veteran(20, "localDataPowerUp={\"102\":\"10&0\"}"), null, "UNITY_SEED=3");
        // 41 × 1.5 = 61.5, which the damage label shows as "-61".
        Assert.Contains("redNum(Clone) \"-61\"", output);
        Assert.Contains("levelID:3", output);
        string score = output.Substring(output.IndexOf("score \"") + 7);
        // The score text starts 7 characters after `score "` and ends at the next quote. It must
        // exceed 3000 × 1.15 × 3 = 10350.
        Assert.True(int.Parse(score.Substring(0, score.IndexOf('"'))) > 3000 * 1.15 * 3);
    }

    [Fact]
    public void BossLaserLeftMidBurstDoesNotHurtTheHeroWhenTheBossComesAgain()
    {
        // Seed 1: the boss's lasers are on the hero's lane 19 s in; the run is left then and played again.
        string level = Start("contentNormal/point/point_9");
        string output = GameProcess.Play(Home + Map + level + "wait 19.05\ntree monster_301/lazers\nclick ViewGame/top_left/btn_pause\n"
            + "click ViewGame/dialogs/pause_dialog/btn_quit\nwait 2\n" + level + "wait 16.5\ntree monster_301\ntree ViewWidget/container",
            GameProcess.Veteran(20, "localDataPowerUp={\"100\":\"10&0\"}"), null, "UNITY_SEED=1");
        // The command echo "> tree" followed directly by a root named lazers shows that the lasers
        // were live when the run was left.
        Assert.Contains("> tree monster_301/lazers\nlazers", output);
        // The boss exists again in the second play of the same level.
        Assert.Contains("> tree monster_301\nmonster_301", output);
        string hurt = PlayerSave.After(output, "tree ViewWidget/container");
        Assert.StartsWith("container", hurt);
        // No "-50" damage label under the widget container, so the lasers left from the first run
        // did not hit the hero.
        Assert.DoesNotContain("\"-50\"", hurt);
    }

    [Fact]
    public void RushLevelCountsSmashedMonstersForStars()
    {
        // The two taps 5 s apart fall within the 35 s run, before the result's win content is read
        // and the result is quit.
        string output = GameProcess.Play(Home + Map + Start("contentNormal/point/point_5")
            + "wait 5\ntap\nwait 5\ntap\nwait 25\ntree ViewResult/content/content_win\nclick ViewResult/content/btn_quit\nwait 1", GameProcess.Veteran(20));
        // The pause count and the smash count "撞击6个" come from the run's logged output, and
        // levelID:5 confirms which level ran.
        Assert.Contains("pause:1", output);
        Assert.Contains("撞击6个", output);
        Assert.Contains("levelID:5", output);
    }

    [Fact]
    public void HardLevelCostsThreeStaminaAndOffersARevive()
    {
        string save = GameProcess.Veteran(20);
        // Hard mode is chosen with btn_mode before Start picks contentHard. The team relay start
        // then has to be pressed before the 40 s run.
        string output = GameProcess.Play(Home + Map + "click ViewMap/right/btn_mode\nwait 1\n" + Start("contentHard/point/point_1")
            + "wait 0.5\nclick ViewTeamRelay/content/btn_start\nwait 40\ntree ViewGiftbag\nclick ViewGiftbag/content/btn_close\nwait 2\ntree ViewResult/title", save);
        Assert.Contains("jlevel1", output);
        // The failed run shows the revive gift bag with its "好可惜!还差" text. Closing it leads to the
        // result, whose title is title_fail.
        Assert.Contains("好可惜!还差", output);
        Assert.Contains("title_fail", output);
        // Stamina reads 27 afterwards: three taken for one hard run.
        Assert.Equal("27", GameProcess.Saved(save, "phy"));
    }

    [Fact]
    public void ClassicRunRelaysHeroesPaysSectionRewardsAndKeepsTheBestScore()
    {
        // Every hero slot gets the same array. By the HeroData layout read in ShopTests, this is
        // level 25 and HP level 10.
        string hero = "[1,25,10,10,10]";
        // Three equal heroes let the run relay from one to another without weaker heroes ending it
        // early.
        string save = GameProcess.Veteran(10, "HeroData={\"0\":" + hero + ",\"1\":" + hero + ",\"2\":" + hero + "}");
        // hero_3 is clicked first and brings up the gift bag, whose list is dumped and then
        // closed. hero_2 is then placed in the chosen team slot before the 240 s classic run.
        string output = GameProcess.Play(Home + "click ViewHome/bottom/btn_enter_classic\nwait 1\nclick ViewReady/right/btn_start\nwait 3\n"
            + "click ViewTeamRelay/content/curTeam/2\nclick ViewTeamRelay/content/allHero/hero_3\ntree ViewGiftbag/content/GiftbagList\n"
            + "click ViewGiftbag/content/btn_close\nclick ViewTeamRelay/content/allHero/hero_2\n"
            + "tree ViewTeamRelay/content/allHero/hero_2\nclick ViewTeamRelay/content/btn_start\nwait 240\ntree ViewGiftbag\nclick ViewGiftbag/content/btn_close\nwait 2\ntree ViewResultClassic", save, null, "UNITY_SEED=1");
        // The gift bag list opened by hero_3 offers the Role3 pack.
        Assert.Contains("DDXZ.And.V1.Role3", output);
        Assert.Contains("label \"出战中\"", output);
        Assert.Contains("HeroRelay:2", output);
        Assert.Contains("是否复活", output);
        // Section rewards paid some diamonds: no diamond value in the output reads "0".
        Assert.DoesNotContain("value_diamond \"0\"", output);
        // At least one section was passed and saved.
        Assert.True(int.Parse(GameProcess.Saved(save, "historySection")) >= 1);
        // After one run the best score saved equals the total score of that run.
        Assert.Equal(GameProcess.Saved(save, "historyScore"), GameProcess.Saved(save, "totalScore"));
    }

    [Fact]
    public void TutorialLevelTeachesEachMoveAndIsWon()
    {
        string output = GameProcess.Play("wait 5\nclick ViewGuide/bg\nwait 1\nclick ViewGuide/btn_root/btn_option\nwait 1\nclick ViewSetting/btn_close\n"
            + "wait 1\nclick ViewGuide/bg\nwait 1\nclick ViewGuide/bg\nwait 1\nclick ViewGuide/btn_root/btn_enter_pass\nwait 2\n"
            + "click ViewGuide/btn_root/btn_start\nwait 8\ntree ViewGuide/msg\nswipe left\nwait 5\ntree ViewGuide/msg\nswipe right\nwait 5\n"
            + "tree ViewGuide/msg\nswipe up\nwait 5\ntree ViewGuide/msg\nswipe down\nwait 5\ntree ViewGuide/msg\ntap\nwait 10\ntree ViewResult/title");
        // Each lesson is searched from where the previous one was found, so the five prompts must
        // appear in this order. `at > 0` also fails when IndexOf returns -1.
        int at = 0;
        foreach (string lesson in new[] { "向左滑动", "向右滑动", "向上滑动", "向下滑动", "点击屏幕" })
        {
            at = output.IndexOf(lesson, at);
            Assert.True(at > 0, lesson);
        }
        Assert.Contains("title_win", output);
        Assert.DoesNotContain("obj:", output);
    }

    [Fact]
    public void ShipGuideGivesFiveDiamondsForTheFirstShipUpgrade()
    {
        string save = GameProcess.Veteran(5, "localDataGuide=111110");
        string output = GameProcess.Play(Home + Map + "click ViewMap/scroll/viewPort/contentNormal/point/point_5\nwait 2\nclick ViewGuide/bg\nwait 2\n"
            + "click ViewGuide/btn_root/btn_ship\nwait 2\nclick ViewGuide/bg\nwait 2\ntree ViewTitle/top/diamond\nclick ViewGuide/btn_root/item_102\nwait 2\n"
            + "click ViewGuide/bg\nwait 2\ntree ViewSpaceShip/content/scroll/viewPort/grid/item_102", save);
        Assert.Contains("code:64", output);
        Assert.Equal(15, PlayerSave.Number(PlayerSave.After(output, "tree ViewTitle/top/diamond"), "label"));
        Assert.Contains("value \"1/10\"", output);
        Assert.Equal("10", GameProcess.Saved(save, "diamond"));
    }

    [Fact]
    public void PauseContinueRestartAndQuitARun()
    {
        string save = GameProcess.Veteran(8);
        string output = GameProcess.Play(Home + Map + Start("contentNormal/point/point_2")
            + "wait 3\nclick ViewGame/top_left/btn_pause\ntree ViewGame/top_right/score\nwait 2\ntree ViewGame/top_right/score\n"
            + "click ViewGame/dialogs/pause_dialog/btn_continue\nwait 2\nclick ViewGame/top_left/btn_pause\n"
            + "click ViewGame/dialogs/pause_dialog/btn_restart\nwait 1\ntree ViewGame/top_right/score\n"
            + "click ViewGame/top_left/btn_pause\nclick ViewGame/dialogs/pause_dialog/btn_quit\nwait 1\ntree ViewHome/bottom", save);
        // Splitting on the command echo gives scores[1] from the tree taken just after pausing,
        // scores[2] from 2 s later and scores[3] from the tree after the restart.
        string[] scores = System.Text.RegularExpressions.Regex.Split(output, "> tree ViewGame/top_right/score");
        // Each piece is cut at the next ">", the echo of the following command. Equal texts mean
        // the score did not move during the pause.
        Assert.Equal(scores[1].Substring(0, scores[1].IndexOf(">")), scores[2].Substring(0, scores[2].IndexOf(">")));
        // The restarted run starts again from a score of 0.
        Assert.Contains("value \"0\"", scores[3]);
        Assert.Contains("btn_enter_pass", output);
        // 28 stamina against the hard level's 27 for three: the first start and the restart each
        // cost one.
        Assert.Equal("28", GameProcess.Saved(save, "phy"));
    }

    [Fact]
    public void PowerUpsComeFromTheHudAndFromPickups()
    {
        // Power-up 300 starts with a stock of 2 and 203 with 1, the second '&' field. Clicking
        // each in the HUD uses one.
        string save = GameProcess.Veteran(8, "localDataPowerUp={\"300\":\"0&2\",\"203\":\"0&1\"}");
        string output = GameProcess.Play(Home + Map + Start("contentNormal/point/point_2")
            + "wait 3\nclick ViewGame/left/powerUp_300\nclick ViewGame/left/powerUp_203\ntree ViewGame/buttom/powerupParent\ntree ViewGame/left\nwait 30\n"
            + "click ViewResult/content/btn_quit\nwait 1", save);
        Assert.Contains("use blood_vial", output);
        Assert.Contains("[sprite 1203]", output);
        // The 300 stock button now shows 1 left of its 2.
        Assert.Contains("powerUp_300\n    value \"1\"", output);
        // At least one saved power-up entry has reached 0&0, which is where the 203 stock of 1
        // ends after its use.
        Assert.Contains("0&0", GameProcess.Saved(save, "localDataPowerUp"));
        string tasks = GameProcess.Saved(save, "dailyTaskData");
        // The daily task data records progress 2 on task 4 and 1 on task 5 after this run.
        Assert.Contains("4:2:0", tasks);
        Assert.Contains("5:1:0", tasks);
    }

    [Fact]
    public void MapGiftBoxAndDiamondUnlockAndReadyChoices()
    {
        string save = GameProcess.Veteran(4, "coin=5000");
        // The free gift box is bought from the map's gift bag and its award collected. The hero is
        // then switched right and back, and btn_random and btn_rush are clicked on the ready view.
        string output = GameProcess.Play(Home + Map + "click ViewMap/scroll/viewPort/contentNormal/point/point_4\nwait 1\n"
            + "click ViewGiftbag/content/GiftbagList/DDXZ.And.V1.PropFree/btn_buy\nwait 1\ntree ViewAward\nclick ViewAward/content/btn_get\n"
            + "click ViewMap/scroll/viewPort/contentNormal/point/point_2\nwait 1\nclick ViewReady/right/btn_right\ntree ViewReady/top/hero_title\n"
            + "wait 1\nclick ViewReady/left/btn_left\nclick ViewReady/top/btn_random\nclick ViewReady/top/btn_rush\ntree ViewReady", save);
        Assert.Contains("购买成功DDXZ.And.V1.PropFree", output);
        // Taking point_4's gift box leaves targetLevID at 5.
        Assert.Equal("5", GameProcess.Saved(save, "targetLevID"));
        Assert.Contains("name \"朱古丽\"\n  price \"15元\"", output);
        Assert.Contains("增加", output);
        // After the rush click the ready view shows a count of 1 on btn_rush.
        Assert.Contains("btn_rush\n      num \"1\"", output);

        // Level 8 is locked and the save holds 30 diamonds, which pays for the 20-diamond unlock
        // offered in the message box.
        save = GameProcess.Veteran(8, "levlocked=1", "diamond=30");
        output = GameProcess.Play(Home + Map + "click ViewMap/scroll/viewPort/contentNormal/point/point_8\ntree ViewMsg\nclick ViewMsg/content/btn_confirm\nwait 1", save);
        Assert.Contains("20钻石立即解锁", output);
        Assert.Equal("0", GameProcess.Saved(save, "levlocked"));
        // 30 − 20 = 10 diamonds remain after the unlock, and levlocked is cleared to 0.
        Assert.Equal("10", GameProcess.Saved(save, "diamond"));
    }

    [Fact]
    public void PvpAgainstTheMatchSdkRivalEndsWithTheResult()
    {
        // The shadow hero's own keys on the track of UNITY_SEED=5.
        PvpAgainstTheMatchSdkRival("wait 3\n" + Keys("258W 318S 124D 72W 48A 134A 72W 58S 38D 24D 62A 248W 58S 64A 82D 134A 92S 48D 68W 154S 48W 262A 72W 38D 38S 64D "
            + "82A 128S 98W 284A 72W 58S 38D 24D 62A 154D 92W 44A 12A 68D"), "win", true);
        // An empty play makes no key presses, so the run is only the 120 s wait.
        PvpAgainstTheMatchSdkRival("", "loss", false);   // no dodging: the hero crashes early
    }

    /// <summary>Plays a PVP race; the last scores sent and received decide, and the result shows them.</summary>
    static void PvpAgainstTheMatchSdkRival(string play, string shown, bool won)
    {
        string output = GameProcess.Play(Home + "click ViewHome/bottom/btn_enter_pvp\nwait 1\nclick ViewReady/right/btn_start\n" + play
            + "wait 120\ntree ViewPVPResult/content", GameProcess.Veteran(20), null, "UNITY_SEED=5");
        Assert.Contains("label_p2 \"Swift Fox\"", output);
        Assert.Contains("Recv gameover from Rival", output);
        // RightToLeft takes the last match, so mine is the score in the player's last sent
        // message.
        int mine = int.Parse(Regex.Match(output, "sendMsg:\\{[^}]*\"s\":(\\d+)", RegexOptions.RightToLeft).Groups[1].Value);
        // The rival's score is the last message from 20002 whose "t" is 1.
        int rival = int.Parse(Regex.Match(output, "from 20002:\\{\"t\":1,\"s\":(\\d+)", RegexOptions.RightToLeft).Groups[1].Value);
        // A tie counts as not won, so the "win" case needs a strictly higher score.
        Assert.Equal(won, mine > rival);
        // The result tree must show the label, then p1's score equal to mine and p2's equal to the
        // rival's, in that order.
        Assert.Matches("\\s" + shown + "\\s+score\\s+p1\\s+score \"" + mine + "\"\\s+p2\\s+score \"" + rival + "\"", output);
    }

    [Fact]
    public void PvpFallsBackToTheAiWhenNoRivalComesInTime()
    {
        // MATCHSDK_NO_RIVAL=1 keeps any rival from joining. The 9 s wait reads the matching state
        // before the AI takes over.
        string output = GameProcess.Play(Home + "click ViewHome/bottom/btn_enter_pvp\nwait 1\nclick ViewReady/right/btn_start\nwait 9\ntree ViewPVPMatch/content/state\n"
            + "wait 80\ntree ViewPVPResult/content", GameProcess.Veteran(20), null, "MATCHSDK_NO_RIVAL=1");
        Assert.Contains("正在匹配你的对手", output);
        Assert.Contains("nativeExitLobby", output);
        // No game start from the match service may be logged, since the race runs against the AI.
        Assert.DoesNotContain("onGameStart", output);
        Assert.Contains("ai ends up", output);
    }

    [Fact]
    public void PvpRaceThePlayerFinishesAgainstTheAiEndsInTheResult()
    {
        // The shadow hero's own keys on the track of UNITY_SEED=5.
        string race = Keys("233A 82D 68S 198S 98W 304A 72W 38D 38S 64D 82A 128S 98W 284A 72W 58S 38D 24D 62A 154D 92W 44A 12A 68D 214D 112W 48A "
            + "68S 184A 72W 38D 38S 64D 82A 128S 124D 72W 48A 168S 98W");
        // The race keys start 12 s after pressing start and are followed by a 30 s wait. By then
        // the player has finished and the game waits on the AI.
        string output = GameProcess.Play(Home + "click ViewHome/bottom/btn_enter_pvp\nwait 1\nclick ViewReady/right/btn_start\nwait 12\n" + race
            + "wait 30\ntree ViewPVPResult/content\nclick ViewPVPResult/content/btn_ok\nwait 1",
            GameProcess.Veteran(20, "HeroData={\"0\":[1,25,10,10,10]}"), null, "MATCHSDK_NO_RIVAL=1 UNITY_SEED=5");
        // The wait for the AI to end shows time=0, so the AI's own race was already over.
        Assert.Contains("wait ai to end... time=0", output);
        string result = PlayerSave.After(output, "tree ViewPVPResult/content");
        Assert.True(PlayerSave.Number(result, "score") > 0);
        Assert.Contains("label_p2", result);
    }

    /// <summary>Key presses, each after its number of frames, e.g. "30A 15W".</summary>
    static string Keys(string plan)
    {
        // Each token becomes a wait in seconds at 30 frames per second, followed by the key. For
        // example, "30A 15W" gives "wait 1\nkey A\nwait 0.5\nkey W\n".
        string script = "";
        // Tokens must be separated by single spaces and each must be digits followed by exactly
        // one key character.
        foreach (string key in plan.Split(' '))
            script += "wait " + (int.Parse(key.Substring(0, key.Length - 1)) / 30f).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\nkey " + key[^1] + "\n";
        return script;
    }
}
