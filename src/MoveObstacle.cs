/*
 * Handles an obstacle that starts driving toward the hero once the hero is within 70 units. It
 * moves 100 units along negative Z and blinks its day lights. Reset kills the movement and light
 * tweens and hides both light groups so the object can be reused.
 */
using UnityEngine;
using DG.Tweening;

public class MoveObstacle : ColliderUnit
{
    private bool isMove;
    private Tweener tweener;

    //配置
    public float moveDura = 2;

    void Update()
    {
        // The isMove flag makes the trigger happen only once per Reset.
        if (!isMove && Vector3.Distance(self.position, HeroAgent.heroPos) < 70)
        {
            isMove = true;
            Move();
        }
    }

    void Move()
    {
        // SetRelative moves the obstacle 100 units back from its current Z over moveDura seconds.
        // With the default of 2, that is 50 units per second.
        tweener = self.DOMoveZ(-100, moveDura).SetEase(Ease.Linear).SetRelative(true);

        //灯光
        self.Find("day_light").gameObject.SetActive(true);
        Transform lL = self.Find("day_light/l");
        Transform lR = self.Find("day_light/r");
        // Each fade lasts 0.2 s and runs 20 loops back and forth, so the light blinks for about 4
        // s.
        lL.GetComponent<Renderer>().material.DOFade(0, 0.2f).SetLoops(20, LoopType.Yoyo);
        lR.GetComponent<Renderer>().material.DOFade(0, 0.2f).SetLoops(20, LoopType.Yoyo);
    }

    public override void Reset()
    {
        if (tweener != null)
            tweener.Kill();
        base.Reset();
        isMove = false;
        // Passing true completes the fade tweens as they are killed, instead of leaving them at
        // whatever alpha they had reached.
        DOTween.Kill(self.Find("day_light/l").GetComponent<Renderer>().material, true);
        DOTween.Kill(self.Find("day_light/r").GetComponent<Renderer>().material, true);
        self.Find("day_light").gameObject.SetActive(false);
        self.Find("night_light").gameObject.SetActive(false);
    }

    public override void Destroy()
    {
        if (tweener != null)
            tweener.Kill();
        Effect.Play("Obstacle_Destroy", self.position);
        self.gameObject.SetActive(false);
    }
}
