/*
 * Builds the HeroInfo table from the JSON resource File/Hero, with list index equal to file
 * position. It then applies saved progress from the HeroData pref, a JSON object keyed by list
 * index holding [isOwn, level, hpLevel, atkLevel, scoreLevel]. Every upgrade method changes the
 * shared HeroInfo objects in place and calls Save. Save re-serialises all heroes and reports their
 * levels to Umeng analytics. HeroCanUp and AttCanUp compare the active hero's next cost with the
 * player's coins or diamonds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/********** 英雄数据类 ***********/
public class DataHero {

    private static List<HeroInfo> heroList = new List<HeroInfo>();

    /// <summary>
    /// 读取英雄基础数据
    /// 读取玩家英雄信息
    /// </summary>
    public static void Init()
    {
        // Init must run once, because it appends to the shared list.
        string str = DataHelper.ReadFile("Hero");
        ArrayList arrayList = (ArrayList)MiniJSON.jsonDecode(str);
        for (int i = 0; i < arrayList.Count; i++)
        {
            Hashtable hashTalbe = (Hashtable)arrayList[i];
            // Numeric fields pass through ToString and int.Parse, so they must be whole numbers.
            int id = int.Parse(hashTalbe["id"].ToString());
            string name = hashTalbe["name"].ToString();
            string talentDes = hashTalbe["talentDes"].ToString();
            string skillDes = hashTalbe["skillDes"].ToString();
            int maxHP = int.Parse(hashTalbe["maxHP"].ToString());
            int maxATK = int.Parse(hashTalbe["maxAtk"].ToString());
            int maxScorePlus = int.Parse(hashTalbe["maxScorePlus"].ToString());
            int mpRate = int.Parse(hashTalbe["mpRate"].ToString());

            // Table fields are slash-separated integers. Example: "100/120/150" gives
            // {100,120,150}. HeroInfo indexes these tables directly by level, so their lengths
            // must cover the level ranges.
            int[] hpArr = ToIntArr(hashTalbe["hpArr"].ToString().Split('/'));
            int[] mpArr = ToIntArr(hashTalbe["mpArr"].ToString().Split('/'));
            int[] atkArr = ToIntArr(hashTalbe["atkArr"].ToString().Split('/'));
            int[] scoreArr = ToIntArr(hashTalbe["scoreArr"].ToString().Split('/'));
            int[] skillArr = ToIntArr(hashTalbe["skillArr"].ToString().Split('/'));

            int[] plusHPArr = ToIntArr(hashTalbe["plusHPArr"].ToString().Split('/'));
            int[] plusATKArr = ToIntArr(hashTalbe["plusATKArr"].ToString().Split('/'));
            int[] plusScoreArr = ToIntArr(hashTalbe["plusScoreArr"].ToString().Split('/'));
            int[] levelCast = ToIntArr(hashTalbe["levelCast"].ToString().Split('/'));
            int[] plusLevCast = ToIntArr(hashTalbe["plusLevCast"].ToString().Split('/'));
            // The constructor order is maxHP, maxATK, maxScorePlus, mpRate, which differs from the
            // order the fields are read above.
            HeroInfo info = new HeroInfo(id, name, talentDes, skillDes, maxHP, maxATK,
                maxScorePlus, mpRate, hpArr, mpArr, atkArr, scoreArr, skillArr,
                plusHPArr, plusATKArr, plusScoreArr, levelCast, plusLevCast);
            heroList.Add(info);
        }

        // A missing or empty save keeps the constructor defaults: locked, with every level at 1.
        string heroStr = DataHelper.LoadString("HeroData", string.Empty);
        if (!string.IsNullOrEmpty(heroStr))
        {
            Hashtable hashTalbe = (Hashtable)MiniJSON.jsonDecode(heroStr);
            foreach (DictionaryEntry dict in hashTalbe)
            {
                // Keys come back from JSON as strings, so they are parsed back to the list index
                // Save wrote.
                int id = int.Parse(dict.Key.ToString());
                ArrayList list =(ArrayList) dict.Value;
                // The array order must match the order Save adds fields.
                heroList[id].isOwn = byte.Parse(list[0].ToString());
                heroList[id].level = byte.Parse(list[1].ToString());
                heroList[id].hpLevel = byte.Parse(list[2].ToString());
                heroList[id].atkLevel = byte.Parse(list[3].ToString());
                heroList[id].scoreLevel = byte.Parse(list[4].ToString());
            }
        }
        // 首位排期强制拥有
        heroList[0].isOwn = 1;
    }

