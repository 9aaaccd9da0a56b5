/*
 * One task of the daily list, the achievements or the May Day event: what it asks (neededCount of
 * its kind), what it pays (reward of prop rewardType, or the packReward list when rewardType is 3)
 * and the activity score a daily task adds when claimed. curProgress and curStatus are the saved
 * state; a new task starts UNFINISH.
 */
public class Task
{
    /// <summary>
    /// Achievements go UNFINISH, WAITRECEIVE, COMPLETED; daily tasks go UNFINISH, ACCEPTED (done,
    /// waiting to be claimed), COMPLETED.
    /// </summary>
    public enum TaskStatus { UNFINISH, WAITRECEIVE, COMPLETED, ACCEPTED }

    public int id;
    public int type;
    public string des;
    public string rewardDes;
    public int neededCount;
    public int rewardType;
    public int reward;
    public string[] packReward;
    public int score;

    public int curProgress;
    public TaskStatus curStatus;

    public Task(int id, int type, string des, string rewardDes, int neededCount, int rewardType, int reward, string[] packReward, int score)
    {
        this.id = id;
        this.type = type;
        this.des = des;
        this.rewardDes = rewardDes;
        this.neededCount = neededCount;
        this.rewardType = rewardType;
        this.reward = reward;
        this.packReward = packReward;
        this.score = score;
        curProgress = 0;
        curStatus = TaskStatus.UNFINISH;
    }
}
