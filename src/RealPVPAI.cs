/*
 * Networked versus rival built on TallaRenUnityScript. StartMatch runs a coroutine that enters the
 * lobby and retries every 4 seconds while the local player is not ready. After 10 seconds it gives
 * up, leaves the lobby and calls the fail callback. On success it polls every 0.2 seconds until
 * the rival's name arrives, reads the hero id and reports success. During the game the base
 * half-second loop sends the player's score, kills and coins and copies the rival's values from
 * TallaRenUnityScript's static fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RealPVPAI : PVPAI
{

    float login_timeout_timer;
    /// <summary>
    /// Seconds between lobby retries while the local player is not ready.
    /// </summary>
    float login_timeout = 4f;
    float start_time;


    float match_timeout_timer;

    /// <summary>
    /// Seconds from the start of match(); retries do not restart this clock.
    /// </summary>
    float match_timeout = 10;

    bool matchEnd;
    bool matchSuccess;

    UnityEngine.Events.UnityAction callback_fail;
    UnityEngine.Events.UnityAction callback_success;
    private static RealPVPAI instance;
    public static RealPVPAI Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RealPVPAI();
            }
            return instance;
        }
    }

    Coroutine run1;
    Coroutine run2;
    public override void StartMatch(UnityEngine.Events.UnityAction match_success, UnityEngine.Events.UnityAction match_fail)
    {
        login_timeout_timer = 0;
        matchEnd = false;
        matchSuccess = false;
        // Wrapping the caller's handler makes sure the lobby is exited before that handler runs.
        callback_fail = () =>
        {
            TallaRenUnityScript.getInstance().exitLobby();
            match_fail();
        };
        callback_success = match_success;
        rival_name = string.Empty;
        run1 = CoroutineRunner.StartCoroutineRunner(match());
    }

    IEnumerator match()
    {
        start_time = Time.realtimeSinceStartup;
        TallaRenUnityScript.getInstance().ResetState();
        // The lobby callback only sets flags, so the wait loop below notices success on its next
        // half-second tick.
        TallaRenUnityScript.getInstance().EnterLobby(() =>
        {
            matchEnd = true;
            matchSuccess = true;
        });
        match_timeout_timer = Time.realtimeSinceStartup;
        while (!matchEnd)
        {
            yield return new WaitForSeconds(0.5f);

            login_timeout_timer = Time.realtimeSinceStartup - start_time;
            // Only start_time restarts on a retry and match_timeout_timer keeps the first start,
            // so retries at 4 and 8 seconds still time out at 10.
            if (login_timeout_timer >= login_timeout && !TallaRenUnityScript.s_I_Am_Ready)
            {
                TallaRenUnityScript.getInstance().EnterLobby(() =>
                {
                    matchEnd = true;
                    matchSuccess = true;
                });
                start_time = Time.realtimeSinceStartup;
            }
            if (Time.realtimeSinceStartup - match_timeout_timer >= match_timeout)
            {
                matchEnd = true;
                matchSuccess = false;
                TallaRenUnityScript.getInstance().exitLobby();
                // callback_fail also calls exitLobby, so on timeout the exit request is sent twice
                // before the caller's handler runs.
                callback_fail();
            }
        }
        if (!matchSuccess)
        {
            CoroutineRunner.StopRunner(run1);
        }

        // Both null and empty count as no rival yet. int.TryParse leaves rival_heroid at 0 when
        // "other" is not an integer.
        while (rival_name == null || rival_name.Length == 0)
        {
            yield return new WaitForSeconds(0.2f);
            if (TallaRenUnityScript.s_mRival != null)
            {
                rival_name = TallaRenUnityScript.s_mRival.userName;
                int.TryParse(TallaRenUnityScript.s_mRival.other,out rival_heroid);
            }
        }

        callback_success();
    }
    protected override void Update_P1ToP2(float posZ, int s, int k, int c)
    {
        TallaRenUnityScript.getInstance().SendScoreAndKillCount(s,k,c);
    }

    /// <summary>
    /// The score, kills and coins come from TallaRenUnityScript's static fields rather than from the
    /// arguments.
    /// </summary>
    protected override void Update_P2ToP1(float posZ, int s, int k, int c)
    {
        p2_posZ = posZ;
        p2_score = TallaRenUnityScript.score;
        p2_killcount = TallaRenUnityScript.killcount;
        p2_coin = TallaRenUnityScript.coin;
    }

    /// <summary>
    /// Sends the final values at once. After a 0.5-second delay it marks the player ended and sends
    /// game over; p1_end stays false in between, so the base loop keeps sending.
    /// </summary>
    public override void P1Die()
    {
        TallaRenUnityScript.getInstance().SendScoreAndKillCount(p1_score, p1_killcount, p1_coin);
        run2 = CoroutineRunner.StartCoroutineRunner(DelayGameOver());
    }
    IEnumerator DelayGameOver()
    {
        yield return new WaitForSeconds(.5f);
        base.P1Die();
        TallaRenUnityScript.getInstance().SendGameOver();
    }

    /// <summary>
    /// Replaces the base Update. The p2_end guard makes the rival's death from the network apply
    /// only once, and the shadow is told to die at the player's current z.
    /// </summary>
    protected override void Update()
    {
        if (TallaRenUnityScript.isRivalDie && !p2_end)
        {
            this.P2Die();
            cp.DieDistance = p1_posZ;
        }
    }

    /// <summary>
    /// States 0, 1 and 2 put a single 1 in the first, second or third argument of overGame; any
    /// other state sends nothing.
    /// </summary>
    public override void UploadScores(int state,int score)
    {
        base.UploadScores(state, score);
        switch (state)
        {
            case 0:
                TallaRenUnityScript.getInstance().overGame(1, 0, 0, score);
                break;
            case 1:
                TallaRenUnityScript.getInstance().overGame(0, 1, 0, score);
                break;
            case 2:
                TallaRenUnityScript.getInstance().overGame(0, 0, 1, score);
                break;
        }
    }

    /// <summary>
    /// Besides the base cleanup, it leaves the lobby and stops both the match and the delayed
    /// game-over coroutines.
    /// </summary>
    public override void Destory()
    {
        base.Destory();
        TallaRenUnityScript.getInstance().exitLobby();
        CoroutineRunner.StopRunner(run1);
        CoroutineRunner.StopRunner(run2);
    }
}