    /// <summary>
    /// 字符串数组转换为整型数组
    /// </summary>
    /// <param name="strArr"></param>
    /// <returns></returns>
    static int[] ToIntArr(string[] strArr)
    {
        int[] intArr = new int[strArr.Length];
        for (int i = 0; i < intArr.Length; i++)
        {
            // An empty segment, such as one left by a trailing slash, throws FormatException.
            intArr[i] = int.Parse(strArr[i]);
        }
        return intArr;
    }
    /// <summary>
    /// 获取英雄数据信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static HeroInfo GetHero(int id)
    {
        // Returns the shared object, so changes to it are only persisted when a method here later
        // calls Save.
        return heroList[id];
    }
    /// <summary>
    ///  已经拥有的英雄数量
    /// </summary>
    /// <returns></returns>
    public static byte HeroOwnCount()
    {
        byte count = 0;
        for (int i = 0; i < heroList.Count; i++)
        {
            if (heroList[i].IsOwn)
            {
                count++;
            }
        }
        return count;
    }
    public static List<int> HeroOwnsIds()
    {
        List<int> ids = new List<int>();
        for (int i = 0; i < heroList.Count; i++)
        {
            if (heroList[i].IsOwn)
            {
                // These are the JSON id values in list order, not list indexes.
                ids.Add(heroList[i].id);
            }
        }
        return ids;
    }
    /// <summary>
    /// 每级别英雄的数量
    /// </summary>
    /// <returns></returns>
    public static int[] HeroStats()
    {
        int[] states = new int[5] { 0,0,0,0,0};
        for (int i = 0; i < heroList.Count; i++)
        {
            HeroInfo info = heroList[i];
            // The counts are cumulative. Example: a level-12 hero is counted in states[0] and
            // states[1] only, and a level-25 hero is counted in all five.
            if (info.level >= 5)
            {
                states[0]++;
            }
            if (info.level >= 10)
            {
                states[1]++;
            }
            if (info.level >= 15)
            {
                states[2]++;
            }
            if (info.level >= 20)
            {
                states[3]++;
            }
            if (info.level >= 25)
            {
                states[4]++;
            }
        }
        return states;
    }
    /// <summary>
    /// 解锁英雄
    /// </summary>
    /// <param name="id"></param>
    public static void SetHeroOwn(int id)
    {
        Debug.Log("SetHeroOwn:"+id);
        HeroInfo hero = heroList[id];
        // Persists immediately, together with every other hero's progress.
        hero.isOwn = 1;
        Save();
    }
    /// <summary>
    /// 英雄是否可以升级
    /// </summary>
    /// <returns></returns>
    public static bool HeroCanUp()
    {
        HeroInfo cur = heroList[HeroAgent.ID];
        // Levels 4, 9, 14, 19 and 24 cost diamonds and the rest cost coins. Example: at level 9
        // the cost levelCast[9] is compared with Player.Diamond.
        if (cur.level % 5 == 4)
        {
            // levCast is 0 at level 25, so a maxed hero never reports an upgrade.
            if (cur.levCast > 0 && Player.Diamond >= cur.levCast)
            {
                return true;
            }
        }
        else if (cur.levCast > 0 && Player.Coin >= cur.levCast)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 英雄是否有可以升级的属性
    /// </summary>
    /// <returns></returns>
    public static bool AttCanUp()
    {
        HeroInfo cur = heroList[HeroAgent.ID];
        // Each attribute uses the same diamond-or-coin rule by its own level. The method returns
        // true as soon as any one of HP, attack or score is affordable, checked in that order.
        if (cur.hpLevel % 5 == 4)
        {
            if (cur.plusHPCast > 0 && Player.Diamond >= cur.plusHPCast)
            {
                return true;
            }
        }
        else if (cur.plusHPCast > 0 && Player.Coin >= cur.plusHPCast)
        {
            return true; 
        }

        if (cur.atkLevel % 5 == 4)
        {
            if (cur.plusATKCast > 0 && Player.Diamond >= cur.plusATKCast)
            {
                return true;
            }
        }
        else if (cur.plusATKCast > 0 && Player.Coin >= cur.plusATKCast)
        {
            return true;
        }

        if (cur.scoreLevel % 5 == 4)
        {
            if (cur.plusScoreRateCast > 0 && Player.Diamond >= cur.plusScoreRateCast)
            {
                return true;
            }
        }
        else if (cur.plusScoreRateCast > 0 && Player.Coin >= cur.plusScoreRateCast)
        {
            return true;
        }
        // Reached only when all three attributes are either maxed or unaffordable.
        return false;
    }
    /// <summary>
    /// 英雄等级升级
    /// </summary>
    /// <param name="id"></param>
    public static void Upgrade(int id)
    {
        HeroInfo hero = heroList[id];
        // The level is capped at 25, and no currency is deducted here.
        hero.level = (byte)Mathf.Min(hero.level + 1, 25);
        Save();
    }
    /// <summary>
    /// 武将等级统计
    /// </summary>
    static void UmengAnalyze()
    {
        for (int i = 0; i < heroList.Count; i++)
        {
            // Indexes 0 to 4 use fixed event keys, and any other hero falls back to a key built
            // from its index.
            string kv = "unknow_hero_" + i;
            switch (i)
            {
                case 0:
                    kv = "paiqi_grade";
                    break;
                case 1:
                    kv = "zhuguli_grade";
                    break;
                case 2:
                    kv = "laidi_grade";
                    break;
                case 3:
                    kv = "hanfeng_grade";
                    break;
                case 4:
                    kv = "lanbo_grade";
                    break;
            }
            // Sends one event per hero with value "grade" plus level. Example: level 7 sends
            // "grade7". Because Save calls this, every change reports all heroes again.
            Umeng.Analytics.Event(kv, "grade"+ heroList[i].level);
        }
    }
    /// <summary>
    /// 英雄血量属性升级
    /// </summary>
    /// <param name="id"></param>
    public static void UpgradePlusHP(int id)
    {
        HeroInfo hero = heroList[id];
        // Attribute levels are capped at 10, and no cost is checked here.
        hero.hpLevel = (byte)Mathf.Min(hero.hpLevel + 1, 10);
        Save();
    }
    /// <summary>
    /// 英雄攻击力属性升级
    /// </summary>
    /// <param name="id"></param>
    public static void UpgradePlueAtk(int id)
    {
        HeroInfo hero = heroList[id];
        hero.atkLevel = (byte)Mathf.Min(hero.atkLevel + 1, 10);
        Save();
    }
    /// <summary>
    /// 英雄得分属性升级
    /// </summary>
    /// <param name="id"></param>
    public static void UpgradePlueScore(int id)
    {
        HeroInfo hero = heroList[id];
        hero.scoreLevel = (byte)Mathf.Min(hero.scoreLevel + 1, 10);
        Save();
    }
#region 一键满级
    /// <summary>
    /// 一键满级
    /// </summary>
    /// <param name="id"></param>
    public static void OneKeyFullLevel(int id)
    {
        HeroInfo hero = heroList[id];
        // Sets the maximum directly, with no cost or ownership check.
        hero.level = 25;
        Save();
    }
    /// <summary>
    /// 一键满额属性级
    /// </summary>
    /// <param name="id"></param>
    public static void OneKeyFullADVLevel(int id)
    {
        HeroInfo hero = heroList[id];
        // All three attributes jump to their cap of 10 at once.
        hero.hpLevel = 10;
        hero.atkLevel = 10;
        hero.scoreLevel = 10;
        Save();
    }
#endregion
    /// <summary>
    /// 存储武将数据
    /// </summary>
    static void Save()
    {
        Hashtable hashTalbe = new Hashtable();
        for (int i = 0; i < heroList.Count; i++)
        {
            HeroInfo info = heroList[i];
            ArrayList list = new ArrayList();
            list.Add(info.isOwn);
            list.Add(info.level);
            list.Add(info.hpLevel);
            list.Add(info.atkLevel);
            list.Add(info.scoreLevel);
            // Keyed by list index, which Init uses directly as a heroList index when reading back.
            hashTalbe.Add(i, list);
        }
        // MiniJSON writes the integer keys as strings, which Init parses back.
        string heroStr = MiniJSON.jsonEncode(hashTalbe);
        DataHelper.Save("HeroData", heroStr);
        // Analytics run on every save, after the data is stored.
        UmengAnalyze();
    }
}
