// Menu jobs played through run/: back key, stamina, pause and resume (job 2), save and load (3),
// lucky wheel (7), settings (8), nickname (9), local ranking (10), customer view and message box (14).
using System;
using System.Text.RegularExpressions;
using Xunit;
using static PlayerSave;

public class MenuTests
{
    [Fact]
    public void BackKeyAsksBeforeLeavingAndConfirmQuits()
    {
        // Each test gets a save of its own, so a quit time or saved value written by one test
        // can't reach another.
        string save = Returning(("targetLevID", "3"));
        string output = GameProcess.Play("wait 5\nkey Escape\nclick ViewMsg/content/btn_close\ntree ViewMsg\n"
            + "key Escape\ntree ViewMsg/content\nclick ViewMsg/content/btn_confirm\ntree ViewHome", save);

        // After matches the whole command line "> tree ViewMsg", so the later "tree
        // ViewMsg/content" output is not picked up; no active object means the box really closed.
        Assert.Contains("no active object", After(output, "tree ViewMsg"));
        Assert.Contains("msg \"真的要残忍离开吗？\"", After(output, "tree ViewMsg/content"));
        Assert.Contains("ExitGame() Call", After(output, "click ViewMsg/content/btn_confirm"));
        // The command after the confirm is never echoed, so the quit ended the run before the game
        // read it.
        Assert.DoesNotContain("> tree ViewHome", output);
        // quitTime must be written on quit and lie within two minutes of now, which the stamina
        // tests rely on.
        Assert.True(DateTime.TryParse(Read(save)["quitTime"], out DateTime quit));
        Assert.True(Math.Abs((DateTime.Now - quit).TotalMinutes) < 2);
    }

    [Fact]
    public void StaminaComesBackForTheTimeAwayUpToTheCap()
    {
        // One point per five minutes since quitTime: 16 minutes give 3, three hours stop at 30.
        string soon = Returning(("phy", "20"), ("quitTime", Time(DateTime.Now.AddMinutes(-16))));
        string late = Returning(("phy", "20"), ("quitTime", Time(DateTime.Now.AddHours(-3))));
        // The two saves differ only in quitTime and each plays in its own process, so 20 + 16/5 =
        // 23 and the capped 30 can be checked side by side.
        Assert.Equal(23, Number(GameProcess.Play("wait 5\ntree ViewTitle/top/phy", soon), "label"));
        Assert.Equal(30, Number(GameProcess.Play("wait 5\ntree ViewTitle/top/phy", late), "label"));
    }

    [Fact]
    public void PauseStoresTheLeaveTimeAndResumeGivesBackStamina()
    {
        // Left an hour ago: a run costs 1 of the 30; resuming gives it back, unless a pause just stored the leave time.
        string play = "wait 5\nclick ViewHome/bottom/btn_enter_pass\nwait 2\nclick ViewMap/scroll/viewPort/contentNormal/point/point_1\nwait 1\n"
            + "click ViewReady/right/btn_start\nwait 3\n";
        // The two saves are alike, so the only difference between the runs is the pause command
        // before resume.
        string resumed = Returning(("targetLevID", "1"), ("quitTime", Time(DateTime.Now.AddHours(-1))));
        string paused = Returning(("targetLevID", "1"), ("quitTime", Time(DateTime.Now.AddHours(-1))));
        // Both outputs are joined so the umeng pause and resume lines can be looked for in either
        // run.
        string output = GameProcess.Play(play + "resume", resumed) + GameProcess.Play(play + "pause\nresume", paused);
        Assert.Equal("30", Read(resumed)["phy"]);
        Assert.Equal("29", Read(paused)["phy"]);
        Assert.Contains("[umeng] pause", output);
        Assert.Contains("[umeng] resume", output);
    }

