/*
 * Singleton level set for hard mode. It loads the "LevelHard" file and restores stars, the
 * selected index and the lock flag from keys prefixed with "hard", and Save writes those same keys
 * back. Init must run before other calls, because leveList is empty until then.
 */
using UnityEngine;
using System;
using System.Text;

public class DataLevelHard : DataLevel{
    // 数据
    private static DataLevelHard instance;

    public DataLevelHard()
    {
    }

    public static DataLevelHard Instance{
        get{
            if (instance == null)
            {
                instance = new DataLevelHard();
            }
            return instance;
        }
    }

    public void Init()
    {
        leveList = ParseLevelFile("LevelHard");

        string localData = DataHelper.LoadString("hardLocalDataLev", string.Empty);
        if (!string.IsNullOrEmpty(localData))
        {
            // Saved stars are applied by position, so "3&1&0" sets the stars of the first three
            // levels.
            string[] localArr = localData.Split('&');
            for (int i = 0; i < localArr.Length; i++)
            {
                leveList[i].star = int.Parse(localArr[i]);
            }
        }
        // The selected index starts at 1 when nothing is saved.
        targetLevID = DataHelper.LoadInt("hardTargetLevID", 1);
        locked=DataHelper.LoadInt("hardLocked",0);
        //解锁关卡只要到达了就是1星
        if(leveList[targetLevID].gameMode==10)
        {
            leveList[targetLevID].star=1;
        }
        Debug.Log("hard model id:" + targetLevID+" total:"+leveList.Count);
    }

    public override void Save()
    {
        StringBuilder sbd = new StringBuilder(256);
        for (int i = 0; i < leveList.Count; i++)
        {
            sbd.Append(leveList[i].star + "&");
        }
        // Drops the trailing '&', so three levels with 3, 2 and 0 stars are saved as "3&2&0", the
        // format Init splits.
        sbd.Remove(sbd.Length - 1, 1);
        DataHelper.Save("hardLocalDataLev", sbd.ToString());
        DataHelper.Save("hardLocked", locked);
        DataHelper.Save("hardTargetLevID", targetLevID);
    }
}
