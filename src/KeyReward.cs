/*
 * Gives a run reward when the hero comes within 1 unit. It shows a first-time or arrival tip and
 * then passes the reward on to be recorded. SetReward must be called before pickup, because
 * GetReward reads reward fields.
 */
using UnityEngine;

public class KeyReward : Unit
{
    private Transform self;
    private RunReward reward;

    public void SetReward(RunReward value)
    {
        reward = value;
    }

    // Use this for initialization
    void Start()
    {
        self = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (HeroAgent.curHero == null)
            return;

        if (Vector3.Distance(self.position, HeroAgent.heroPos) < 1)
        {
            GetReward();
        }
    }
   
    void GetReward()
    {
        // Deactivating first stops Update, so the reward is granted only once.
        self.gameObject.SetActive(false);

        // The first-time amounts are shown until isGetFirst is set. AddReward is given the same
        // reward object afterwards.
        if (reward.isGetFirst== false)//首次获取奖励
        {
            CoroutineRunner.StartCoroutineRunner(ViewWidget.ShowRewardTip("首次奖励", reward.coinFirst, reward.diamondFirst));
        }
        else
        {
            CoroutineRunner.StartCoroutineRunner(ViewWidget.ShowRewardTip("抵达奖励", reward.coin, reward.diamond));
        }

        DataClassic.AddReward(reward);
    }
}
