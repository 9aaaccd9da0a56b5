/*
 * Holds an ordered list of levels read from a JSON level file, the selected level index and a lock
 * flag, and works out the lock from the total stars earned. Subclasses fill leveList and the saved
 * fields in their own Init and override Save. The base methods change state and then call Save, so
 * each subclass decides where the data is stored. InitData builds both level sets, and the static
 * current reference lets callers switch between them through SetCurrentData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class DataLevel
{
    /// <summary>
    /// Entries are addressed by position: GetLevel, UpdateLevelStar and the other methods treat an
    /// id as a list index, not as the level's own id field.
    /// </summary>
    protected List<Level> leveList = new List<Level>();
    protected int targetLevID; // 当前选择的关卡id
    protected int locked; // 0 无锁 其他 锁

    public DataLevel()
    {
    }

    public List<Level> LeveList{
        get { return leveList; }
    }

    public int TargetLevID{
        // Clamped to the last index, so a stored value past the end still gives a valid index;
        // with targetLevID 7 and 5 levels this returns 4. With an empty list it returns -1.
        get { return Mathf.Min(targetLevID, leveList.Count - 1); }
    }

    public bool Locked{
        // Any nonzero value, not just 1, reads as locked.
        get { return locked == 0 ? false : true; }
    }

    private static DataLevel current;

    public static DataLevel Current{
        get { return current; }
    }

    public static DataLevel SetCurrentData(DataLevel dataValue)
    {
        // Returns the value it assigned, so a caller can set the current set and use it in one
        // expression.
        return current = dataValue;
    }

    public static void InitData()
    {
        // Each Instance getter creates its singleton on first use; Init then loads the level file
        // and the saved progress.
        DataLevelNormal.Instance.Init();
        DataLevelHard.Instance.Init();
    }

    /// <summary>
    /// 解析关卡文件
    /// </summary>
    /// <param name="fileName">关卡文件名</param>
    protected List<Level> ParseLevelFile(string fileName)
    {
        List<Level> list = new List<Level>();
        string json = DataHelper.ReadFile(fileName);
        // The file must decode to a JSON array of objects, and each object becomes one Level in
        // file order. A missing key or a non-numeric field makes the parse calls throw.
        ArrayList jsonObj = (ArrayList)MiniJSON.jsonDecode(json);

        for (int i = 0; i < jsonObj.Count; i++)
        {
            Hashtable hash = (Hashtable)jsonObj[i];
            int id = int.Parse(hash["id"].ToString());
            int fileID = int.Parse(hash["fileID"].ToString());
            string name = hash["name"].ToString();
            byte sceneType = byte.Parse(hash["sceneType"].ToString());
            byte gameMode = byte.Parse(hash["gameMode"].ToString());
            int phyExpend = int.Parse(hash["phyExpend"].ToString());
            // goal and reward are '&'-separated integers, so "300&2" becomes {300, 2}. The array
            // length follows the string, and these arrays replace the Level field defaults.
            string[] goalStrArr = hash["goal"].ToString().Split('&');
            int[] goal = new int[goalStrArr.Length];
            for (int a = 0; a < goalStrArr.Length; a++)
            {
                goal[a] = int.Parse(goalStrArr[a]);
            }
            goalStrArr = hash["reward"].ToString().Split('&');
            int[] reward = new int[goalStrArr.Length];
            for (int a = 0; a < goalStrArr.Length; a++)
            {
                reward[a] = int.Parse(goalStrArr[a]);
            }
            int unlockStar = int.Parse(hash["unlockStar"].ToString());

            list.Add(new Level(id, fileID, name, sceneType, gameMode, phyExpend, goal, reward, unlockStar));
        }

        return list;
    }

    public int Star{
        get
        {
            int totalStar = 0;
            for (int i = 0; i < leveList.Count; i++)
            {
                // Only levels with gameMode below 10 add to the total; stars of 3 and 2 plus a
                // gameMode-10 level at 1 star give 5.
                if (leveList[i].gameMode < 10)
                {
                    totalStar += leveList[i].star;
                }
            }
            return totalStar;
        }
    }

    /// <summary>
    /// 获取关卡
    /// </summary>
    /// <param name="id">关卡id</param>
    public Level GetLevel(int id)
    {
        return leveList[id];
    }

    /// <summary>
    /// 更新关卡星数并存档
    /// </summary>
    /// <param name="levID">关卡id</param>
    /// <param name="star">星数</param>
    public void UpdateLevelStar(int levID, int star)
    {
        // levID is the list index of the level whose stars are being recorded.
        leveList[levID].star = star;

        // The lock is recomputed from the selected level at targetLevID, since the new star total
        // may now reach its unlockStar. Levels with gameMode 10 or higher leave locked unchanged.
        Level targetLev=leveList[targetLevID];
        if(targetLev.gameMode<10)
        {
            Debug.Log("Star:" + Star+" unlockStar:"+targetLev.unlockStar+"  targetLevID:"+targetLevID);
            locked = Star < targetLev.unlockStar ? 1 : 0;
        }
        
        Save();
    }

    /// <summary>
    /// 领取免费宝箱
    /// </summary>
    /// <param name="id">关卡id</param>
    public Level ReceiveFreeBox(int id)
    {
        Level level = leveList[id];
        // Index 4 gets 3 stars and every other index gets 2. Save is not called here, so the
        // change is stored only when a later call runs Save.
        if(id==4)
        {
            level.star=3;
        }
        else
        {
            level.star=2;
        }
        return level;
    }

    /// <summary>
    /// 支付RMB并领取宝箱
    /// </summary>
    /// <param name="id">关卡id</param>
    public Level ReceiveRMBBox(int id)
    {
        Level level = leveList[id];
        // Always sets 3 stars and saves at once.
        level.star=3;
        Save();
        return level;
    }

    /// <summary>
    /// 向前一步
    /// </summary>
    public bool LevelForward()
    {
        // Moves only while a next level exists; at the last index it returns false and changes
        // nothing.
        if (targetLevID < leveList.Count - 1)
        {
            targetLevID++;
            Level targetLev=leveList[targetLevID];
            if(targetLev.gameMode<10)
            {
                Debug.Log("Star:" + Star+" unlockStar:"+targetLev.unlockStar+"  targetLevID:"+targetLevID);
                // Entering a level with gameMode below 10 locks it when the running star total is
                // below its unlockStar. For example, 14 stars against an unlockStar of 15 sets
                // locked to 1.
                locked = Star < targetLev.unlockStar ? 1 : 0;
            }
            else
            {
                // Other levels count as reached and get one star on arrival.
                targetLev.star=1;
            }
            Save();
            return true;
        }
        return false;
    }

    public void UnLockLev()
    {
        // Clears the lock without checking stars.
        locked = 0;
        Save();
    }

    /// <summary>
    /// Does nothing here; each subclass writes its own storage keys.
    /// </summary>
    public virtual void Save(){}
}

/// <summary>
/// One level's configuration from the level file plus its run-time star count. star is the only
/// field the DataLevel methods change after construction.
/// </summary>
public class Level
{
    public int id;
    public int fileID;
    public string name;
    public byte sceneType;
    public byte gameMode;
    public int phyExpend;
    public int[] goal = new int[2];
    public int[] reward = new int[3];
    public int unlockStar = 0;

    // 运行数据
    public int star = 0;// 0没完成 1 2 3星完成

    public Level(int id, int fileID, string name, byte sceneType, byte gameMode, int phyExpend, int[] goal, int[] reward, int unlockStar)
    {
        this.id=id;
        this.fileID=fileID;
        this.name=name;
        this.sceneType=sceneType;
        this.gameMode=gameMode;
        this.phyExpend=phyExpend;
        this.goal=goal;
        this.reward=reward;
        this.unlockStar=unlockStar;
        star = 0;
    }
}
