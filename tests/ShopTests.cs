// Economy jobs played through run/: shop (job 4), gift packs (5), hero and power-up upgrades (6),
// daily tasks and achievements (12).
using System.Collections.Generic;
using Xunit;
using static PlayerSave;

public class ShopTests
{
    /// <summary>
    /// Path prefix of the shop's item list. Each item is reached as the prefix plus its product id
    /// and then /buy.
    /// </summary>
    const string Shop = "ViewShop/shop_panel/scroll/viewPort/content/";

    [Fact]
    public void ShopDiamondItemTakesDiamondsAndGrantsItsCoins()
    {
        // 60 diamonds cover Coin1's 50-diamond price with 10 left over.
        string save = Returning(("targetLevID", "3"), ("diamond", "60"));
        string output = GameProcess.Play("wait 5\nclick ViewHome/right/btn_store\nwait 1\n"
            + "click " + Shop + "DDXZ.And.V1.Coin1/buy\ntree ViewAward/content/prop\ntree ViewTitle/top\n"
            + "click ViewAward/content/btn_get\ntree ViewAward", save);

        Assert.Contains("购买成功DDXZ.And.V1.Coin1", output);
        Assert.Contains("value \"X50000\"", After(output, "tree ViewAward/content/prop"));
        string title = After(output, "tree ViewTitle/top");
        // 1000 + 50000 = 51000 coins, shown in the title while the award is still open.
        Assert.Contains("label \"51000\"", title);
        // 60 − 50 = 10 diamonds after the purchase.
        Assert.Contains("label \"10\"", title);
        // Collecting with btn_get closes the award view.
        Assert.Contains("no active object", After(output, "tree ViewAward"));
        Dictionary<string, string> prefs = Read(save);
        // The save holds the same balances as the title, so the grant was stored.
        Assert.Equal("51000", prefs["coin"]);
        Assert.Equal("10", prefs["diamond"]);
    }

    [Fact]
    public void ShopRefusesTooFewDiamondsAndRealMoneyStaysUnpaid()
    {
        // Opened from the title's diamond "+" button this time.
        string save = Returning(("targetLevID", "3"));
        // With only the 10 diamonds of a returning save, Coin1 is refused. Diamond1 is charged
        // through the phone billing, which fails.
        string output = GameProcess.Play("wait 5\nclick ViewTitle/top/diamond/btn_add\nwait 1\n"
            + "click " + Shop + "DDXZ.And.V1.Coin1/buy\ntree ViewMsg/content/msg\nclick ViewMsg/content/btn_confirm\n"
            + "click " + Shop + "DDXZ.And.V1.Diamond1/buy\nwait 1\ntree ViewAward\ntree ViewTitle/top", save);

        Assert.Contains("\"钻石不足\"", After(output, "tree ViewMsg/content/msg"));
        Assert.Contains("[phone] billing asked to charge DDXZ.And.V1.Diamond1", output);
        Assert.Contains("Pay Fail! msg=支付失败", output);
        Assert.DoesNotContain("购买成功", output);
        Assert.Contains("no active object", After(output, "tree ViewAward"));
        string title = After(output, "tree ViewTitle/top");
        // Both balances are unchanged at 1000 coins and 10 diamonds: nothing was paid or granted.
        Assert.Contains("label \"1000\"", title);
        Assert.Contains("label \"10\"", title);
    }

    [Fact]
    public void GiftPackFromHomeAsksTheBillingAndGrantsNothingUnpaid()
    {
        const string pack = "ViewGiftbag/content/GiftbagList/DDXZ.And.V1.GiftPack3";
        string output = GameProcess.Play("wait 5\nclick ViewHome/left/btn_pass_pack\nwait 1\ntree " + pack + "\n"
            + "click " + pack + "/btn_buy\nwait 1\ntree ViewAward\ntree ViewTitle/top/coin\n"
            + "click ViewGiftbag/content/btn_close\nwait 1\ntree ViewGiftbag", Returning(("targetLevID", "3")));

        string shown = After(output, "tree " + pack);
        Assert.Contains("text \"立即购买\"", shown);
        Assert.Contains("price \"30元\"", shown);
        Assert.Contains("[phone] billing asked to charge DDXZ.And.V1.GiftPack3", output);
        Assert.Contains("Pay Fail!", output);
        Assert.DoesNotContain("购买成功", output);
        Assert.Contains("no active object", After(output, "tree ViewAward"));
        // The coins stay at 1000 because the unpaid pack granted nothing.
        Assert.Equal(1000, Number(After(output, "tree ViewTitle/top/coin"), "label"));
        // The close button hides the gift bag view.
        Assert.Contains("no active object", After(output, "tree ViewGiftbag"));
    }

