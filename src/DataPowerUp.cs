/*
 * Loads power-up definitions from a JSON config, merges in each one's saved level and owned count,
 * and exposes per-id values as combat and economy bonuses. Each bonus property reads the value for
 * that power-up's current level, so Init must have added those ids before they are read. Upgrades,
 * purchases and uses change a PowerUp and then rewrite the whole saved JSON. A separate set of
 * static fields holds a one-off random bonus that RandomExtraPlus sets and ExtraPlusClear resets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class DataPowerUp
{
    // dic<道具id,道具>
    static Dictionary<int, PowerUp> powerUpDic = new Dictionary<int, PowerUp>();
    public static Dictionary<int, PowerUp> PowerUpDic{
        get { return powerUpDic; }
    }
    public static int PlusHPMax{
        get { return powerUpDic[100].Value; }
    }
    public static int PlusATK{
        // Attack sums two entries, ids 101 and 502.
        get { return powerUpDic[101].Value+powerUpDic[502].Value; }
    }
    public static int PlusMPRate{
        get { return powerUpDic[102].Value; }
    }
    public static int PlusMPMax{
        get { return powerUpDic[103].Value; }
    }
    public static int PlusHPbottle{
        get { return powerUpDic[104].Value; }
    }
    public static int PlusPHYRate{
        get { return powerUpDic[105].Value; }
    }
    public static float PlusCoinRate{
        // Percent values are divided by 100, so a level value of 25 gives 0.25.
        get { return powerUpDic[500].Value / 100f; }
    }
    public static float PlusEndScoreRate{
        get { return powerUpDic[501].Value / 100f; }
    }

    public static int PlusHP{
        get { return powerUpDic[503].Value; }
    }
    public static float PlusDef{
        get { return powerUpDic[504].Value / 100f; }
    }

    public static bool HasDoubleCoin{
        get
        {
            // Reading this property uses up one double-coin item through Sub, which also saves.
            // Each read that returns true consumes one.
            if (powerUpDic[303].num > 0)
            {
                Sub(303); return true;
            }
            else
            {
                return false;
            }
        }
    }

    public static int HasDoubleScore{
        get
        {
            // Returns the id 202 itself when any are owned and 0 otherwise, without consuming one.
            if (powerUpDic[202].num > 0)
            {
                return 202;
            }
            else
            {
                return 0;
            }
        }
    }

    #region 飞船系统升级判定
    public static bool ShipSYSCanUp()
    {
        foreach (KeyValuePair<int, PowerUp> kv in powerUpDic)
        {
            PowerUp powerUp = kv.Value;
            // Type 4 entries are checked against diamonds here and type 1 entries against coins
            // below, both at the current level's cost. The first affordable entry that is not at
            // max level ends the search.
            if (powerUp.type == 4 && powerUp.level < powerUp.maxLevel && Player.Diamond >= powerUp.CoinCast)
            {
                return true;
            }
        }
        return false;
    }

    public static bool SkillSYSCanUp()
    {
        foreach (KeyValuePair<int, PowerUp> kv in powerUpDic)
        {
            PowerUp powerUp = kv.Value;
            if (powerUp.type == 1 && powerUp.level < powerUp.maxLevel && Player.Coin >= powerUp.CoinCast)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// 解析配置文件
    /// </summary>
    public static void Init()
    {
        string json = DataHelper.ReadFile("PowerUp");
        ArrayList jsonObj = (ArrayList)MiniJSON.jsonDecode(json);
        for (int i = 0; i < jsonObj.Count; i++)
        {
            Hashtable hash = (Hashtable)jsonObj[i];
            int id = int.Parse(hash["id"].ToString());
            string name = hash["name"].ToString();
            string des = hash["des"].ToString();
            byte type = byte.Parse(hash["type"].ToString());
            // levelVal and upgradeCast are '/'-separated integer lists such as "0/5/10"; the
            // PowerUp constructor derives maxLevel from the length of levelVal.
            int[] levelVal = ToIntArr(hash["levelVal"].ToString().Split('/'));
            int[] upgradeCast = ToIntArr(hash["upgradeCast"].ToString().Split('/'));
            byte price = byte.Parse(hash["price"].ToString());
            PowerUp powerUp = new PowerUp(id, name, des, type, levelVal, upgradeCast, price);
            // Dictionary.Add throws on a repeated id, whether it repeats within the file or comes
            // from Init running a second time.
            powerUpDic.Add(id, powerUp);
        }

        // 解析本地数据文件
        string localStr = DataHelper.LoadString("localDataPowerUp", string.Empty);
        if (!string.IsNullOrEmpty(localStr))
        {
            // The saved string is a JSON object mapping id to "level&num", so {"100":"3&2"}
            // restores level 3 with 2 owned. Ids missing from the config are ignored.
            Hashtable hash = (Hashtable)MiniJSON.jsonDecode(localStr);
            foreach (DictionaryEntry kv in hash)
            {
                int id = int.Parse(kv.Key.ToString());
                string[] arr = kv.Value.ToString().Split('&');

                if (powerUpDic.ContainsKey(id))
                {
                    powerUpDic[id].level = int.Parse(arr[0]);
                    powerUpDic[id].num = int.Parse(arr[1]);
                }
            }
        }
    }

    // 保存道具数据
    static void Save()
    {
        Hashtable hash = new Hashtable();
        foreach (KeyValuePair<int, PowerUp> kv in powerUpDic){
            // Every entry is written each time, so a single change rewrites the whole saved
            // object.
            hash.Add(kv.Key, kv.Value.level + "&" + kv.Value.num);
        }
        string json = MiniJSON.jsonEncode(hash);
        DataHelper.Save("localDataPowerUp", json);
    }

    public static PowerUp GetPowerUp(int id)
    {
        return powerUpDic[id];
    }

    public static void Upgrade(int id)
    {
        PowerUp powerUp = powerUpDic[id];
        // Level stops at 10 here, separately from the config's maxLevel.
        if (powerUp.level < 10)
        {
            powerUp.level++;
        }
        Save();
    }

    public static void UpgradeMax(int id)
    {
        PowerUp powerUp = powerUpDic[id];
        powerUp.level = 10;
        Save();
    }

    public static void Add(int id, int count)
    {
        // Unknown ids are logged and ignored rather than added.
        if (!powerUpDic.ContainsKey(id))
        {
            Debug.Log("Error: powerUpDic has no key named " + id);
            return;
        }
        PowerUp powerUp = powerUpDic[id];
        powerUp.num += count;
        Save();
    }

    public static void Sub(int id)
    {
        // HasDoubleCoin checks num > 0 before calling this.
        powerUpDic[id].num--;
        Save();
    }

    #region 其他方法
    private static int[] ToIntArr(string[] strArr)
    {
        int[] intArr = new int[strArr.Length];
        for (int i = 0; i < intArr.Length; i++)
        {
            intArr[i] = int.Parse(strArr[i]);
        }
        return intArr;
    }
    #endregion

    #region
    public static bool isHasExtraPlus = false;
    public static int extraATKRate = 0;
    public static int extraScoreRate = 0;
    public static string RandomExtraPlus()
    {
        extraATKRate = 0;
        extraScoreRate = 0;
        // Integer Range excludes its maximum, so value is 0 or 1 and num is 7 to 19. A result of
        // "1&12" means a score rate of 12 and no attack bonus.
        int value = UnityEngine.Random.Range(0, 2);
        int num = UnityEngine.Random.Range(7, 20);
        if (value == 0) extraATKRate = num;
        else extraScoreRate = num;
        isHasExtraPlus = true;
        return value + "&" + num;
    }

    public static void ExtraPlusClear()
    {
        extraATKRate = 0;
        extraScoreRate = 0;
        isHasExtraPlus = false;
    }
    #endregion
}

public class PowerUp{
    public enum TypePowerUp{
        Magnet = 0,
        Invincibility = 1,
        Sprint = 2
    }

    public TypePowerUp typeID;
    public int id;
    public string name;
    public string des;
    public byte type;
    int[] levelVal;// 每个级别的值
    int[] upgradeCast;// 每个级别的升级花费
    public byte price;
    public int level;// 0无
    public int maxLevel;
    public int num;// 可用的数量   

    public PowerUp(int id, string name, string des, byte type, int[] levelVal, int[] upgradeCast, byte price)
    {
        this.id = id;
        // typeID is the id cast to the enum, so only ids 0 to 2 match a named member.
        typeID=(TypePowerUp)id;
        this.name = name;
        this.des = des;
        this.type = type;
        this.levelVal = levelVal;
        this.upgradeCast = upgradeCast;
        this.price = price;
        this.level = 0;
        // level indexes levelVal and upgradeCast directly, so valid levels run from 0 to
        // levelVal.Length - 1; three values give a maxLevel of 2.
        this.maxLevel = levelVal.Length - 1;
        this.num=0;
    }

    public int Value{
        get{
            // Level 0 reads the first value, which applies before any upgrade.
            return levelVal[level];
        }
    }

    public int CoinCast{
        get
        {
            // Upgrade cost read at the current level's index, the same index Value uses.
            return upgradeCast[level];
        }
    }

}
