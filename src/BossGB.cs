/*
 * Runs a boss that drops in 25 units ahead of the hero and keeps that distance every frame. While
 * alive, it hops to a random lane every 2.5 seconds to drop one to three ooze clones and, from
 * level 12 on, spawns pooled monsters ahead of itself. OnEnable starts the entrance coroutine, and
 * that coroutine clears isDie when the landing ends, so attacks, spawning and boss-bar updates run
 * only after the intro. Destroy and Recovery share the same teardown of tweens, coroutines and
 * dropped oozes. Destroy then adds score and a two-second death sequence ending in BossDie, while
 * Recovery just deactivates.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Boss1 (Ooze x 3)
/// </summary>
public class BossGB : Monster
{
    /// <summary>
    /// Template child found on the first attack and given its trigger collider and Obstacle
    /// component once; the field keeps it across re-enables, so those components are not added
    /// again.
    /// </summary>
    private GameObject Ooze;
    private float curTimeCallOoze;
    private float curTimeCallMonster;
    /// <summary>
    /// Every ooze clone dropped by AttackRunner, kept so Destroy and Recovery can remove them.
    /// </summary>
    private List<GameObject> oozeList = new List<GameObject>();
    /// <summary>
    /// Pool ID for spawned minions; empty means CallMonster spawns nothing.
    /// </summary>
    private string callID = string.Empty;
    private float intervalCallOoze = 2.5f;
    private float intervalCallMonster = 2.5f;

    void  OnEnable()
    {
        // Held true through the entrance so Update neither attacks nor spawns and Monster.Hurt
        // ignores hits until BossShow lands the boss.
        isDie = true;
        // StartCoroutine runs BossShow up to its first yield at once, so self is assigned there
        // before the Find call below uses it.
        StartCoroutine( BossShow());
        // Levels below 12 spawn no minions, levels 12 through 35 use monster_200 and 36 and above
        // use monster_201.
        if (GameAttribute.CurLevelID < 12)
        {
            callID = string.Empty;
        }
        else if (GameAttribute.CurLevelID >= 12 && GameAttribute.CurLevelID < 36 )
        {
            callID = "monster_200";
        }
        else
        {
            callID = "monster_201";
        }
        self.Find("body").gameObject.SetActive(true);
    }

    IEnumerator BossShow()
    {
        self = transform;
        self.position = new Vector3(0, 20, HeroAgent.heroPos.z + 25);
        ViewWidget.BossWarning();
        yield return new WaitForSeconds(2.5f);

        // Drops to y -1 in 0.15 s; the 0.14 s wait makes the camera shake land just before the
        // tween ends.
        self.DOMoveY(-1, 0.15f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.14f);
        GameCamera.Instance.Shake(0.3f, 1.5f);
        isDie = false;
        Effect.Play("Boss_Smoke", new Vector3(self.position.x, 1, self.position.z));
    }

    void Update()
    {
        // Runs even after death, so the boss stays 25 units ahead of the hero during the death
        // sequence too.
        self.position = new Vector3(self.position.x, self.position.y, HeroAgent.heroPos.z + 25);
        if (!isDie)
        {
            CallOoze();
            CallMonster();
            // The float cast avoids integer division: hp 50 of maxHP 200 gives 0.25 rather than 0.
            ViewWidget.UpdateBossBar((float)hp / maxHP, self.position.x);
        }
    }

    void CallOoze()
    {
        curTimeCallOoze += Time.deltaTime;
        // This timer does not wait for an attack to finish; every 2.5 s the boss tweens to lane 0,
        // 1 or 2 (the int Random.Range excludes 3) and Attack runs when the move completes.
        if (curTimeCallOoze > intervalCallOoze)
        {
            curTimeCallOoze = 0;
            int i = Random.Range(0, 3);
            self.DOMoveX(GameAttribute.lanePos[i], 0.3f).OnComplete(Attack);
        }
    }

    void CallMonster()
    {
        if (string.IsNullOrEmpty(callID))
        {
            return;
        }
        curTimeCallMonster += Time.deltaTime;
        if (curTimeCallMonster > intervalCallMonster)
        {
            curTimeCallMonster = 0;
            // After the first wave, the gap becomes 3 or 4 seconds, since the int Random.Range
            // excludes its upper bound.
            intervalCallMonster = Random.Range(3, 5);
            byte count = (byte)Random.Range(1, 4);
            for (int i = 0; i < count; i++)
            {
                GameObject go = ObjectPool.GetObsObj(callID);
                // Each minion picks its lane independently, so several can share one lane, 5 units
                // beyond the boss.
                go.transform.position = new Vector3(GameAttribute.lanePos[Random.Range(0, 3)], 0, self.position.z + 5);
            }
        }
    }

    void Attack()
    {
        StartCoroutine(AttackRunner());
    }

    IEnumerator AttackRunner()
    {
        animator.Play("attack");
        yield return new WaitForSeconds(0.8f);
        if (Ooze == null)
        {
            Ooze = self.Find("Ooze").gameObject;
            // Components go on the template before any Instantiate, so every clone carries the
            // trigger collider and Obstacle.
            Ooze.AddComponent<Obstacle>();
            BoxCollider bc = Ooze.AddComponent<BoxCollider>();
            bc.isTrigger = true;
            bc.size = new Vector3(1, 0.8f, 0.8f);
        }
        byte count = (byte)Random.Range(1, 4);
        for (int i = 0; i < count; i++)
        {
            GameObject go = GameObject.Instantiate(Ooze);
            go.SetActive(true);
            // Clones drop from height 15 to the ground in 0.2 s at the boss's current z, with no
            // parent, so they stay where they land.
            go.transform.position = new Vector3(GameAttribute.lanePos[Random.Range(0, 3)], 15, self.position.z);
            go.transform.DOMoveY(0f, 0.2f);
            Effect.Play("Ooze_Splash", new Vector3(go.transform.position.x, -1, go.transform.position.z));
            go.transform.localScale = new Vector3(1.3f, 0.7f, 1.3f);
            // Starts squashed, stretches to 0.8/1.2 then squashes back, 0.5 s each, three loops;
            // the 0.2 s delay matches the fall.
            DOTween.Sequence().Append(go.transform.DOScale(new Vector3(0.8f, 1.2f, 0.8f), 0.5f).SetEase(Ease.OutBounce))
                .Append(go.transform.DOScale(new Vector3(1.3f, 0.7f, 1.3f), 0.5f).SetEase(Ease.OutQuad)).SetLoops(3)
                .SetDelay(0.2f);
            oozeList.Add(go);
        }
    }

    override public void Destroy()
    {
        ViewWidget.HideBossBar();
        int addScore = GameAttribute.curController.ScoreAdd(3000 * GameAttribute.bossScoreRate);
        ViewWidget.PopYellow(addScore, self.position);
        self.DOKill();
        // Stops any pending AttackRunner so no ooze appears after death; this must come before
        // StartCoroutine(Exo), or Exo would be stopped as well.
        StopAllCoroutines();
        for (int i = 0; i < oozeList.Count; i++)
        {
            GameObject.Destroy(oozeList[i]);
        }
        oozeList.Clear();
        StartCoroutine(Exo());
    }

    IEnumerator Exo()
    {
        self.DOPunchScale(new Vector3(0.05f, 0.05f, 0.05f), 4, 20, 1);
        yield return new WaitForSeconds(1);
        self.Find("body").gameObject.SetActive(false);
        Effect.Play("Monster_Die", self.position + new Vector3(0, 6, 0));
        yield return new WaitForSeconds(1f);
        // Reached about two seconds after Destroy, once the body is hidden and the death effect
        // has played.
        GameAttribute.curController.BossDie();
    }

    override public void Recovery()
    {
        self.DOKill();
        StopAllCoroutines();
        for (int i = 0; i < oozeList.Count; i++)
        {
            GameObject.Destroy(oozeList[i]);
        }
        oozeList.Clear();
        // Removes the boss with no score or death effect, unlike Destroy.
        gameObject.SetActive(false);
        ViewWidget.HideBossBar();
    }

    override public void HitFly()
    {
        // Boss / Mid-Boss can't be fly
    }
}
