/*
 * Keeps nine fixed holiday event tasks in a static dictionary and updates their progress from
 * badge, running and diamond-spending events. It pays out rewards and stores each task's progress
 * and status as one string. Init must run first, because the Check methods read keys 0 to 8
 * directly. Badge tasks share one stored badge total, while run and diamond tasks add to each
 * task's own progress. The run and diamond checks do nothing unless NetTimeUtil.isMayDay is true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 劳动节活动数据
/// </summary>
public class DataMayDay{
    public static Dictionary<int,Task> MayDayDic=new Dictionary<int, Task>();

    public static void Init(){
        // Each reward string is "propId-count" and is split in ReceiveAchvReward. For example,
        // "0-100000" pays prop id 0, which DataProp.GetAeward turns into 100000 coins.
        string[] rewardArr1={"0-100000","1-100"};
        string[] rewardArr2={"204-3","1-100"};
        string[] rewardArr3={"1001-1","1-300"};
        string[] rewardArr4={"0-50000","1-50"};
        string[] rewardArr5={"0-100000","1-80"};
        string[] rewardArr6={"0-150000","1-100"};
        string[] rewardArr7={"0-100000","300-5"};
        string[] rewardArr8={"0-150000","203-5"};
        string[] rewardArr9={"0-300000","302-5"};
        //徽章系统
        MayDayDic.Add(0,new Task(0,0,"获得徽章20","100钻石+10万金币",20, 3, 0,rewardArr1,0));
        MayDayDic.Add(1,new Task(1,0,"获得徽章50","100钻石+召唤机甲3个", 50, 3, 0,rewardArr2,0));
        MayDayDic.Add(2,new Task(2,0,"获得徽章80","300钻石+朱古莉", 80, 3, 0,rewardArr3,0));
        //奔跑系统
        MayDayDic.Add(3,new Task(3,1,"奔跑50千米","50钻石+5万金币", 50000, 3, 0,rewardArr4,0));
        MayDayDic.Add(4,new Task(4,1,"奔跑100千米","80钻石+10万金币", 100000, 3, 0,rewardArr5,0));
        MayDayDic.Add(5,new Task(5,1,"奔跑200千米","100钻石+15万金币", 200000, 3, 0,rewardArr6,0));
        //消费系统
        MayDayDic.Add(6,new Task(6,2,"消费300钻石","10万金币+血瓶5个",300, 3, 0,rewardArr7,0));
        MayDayDic.Add(7,new Task(7,2,"消费500钻石","15万金币+吸铁石5个", 500, 3, 0,rewardArr8,0));
        MayDayDic.Add(8,new Task(8,2,"消费1000钻石","30万金币+大招5个", 1000, 3, 0,rewardArr9,0));

        // Saved progress is applied after all nine tasks exist, so LoadMayData can match them by
        // key.
        LoadMayData();
    }

    private static void LoadMayData(){
        int id=0;
        string localStr=DataHelper.LoadString("MayData",string.Empty);
        if(localStr==string.Empty){
            return;
        }
        // The stored format is "key:progress:status" entries joined by commas; entries whose key
        // is not in the dictionary are skipped.
        string[] localArr1=localStr.Split(',');
        foreach (var str in localArr1)
        {
            var localArr=str.Split(':');
            id=int.Parse(localArr[0]);
            if (MayDayDic.ContainsKey(id))
            {
                MayDayDic[id].curProgress=int.Parse(localArr[1]);
                MayDayDic[id].curStatus=(Task.TaskStatus)int.Parse(localArr[2]);
            }
        }
        // badgeNum is loaded only when a MayData string exists, because of the early return above.
        badgeNum=DataHelper.LoadInt("badgeNum",0);
    }

    private static int badgeNum;
    public static void CheckBadgeTask(int value)
    {
        // value may be negative: ReceiveAchvReward passes minus the claimed task's neededCount to
        // spend badges.
        badgeNum += value;
        DataHelper.Save("badgeNum", badgeNum);
        for (int i = 0; i < 3; i++)
        {
            Task task=MayDayDic[i];
			// All three badge tasks show the shared total, and any task not yet COMPLETED is
			// re-evaluated in both directions. Spending badges can therefore move a task back from
			// WAITRECEIVE to UNFINISH.
			task.curProgress=badgeNum;
            if (task.curStatus != Task.TaskStatus.COMPLETED)
            {
                if(task.curProgress >= task.neededCount)
                {
					task.curStatus = Task.TaskStatus.WAITRECEIVE;
                }
                else
                {
					task.curStatus = Task.TaskStatus.UNFINISH;
                }
            }
        }
        Save();
    }

	public static void CheckRunTask(int value)
	{
        if(!NetTimeUtil.isMayDay)return;

		// Keys 3 to 5 are the running tasks, and the same value is added to each one.
		for (int i = 3; i < 6; i++)
		{
			Task task=MayDayDic[i];
            CheckValue(task, value);
		}
        Save();
	}

    public static void CheckDiamondTask(int value)
    {
        if (!NetTimeUtil.isMayDay) return;

        for (int i = 6; i < 9; i++)
        {
            Task task = MayDayDic[i];
            CheckValue(task, value);
        }
        Save();
    }

    static void CheckValue(Task task,int value)
    {
        task.curProgress += value;
        // Only UNFINISH tasks change state, so progress keeps growing after a task is claimable
        // without reopening it.
        if (task.curStatus == Task.TaskStatus.UNFINISH && task.curProgress >= task.neededCount)
        {
            task.curStatus = Task.TaskStatus.WAITRECEIVE;
        }
    }

    public static void ReceiveAchvReward(int id)
    {
        Task task = MayDayDic[id];
        task.curStatus = Task.TaskStatus.COMPLETED;
        if(task.type == 0){
            // Claiming a badge task spends its neededCount. With 25 badges, claiming the 20-badge
            // task leaves 5 and re-checks the other two badge tasks against 5.
            int num=-task.neededCount;
            CheckBadgeTask(num);
        }
        string[] rewardArr=task.packReward;
        // Reads exactly two reward entries, and each is split on '-' into a prop id and a count.
        int id1=int.Parse(rewardArr[0].Split('-')[0]);
        int num1=int.Parse(rewardArr[0].Split('-')[1]);
        int id2=int.Parse(rewardArr[1].Split('-')[0]);
        int num2=int.Parse(rewardArr[1].Split('-')[1]);
        Prop[] props = new Prop[2];
        props[0] = new Prop(id1, string.Empty, num1);
        props[1] = new Prop(id2, string.Empty, num2);
        // The award view opens before the props are granted.
        ViewAward.Open("成功获得", props, null);
        DataProp.GetAeward(props[0]);
        DataProp.GetAeward(props[1]);
        Save();
    }

	private static void Save()
	{
        int c1=0;
        string str1=string.Empty;
        foreach (var item in MayDayDic)
        {
            // Builds key:progress:status entries joined by commas, with the status written as its
            // enum's integer value, which LoadMayData casts back.
            if(c1!=0)str1+=",";
            str1+=item.Key+":"+item.Value.curProgress+":"+(int)item.Value.curStatus;
            c1++;
        }
		DataHelper.Save("MayData", str1);
	}
}
