/*
 * Passes skillValue to the game controller as extra monster score when a round starts.
 */
using UnityEngine;
using DG.Tweening;

public class Pikey : Hero
{
    public override void ReadyGo(HeroInfo heroInfo)
    {
        base.ReadyGo(heroInfo);
        GameAttribute.curController.SetMonsterScoreExtra(skillValue);
    }
}