    [Fact]
    public void HeroLevelAndAttributeUpgradesFromReadyPayCoins()
    {
        // signedToday=1 keeps the sign-in view from opening over the home screen on this new
        // start.
        string save = Returning(("targetLevID", "5"), ("signedToday", "1"));
        string output = GameProcess.Play("wait 5\nclick ViewHome/bottom/btn_enter_pass\nwait 2\n"
            + "click ViewMap/scroll/viewPort/contentNormal/point/point_1\nwait 2\n"
            + "click ViewReady/right/btn_upgrade\nwait 1\nclick ViewCharacterNew/content/upgrade/btn_gold\n"
            + "tree ViewCharacterNew/content/img_prop/level/ch_desc\nclick ViewCharacterNew/btn_close\nwait 1\n"
            + "click ViewReady/right/btn_up\nwait 1\nclick ViewUpgrade/content/upgrade_btn/upgrade_hp\n"
            + "tree ViewUpgrade/content/upgrade_btn/upgrade_hp\ntree ViewTitle/top/coin", save);

        Assert.Contains("\"派奇 Lv.2/25\"", After(output, "tree ViewCharacterNew/content/img_prop/level/ch_desc"));
        string hp = After(output, "tree ViewUpgrade/content/upgrade_btn/upgrade_hp");
        Assert.Contains("lv_status \"等级2/5\"", hp);
        Assert.Contains("value \"+10\"", hp);
        // 1000 coins − 200 for the hero level − 300 for the HP level = 500.
        Assert.Equal(1000 - 200 - 300, Number(After(output, "tree ViewTitle/top/coin"), "label"));
        // Hero 0's array stores level 2 at index 1 and HP level 2 at index 2.
        Assert.Contains("\"0\":[1,2,2,1,1]", Read(save)["HeroData"]);
    }

    [Fact]
    public void HeroUpgradesStopAtTheirCapsAndRefuseWhenShort()
    {
        // Level 24 and HP level 9 cost diamonds (30 and 10); the next step is the cap.
        string save = Returning(("targetLevID", "12"), ("signedToday", "1"), ("nickName", "tester"),
            ("coin", "0"), ("diamond", "40"), ("HeroData", "{\"0\":[1,24,9,1,1]}"));
        string output = GameProcess.Play("wait 5\nclick ViewHome/bottom/btn_enter_classic\nwait 1\n"
            + "click ViewReady/right/btn_upgrade\nwait 1\nclick ViewCharacterNew/content/upgrade/btn_gold\n"
            + "click ViewCharacterNew/content/upgrade/btn_gold\ntree ViewCharacterNew/content\nclick ViewCharacterNew/btn_close\nwait 1\n"
            + "click ViewReady/right/btn_up\nwait 1\nclick ViewUpgrade/content/upgrade_btn/upgrade_hp\n"
            + "click ViewUpgrade/content/upgrade_btn/upgrade_hp\nclick ViewUpgrade/content/upgrade_btn/upgrade_atk\n"
            + "tree ViewUpgrade/content/upgrade_btn\ntree ViewMsg/content/msg\ntree ViewTitle/top/diamond", save);

        // The second btn_gold click at level 25 does nothing, and the button shows as off with
        // "已满级".
        string hero = After(output, "tree ViewCharacterNew/content");
        Assert.Contains("\"派奇 Lv.25/25\"", hero);
        Assert.Contains("btn_gold [button off]", hero);
        Assert.Contains("text \"已满级\"", hero);
        string attrs = After(output, "tree ViewUpgrade/content/upgrade_btn");
        // HP reaches its cap of 10/10, while the refused attack upgrade stays at 1/5.
        Assert.Contains("lv_status \"等级10/10\"", attrs);
        Assert.Contains("desc \"已满级\"", attrs);
        Assert.Contains("lv_status \"等级1/5\"", attrs);
        Assert.Contains("\"金币不足\"", After(output, "tree ViewMsg/content/msg"));
        // 40 − 30 − 10 = 0 diamonds are left.
        Assert.Equal(0, Number(After(output, "tree ViewTitle/top/diamond"), "label"));
        // The save holds level 25 and HP level 10 with the other fields untouched.
        Assert.Contains("\"0\":[1,25,10,1,1]", Read(save)["HeroData"]);
    }

