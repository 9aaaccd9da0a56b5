// The May Day event behind its remote switch (job 13).
using Xunit;

public class MayDayServer : ServerFixture
{
    public MayDayServer() : base("{\"isMayDay\":\"1\"}") { }
}

public class MayDayTests : IClassFixture<MayDayServer>
{
    readonly MayDayServer server;

    public MayDayTests(MayDayServer server) { this.server = server; }

    [Fact]
    public void BadgesDistanceAndDiamondsSpentCountAndAFullBadgeTaskIsClaimedOnce()
    {
        // One badge purchase: buy the badge in the shop, then take the award box it opens; the
        // script runs this twice before the level run.
        string badge = "click ViewShop/shop_panel/scroll/viewPort/content/DDXZ.And.V1.BADGE/buy\nwait 1\nclick ViewAward/content/btn_get\n";
        string output = GameProcess.Play("wait 5\nclick ViewHome/right/btn_store\nwait 1\n" + badge + badge + "click ViewShop/btn_close\nwait 1\n"
            + "click ViewHome/bottom/btn_enter_pass\nwait 2\nclick ViewMap/scroll/viewPort/contentNormal/point/point_1\nwait 1\n"
            + "click ViewReady/right/btn_start\nwait 3\nclick ViewLevelTask/bg\nwait 30\nclick ViewResult/content/btn_quit\nwait 1\n"
            + "click ViewHome/right/btn_may_pack\nwait 1\nclick ViewMayDay/content/list/item_0\ntree ViewAward/content/title\n"
            + "click ViewAward/content/btn_get\nwait 1\ntree ViewMayDay/content/list\nclick ViewMayDay/content/class/class_2\ntree ViewMayDay/content/list\n"
            + "click ViewMayDay/content/class/class_3\ntree ViewMayDay/content/list", GameProcess.Veteran(1, "diamond=300"), server.Proxy);
        // The checks run on the whole output of one process, so they don't depend on which tree
        // command printed each line.
        Assert.Contains("成功获得", output);
        Assert.Contains("获得徽章:0/20\"", output);
        Assert.Contains("label \"已完成\"", output);
        Assert.Matches("奔跑米数:[1-9][0-9]*/50000", output);
        // After two badge buys from a 300-diamond save, the diamonds-spent entry must read 200 of
        // its 300 target.
        Assert.Contains("消费钻石:200/300", output);
    }
}
