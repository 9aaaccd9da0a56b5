/*
 * Stands between the game and the hero of the current run. It keeps the chosen hero id, builds
 * that hero from its prefab (Resources/Hero/Hero_<id>, which carries the hero's Hero subclass) and
 * passes the controllers' requests on to the Hero and its HeroController. It also runs the
 * power-ups: each use starts the PowerProp for the id with DataPowerUp's value as its duration and
 * shows its icon in ViewGame until it ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroAgent
{
    private const int HeroCount = 5;

    public static sbyte ID = 0;
    public static Hero curHero;
    public static Transform tran;

    private static Vector3 lastPos = GameAttribute.defaultBirthPos;
    private static int lastPlusScoreRate;
    private static Dictionary<int, PowerProp> powerProps = new Dictionary<int, PowerProp>();

    /// <summary>
    /// The hero's position, or where it was last while there is none.
    /// </summary>
    public static Vector3 heroPos
    {
        get
        {
            if (curHero != null)
            {
                lastPos = curHero.heroPos;
            }
            return lastPos;
        }
    }

    public static int PlusScoreRate
    {
        get
        {
            if (curHero != null)
            {
                lastPlusScoreRate = curHero.PlusScoreRate;
            }
            return lastPlusScoreRate;
        }
    }

    public static bool IsHurt
    {
        get { return curHero != null && curHero.IsHurt; }
    }

    public static void DirectSelect(sbyte id)
    {
        ID = id;
    }

    /// <summary>
    /// Steps through the heroes, +1 or -1, round the list.
    /// </summary>
    public static void SelectHeroByDir(int dir)
    {
        ID = (sbyte)((ID + dir + HeroCount) % HeroCount);
        ViewReady.ShowHeroTitle(ID);
    }

    public static void HeroBirth(Vector3 pos, HeroController.Lane lane)
    {
        GameObject heroObj = GameObject.Instantiate(Resources.Load<GameObject>("Hero/Hero_" + ID));
        curHero = heroObj.GetComponent<Hero>();
        tran = heroObj.transform;
        curHero.Birth(pos, lane);
        lastPos = curHero.heroPos;
    }

    /// <summary>
    /// Readies the hero. At a run's start (nothing run yet, not a relay) the ready view's items
    /// in stock are used: double score (202) as a power-up, double coin (303) for the run's coins,
    /// and the rolled score bonus (a percentage) as the run's plus score rate.
    /// </summary>
    public static void ReadyGo()
    {
        curHero.ReadyGo(DataHero.GetHero(ID));
        curHero.DefaultStart();
        GameController controller = GameAttribute.curController;
        if (controller.prePosZ == 0)
        {
            int doubleScore = DataPowerUp.HasDoubleScore;
            if (doubleScore != 0)
            {
                UsePowerUp(doubleScore, false);
            }
            if (DataPowerUp.HasDoubleCoin)
            {
                controller.AddCoinPlusRate(1);
            }
            controller.SetPlusScoreRate(DataPowerUp.extraScoreRate / 100f);
        }
    }

    public static void Reset()
    {
        RemoveAllPowerUps();
        curHero.Reset();
    }

    /// <summary>
    /// Ends the power-ups while the hero still exists, then removes the hero.
    /// </summary>
    public static void Stop()
    {
        if (curHero == null)
        {
            return;
        }
        RemoveAllPowerUps();
        lastPos = curHero.heroPos;
        GameObject.Destroy(curHero.gameObject);
        curHero = null;
        tran = null;
    }

    public static void SetEnable(bool value)
    {
        curHero.SetEnable(value);
    }

    public static void Revive()
    {
        curHero.Revive();
    }

    public static void ForceDown()
    {
        curHero.heroController.ForceDown();
    }

    public static void SpeedAdd()
    {
        curHero.heroController.SpeedAdd();
    }

    public static void SpeedDefault()
    {
        curHero.heroController.SetDefaultSpeed();
    }

    public static void SetSpeed(int value)
    {
        curHero.heroController.SetSpeed(value);
    }

    public static void SpeedFade(int value, float dura)
    {
        curHero.heroController.SetSpeedFade(value, dura);
    }

    public static void SubHP(int value)
    {
        curHero.Hurt(value);
    }

    public static void AddHP(int value)
    {
        curHero.AddHP(value);
    }

    public static void AddMP(int value)
    {
        curHero.AddMP(value);
    }

    public static void Evo()
    {
        curHero.EvoStart();
    }

    public static void Degenerate()
    {
        curHero.Degenerate();
    }

    public static HeroController GetCurController()
    {
        return curHero.heroController;
    }

    /// <summary>
    /// Starts a power-up. One that is not free is taken from the player's stock and counted as a
    /// use. A power-up already running starts again.
    /// </summary>
    public static void UsePowerUp(int id, bool free)
    {
        PowerProp prop = NewPowerProp(id);
        if (prop == null)
        {
            Debug.Log("no power-up " + id);
            return;
        }
        if (!free)
        {
            DataPowerUp.Sub(id);
            GameAttribute.curController.PowerUpsUse();
        }
        PowerProp running;
        if (powerProps.TryGetValue(id, out running))
        {
            running.Remove();
        }
        powerProps[id] = prop;
        ViewGame.AddPowerUpIcon(id);
        PowerUp powerUp = DataPowerUp.GetPowerUp(id);
        prop.Trigger(powerUp.type, powerUp.Value);
    }

    public static void PowerUpRemove(int id)
    {
        if (powerProps.Remove(id))
        {
            ViewGame.RemovePowerUpIcon(id);
        }
    }

    private static void RemoveAllPowerUps()
    {
        foreach (PowerProp prop in new List<PowerProp>(powerProps.Values))
        {
            prop.Remove();
        }
    }

    private static PowerProp NewPowerProp(int id)
    {
        switch (id)
        {
            case 200: return new Shield(id);
            case 201: return new Rush(id);
            case 202: return new DoubleScore(id);
            case 203: return new Magnet(id);
            case 204: return new Evolve(id);
            case 300: return new HPBottle(id);
            case 301: return new MPBottle(id);
            case 302: return new Super(id);
            case 400: return new SuperRush(id);
            default: return null;
        }
    }
}
