/*
 * Simulates a versus rival without any network. StartMatch waits a random 5 to 10 seconds on a
 * coroutine, then picks a random rival name and reports success. During the game, the base class
 * polls Update every half second. While the player runs, the rival copies each gain in the
 * player's score, kills and coins with 95% probability. After the player ends, the rival finishes
 * after a delay that grows with its remaining distance, adds a random final bonus and dies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FakePVPAI : PVPAI
{
    private static FakePVPAI instance;
    public static FakePVPAI Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new FakePVPAI();
            }
            return instance;
        }
    }

    float random_time;
    float random_time_timer;
    bool matchEnd;

    UnityEngine.Events.UnityAction callback_fail;
    UnityEngine.Events.UnityAction callback_success;
    public override void StartMatch(UnityEngine.Events.UnityAction match_success, UnityEngine.Events.UnityAction match_fail)
    {
        random_time = UnityEngine.Random.Range(5f, 10f);
        random_time_timer = 0;
        matchEnd = false;
        callback_fail = match_fail;
        callback_success = match_success;
        CoroutineRunner.StartCoroutineRunner(match());
    }
    /// <summary>
    /// yield return 1 resumes on the next frame, so the timer adds up frame deltaTime until the
    /// random wait passes; the fail callback is never invoked.
    /// </summary>
    IEnumerator match()
    {
        while (!matchEnd)
        {
            yield return 1;
            random_time_timer += Time.deltaTime;
            if (random_time_timer >= random_time)
            {
                matchEnd = true;
                rival_name = DataRank.RandomName();
                callback_success();
            }
        }
    }



    protected override void Update_P2ToP1(float posZ, int s, int k, int c)
    {
    }

    float dieDist = -1;
    public override void StartGame()
    {
        base.StartGame();
        // With 5% probability the rival dies at a random distance between 200 and map_len (2100 by
        // default); otherwise -1 means it runs the whole map.
        if (UnityEngine.Random.Range(0f, 1f) < 0.05f)
        {
            dieDist = UnityEngine.Random.Range(200f, map_len);
        }
        else
        {
            dieDist = -1;
        }
        cp.DieDistance = dieDist;
    }

    int preScore;
    int preKill;
    int preCoin;

    float delay_time;
    float dist_from_endpoint;
    float time_now;

    protected override void Update()
    {
        base.Update();
        // delay_time == 0 works as a once-only flag, so the delay is worked out on the first poll
        // after the player ends. For example, if the player ends at z 700 and dieDist is -1, the
        // delay is (2100 - 700) / 70 = 20 seconds.
        if (p1_end && delay_time == 0)
        {
            dist_from_endpoint = (dieDist == -1 ? map_len : dieDist) - p1_posZ;
            delay_time = dist_from_endpoint / 70;
            time_now = Time.realtimeSinceStartup;
            Debug.Log("wait ai to end... time=" + delay_time);
        }

        if (p1_end && !p2_end)
        {

            if (Time.realtimeSinceStartup - time_now > delay_time)
            {
                Debug.Log("ai ends up");
                // The final bonus is 90% to 105% of the remaining distance, so 1400 gives 1260 to
                // 1470. Kills gain 1 to 10, and coins gain 10 to 100.
                p2_score += (int)(UnityEngine.Random.Range(0.9f, 1.05f) * dist_from_endpoint);

                p2_killcount += (int)(UnityEngine.Random.Range(0.1f, 1f) * 10);
                p2_coin += (int)(UnityEngine.Random.Range(0.1f, 1f) * 100);

                P2Die();
            }
        }
        else
        {
            // preScore advances even when the 5% roll skips the copy, so a skipped gain is lost
            // for good.
            int r = p1_score - preScore;
            if (r > 0)
            {
                preScore = p1_score;
                p2_score += UnityEngine.Random.Range(0f, 1f) < 0.95f ? r : 0;
            }

            int k = p1_killcount - preKill;
            if (k > 0)
            {
                preKill = p1_killcount;
                p2_killcount += UnityEngine.Random.Range(0f, 1f) < 0.95f ? k : 0;
            }

            int c = p1_coin - preCoin;
            if (c > 0)
            {
                preCoin = p1_coin;
                p2_coin += UnityEngine.Random.Range(0f, 1f) < 0.95f ? c : 0;
            }
        }
    }

    /// <summary>
    /// Clearing instance makes the next Instance access build a new rival with fresh zeroed fields.
    /// </summary>
    public override void Destory()
    {
        base.Destory();
        if (instance != null)
        {
            instance = null;
        }
    }
}
