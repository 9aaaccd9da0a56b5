/*
 * The seven-day sign-in. The player may sign once a day; each sign grants that day's props and
 * counts the day. DailyReset, run by NetTimeUtil on a new day, opens the next sign and starts the
 * week again after the seventh day. CurDays and the signed flag are saved through DataHelper.
 */
using System.Collections.Generic;

public class DataSign
{
    public static List<SignItem> SignList = new List<SignItem>();

    private static int curDays;
    private static bool signedToday;

    /// <summary>
    /// Days signed in the current week (0 to 7).
    /// </summary>
    public static int CurDays
    {
        get { return curDays; }
    }

    public static void Init()
    {
        SignList.Add(new SignItem(new Prop[] { new Prop(0, "金币", 1000) }));
        SignList.Add(new SignItem(new Prop[] { new Prop(1, "钻石", 10) }));
        SignList.Add(new SignItem(new Prop[] { new Prop(203, "磁铁", 2) }));
        SignList.Add(new SignItem(new Prop[] { new Prop(0, "金币", 3000) }));
        SignList.Add(new SignItem(new Prop[] { new Prop(302, "大招", 2) }));
        SignList.Add(new SignItem(new Prop[] { new Prop(1, "钻石", 20) }));
        SignList.Add(new SignItem(new Prop[] { new Prop(204, "机甲召唤", 3) }));

        curDays = DataHelper.LoadInt("signDays", 0);
        signedToday = DataHelper.LoadInt("signedToday", 0) == 1;
    }

    public static bool CheckSignAvaible()
    {
        return !signedToday && curDays < SignList.Count;
    }

    public static void Sign()
    {
        if (!CheckSignAvaible())
        {
            return;
        }
        foreach (Prop prop in SignList[curDays].props)
        {
            DataProp.GetAeward(prop);
        }
        curDays++;
        signedToday = true;
        Save();
    }

    public static void DailyReset()
    {
        signedToday = false;
        if (curDays >= SignList.Count)
        {
            curDays = 0;
        }
        Save();
    }

    private static void Save()
    {
        DataHelper.Save("signDays", curDays);
        DataHelper.Save("signedToday", signedToday ? 1 : 0);
    }
}
