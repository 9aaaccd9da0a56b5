/*
 * Runs the race mode against a semi-transparent shadow opponent whose moves come from
 * ViewPVPMatch.pvpAI. GameBuild lays out the generated track and the finish marker. ReadyGo spawns
 * the shadow hero and starts the player and the AI on a later frame. GameUpdate turns each new
 * whole metre into one point and trades score, kills, coins and position with pvpAI. The race ends
 * through End, either when the player passes mapLength or when the player dies, and End hands the
 * final figures to pvpAI before opening the result view.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO.IsolatedStorage;
using System.Collections.Generic;

public class PVPController : GameController
{
    static PVPController instance;
    /// <summary>
    /// Track length in metres as returned by PVPGenerator.Build; it scales the run bar and marks
    /// the finish.
    /// </summary>
    int mapLength;
    int heroPosZ;
    float preSocre;
    string playerName = string.Empty;

    /// <summary>
    /// Opponent's score as last read from pvpAI, shown beside the player's score.
    /// </summary>
    float playerScore;
    ControlPlayer controlPlayer;
    int playerKill;
    int playerCoin;

    public static PVPController Instance
    {
        get { if (instance == null) { instance = new PVPController(); } return instance; }
    }

    public override void GameBuild()
    {
        isEnd = false;
        // Build also starts the tile generator coroutine, so the track begins to appear from here.
        mapLength = PVPGenerator.Instance.Build();
        //增加终点
        GameObject endOBJ = ObjectPool.GetSpeObj("env_190");
        // Placed exactly at mapLength, the same distance GameUpdate treats as the finish.
        endOBJ.transform.position = new Vector3(0, 0, mapLength);
        playerScore = preSocre = 0;
        playerName = ViewPVPMatch.playerName;
        Debug.Log("mapLength:" + mapLength);

        Umeng.Analytics.Event("pvp_mode");
    }

    public override void ReadyGo()
    {
        GameCamera.Instance.SetGameLens();
        GameAttribute.LevelHardReset();
        GameAttribute.SetHardLevel(DataLevelNormal.Instance.TargetLevID);
        AssembleShadowHero();
        CoroutineRunner.StartCoroutineRunner(DelayGO());
    }

    void AssembleShadowHero()
    {
        // The shadow uses the model chosen in the match view and is a separate hero object from
        // the player's.
        GameObject heroObj = GameObject.Instantiate(Resources.Load<GameObject>("Hero/Model/Model_" + ViewPVPMatch.heroId));
        heroObj.layer = 10;
        heroObj.name = "Model_Shadow";

        CharacterController cc = heroObj.AddComponent<CharacterController>();
        cc.radius = 0.4f;
        cc.height = 1f;
        // A capsule 1 unit tall centred 0.5 up spans y 0 to 1, so its base sits at the model's
        // origin.
        cc.center = new Vector3(0, 0.5f, 0);

        HeroController hc = heroObj.gameObject.AddComponent<HeroController>();
        hc.Birth(GameAttribute.defaultBirthPos, HeroController.Lane.Middle);
        hc.SetDefaultSpeed();

        Material mat = hc.GetComponentInChildren<Renderer>().material;
        // The transparent shader with alpha 0.48 draws the shadow see-through, so it can be told
        // apart from the player.
        mat.shader = Shader.Find("Legacy Shaders/Transparent/Diffuse");
        mat.color = new Color(1, 1, 1, 0.48f);

        Animator animator = heroObj.GetComponent<Animator>();
        animator.Play("run");
        hc.SetAnimator(animator);

        // Added last, after HeroController and the animator are set up.
        controlPlayer = heroObj.gameObject.AddComponent<ControlPlayer>();
    }

    IEnumerator DelayGO()
    {
        // A zero-second wait still defers the start to a later frame, after ReadyGo has returned.
        yield return new WaitForSeconds(0f);
        HeroAgent.ReadyGo();
        ShowGo();
        ViewPVPMatch.pvpAI.StartGame();

    }

    public override void GameReStart()
    {
    }

    public override void GameUpdate(float posZ)
    {
        if (isEnd)
        {
            return;
        }

        // Truncating to int means scoring happens once per whole metre: moving from 12.3 to 12.9
        // adds nothing, and reaching 13.0 adds 1.
        heroPosZ = (int)posZ;
        if (heroPosZ > prePosZ)
        {
            prePosZ = heroPosZ;
            ScoreAdd(1);
            ViewGame.UpdateRunBar(posZ / mapLength);
            if (posZ > mapLength)
            {
                End();
                isEnd = true;
                return;
            }

            // Once the shadow dies the exchange stops, so its score, kills and coins stay frozen
            // at their last values.
            if (!controlPlayer.IsDie)
            {
                ViewPVPMatch.pvpAI.p1_score = (int)score;
                ViewPVPMatch.pvpAI.p1_killcount = killCount;
                ViewPVPMatch.pvpAI.p1_coin = coin;
                ViewPVPMatch.pvpAI.p1_posZ = heroPosZ;

                playerScore = ViewPVPMatch.pvpAI.p2_score;
                playerKill = ViewPVPMatch.pvpAI.p2_killcount;
                playerCoin = ViewPVPMatch.pvpAI.p2_coin;
            }
            ViewGame.UpdatePVPScore((int)score, (int)playerScore);


        }
    }

    public override int KillCountAdd()
    {
        killCount++;
        return ScoreAdd(100 * GameAttribute.monsterScoreRate) + MonsterScoreExtra(monsterScoreExtra);
    }


    public override bool GameDie()
    {
        // Credits the opponent with at least 1.15 times the distance the shadow reached;
        // DieDistance 400 gives 460 unless its score is already higher.
        playerScore = Mathf.Max(playerScore, controlPlayer.DieDistance * 1.15f);
        End();
       

        return true;
    }
   

    public override void GameQuit()
    {
        HeroAgent.SetEnable(false);
        PVPGenerator.Instance.Stop();
        base.GameQuit();
        ViewHome.Open();
        ViewGame.Close();
        Environment.Instance.SwichToMenu();

        if (controlPlayer != null)
        {
            GameObject.Destroy(controlPlayer.gameObject);
        }
    }

    public override void End()
    {
        isEnd = true;
        HeroAgent.ForceDown();
        int finalScore = (int)score;
        int finalkillCount = killCount;
        int finalcoin = coin;
        // The coin bonus applies only to the reported total: 40 coins at rate 0.25 become 50.
        finalcoin = (int)(finalcoin * (1f + coinplusRate));


        ViewPVPMatch.pvpAI.p1_score = finalScore;
        ViewPVPMatch.pvpAI.p1_killcount = finalkillCount;
        ViewPVPMatch.pvpAI.p1_coin = finalcoin;
        ViewPVPMatch.pvpAI.p1_posZ = heroPosZ;
        ViewPVPMatch.pvpAI.P1Die();

        ViewPVPResult.Open(finalScore, finalkillCount, finalcoin);
    }
}
