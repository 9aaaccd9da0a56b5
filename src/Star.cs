/*
 * Handles a star pickup that pulses when the hero comes within 70 units. It is collected within
 * 0.9 units, which adds score scaled by starScoreRate and shows the returned score as a tip. Reset
 * restores the star to scale 2 and visible.
 */
using DG.Tweening;
using UnityEngine;

public class Star : Unit
{
    private Transform self;
    private bool isAni;

    // Use this for initialization
    void Start()
    {
        self = transform;
    }

    void Animation()
    {
        isAni = true;
        // The scale punches five times, once per second, with two vibrations each time.
        self.DOPunchScale(new Vector3(1, 1, 1), 1, 2).SetLoops(5, LoopType.Restart);
    }

    // Update is called once per frame
    void Update()
    {
        if (HeroAgent.curHero == null)
            return;

        if (Vector3.Distance(self.position, HeroAgent.heroPos) < 0.9)//与英雄的距离已经接近了则调用吃金币的效果
        {
            Destroy();
        }

        // The collect check runs before this early return, so a star can still be collected after
        // its animation has started.
        if (isAni)
            return;
        if (Vector3.Distance(transform.position, HeroAgent.heroPos) < 70)
        {
            Animation();
        }
    }

    public override void Reset()
    {
        isAni = false;
        self.gameObject.SetActive(true);
        // The base scale is 2, so this resets any scale left over from the punch animation.
        self.localScale = new Vector3(2, 2, 2);
    }

    public override void Destroy()
    {
        SoundManage.PlaySound("collect_star");
        Effect.Play("Coin_Collect", HeroAgent.heroPos - new Vector3(0, 0, 0), HeroAgent.tran);
        self.gameObject.SetActive(false);
        // For example, a starScoreRate of 1.5 passes 150. The value returned by ScoreAdd is the
        // one shown.
        int score = GameAttribute.curController.ScoreAdd(100f * GameAttribute.starScoreRate);
        ViewWidget.ShowGameTip(score);
    }
}
