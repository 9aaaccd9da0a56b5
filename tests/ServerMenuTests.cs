// Menu jobs that need the web server stand-in: daily sign-in on a new server day (job 11), gift
// codes and the PVP rank list (job 17), and the pay boxes behind the remote switches (job 5). The
// fixture's state file is fresh for this class, so each shipped code is unused.
using System;
using Xunit;
using static PlayerSave;

public class ServerMenuTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// One fixture instance is shared by every test in this class, so its server state persists
    /// across them.
    /// </summary>
    readonly ServerFixture server;

    public ServerMenuTests(ServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void SignInOpensOnANewDayAndGrantsOnce()
    {
        // The last login is set to a day ago, so this start counts as a new server day.
        string yesterday = Time(DateTime.Now.AddDays(-1));
        // btn_get is clicked twice in a row. The second click must grant nothing more.
        const string script = "wait 5\ntree ViewSign/sign_panel/day_2\nclick ViewSign/sign_panel/btn_get\n"
            + "click ViewSign/sign_panel/btn_get\ntree ViewAward/content/prop\nclick ViewAward/content/btn_get\nwait 1\n"
            + "tree ViewSign\ntree ViewTitle/top/diamond";
        // One day signed already and a passed level 5 make the day 2 reward the one offered.
        string save = Returning(("targetLevID", "5"), ("signDays", "1"), ("signedToday", "1"), ("LastLoginTime", yesterday));
        string output = GameProcess.Play(script, save, server.Proxy);

        Assert.Contains("num \"10\"", After(output, "tree ViewSign/sign_panel/day_2"));
        Assert.Contains("value \"X10\"", After(output, "tree ViewAward/content/prop"));
        Assert.Contains("no active object", After(output, "tree ViewSign"));
        // The balance is 20: the save's 10 diamonds plus 10 from day 2.
        Assert.Equal(20, Number(After(output, "tree ViewTitle/top/diamond"), "label"));
        // The sign count rises from 1 to 2 after the first play.
        Assert.Equal("2", Read(save)["signDays"]);

        // The same day again: no sign view and nothing more granted.
        string again = GameProcess.Play(script, save, server.Proxy);
        Assert.Contains("no active object", After(again, "tree ViewSign/sign_panel/day_2"));
        // The balance stays at 20, so the second start on the same day granted no extra diamonds.
        Assert.Equal(20, Number(After(again, "tree ViewTitle/top/diamond"), "label"));

        // A new day before level 5 is passed does not offer the sign-in.
        string early = Returning(("targetLevID", "4"), ("LastLoginTime", yesterday));
        Assert.Contains("no active object", After(GameProcess.Play(script, early, server.Proxy), "tree ViewSign/sign_panel/day_2"));
    }

    [Fact]
    public void GiftCodeGrantsOnceAndServerMessagesShowForUsedAndUnknownCodes()
    {
        const string panel = "ViewSetting/setting_panel/code_panel/";
        // One code is redeemed and confirmed twice, then an unknown code is typed into the same
        // input. The second confirm of the used code and the unknown code each bring a server
        // message.
        string output = GameProcess.Play("wait 5\nclick ViewHome/left/btn_option\nwait 1\nclick ViewSetting/setting_panel/btn_code\n"
            + "type " + panel + "input_area WELCOME2024\nclick " + panel + "btn_confirm\nwait 1\ntree ViewAward/content\ntree ViewTitle/top\n"
            + "click ViewAward/content/btn_get\nclick " + panel + "btn_confirm\nwait 1\ntree ViewMsg/content/msg\nclick ViewMsg/content/btn_confirm\n"
            + "type " + panel + "input_area NOSUCHCODE\nclick " + panel + "btn_confirm\nwait 1\ntree ViewMsg/content/msg\ntree ViewTitle/top",
            Returning(("targetLevID", "3")), server.Proxy);

        string award = After(output, "tree ViewAward/content");
        Assert.Contains("value \"成功获得\"", award);
        Assert.Contains("value \"X5000\"", award);
        Assert.Contains("value \"X50\"", award);
        string title = After(output, "tree ViewTitle/top");
        // The first title shows 1000 + 5000 = 6000 coins and 10 + 50 = 60 diamonds after the award
        // is shown.
        Assert.Contains("label \"6000\"", title);
        Assert.Contains("label \"60\"", title);
        // Index 1 is the message after the repeated confirm of the used code, and index 2 is the
        // one for NOSUCHCODE.
        Assert.Contains("\"兑换码已被使用\"", After(output, "tree ViewMsg/content/msg", 1));
        Assert.Contains("\"兑换码不存在\"", After(output, "tree ViewMsg/content/msg", 2));
        // The title taken after both failed codes must match the one taken right after the grant,
        // so neither failure changed the balances.
        Assert.Equal(title, After(output, "tree ViewTitle/top", 2));
    }

    [Fact]
    public void PvpRankListShowsTheServersRowsAndThePlayersOwn()
    {
        // USER_ID=1003 is the id whose own row the rank list shows under "me".
        string output = GameProcess.Play("wait 5\nclick ViewHome/bottom/btn_enter_pvp\nwait 1\nclick ViewReady/left/btn_pvprank\nwait 2\ntree ViewPVPRank/panel",
            GameProcess.Veteran(20, "USER_ID=1003"), server.Proxy);
        // An item_5 row means the list holds at least five of the server's rows.
        Assert.Contains("item_5", output);
        Assert.Contains("rank_one", output);
        Assert.Contains("me\n    name \"飞跃云端\"", output);
    }
}

