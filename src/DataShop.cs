/*
 * Holds the shop catalog as static state and carries each purchase from request to reward. Init
 * builds the catalog keyed by product id and restores saved buy counts from local storage. It then
 * fills the store and gift lists and sets sale contents, so it must run before any other member
 * reads itemList. Buy records the target id and callback in static fields, then either hands the
 * purchase to AndroidInterface or pays in diamonds. BuySuccess reads those fields, grants the item
 * by its type, refreshes sale items and UI, runs the callback and saves the counts. The month and
 * lifelong card reward flags are one-shot: SetCardBool arms them and the Check methods clear them
 * when they return true.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

public class DataShop {

    /// <summary>
    /// Callback from the latest Buy call, invoked by BuySuccess after granting; a second Buy before
    /// the first completes replaces it.
    /// </summary>
    private static UnityAction callBack;

    /// <summary>
    /// Ordered product ids shown in the store. GiftItemsInit fills it, buying a role or the
    /// lifelong card removes that entry, and month card expiry puts its id back at the front.
    /// </summary>
    public static List<string> storeItems = new List<string>();
    /// <summary>
    /// Pool that RandomGift draws from; BuySuccess removes the id of any purchased item whose
    /// canRepeat is false.
    /// </summary>
    private static List<string> giftItems = new List<string>();

    /// <summary>
    /// SetCardBool arms both flags together, and each Check...Reward method clears its own, so each
    /// card reward is reported at most once per arming.
    /// </summary>
    public static bool LifeLongCardReward = false;
    public static bool MonthCardReward = false;

    public static string RandomGift
    {
        // Range with int bounds excludes the max, so the index runs from 0 to Count-1. With an
        // empty pool it yields 0 and the indexer throws.
        get { return giftItems[UnityEngine.Random.Range(0, giftItems.Count)]; }
    }

    /// <summary>
    /// Catalog keyed by product id; the card methods index it directly, so they throw if Init has
    /// not run.
    /// </summary>
    private static Dictionary<string, ShopItem> itemList = new Dictionary<string, ShopItem>();
    /// <summary>
    /// Id passed to the latest Buy. BuySuccess uses it as the hero or power-up to act on for ROLE
    /// and FULL... items.
    /// </summary>
    private static int targetID;
    /// <summary>
    /// Set by MonthCardExpire and consumed by the next CheckMonthCardExpire.
    /// </summary>
    private static bool IsMonthCardExpire = false;

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so Init can run only once per process. The FULL...,
    /// UNLOCKLEVEL and REDPAPER entries have null props, and BuySuccess never iterates props for
    /// those types.
    /// </summary>
    public static void Init()
    {
      
            Prop[] propsBadge = new Prop[] { new Prop(10014, "徽章", 10) };
            itemList.Add("DDXZ.And.V1.BADGE", new ShopItem(0, ShopItem.Type.PROP, "DDXZ.And.V1.BADGE", "徽章大礼包", "获得10个徽章", 100, propsBadge, 10014));
        Prop[] props1 = new Prop[] { new Prop( 1, "钻石", 150) };
        itemList.Add("DDXZ.And.V1.MonthCard", new ShopItem(1, ShopItem.Type.MONTHCARD, "DDXZ.And.V1.MonthCard", "超值月卡", "立即获得150钻石\n之后30天每天获得30钻石", 1500, props1, 10012));
        Prop[] props2 = new Prop[] { new Prop(1, "钻石", 300) };
        itemList.Add("DDXZ.And.V1.LifelongCard", new ShopItem(1, ShopItem.Type.LIFELONGCARD, "DDXZ.And.V1.LifelongCard", "终身卡", "立即获得300钻石\n之后每天获得50钻石", 3000, props2, 10013, false));
        Prop[] props = new Prop[] { new Prop( 1, "钻石", 60) };
        itemList.Add("DDXZ.And.V1.Diamond1", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.Diamond1", "60钻石", "获得60钻石", 600, props, 10001));
        Prop[] props3 = new Prop[] { new Prop( 1, "钻石", 180) };
        itemList.Add("DDXZ.And.V1.Diamond2", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.Diamond2", "180钻石", "获得180钻石", 1500, props3, 10002));
        Prop[] props4 = new Prop[] { new Prop( 1, "钻石", 400) };
        itemList.Add("DDXZ.And.V1.Diamond3", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.Diamond3", "400钻石", "获得400钻石", 3000, props4, 10003));
        Prop[] props5 = new Prop[] { new Prop( 2, "体力大礼包", 20) };
        itemList.Add("DDXZ.And.V1.Energy1", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.Energy1", "体力大礼包", "增加20体力", 1000, props5, 10004));
        Prop[] props6 = new Prop[] { new Prop(302, "无敌大招", 3) };
        itemList.Add("DDXZ.And.V1.UniqueSkill1", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.UniqueSkill1", "无敌大招", "大招*3", 600, props6, 10005));
        Prop[] props7 = new Prop[] { new Prop( 204, "召唤师礼包",10) };
        itemList.Add("DDXZ.And.V1.GiftPack2", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.GiftPack2", "召唤师礼包", "机甲召唤*10", 1500, props7, 10011));
        Prop[] props8 = new Prop[] { new Prop( 0, "金币", 50000),
            new Prop( 203, "磁铁", 3),
            new Prop( 300, "血瓶", 5),
            new Prop( 302, "大招", 3),
            new Prop( 201, "冲刺", 3),
            new Prop( 1, "钻石", 200) };
        itemList.Add("DDXZ.And.V1.GiftPack3", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.GiftPack3", "通关大礼包", "金币50000，吸铁石*3，血瓶*5，大招*3，冲刺*3，钻石*200", 3000, props8, 10007));
        Prop[] props9 = new Prop[] { new Prop(300, "血瓶", 5),
            new Prop(203, "磁铁", 3),
            new Prop( 302, "大招", 3),
            new Prop( 201, "冲刺", 3),
            new Prop( 204, "机甲召唤", 3) };
        itemList.Add("DDXZ.And.V1.GiftPack4", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.GiftPack4", "道具大礼包", "血瓶*5，吸铁石*3，大招*3，冲刺*3，召唤机甲*3", 2000, props9, 10008));
        Prop[] props10 = new Prop[] { new Prop( 0, "金币", 5000),
            new Prop( 203, "磁铁", 1),
            new Prop( 201, "冲刺", 1),
            new Prop( 204, "机甲召唤", 1) };
        itemList.Add("DDXZ.And.V1.GiftPack5", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.GiftPack5", "新手礼包", "金币*5000，吸铁石*1，冲刺*1，召唤机甲*1", 600, props10, 10006, false));
        Prop[] props11 = new Prop[] { new Prop( 0, "金币", 1000),
            new Prop( 1, "钻石", 10),
            new Prop( 204, "机甲召唤", 1) };
        itemList.Add("DDXZ.And.V1.GiftPack6", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.GiftPack6", "特惠体验包", "金币*1000，钻石*10，召唤机甲*1", 10, props11, 10007, false));
        Prop[] props12 = new Prop[] { new Prop( 302, "大招",1),new Prop( 0, "金币", 10000) ,new Prop( 1, "钻石", 20) };
        itemList.Add("DDXZ.And.V1.GiftPack1", new ShopItem(1, ShopItem.Type.REVIVE, "DDXZ.And.V1.GiftPack1", "复活大礼包", "战斗中复活, 并赠送大招*1 20钻石,10000金币", 600, props12, 10006));
        //英雄礼包
        Prop[] props13 = new Prop[] { new Prop(1, "钻石", 50) };
        itemList.Add("DDXZ.And.V1.Role1", new ShopItem(1, ShopItem.Type.ROLE, "DDXZ.And.V1.Role1", "朱古丽大礼包", "获得角色朱古丽,并增加50钻石", 1500, props13, 1001, false));
        Prop[] props14 = new Prop[] { new Prop(1, "钻石", 100) };
        itemList.Add("DDXZ.And.V1.Role2", new ShopItem(1, ShopItem.Type.ROLE, "DDXZ.And.V1.Role2", "莱迪大礼包", "获得角色莱迪，并增加100钻石", 2500, props14,1002, false));
        Prop[] props15 = new Prop[] { new Prop(1, "钻石", 200) };
        itemList.Add("DDXZ.And.V1.Role3", new ShopItem(1, ShopItem.Type.ROLE, "DDXZ.And.V1.Role3", "寒峰大礼包", "获得角色寒峰，并增加200钻石", 3000, props15, 1003, false));
        Prop[] props16 = new Prop[] { new Prop(1, "钻石", 200) };
        itemList.Add("DDXZ.And.V1.Role4", new ShopItem(1, ShopItem.Type.ROLE, "DDXZ.And.V1.Role4", "蓝波大礼包", "获得角色蓝波，并增加200钻石", 3000, props16, 1004, false));
        Prop[] props17 = new Prop[] { new Prop(0, "金币", 10000), new Prop(302, "大招", 3), new Prop(204, "机甲召唤", 5), new Prop(2, "体力", 20) };
        itemList.Add("DDXZ.And.V1.Build", new ShopItem(1, ShopItem.Type.PROP, "DDXZ.And.V1.Build", "出战必备包", "大招*3，机甲召唤*5，体力*20，金币*10000", 2000, props17, 10011));
        itemList.Add("DDXZ.And.V1.FullPropDiamond", new ShopItem(0, ShopItem.Type.FULLPOWERUP, "DDXZ.And.V1.FullPropDiamond", "道具一键满级", "将单一道具&技能一键满级", 100, null, 10011));
        itemList.Add("DDXZ.And.V1.FullProp1", new ShopItem(1, ShopItem.Type.FULLPOWERUP, "DDXZ.And.V1.FullProp1", "道具一键满级", "将单一道具&技能一键满级", 800, null, 10011));
        itemList.Add("DDXZ.And.V1.FullLevel1", new ShopItem(1, ShopItem.Type.FULLADVLEVEL, "DDXZ.And.V1.FullLevel1", "进阶一键满级", "将角色进阶一键升满", 1000, null, 10011));
        itemList.Add("DDXZ.And.V1.FullLevel2", new ShopItem(1, ShopItem.Type.FULLLEVEL, "DDXZ.And.V1.FullLevel2", "角色一键满级", "将角色等级一键升满", 2000, null, 10011));
        itemList.Add("DDXZ.And.V1.UnlockLevel1", new ShopItem(0, ShopItem.Type.UNLOCKLEVEL, "DDXZ.And.V1.UnlockLevel1", "关卡解锁", "关卡解锁", 20, null, 10011));
        Prop[] props18 = new Prop[] { new Prop(0, "金币", 50000) };
        itemList.Add("DDXZ.And.V1.Coin1", new ShopItem(0, ShopItem.Type.PROP, "DDXZ.And.V1.Coin1", "50000金币", "获得50000金币", 50, props18, 10009));
        Prop[] props19 = new Prop[] { new Prop(0, "金币", 120000) };
        itemList.Add("DDXZ.And.V1.Coin2", new ShopItem(0, ShopItem.Type.PROP, "DDXZ.And.V1.Coin2", "120000金币", "获得120000金币", 100, props19, 10010));
        Prop[] props20 = new Prop[] { new Prop(0, "金币", 1000), new Prop(302, "大招", 1), new Prop(203, "磁铁", 1), new Prop(2, "体力", 1) };
        itemList.Add("DDXZ.And.V1.BuildFree", new ShopItem(0, ShopItem.Type.PROP, "DDXZ.And.V1.BuildFree", "免费出战包", "大招*1，机甲召唤*1，体力*1，金币*1000", 0, props20, 10011, false));
        Prop[] props21 = new Prop[] { new Prop(0, "金币", 500), new Prop(203, "磁铁", 1), new Prop(2, "体力", 1), new Prop(302, "大招", 1) };
        itemList.Add("DDXZ.And.V1.PropFree", new ShopItem(0, ShopItem.Type.PROP, "DDXZ.And.V1.PropFree", "免费宝箱包", "吸铁石*1，血瓶*1，大招*1，金币*500", 0, props21, 10011));
        itemList.Add("DDXZ.And.V1.RedPaper1", new ShopItem(0, ShopItem.Type.REDPAPER, "DDXZ.And.V1.RedPaper1", "免费红包", "免费红包", 0, null, 10011));
        itemList.Add("DDXZ.And.V1.RedPaper2", new ShopItem(1, ShopItem.Type.REDPAPER, "DDXZ.And.V1.RedPaper2", "2元红包", "2元红包", 200, null, 10011));
        itemList.Add("DDXZ.And.V1.RedPaper3", new ShopItem(1, ShopItem.Type.REDPAPER, "DDXZ.And.V1.RedPaper3", "20元红包", "20元红包", 2000, null, 10011));
        // Saved data is a JSON object mapping product id to buy count, as written by Save.
        String a = DataHelper.LoadString("localDataShop", string.Empty);

        if (!string.IsNullOrEmpty(a))
        {
            // The cast requires the saved string to decode to a JSON object.
            Hashtable ht = (Hashtable)MiniJSON.jsonDecode(a);
            foreach (DictionaryEntry de in ht)
            {
                string key = de.Key.ToString();
                // byte.Parse throws on values above 255 or on non-integers. Ids that are no longer
                // in the catalog are skipped.
                byte value = byte.Parse(de.Value.ToString());
                if (itemList.ContainsKey(key))
                {
                    itemList[key].buyCount = value;
                }
            }
        }

        // Both calls come after the counts are restored because they read buyCount: one to pick
        // store entries, the other to set the Diamond3 bonus.
        GiftItemsInit();
        UpdateSaleItems();
    }

    /// <summary>
    /// Resets the month card to unbought, so CheckMonthCardReward stops reporting. It re-offers the
    /// card at index 0 of the store unless it is already listed, then persists both the flag and
    /// the counts.
    /// </summary>
    public static void MonthCardExpire()
    {
        itemList["DDXZ.And.V1.MonthCard"].buyCount = 0;
        IsMonthCardExpire = true;
        if (!storeItems.Contains("DDXZ.And.V1.MonthCard")) {
            storeItems.Insert(0, "DDXZ.And.V1.MonthCard");
        }
        DataHelper.Save("hasMonthCard", 0);
        Save();
    }

    /// <summary>
    /// Returns true once after an expiry, then false until MonthCardExpire runs again.
    /// </summary>
    public static bool CheckMonthCardExpire()
    {
        if (IsMonthCardExpire)
        {
            IsMonthCardExpire = false;
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Arms both reward flags; the Check methods then use buy counts to decide whether either card
    /// pays out.
    /// </summary>
    public static void SetCardBool() {
        MonthCardReward = LifeLongCardReward = true;
        Debug.Log("MonthCardReward="+MonthCardReward+",LifeLongCardReward=" + LifeLongCardReward);
    }

    /// <summary>
    /// Returns true only when the card has a buy count of at least 1 and the flag is armed, and it
    /// disarms the flag then. Otherwise the flag stays as it was.
    /// </summary>
    public static bool CheckMonthCardReward() {
        if (itemList["DDXZ.And.V1.MonthCard"].buyCount >= 1 && MonthCardReward)
        {
            MonthCardReward = false;
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Requires a buy count of exactly 1 and the armed flag; a true result disarms the flag.
    /// </summary>
    public static bool CheckLifelongCardReward()
    {
        if (itemList["DDXZ.And.V1.LifelongCard"].buyCount == 1 && LifeLongCardReward) {
            LifeLongCardReward = false;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Store order is the badge when NetTimeUtil.isMayDay is true, then the unbought month and
    /// lifelong cards, then the fixed items, then one Role entry for each hero 1 to 4 not yet
    /// owned.
    /// </summary>
    private static void GiftItemsInit()
    {
        giftItems.Add("DDXZ.And.V1.Build");
        giftItems.Add("DDXZ.And.V1.GiftPack4");
        giftItems.Add("DDXZ.And.V1.Energy1");
        giftItems.Add("DDXZ.And.V1.GiftPack3");
        giftItems.Add("DDXZ.And.V1.GiftPack2");
        ShopItem item;
        if (NetTimeUtil.isMayDay)
        {
            storeItems.Add("DDXZ.And.V1.BADGE");
        }
        item = itemList["DDXZ.And.V1.MonthCard"];
        if (item.buyCount < 1) {
            storeItems.Add("DDXZ.And.V1.MonthCard");
        }
        item = itemList["DDXZ.And.V1.LifelongCard"];
        if (item.buyCount < 1)
        {
            storeItems.Add("DDXZ.And.V1.LifelongCard");
        }

        storeItems.Add("DDXZ.And.V1.Diamond1");
        storeItems.Add("DDXZ.And.V1.Diamond2");
        storeItems.Add("DDXZ.And.V1.Diamond3");
        storeItems.Add("DDXZ.And.V1.Energy1");
        storeItems.Add("DDXZ.And.V1.UniqueSkill1");
        storeItems.Add("DDXZ.And.V1.GiftPack2");
        storeItems.Add("DDXZ.And.V1.GiftPack3");
        storeItems.Add("DDXZ.And.V1.GiftPack4");
        storeItems.Add("DDXZ.And.V1.GiftPack5");
        storeItems.Add("DDXZ.And.V1.Build");
        storeItems.Add("DDXZ.And.V1.Coin1");
        storeItems.Add("DDXZ.And.V1.Coin2");
        // Hero ids 1 to 4 match the catalog's Role1 to Role4 entries.
        for (int k = 1; k <= 4; k++)
        {
            HeroInfo kh = DataHero.GetHero(k);
            if (!kh.IsOwn) {
                storeItems.Add("DDXZ.And.V1.Role" + k);
            }
        }
    }

    /// <summary>
    /// During a spring sale Diamond3 grants 800 diamonds until it has been bought once, and 400
    /// otherwise. For example, a first purchase during the sale grants 800 in BuySuccess; the later
    /// call here sees buyCount 1 and switches the item back to 400.
    /// </summary>
    private static void UpdateSaleItems()
    {
        ShopItem item3 = GetShopItem("DDXZ.And.V1.Diamond3");
        if (NetTimeUtil.springSale && item3.buyCount < 1)
        {
            Prop[] props4 = new Prop[] { new Prop(1, "钻石", 800) };
            item3.props = props4;
        }
        else {
            Prop[] props4 = new Prop[] { new Prop(1, "钻石", 400) };
            item3.props = props4;
        }
    }

    private static void CheckUIState()
    {
        ViewHome.CheckSpringPack();
        ViewMap.RefreshLeft();
    }

    /// <summary>
    /// Returns null for unknown ids; both Buy overloads show a message in that case.
    /// </summary>
    public static ShopItem GetShopItem(string pid)
    {
        if (!itemList.ContainsKey(pid))
        {
            return null;
        }
        return itemList[pid];
    }

    /// <summary>
    /// Stores id and func in static fields before branching, because BuySuccess reads them there
    /// rather than taking them as arguments.
    /// </summary>
    public static void Buy(string pid, int id = 0, UnityAction func = null)
    {
        ShopItem item = GetShopItem(pid);
        if (item == null) {
            ViewMsg.Open("商品不存在", "提示");
            return;
        }
        targetID = id;
        callBack = func;
        // priceType 1 goes through AndroidInterface, and any other value is paid in diamonds. When
        // Player.DiamondEnough returns false, nothing else happens here.
        if (item.priceType == 1)
        {
            AndroidInterface.Instance.Buy(pid, id, callBack);
        }
        else
        {
            bool flag = Player.DiamondEnough(item.price);
            if (flag)
            {
                // BuySuccess runs, including the callback and Save, before the diamond price is
                // deducted.
                BuySuccess(pid);
                Player.ModifyDiamond(-item.price);
            }
        }
    }

    /// <summary>
    /// Unlike the other overload, this one passes neither id nor callback to AndroidInterface and
    /// does not check priceType. BuySuccess still gets both from the static fields.
    /// </summary>
    public static void Buy(string pid, bool isThirdPay, int id = 0, UnityAction func = null)
    {
        ShopItem item = GetShopItem(pid);
        if (item == null)
        {
            ViewMsg.Open("商品不存在", "提示");
            return;
        }
        targetID = id;
        callBack = func;
        AndroidInterface.Instance.Buy(pid, isThirdPay);
    }

    /// <summary>
    /// Grants a purchased item; an unknown id returns before anything changes. buyCount rises
    /// first, so the sale check and Save after the switch see the new count.
    /// </summary>
    public static void BuySuccess(string id)
    {
        Debug.Log("购买成功" + id);
        ShopItem item = GetShopItem(id);
        if (item == null)
        {
            return;
        }
        item.buyCount++;
        switch (item.type)
        {
            // REVIVE grants its props, then revives in place during a game or shows the award
            // window otherwise.
            case ShopItem.Type.REVIVE:
                foreach (Prop prop in item.props)
                {
                    DataProp.GetAeward(prop);
                }
                if (GameAttribute.InGame)
                {
                    GameAttribute.curController.GameRevive();
                }
                else
                {
                    ViewAward.Open("获得", item.props, null);
                }
                break;

            case ShopItem.Type.PROP:
                foreach (Prop prop in item.props)
                {
                    DataProp.GetAeward(prop);
                }
                ViewAward.Open("获得", item.props, null);
                break;

            // targetID picks the hero to mark as owned, so the matching Buy call must pass the
            // hero id.
            case ShopItem.Type.ROLE:
                foreach (Prop prop in item.props)
                {
                    DataProp.GetAeward(prop);
                }
                DataHero.SetHeroOwn(targetID);
                ViewAward.OpenRole(item.pid, item.props);
                DataTask.HeroCount();
                // A role is removed from the store once bought.
                storeItems.Remove(id);
                break;
            case ShopItem.Type.MONTHCARD:
                foreach (Prop prop in item.props)
                {
                    DataProp.GetAeward(prop);
                }
                ViewAward.Open("获得", item.props, null);
                // An existing card extends from its stored expiry, otherwise from now. For
                // example, an expiry 10 days away becomes 40 days away.
                if (DataHelper.LoadInt("hasMonthCard", 0) == 1)
                {
                    DataHelper.Save("expireDay", DataHelper.LoadDateTime("expireDay").AddDays(30));
                }
                else
                {
                    DataHelper.Save("expireDay", NetTimeUtil.Now.AddDays(30));
                }
                DataHelper.Save("hasMonthCard", 1);
                // Each month card purchase adds one free draw, and the lifelong card adds two.
                DataProp.LuckDrawHasFree += 1;
                break;
            case ShopItem.Type.LIFELONGCARD:
                foreach (Prop prop in item.props)
                {
                    DataProp.GetAeward(prop);
                }
                ViewAward.Open("获得", item.props, null);
                storeItems.Remove(id);
                DataHelper.Save("hasLifelongCard", 1);
                DataProp.LuckDrawHasFree += 2;
                break;
            // These types carry null props and act on the current level or on targetID instead of
            // granting props.
            case ShopItem.Type.UNLOCKLEVEL:
                DataLevel.Current.UnLockLev();
                break;
            case ShopItem.Type.FULLPOWERUP:
                DataPowerUp.UpgradeMax(targetID);
                break;
            case ShopItem.Type.FULLLEVEL:
                DataHero.OneKeyFullLevel(targetID);
                break;
            case ShopItem.Type.FULLADVLEVEL:
                DataHero.OneKeyFullADVLevel(targetID);
                break;
            case ShopItem.Type.REDPAPER:
                ReceiveRedPaper(id);
                break;
            default:
                break;
        }
        // Non-repeatable items leave the random gift pool after purchase.
        if (!item.canRepeat && giftItems.Contains(id))
        {
            giftItems.Remove(id);
        }
        // Sale content, UI, task progress and the caller's callback are then updated, and buy
        // counts are saved last.
        UpdateSaleItems();
        CheckUIState();
        DataTask.UseRMB();
        if (callBack != null)
        {
            callBack();
        }
        Save();
    }

    /// <summary>
    /// RedPaper1, RedPaper2 and any other id map to three diamond tiers. When redpaperType is 1 the
    /// amount is random with an exclusive upper bound (2 to 5, 5 to 25, 200 to 400); otherwise it
    /// is the fixed top of that range (5, 25, 400).
    /// </summary>
    private static void ReceiveRedPaper(string id)
    {
        Prop prop;
        if (id == "DDXZ.And.V1.RedPaper1")
        {
            if (NetTimeUtil.redpaperType == 1)
            {
                prop = new Prop(1, "钻石", UnityEngine.Random.Range(2, 6));
            }
            else
            {
                prop = new Prop(1, "钻石", 5);
            }
        }
        else if (id == "DDXZ.And.V1.RedPaper2") {
            if (NetTimeUtil.redpaperType == 1)
            {
                prop = new Prop(1, "钻石", UnityEngine.Random.Range(5, 26));
            }
            else
            {
                prop = new Prop(1, "钻石", 25);
            }
        }else if (NetTimeUtil.redpaperType == 1)
        {
            prop = new Prop(1, "钻石",  UnityEngine.Random.Range(200,401));
        }
        else
        {
            prop = new Prop(1, "钻石", 400);
        }
        DataProp.GetAeward(prop);
        ViewAward.Open(prop, null);

    }

    /// <summary>
    /// Writes every catalog item's buy count, including zeros, as a JSON object under
    /// localDataShop, the key Init reads back.
    /// </summary>
    private static void Save()
    {
        Hashtable ht = new Hashtable();
        foreach (KeyValuePair<string, ShopItem> pair in itemList)
        {
            ht.Add(pair.Key, pair.Value.buyCount);
        }
        string s = MiniJSON.jsonEncode(ht);
        DataHelper.Save("localDataShop", s);
    }
}
