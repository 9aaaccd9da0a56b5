/*
 * Singleton level set for normal mode and the counterpart of DataLevelHard. It loads the "Level"
 * file and restores per-level stars, targetLevID and the lock from unprefixed keys. Save writes
 * them back in the '&'-joined form that Init reads.
 */
using UnityEngine;
using System;
using System.Text;

public class DataLevelNormal : DataLevel{
    // 数据
    private static DataLevelNormal instance;

    public DataLevelNormal()
    {
    }

    public static DataLevelNormal Instance{
        get{
            if (instance == null){
                instance = new DataLevelNormal();
            }
            return instance;
        }
    }

    public void Init()
    {
        leveList = ParseLevelFile("Level");

        string localData = DataHelper.LoadString("localDataLev", string.Empty);
        if (!string.IsNullOrEmpty(localData))
        {
            // Each saved entry overwrites the star count of the level at the same position.
            string[] localArr = localData.Split('&');
            for (int i = 0; i < localArr.Length; i++)
            {
                leveList[i].star = int.Parse(localArr[i]);
            }
        }
        // When nothing is saved the selection starts at index 1, not 0.
        targetLevID = DataHelper.LoadInt("targetLevID", 1);
        locked=DataHelper.LoadInt("levlocked",0);
        //解锁关卡只要到达了就是1星
        if(leveList[targetLevID].gameMode==10)
        {
            leveList[targetLevID].star=1;
        }
        Debug.Log("normal mode id:" + targetLevID);
    }

    public override void Save()
    {
        StringBuilder sbd = new StringBuilder(256);
        for (int i = 0; i < leveList.Count; i++)
        {
            sbd.Append(leveList[i].star + "&");
        }
        // Removes the trailing separator after the last star count.
        sbd.Remove(sbd.Length - 1, 1);
        DataHelper.Save("localDataLev", sbd.ToString());
        DataHelper.Save("levlocked", locked);
        DataHelper.Save("targetLevID", targetLevID);
    }
}
