/*
 * The player's coins, diamonds and stamina, saved through DataHelper and shown by ViewTitle.
 * Stamina comes back one point every five minutes up to the cap, faster with the stamina power-up,
 * counted from the time the game was left. The Enough checks tell the player when a price is out
 * of reach, so their callers show nothing themselves. Spent diamonds and run distance also count
 * for the May Day tasks. Init also loads the player's luck draws, purchases, tasks and sign-in,
 * after the remote switches have arrived, since the shop and the wheel read them.
 */
using System;
using UnityEngine;

public class Player
{
    private const int MaxPhy = 30;
    private const int PhySeconds = 300;

    private static int coin;
    private static int diamond;
    private static int phy;

    public static int Coin
    {
        get { return coin; }
    }

    public static int Diamond
    {
        get { return diamond; }
    }

    public static int Phy
    {
        get { return phy; }
    }

    public static void Init()
    {
        coin = DataHelper.LoadInt("coin", 1000);
        diamond = DataHelper.LoadInt("diamond", 10);
        phy = DataHelper.LoadInt("phy", MaxPhy);
        DataProp.Init();
        DataShop.Init();
        DataTask.Init();
        DataSign.Init();
        CalPhy();
    }

    public static void ModifyCoin(int value)
    {
        coin += value;
        DataHelper.Save("coin", coin);
        ViewTitle.Refresh();
    }

    public static void ModifyDiamond(int value)
    {
        diamond += value;
        DataHelper.Save("diamond", diamond);
        if (value < 0)
        {
            DataMayDay.CheckDiamondTask(-value);
        }
        ViewTitle.Refresh();
    }

    public static void ModifyPhy(int value)
    {
        phy += value;
        DataHelper.Save("phy", phy);
        ViewTitle.Refresh();
    }

    public static bool CoinEnough(int value)
    {
        return Enough(coin, value, "金币不足");
    }

    public static bool DiamondEnough(int value)
    {
        return Enough(diamond, value, "钻石不足");
    }

    public static bool PhyEnough(int value)
    {
        return Enough(phy, value, "体力不足");
    }

    private static bool Enough(int have, int value, string shortMsg)
    {
        if (have >= value)
        {
            return true;
        }
        ViewMsg.Open(shortMsg, "提示");
        return false;
    }

    /// <summary>
    /// Gives back the stamina earned since quitTime and moves quitTime on by the time used, so the
    /// remainder counts towards the next point.
    /// </summary>
    public static void CalPhy()
    {
        DateTime quitTime = DataHelper.LoadDateTime("quitTime");
        int seconds = PhySeconds * 100 / (100 + DataPowerUp.PlusPHYRate);
        double passed = (DateTime.Now - quitTime).TotalSeconds;
        if (phy >= MaxPhy || passed < seconds)
        {
            return;
        }
        int points = (int)Math.Min(passed / seconds, MaxPhy - phy);
        ModifyPhy(points);
        DataHelper.Save("quitTime", quitTime.AddSeconds(points * seconds));
    }

    public static void ModifyTotalMeters(int value)
    {
        DataMayDay.CheckRunTask(value);
    }
}
