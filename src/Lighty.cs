/*
 * Calls HeroAgent.UsePowerUp(200, true) at round start and again after every skillValue-second
 * cooldown. Each cooldown triggers the next, and the base ReadyGo's StopAllCoroutines ends the
 * previous cycle.
 */
using UnityEngine;
using System.Collections;

public class Lighty : Hero
{
    float curTime;

    public override void ReadyGo(HeroInfo heroInfo)
    {
        base.ReadyGo(heroInfo);
        SkillTrigger();
    }
    void SkillTrigger()
    {
        HeroAgent.UsePowerUp(200, true);

        StartCoroutine(CDCool());
    }
    IEnumerator CDCool()
    {
    	curTime = skillValue;
    	Debug.Log("skillValue:"+curTime);
    	while (curTime > 0)
        {
            curTime -= Time.deltaTime;
            ViewGame.UpdateSkillCool(curTime / skillValue);
            yield return 1;
        }
		SkillTrigger();
    }
}
