/*
 * Runs a laser-only boss that enters like the other bosses. Every 2.5 seconds it moves to a random
 * lane and fires its lazers child, and it also spawns monster_200 minions 5 units ahead of itself.
 * Update drives both timers only after the entrance coroutine clears isDie. The laser shows by
 * switching on the lazers object and, 0.3 seconds later, its box child. Destroy and Recovery stop
 * tweens and coroutines and clear both object lists before scoring or deactivating.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Boss1 New1 (Lazer) 
/// </summary>
public class BossGBNew1 : Monster
{
    private GameObject Ooze;
    private GameObject lazers;
    private float curTimeCallOoze;
    private float curTimeCallMonster;
    private List<GameObject> oozeList = new List<GameObject>();
    private List<GameObject> prePointList = new List<GameObject>();
    private string callID = string.Empty;
    private float intervalCallLazer = 2.5f;
    private float intervalPreWarning = 0.7f;
    private float intervalCallMonster = 2.5f;
    private float lastZ;

    void OnEnable()
    {
        isDie = true;
        // StartCoroutine runs BossShow up to its first yield, so self is assigned before the Find
        // calls below.
        StartCoroutine(BossShow());
        // Unlike the other bosses, every level spawns monster_200.
        callID = "monster_200";
        self.Find("body").gameObject.SetActive(true);
        lazers = self.Find("lazers").gameObject;
    }

    IEnumerator BossShow()
    {
        self = transform;
        self.position = new Vector3(0, 20, HeroAgent.heroPos.z + 25);
        ViewWidget.BossWarning();
        yield return new WaitForSeconds(2.5f);

        self.DOMoveY(-1, 0.15f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.14f);
        GameCamera.Instance.Shake(0.3f, 1.5f);
        isDie = false;
        Effect.Play("Boss_Smoke", new Vector3(self.position.x, 1, self.position.z));
    }

    void Update()
    {
        self.position = new Vector3(self.position.x, self.position.y, HeroAgent.heroPos.z + 25);
        if (!isDie)
        {
            CallLazer();
            CallMonster();
            ViewWidget.UpdateBossBar((float)hp / maxHP, self.position.x);
        }
    }

    void PreWarning()
    {
        StartCoroutine(AttackRunner());
    }

    void CallLazer()
    {
        curTimeCallOoze += Time.deltaTime;
        // One run takes 0.3 s to move, 0.8 s of delay, 0.3 s before box and 1 s of box, about 2.4
        // s, so it normally ends just before the next 2.5 s call.
        if (curTimeCallOoze > intervalCallLazer)
        {
            curTimeCallOoze = 0;
            int i = Random.Range(0, 3);
            self.DOMoveX(GameAttribute.lanePos[i], 0.3f).OnComplete(PreWarning);
            // Hides any laser still showing when a new move begins.
            lazers.gameObject.SetActive(false);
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
            intervalCallMonster = Random.Range(3, 5);
            byte count = (byte)Random.Range(1, 4);
            for (int i = 0; i < count; i++)
            {
                GameObject go = ObjectPool.GetObsObj(callID);
                go.transform.position = new Vector3(GameAttribute.lanePos[Random.Range(0, 3)], 0, self.position.z + 5);
            }
        }
    }

    IEnumerator AttackRunner()
    {
        yield return new WaitForSeconds(0.8f);
        // Box is switched off first so the lazers appear without it and box follows 0.3 s later.
        lazers.transform.Find("box").gameObject.SetActive(false);
        lazers.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        lazers.transform.Find("box").gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        // Hides the whole laser after box has been on for one second.
        lazers.gameObject.SetActive(false);
    }

    override public void Destroy()
    {
        ViewWidget.HideBossBar();
        int addScore = GameAttribute.curController.ScoreAdd(3000 * GameAttribute.bossScoreRate);
        ViewWidget.PopYellow(addScore, self.position);
        self.DOKill();
        StopAllCoroutines();
        for (int i = 0; i < oozeList.Count; i++)
        {
            GameObject.Destroy(oozeList[i]);
        }
        oozeList.Clear();
        for (int i = 0; i < prePointList.Count; i++)
        {
            GameObject.Destroy(prePointList[i]);
        }
        prePointList.Clear();
        // Started after StopAllCoroutines so the death sequence is not stopped with the rest.
        StartCoroutine(Exo());
    }

    IEnumerator Exo()
    {
        self.DOPunchScale(new Vector3(0.05f, 0.05f, 0.05f), 4, 20, 1);
        yield return new WaitForSeconds(1);
        self.Find("body").gameObject.SetActive(false);
        Effect.Play("Monster_Die", self.position + new Vector3(0, 6, 0));
        yield return new WaitForSeconds(1f);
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
        for (int i = 0; i < prePointList.Count; i++)
        {
            GameObject.Destroy(prePointList[i]);
        }
        prePointList.Clear();
        gameObject.SetActive(false);
        ViewWidget.HideBossBar();
    }

    override public void HitFly()
    {
        // Boss / Mid-Boss can't be fly
    }
}