    [Fact]
    public void PowerUpUpgradesPayRiseStopAtTenAndRefuseWhenShort()
    {
        const string legend = "ViewLegendary/panel/scroll/viewPort/content/item_500/";
        const string skill = "ViewProp/prop_panel/scroll/viewPort/content/item_200";
        const string ship = "ViewSpaceShip/content/scroll/viewPort/grid/item_100";
        // Power-ups 200 and 500 both start at level 9. The 3000 coins are enough for 200's last
        // step but not for 500's.
        string save = Returning(("targetLevID", "12"), ("signedToday", "1"), ("nickName", "tester"),
            ("coin", "3000"), ("diamond", "12"), ("localDataPowerUp", "{\"200\":\"9&0\",\"500\":\"9&0\"}"));
        string output = GameProcess.Play("wait 5\nclick ViewHome/right/btn_legendary\nwait 1\n"
            + "click " + legend + "btn_coin_upgrade\ntree ViewMsg/content/msg\nclick ViewMsg/content/btn_confirm\ntree " + legend + "progress_bg\n"
            + "click ViewLegendary/btn_close\nwait 1\nclick ViewHome/bottom/btn_enter_classic\nwait 1\n"
            + "click ViewReady/right/btn_skill\nwait 1\nclick " + skill + "/btn_coin_upgrade\nclick " + skill + "/btn_coin_upgrade\n"
            + "tree " + skill + "\ntree ViewTitle/top/coin\nclick ViewProp/btn_close\nwait 1\n"
            + "click ViewReady/left/btn_ship\nwait 2\nclick " + ship + "/item_100\nclick " + ship + "/item_100\nclick " + ship + "/item_100\n"
            + "tree " + ship + "\ntree ViewMsg/content/msg\ntree ViewTitle/top/diamond", save);

        // Index 1 is the message from the refused legendary 500 upgrade, which stays at 9/10
        // below.
        Assert.Contains("\"金币不足\"", After(output, "tree ViewMsg/content/msg", 1));
        Assert.Contains("value \"9/10\"", After(output, "tree " + legend + "progress_bg"));
        string skillItem = After(output, "tree " + skill);
        Assert.Contains("value \"10/10\"", skillItem);
        Assert.Contains("cost \"满级\"", skillItem);
        // Skill 200's step from 9 to 10 takes all 3000 coins. The second click meets the cap and
        // costs nothing.
        Assert.Equal(0, Number(After(output, "tree ViewTitle/top/coin"), "label"));
        string shipItem = After(output, "tree " + ship);
        Assert.Contains("value \"2/10\"", shipItem);
        // Ship 100 starts at level 0. Two steps at 5 diamonds each bring it to 2/10, with the next
        // step costing 6.
        Assert.Contains("cost \"6\"", shipItem);
        // The third ship click is refused because the 2 diamonds left are fewer than 6.
        Assert.Contains("\"钻石不足\"", After(output, "tree ViewMsg/content/msg", 2));
        // 12 − 5 − 5 = 2 diamonds remain.
        Assert.Equal(12 - 5 - 5, Number(After(output, "tree ViewTitle/top/diamond"), "label"));
        string powerUps = Read(save)["localDataPowerUp"];
        Assert.Contains("\"200\":\"10&0\"", powerUps);
        Assert.Contains("\"100\":\"2&0\"", powerUps);
    }

