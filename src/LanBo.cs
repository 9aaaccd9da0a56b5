/*
 * Raises the game's coin bonus rate by skillValue percent when a round starts.
 */
using UnityEngine;
using DG.Tweening;

public class LanBo : Hero
{
    public override void ReadyGo(HeroInfo heroInfo)
    {
        base.ReadyGo(heroInfo);
        GameAttribute.curController.AddCoinPlusRate(skillValue / 100f);
    }
}
