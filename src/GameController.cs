/*
 * Base for the mode controllers, holding the per-run tallies. Start sets the in-game flag, clears
 * the tallies and runs GameLoadRunner. That coroutine fills the load bar to 0.3, spawns the hero,
 * calls GameBuild, fills to 1 and then calls ReadyGo. Subclasses override the hooks, while
 * ScoreAdd, CoinAdd and the rate setters are shared and update the game view as they change.
 * GameQuit restores time scale, stops the hero and camera, and adds the run's tallies to tasks and
 * player totals.
 */
using UnityEngine;

/// <summary>
/// 游戏控制器
/// </summary>
public class GameController
{
    //数据记录
    public int levelID = 0;
    /// <summary>
    /// Kept as float so fractional multipliers accumulate; views and results see it truncated.
    /// </summary>
    public float score = 0;
    public int coin = 0;
    public int diamond = 0;
    public int killCount = 0;
    public int bossKillCount = 0;
    public int powerUpsUseCount = 0;
    public int powerUpsTriggerCount = 0;
    public float coinplusRate = 0;
    public int monsterScoreExtra = 0;
    public int scoreRate = 1;
    //加分
    public float plusScoreRate = 0;
    /// <summary>
    /// Starts from DataPowerUp on each reset; AddEndScoreRate raises it during a run.
    /// </summary>
    public float endScoreRate = 0;
    //游戏进度
    public int prePosZ = 0;
    //结束也许需要执行一些Controller代码
    public bool isEnd = false;

    public void Start()
    {
        GameAttribute.SetInGame(true);
        DataReset();
        ViewTitle.Close();
        ViewLoad.Open();
        CoroutineRunner.StartCoroutineRunner(GameLoadRunner());
    }
    
    private void DataReset()
    {
        // Clears the tallies only; the rates are set on the lines below.
        score = coin = diamond = killCount = prePosZ = bossKillCount = 0;
        powerUpsUseCount = powerUpsTriggerCount = 0;
        // Reloaded from DataPowerUp on every reset, so bought bonuses apply to each new run.
        coinplusRate = DataPowerUp.PlusCoinRate;
        monsterScoreExtra = 0;
        scoreRate = 1;
        plusScoreRate = 0;
        endScoreRate = DataPowerUp.PlusEndScoreRate;
    }

    /// <summary>
    /// 启动游戏，主要是游戏初始化代码展现和游戏开始
    /// </summary>
    System.Collections.IEnumerator GameLoadRunner()
    {
        /*-----英雄出生-----*/
        float progress = 0;
        // Progress advances by deltaTime, so this phase lasts about 0.3 s of game time and the
        // next one about 0.7 s.
        while (progress < 0.3f)
        {
            progress += Time.deltaTime;
            ViewLoad.UpdateBar(progress);
            yield return 1;
        }
        /*--代码构建地块相关----*/
        HeroAgent.HeroBirth(GameAttribute.defaultBirthPos, GameAttribute.defaultLane);
        // Runs after HeroBirth because generators such as ClassicGenerator read the hero's
        // position.
        GameBuild();
        ViewGame.Open();
        while (progress < 1)
        {
            progress += Time.deltaTime;
            ViewLoad.UpdateBar(progress);
            yield return 1;
        }
        ViewLoad.Close();
        ReadyGo();
    }

    /// <summary>
    /// 游戏构建
    /// </summary>
    public virtual  void GameBuild()
    {

    }
    
    /// <summary>
    /// 开始之前调用的Ready方法
    /// </summary>
    public virtual void ReadyGo()
    {

    }

    /// <summary>
    /// 展示GO页面动画
    /// </summary>
    protected void ShowGo()
    {
        SoundManage.PlayGame();
        ViewGame.ShowGo();
    }

    /// <summary>
    /// 游戏重玩
    /// </summary>
    public virtual void GameReStart()
    {
        // Time scale goes back to 1 because GamePause leaves it at 0.
        Time.timeScale = 1;
        DataReset();
        ViewGame.Open();
        HeroAgent.Reset();
        ReadyGo();
    }

    /// <summary>
    /// Bingo暂停
    /// </summary>
    public void GamePause()
    {
        // Freezes time and hero input together; CancelPause undoes both.
        Time.timeScale = 0;
        HeroAgent.SetEnable(false);
    }

    /// <summary>
    /// 取消Bingo
    /// </summary>
    public void CancelPause()
    {
        Time.timeScale = 1;
        HeroAgent.SetEnable(true);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public virtual void GameQuit()
    {
        Time.timeScale = 1;
        HeroAgent.Stop();
        GameCamera.Instance.Stop();
        ViewWidget.Clear();
        DataPowerUp.ExtraPlusClear();
        SoundManage.PlayMain();
        GameAttribute.SetInGame(false);
        //==任务数据累计==
        DataTask.KillBoss(bossKillCount);
        DataTask.KillMonster(killCount);
        DataTask.UsePowerUp(powerUpsUseCount);
        DataTask.TriggerPowerUp(powerUpsTriggerCount);
        // prePosZ, the furthest whole position reached, is what counts as the run's distance.
        Player.ModifyTotalMeters(prePosZ);
    }

    /// <summary>
    /// 游戏结束执行的英雄Die代码
    /// </summary>
    public virtual bool GameDie()
    { 
        // The base version always reports true.
        return true;
    }
    
    /// <summary>
    /// 复活操作
    /// </summary>
    public virtual void GameRevive()
    {
        HeroAgent.Revive();
    }

    /// <summary>
    /// 进行场景交界线触发
    /// </summary>
    public virtual void ChangeSection()
    {

    }

    /// <summary>
    /// 游戏胜利触发
    /// </summary>
    public virtual void Victory()
    {

    }

    /// <summary>
    /// 游戏结束执行
    /// </summary>
	public virtual void End()
    {
      
    }

    public virtual void GameUpdate(float posZ)
    {

    }

    public virtual void BossDie()
    {
        bossKillCount++;
    }

    public virtual int KillCountAdd()
    {
       return 0;
    }

    public void CoinAdd(int value)
    {
        coin += value;
        ViewGame.UpdateCoin(coin);
    }

    public void DiamondAdd(int value)
    {
        diamond += value;
        ViewGame.UpdateDiamond(diamond);
    }
    
    /// <summary>
    /// Multiplies by level and by scoreRate + plusScoreRate. Value 1 at level 3 with rates 1 and
    /// 0.5 adds 4.5, keeps the fraction in score and returns 4.
    /// </summary>
    public int ScoreAdd(float value)
    {
        float final = value * GameAttribute.CurLevelID * (scoreRate + plusScoreRate);
        score += final;
        ViewGame.UpdateScore((int)score);
        return (int)final;
    }

    /// <summary>
    /// Flat addition with no multipliers, unlike ScoreAdd.
    /// </summary>
    public int MonsterScoreExtra(int value)
    {
        score += value;
        ViewGame.UpdateScore((int)score);
        return value;
    }

    public void AddCoinPlusRate(float value)
    {
        coinplusRate += value;
    }
    
    public void SetMonsterScoreExtra(int value)
    {
        monsterScoreExtra = value;
    }

    public void SetScoreRate(byte value)
    {
        scoreRate = value;
    }

    public void AddEndScoreRate(float value)
    {
        endScoreRate += value;
    }

    public void SetPlusScoreRate(float value)
    {
        plusScoreRate = value;
    }

    public void PowerUpsUse()
    {
        powerUpsUseCount++;
    }

    public void PowerUpsTrigger()
    {
        powerUpsTriggerCount++;
    }
}
