/*
 * Parses tutorial definitions from the JSON text resource File/Guide into Guide objects with Step
 * arrays, kept in file order. It then applies finished flags from a saved string of 0/1 characters
 * whose positions match that order. SetGuideFinsh marks one guide and rewrites the whole string.
 * The unlock properties open systems as DataLevelNormal's TargetLevID rises. Init must run once,
 * because it appends to the shared list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/** @brief 新手指引数据/教程数据
  */
[Serializable]
public class Guide
{
    /// <summary>
    /// Filled by a (byte) cast, which keeps only the low eight bits of the parsed id.
    /// </summary>
    public byte id;
    public string guideName;
    /// <summary>
    /// 指引是否完成
    /// </summary>
    public bool finish;
    public Step[] steps;
}

[Serializable]
public class Step
{
    public int headIconID;
    public string dialog;
    public bool hasFuc;
    public bool isDisplay;
    /// <summary>
    /// 对话框显示位置
    /// </summary>
    public Vector3 dialogPos;
    /// <summary>
    /// 小手在功能建筑中的偏移坐标
    /// </summary>
    public Vector3 handOffset;
    /// <summary>
    /// 指引界面的不透明度
    /// </summary>
    public float bgAlpha;
    /// <summary>
    /// The default is the text "null"; Init always overwrites it from the data.
    /// </summary>
    public string btnPath = "null";
    /// <summary>
    /// 指引过程中，停顿时间，不知道话多长致命停顿时间，做超时显示下一句
    /// </summary>
    public float delay;
}
/************** 新手指引数据类 ***************/
public class DataGuide
{
    private static List<Guide> guideList = new List<Guide>();//指引步骤集合
    public static List<Guide> GuideList
    {
        get
        {
            return guideList;
        }
    }

    /// <summary>
    /// 升级系统解锁
    /// </summary>
    public static bool upSysIsOpen
    {
        get
        {
            // The thresholds rise from 1 to 4 across the four properties. Example: TargetLevID 3
            // opens the first two systems while achievements and equipment stay closed.
            return DataLevelNormal.Instance.TargetLevID > 1 ? true : false;
        }
    }

    /// <summary>
    /// 升级系统解锁
    /// </summary>
    public static bool upgradeSysIsOpen
    {
        get
        {
            return DataLevelNormal.Instance.TargetLevID > 2 ? true : false;
        }
    }

    /// <summary>
    /// 成就系统解锁
    /// </summary>
    public static bool achvSysIsOpen
    {
        get
        {
            return DataLevelNormal.Instance.TargetLevID > 3 ? true : false;
        }
    }
    /// <summary>
    /// 装备系统解锁
    /// </summary>
    public static bool shipSysIsOpen
    {
        get
        {
            return DataLevelNormal.Instance.TargetLevID > 4 ? true : false;
        }
    }

    public static void Init()
    {
        string str = DataHelper.ReadFile("Guide");
        // The file must hold a top-level array of objects with id, guideName and steps. A missing
        // key fails at ToString, and a wrong shape fails at a cast.
        ArrayList arrayList = (ArrayList)MiniJSON.jsonDecode(str);
        for (int i = 0; i < arrayList.Count; i++)
        {
            Guide guide = new Guide();
            Hashtable hashTalbe = (Hashtable)arrayList[i];
            // Numbers pass through ToString and int.Parse, so the decoded numeric type does not
            // matter, but the value must be written as a whole number.
            guide.id = (byte)(int.Parse(hashTalbe["id"].ToString()));
            guide.guideName = hashTalbe["guideName"].ToString();
            guide.finish = false;
            ArrayList stepArray = (ArrayList)hashTalbe["steps"];
            guide.steps = new Step[stepArray.Count];
            for (int j = 0; j < stepArray.Count; j++)
            {
                Hashtable stepTable = (Hashtable)stepArray[j];
                guide.steps[j] = new Step();
                guide.steps[j].headIconID = int.Parse(stepTable["headIconID"].ToString());
                guide.steps[j].dialog = stepTable["dialog"].ToString();
                guide.steps[j].btnPath = stepTable["btnPath"].ToString();
                // 0 means false, and any other integer means true.
                guide.steps[j].hasFuc = int.Parse(stepTable["hasFuc"].ToString()) == 0 ? false:true;
                guide.steps[j].isDisplay = int.Parse(stepTable["isDisplay"].ToString()) == 0 ? false : true;
                // Each position is "x,y" with integer parts and z fixed at 0. Example: "120,-40"
                // gives (120,-40,0). A single part throws IndexOutOfRangeException, and a decimal
                // throws FormatException.
                string[] posXY = stepTable["dialogPos"].ToString().Split(',');
                guide.steps[j].dialogPos = new Vector3(int.Parse(posXY[0]), int.Parse(posXY[1]), 0);
                posXY = stepTable["handOffset"].ToString().Split(',');
                guide.steps[j].handOffset = new Vector3(int.Parse(posXY[0]), int.Parse(posXY[1]), 0);
                guide.steps[j].delay = float.Parse(stepTable["delay"].ToString());
                guide.steps[j].bgAlpha = float.Parse(stepTable["bgAlpha"].ToString());
            }
            guideList.Add(guide);
        }
        Debug.Log("DataGuide init()...");
        // 读取本地指引是否完成
        string localDataStr = DataHelper.LoadString("localDataGuide", string.Empty);
        // A missing or empty string leaves every guide unfinished.
        if (!string.IsNullOrEmpty(localDataStr))
        {
            char[] charArr = localDataStr.ToCharArray();
            Debug.Log("localDataStr:" + localDataStr);
            for (int i = 0; i < charArr.Length; i++)
            {
                // Character i maps to the guide at position i, and any character other than '1'
                // means unfinished. Example: "101" finishes guides 0 and 2. Characters beyond the
                // list length are ignored.
                bool value = charArr[i].Equals('1') ? true : false;
                if (i < guideList.Count)
                {
                    guideList[i].finish = value;
                }
            }
        }
    }

    public static Guide GetGuideById(int id)
    {
        // The id is a position in the list, not Guide.id. A negative value throws, and too large a
        // value returns null, which callers must handle.
        if (id < guideList.Count)
        {
            return guideList[id];
        }
        Debug.Log("指引不存在");
        return null;
    }

    /// <summary>
    /// 把指引数据设置成已完成
    /// </summary>
    /// <param name="guide"></param>
    public static void SetGuideFinsh(Guide guide)
    {
        guide.finish = true;
        System.Text.StringBuilder guilds = new System.Text.StringBuilder(64);
        for (int i = 0; i < guideList.Count; i++)
        {
            // Append(int) writes one digit per guide, so the string length always matches the
            // list. Example: three guides with only the second finished gives "010".
            guilds.Append(guideList[i].finish?1:0);
        }
        DataHelper.Save("localDataGuide", guilds.ToString());
    }
    /// <summary>
    /// 指引是否完成
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool GetGuideFinish(int id)
    {
        // Reads the per-id integer key "Guide_"+id, not the finish flags held in guideList. A
        // missing key reads as 0 and therefore false.
        return DataHelper.LoadInt("Guide_"+id, 0) == 0 ? false : true;
    }
}