public class PayServer : ServerFixture
{
    /// <summary>
    /// Starts this class's own server with these switch values, separate from the fixture that
    /// ServerMenuTests shares.
    /// </summary>
    public PayServer() : base("{\"empty\":\"2\",\"redpaperIconShow\":\"1\"}") { }
}

public class PayBoxTests : IClassFixture<PayServer>
{
    readonly PayServer server;

    /// <summary>
    /// The PayServer fixture is shared by this class's test.
    /// </summary>
    public PayBoxTests(PayServer server) { this.server = server; }

    [Fact]
    public void PayBoxMonthCardRedPaperAndSaleBoxOpenBuyUnpaidAndClose()
    {
        string save = GameProcess.Veteran(3);
        // The script opens three pay points in turn: the month card's button, the red paper from
        // the ready view of level 1, and the sale box in the pause dialog of a started run. Two of
        // them bring up a pay box.
        string output = GameProcess.Play("wait 5\nclick ViewHome/right/btn_month_card\nwait 1\nclick ViewMonthCard/btn_bg_month/btn\ntree ViewPayBox\n"
            + "click ViewPayBox/content/btn_channel\nwait 1\nclick ViewPayBox/bg\nclick ViewMonthCard/btn_close\nwait 1\n"
            + "click ViewHome/bottom/btn_enter_pass\nwait 2\nclick ViewMap/scroll/viewPort/contentNormal/point/point_1\nwait 1\n"
            + "click ViewReady/left/btn_redpaper_s\ntree ViewRedPaper/redPaper\nclick ViewRedPaper/btn_close\n"
            + "click ViewReady/right/btn_start\nwait 3\nclick ViewLevelTask/bg\nwait 2\nclick ViewGame/top_left/btn_pause\n"
            + "tree ViewGame/dialogs/pause_dialog/saleBox\nclick ViewGame/dialogs/pause_dialog/saleBox/buy\ntree ViewPayBox", save, server.Proxy);
        // The month card's pay box offers a channel button labelled "第三方支付", and choosing it sends
        // "isThird":"1".
        Assert.Contains("btn_channel\n      Text \"第三方支付\"", output);
        Assert.Contains("\"isThird\":\"1\"", output);
        Assert.Contains("title \"春节2元红包\"", output);
        // The sale box lists at least one DDXZ.And.V1 product followed by a yuan price.
        Assert.Matches("boxs\\n\\s+DDXZ\\.And\\.V1\\.\\w+\\n\\s+price \"\\d+元\"", output);
        // Exactly two pay boxes were dumped, one for the month card and one for the sale box.
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(output, "> tree ViewPayBox\nViewPayBox").Count);
        // The purchase attempt fails without payment, and no "购买成功" success line follows.
        Assert.Contains("Pay Fail!", output);
        Assert.DoesNotContain("购买成功", output);
    }
}
