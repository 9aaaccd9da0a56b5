/*
 * Base state for a two-player race, holding the score, kills, coins and position of player 1 and
 * of the rival. StartGame clears the end flags, finds the "Model_Shadow" object and its
 * ControlPlayer, and starts a coroutine. Every 0.5 seconds that coroutine calls Update and then
 * the sync hook for each side that is still running. The loop stops after both sides have died.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVPAI
{
    public int p1_score;
    public int p1_killcount;
    public int p1_coin;

    public int p2_score;
    public int p2_killcount;
    public int p2_coin;

    public string rival_name = string.Empty;
    public int rival_heroid;

    public float p1_posZ;
    public float p2_posZ;
    public float die_pos_z;

    public float map_len = 2100.0f;

    public bool isGameEnd;
    public bool p1_end;
    public bool p2_end;
    Transform p2_trans;
    protected ControlPlayer cp;

    Coroutine runner;

    protected virtual void Update_P1ToP2(float posZ, int s, int k, int c)
    {
    }
    protected virtual void Update_P2ToP1(float posZ, int s, int k, int c)
    {
    }

    protected virtual void Update()
    {
    }

    /// <summary>
    /// isGameEnd turns true only after both P1Die and P2Die have run, in either order. The update
    /// loop then exits on its next check.
    /// </summary>
    public virtual void P1Die()
    {
        p1_end = true;
        if (p1_end && p2_end)
        {
            isGameEnd = true;
        }
        Debug.Log("===> P1Die");
    }
    public virtual void UploadScores(int state, int score)
    {
    }
    public virtual void P2Die()
    {
        p2_end = true;
        if (p1_end && p2_end)
        {
            isGameEnd = true;
        }
        Debug.Log("===> P2Die");
    }
    /// <summary>
    /// A "Model_Shadow" object must exist in the scene, or reading .transform on the null result of
    /// Find throws.
    /// </summary>
    public virtual void StartGame()
    {
        isGameEnd = false;
        p1_end = false;
        p2_end = false;
        runner = CoroutineRunner.StartCoroutineRunner(update());
        p2_trans = GameObject.Find("Model_Shadow").transform;
        cp = p2_trans.GetComponent<ControlPlayer>();

    }

    IEnumerator update()
    {
        while (!isGameEnd)
        {
            // Because the wait comes first, Update and the hooks first run half a second after
            // StartGame.
            yield return new WaitForSeconds(0.5f);
            Update();
            if (!p1_end)
            {
                Update_P1ToP2(p1_posZ, p1_score, p1_killcount, p1_coin);
            }
            if (!p2_end)
            {
                Update_P2ToP1(p2_posZ, p2_score, p2_killcount, p2_coin);
            }
        }
        Debug.Log("===> GameEnd");
    }

    public virtual void StartMatch(UnityEngine.Events.UnityAction match_success, UnityEngine.Events.UnityAction match_fail)
    {
    }

    /// <summary>
    /// Drops the shadow references and hands the polling coroutine to StopRunner; subclasses call
    /// this first and then add their own cleanup.
    /// </summary>
    public virtual void Destory()
    {
        p2_trans = null;
        cp = null;
        CoroutineRunner.StopRunner(runner);
    }
}
