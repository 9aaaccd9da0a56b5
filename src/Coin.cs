/*
 * Handles a pickup coin that is collected when it comes within 0.9 units of the hero. Inside the
 * magnet range it flies toward the hero and shrinks on the way. Start stores the local pose. Reset
 * restores that pose so the same object can be reused after Destroy has only deactivated it.
 */
using UnityEngine;

public class Coin : Unit
{
    private Transform self;
    private Vector3 oriPos;
    private Quaternion oriAngle;
    private bool isMove;//靠近到一定的范围则开始自动进行靠近英雄的距离
    void Start()
    {
        self = transform;
        oriPos = self.localPosition;
        oriAngle = self.localRotation;
    }

    void Update()
    {
        if (HeroAgent.curHero == null)
            return;
        // Update keeps running for the rest of this frame after Destroy. It stops on later frames
        // because the object is then inactive.
        if (Vector3.Distance(self.position, HeroAgent.heroPos) < 0.9)//与英雄的距离已经接近了则调用吃金币的效果
        {
            Destroy();
        }
        // The magnet only takes effect when coinTriggerDis is greater than 1. Once isMove is set,
        // the coin keeps homing even if the range is later reduced.
        if (GameAttribute.coinTriggerDis > 1 && Vector3.Distance(self.position, HeroAgent.heroPos) < GameAttribute.coinTriggerDis)
        {
            isMove = true;
        }
        if (isMove)
        {
            // At 20 units per second, a coin 5 units away reaches the 0.9 collect range in about
            // 0.2 s.
            self.position = Vector3.MoveTowards(self.position, HeroAgent.heroPos, 20 * Time.deltaTime);
            self.localScale = Vector3.Lerp(self.localScale, Vector3.zero, 30 * Time.deltaTime);
        }
    }

    public override void Reset()
    {
        self.gameObject.SetActive(true);
        self.localPosition = oriPos;
        self.localRotation = oriAngle;
        self.localScale = Vector3.one;

        isMove = false;
    }

    /// <summary>
    /// Collecting plays the sound and effect, hides the coin, adds 5 coins and starts the
    /// flying-coin UI.
    /// </summary>
    public override void Destroy()
    {
        isMove = false;
        SoundManage.PlaySound("collect_coin");
        Effect.Play("Coin_Collect", HeroAgent.heroPos - new Vector3(0, 0, 0), HeroAgent.tran);
        self.gameObject.SetActive(false);
        GameAttribute.curController.CoinAdd(5);

        ViewWidget.FlyCoin();
    }
}