    [Fact]
    public void ProgressMadeInOneRunIsThereAfterARestart()
    {
        string save = Returning(("targetLevID", "3"), ("diamond", "60"));
        // The first process only buys the Coin1 pack; nothing is printed for it, and the checks
        // come from a second process on the same save.
        GameProcess.Play("wait 5\nclick ViewHome/right/btn_store\nwait 1\n"
            + "click ViewShop/shop_panel/scroll/viewPort/content/DDXZ.And.V1.Coin1/buy\nwait 1", save);

        string output = GameProcess.Play("wait 5\ntree ViewTitle/top/coin\ntree ViewTitle/top/diamond\n"
            + "click ViewHome/left/btn_task\nwait 1\ntree ViewDailyTask/dm_panel/content/item_6/value", save);
        // The diamonds went from 60 to 10, so the pack cost 50; coins and the daily task progress
        // must have been saved to the file before that process quit.
        Assert.Equal(51000, Number(After(output, "tree ViewTitle/top/coin"), "label"));
        Assert.Equal(10, Number(After(output, "tree ViewTitle/top/diamond"), "label"));
        Assert.Contains("value \"1/1\"", After(output, "tree ViewDailyTask/dm_panel/content/item_6/value"));
    }

    [Fact]
    public void LuckyWheelFreeDrawGrantsTheRewardItShows()
    {
        string save = Returning(("targetLevID", "3"), ("luckDrawHasFree", "1"), ("coin", "6000"));
        string output = GameProcess.Play("wait 5\nclick ViewHome/left/btn_draw\nwait 1\ntree ViewLuckDraw/luck_draw_panel/arrow\n"
            + "click ViewLuckDraw/luck_draw_panel/arrow\nwait 7\ntree ViewAward/content/prop\ntree ViewTitle/top\n"
            + "click ViewAward/content/btn_get\ntree ViewLuckDraw/luck_draw_panel/arrow", save);

        // With luckDrawHasFree set to "1", the arrow offers the free draw instead of a price.
        Assert.Contains("\"点击抽奖\\n免费X1\"", After(output, "tree ViewLuckDraw/luck_draw_panel/arrow"));
        var (coin, diamond) = Rewarded(After(output, "tree ViewAward/content/prop"));
        string title = After(output, "tree ViewTitle/top");
        // The prize is not fixed, so the expected totals come from what the award box shows: a
        // prize of 20 diamonds must make the diamond label 30 and leave coins at 6000.
        Assert.Contains("label \"" + (6000 + coin) + "\"", title);
        Assert.Contains("label \"" + (10 + diamond) + "\"", title);
        // The second arrow tree comes after the award is taken; showing price_gold means the free
        // draw was used up.
        Assert.Contains("price_gold", After(output, "tree ViewLuckDraw/luck_draw_panel/arrow", 2));
        Assert.Equal("0", Read(save)["luckDrawHasFree"]);
    }

    [Fact]
    public void LuckyWheelCostsFiveThousandCoinsWithoutAFreeDraw()
    {
        const string draw = "wait 5\nclick ViewHome/left/btn_draw\nwait 1\nclick ViewLuckDraw/luck_draw_panel/arrow\nwait 7\n"
            + "tree ViewMsg/content/msg\ntree ViewAward/content/prop\ntree ViewTitle/top/coin";
        // 4999 coins is one short of the 5000 a paid draw costs, so the draw is refused, no award
        // opens and the coin label stays 4999.
        string shortOutput = GameProcess.Play(draw, Returning(("targetLevID", "3"), ("coin", "4999")));
        Assert.Contains("\"金币不足\"", After(shortOutput, "tree ViewMsg/content/msg"));
        Assert.Contains("no active object", After(shortOutput, "tree ViewAward/content/prop"));
        Assert.Equal(4999, Number(After(shortOutput, "tree ViewTitle/top/coin"), "label"));

        string output = GameProcess.Play(draw, Returning(("targetLevID", "3"), ("coin", "5000")));
        var (coin, _) = Rewarded(After(output, "tree ViewAward/content/prop"));
        // With exactly 5000 coins the draw leaves 0, so the label equals the prize's coins; a
        // diamond prize gives 0 for coin and expects a 0 label.
        Assert.Equal(coin, Number(After(output, "tree ViewTitle/top/coin"), "label"));
    }