    [Fact]
    public void DailyTaskDoneByAPurchaseIsClaimedOnce()
    {
        // The 60 diamonds pay for the Coin1 purchase that completes daily task item_6.
        string save = Returning(("targetLevID", "5"), ("signedToday", "1"), ("diamond", "60"));
        string output = GameProcess.Play("wait 5\nclick ViewHome/right/btn_store\nwait 1\n"
            + "click " + Shop + "DDXZ.And.V1.Coin1/buy\nclick ViewAward/content/btn_get\nclick ViewShop/btn_close\nwait 1\n"
            + "tree ViewHome/left/btn_task\nclick ViewHome/left/btn_task\nwait 1\ntree ViewDailyTask/dm_panel/content/item_6\n"
            + "click ViewDailyTask/dm_panel/content/item_6\nclick ViewDailyTask/dm_panel/content/item_6\n"
            + "tree ViewDailyTask/dm_panel/content/item_6\ntree ViewTitle/top/diamond", save);

        // The home task button shows the new_bg badge once the purchase has finished the task.
        Assert.Contains("new_bg", After(output, "tree ViewHome/left/btn_task"));
        Assert.Contains("value \"1/1\"", After(output, "tree ViewDailyTask/dm_panel/content/item_6"));
        // Index 2 is the tree taken after both claim clicks. It shows finished, so the second
        // click did not claim again.
        Assert.Matches("\\n\\s+finished\\n", After(output, "tree ViewDailyTask/dm_panel/content/item_6", 2));
        // 60 − 50 for Coin1 + 10 from the task = 20 diamonds, counted once.
        Assert.Equal(60 - 50 + 10, Number(After(output, "tree ViewTitle/top/diamond"), "label"));
        // The claimed task adds 10 to the saved daily task score.
        Assert.Equal("10", Read(save)["dailyTaskScore"]);
    }

    [Fact]
    public void AchievementReachedByAHeroUpgradeIsClaimedOnce()
    {
        const string achv = "ViewAchv/achv_panel/scroll/viewPort/content/item_5";
        // Hero 0 starts at level 4, so one upgrade reaches the level that achievement item_5
        // counts.
        string save = Returning(("targetLevID", "12"), ("signedToday", "1"), ("nickName", "tester"),
            ("HeroData", "{\"0\":[1,4,1,1,1]}"));
        string output = GameProcess.Play("wait 5\nclick ViewHome/bottom/btn_enter_classic\nwait 1\n"
            + "click ViewReady/right/btn_upgrade\nwait 1\nclick ViewCharacterNew/content/upgrade/btn_gold\n"
            + "click ViewCharacterNew/btn_close\nwait 1\nclick ViewReady/left/btn_close\nwait 1\n"
            + "tree ViewHome/left/btn_achv\nclick ViewHome/left/btn_achv\nwait 1\ntree " + achv + "\n"
            + "click " + achv + "/item_5\nclick " + achv + "/item_5\ntree " + achv + "\ntree ViewTitle/top/diamond", save);

        Assert.Contains("new_bg", After(output, "tree ViewHome/left/btn_achv"));
        string before = After(output, "tree " + achv);
        Assert.Contains("value \"1/1\"", before);
        // Before claiming, the item shows can, meaning it is ready to be claimed.
        Assert.Matches("\\n\\s+can\\n", before);
        // Index 2 is the second claim click, which the item refuses as not clickable.
        Assert.Contains("not clickable", After(output, "click " + achv + "/item_5", 2));
        Assert.Matches("\\n\\s+finished\\n", After(output, "tree " + achv, 2));
        // 10 diamonds − 5 for the upgrade + 20 from the achievement = 25, paid once.
        Assert.Equal(10 - 5 + 20, Number(After(output, "tree ViewTitle/top/diamond"), "label"));
    }
}
