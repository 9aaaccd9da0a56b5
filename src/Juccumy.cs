/*
 * Gives the hero a double jump with a cooldown. ReadyGo enables it and registers a callback. Each
 * double jump restarts a skillValue-second timer that drives the cooldown bar and enables double
 * jump again when it ends.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Juccumy : Hero
{
    float curTime;

    public override void ReadyGo(HeroInfo heroInfo)
    {
        base.ReadyGo(heroInfo);
        heroController.SetCanDoubleJump();
        heroController.SetCallBack(DoubleJumpTrriger);
    }
    void DoubleJumpTrriger()
    {
        StopAllCoroutines();
        StartCoroutine(CDCool());
    }
    IEnumerator CDCool()
    {
        curTime = skillValue;
        while (curTime > 0)
        {
            curTime -= Time.deltaTime;
            ViewGame.UpdateSkillCool(curTime / skillValue);
            yield return 1;
        }
        heroController.SetCanDoubleJump();
    }
}