    /// <summary>Coins and diamonds of the one prize ViewAward shows (sprite 0 coins, 1 diamonds).</summary>
    static (int coin, int diamond) Rewarded(string awardTree)
    {
        // Group 1 is the sprite index of the first prize slot, group 2 its count after the X; "0
        // [sprite 1]" then value "X20" gives (0, 20), and only the first match is read.
        Match m = Regex.Match(awardTree, "0 \\[sprite (\\d+)\\]\\s+value \"X(\\d+)\"");
        Assert.True(m.Success, "no prize shown:\n" + awardTree);
        int num = int.Parse(m.Groups[2].Value);
        return (m.Groups[1].Value == "0" ? num : 0, m.Groups[1].Value == "1" ? num : 0);
    }

    [Fact]
    public void SettingsSwitchesAreKeptAcrossARestartWithAboutTextAndEmptyCodeMessage()
    {
        string save = Returning(("targetLevID", "3"));
        // Music and sound effects are clicked on check_1 and vibrate on check_0, then the about
        // panel and an empty code confirm are tried in the same run.
        string output = GameProcess.Play("wait 5\nclick ViewHome/left/btn_option\nwait 1\n"
            + "click ViewSetting/setting_panel/setting_music/check_1\nclick ViewSetting/setting_panel/setting_soundeffect/check_1\n"
            + "click ViewSetting/setting_panel/setting_vibrate/check_0\nclick ViewSetting/setting_panel/about\n"
            + "tree ViewSetting/setting_panel/about_panel\nclick ViewSetting/setting_panel/btn_code\n"
            + "click ViewSetting/setting_panel/code_panel/btn_confirm\ntree ViewMsg/content/msg", save);
        Assert.Contains("[phone] vibrate 500 ms", output);
        Assert.Contains("msg \"版本 1.0.0\"", After(output, "tree ViewSetting/setting_panel/about_panel"));
        Assert.Contains("\"请输入兑换码\"", After(output, "tree ViewMsg/content/msg"));

        // A second process on the same save shows whether the three switches were stored.
        string again = GameProcess.Play("wait 5\nclick ViewHome/left/btn_option\nwait 1\ntree ViewSetting/setting_panel", save);
        string panel = After(again, "tree ViewSetting/setting_panel");
        // After the restart the panel tree must show music and sound each with one check line and
        // vibrate with both, in that order.
        Assert.Matches("setting_music\\n\\s+check_0\\n\\s+setting_soundeffect\\n\\s+check_0\\n\\s+setting_vibrate\\n\\s+check_0\\n\\s+check_1\\n", panel);
    }

    [Fact]
    public void NicknameBoxOffersARandomNameRefusesBadOnesAndStoresAGoodOne()
    {
        // With targetLevID 3 the classic button only shows a message (see the customer test); at
        // 12 it opens the nickname box, and signedToday is set as well.
        string save = Returning(("targetLevID", "12"), ("signedToday", "1"));
        const string box = "ViewNameBox/nameBox/";
        // The dice button fills in a random name, three names are refused in turn, each refusal's
        // message is closed, then a good name is entered.
        string output = GameProcess.Play("wait 5\nclick ViewHome/bottom/btn_enter_classic\nwait 1\n"
            + "click " + box + "btn_sieve\ntree " + box + "input_area\n"
            + "type " + box + "input_area ab\nclick " + box + "btn_confirm\ntree ViewMsg/content/msg\nclick ViewMsg/content/btn_confirm\n"
            + "type " + box + "input_area GMadmin99\nclick " + box + "btn_confirm\ntree ViewMsg/content/msg\nclick ViewMsg/content/btn_confirm\n"
            + "type " + box + "input_area Free Tibet\nclick " + box + "btn_confirm\ntree ViewMsg/content/msg\nclick ViewMsg/content/btn_confirm\n"
            + "tree ViewNameBox\ntype " + box + "input_area 跑酷高手\nclick " + box + "btn_confirm\ntree ViewNameBox", save);

        // The random name must hold at least one non-space character.
        Assert.Matches("\\[input \"\\S+\"\\]", After(output, "tree " + box + "input_area"));
        Assert.Contains("\"昵称不可用，请换一个\"", After(output, "tree ViewMsg/content/msg", 1));
        Assert.Contains("\"昵称不可用，请换一个\"", After(output, "tree ViewMsg/content/msg", 2));
        Assert.Contains("\"昵称不可用，请换一个\"", After(output, "tree ViewMsg/content/msg", 3));
        // The first "tree ViewNameBox" comes after the three refusals and finds the input empty;
        // "tree ViewNameBox/nameBox/input_area" doesn't count, since After matches the whole line.
        Assert.Contains("input_area [input \"\"]", After(output, "tree ViewNameBox", 1));
        // After the good name the box is gone.
        Assert.Contains("no active object", After(output, "tree ViewNameBox", 2));
        Assert.Equal("跑酷高手", Read(save)["nickName"]);
    }

    [Fact]
    public void RankingShowsTwoHundredRankersAndThePlayerBelowThem()
    {
        // Score 5000 and 7 kills are the player's saved bests, which the ranking must repeat on
        // the player's row.
        string save = Returning(("targetLevID", "12"), ("signedToday", "1"), ("nickName", "跑酷高手"),
            ("historyScore", "5000"), ("historyKills", "7"));
        string output = GameProcess.Play("wait 5\nclick ViewHome/bottom/btn_enter_classic\nwait 1\n"
            + "click ViewReady/left/btn_rank\nwait 1\ntree ViewRank/panel", save);
        string list = After(output, "tree ViewRank/panel");

        // Only lines holding nothing but item_N are counted, so the node names must be exactly
        // 200.
        Assert.Equal(200, Regex.Matches(list, "^\\s+item_\\d+$", RegexOptions.Multiline).Count);
        // Number takes the first score after item_200, which is the last ranker's score.
        int last = Number(list.Substring(list.IndexOf("item_200")), "score");
        // The player's row is the node named me at two spaces of indent.
        string me = list.Substring(list.IndexOf("\n  me\n"));
        Assert.Contains("name \"跑酷高手\"", me);
        Assert.Contains("kill \"7\"", me);
        Assert.Contains("score \"5000\"", me);
        // Below the last ranker the player drops one place per 50 points behind, from 201 on.
        Assert.Equal(Math.Max(201, 200 + (last - 5000) / 50), Number(me, "rank"));
    }

    [Fact]
    public void CustomerViewAndMessageBoxOpenAndClose()
    {
        // The classic button on a targetLevID 3 save is used only to open the message box; after
        // closing it the shop is opened to see the menus still move.
        string output = GameProcess.Play("wait 5\nclick ViewHome/right/btn_customer\nwait 1\ntree ViewCustomer\n"
            + "click ViewCustomer/content/btn_confirm\ntree ViewCustomer\n"
            + "click ViewHome/bottom/btn_enter_classic\ntree ViewMsg/content\nclick ViewMsg/content/btn_close\n"
            + "tree ViewMsg\nclick ViewHome/right/btn_store\nwait 1\ntree ViewShop/btn_close", Returning(("targetLevID", "3")));

        // The first ViewCustomer tree is taken while the view is open and the second after its
        // confirm click.
        Assert.Contains("btn_confirm", After(output, "tree ViewCustomer", 1));
        Assert.Contains("no active object", After(output, "tree ViewCustomer", 2));
        string msg = After(output, "tree ViewMsg/content");
        Assert.Contains("msg \"过关第7关后开放\"", msg);
        Assert.Contains("value \"提示\"", msg);
        Assert.Contains("no active object", After(output, "tree ViewMsg"));
        // The message box stops game time while it shows; closing it lets the menus move again.
        Assert.StartsWith("btn_close", After(output, "tree ViewShop/btn_close"));
    }
}
