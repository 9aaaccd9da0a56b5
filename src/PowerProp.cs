/*
 * Defines timed power-ups and their kinds. Trigger calls OnAdd. If dura is still above zero
 * afterwards, a coroutine counts curTime up each frame, calls Update and then OnEnd; otherwise
 * OnEnd runs at once. Subclasses change the outcome by setting dura inside OnAdd. HPBottle,
 * MPBottle and Super end immediately, while ShipAux and SuperRush force dura to 100. OnEnd removes
 * the power-up from HeroAgent and destroys effectObj. Remove stops the coroutine early and ends
 * the power-up.
 */
using System.Collections;
using UnityEngine;

public class PowerProp
{
    public int id;//技能id
    private int type;//技能类别
    public float curTime;//持续时间
    public float dura;//总持续时间
    protected GameObject effectObj;
    /// <summary>
    /// Holds the running coroutine so that Remove can stop it.
    /// </summary>
    protected Coroutine coroutine;

    public PowerProp(int id)
    {
        this.id = id;
    }

    //类型,持续时间 0为一次性增益
    public void Trigger(int typeVale, float duraValue)
    {
        // The dura check below reads dura after OnAdd has run, because OnAdd may change it.
        type = typeVale;
        dura = duraValue;
        OnAdd();
        if (dura > 0)
        {
            coroutine = CoroutineRunner.StartCoroutineRunner(Continued());
        }
        else
        {
            OnEnd();
        }
    }

    //添加单个技能（特效，得分倍数）
    public virtual void OnAdd()
    {
    }

    //技能结束
    public virtual void OnEnd()
    {
        HeroAgent.PowerUpRemove(id);
        if (effectObj != null)
            Object.Destroy(effectObj);
    }

    //技能持续时间
    IEnumerator Continued()
    {
        curTime = 0;
        // yield return 1 waits one frame. For example, with dura 5 the loop runs until about 5
        // seconds of deltaTime have accumulated.
        while (curTime < dura)
        {
            curTime += Time.deltaTime;
            Update();
            yield return 1;
        }
        OnEnd();
    }

    public virtual void Update()
    {
        // Reports progress from 0 to 1. For example, at 2 s of a 5 s power-up it reports 0.4.
        ViewGame.UpdatePowerUpCool(id, curTime / dura);
    }
    //中断技能
    public void Remove()
    {
        // OnEnd still runs after an early stop, so cleanup is the same as for a natural end.
        CoroutineRunner.StopRunner(coroutine);
        OnEnd();
    }
}

//双倍得分
public class DoubleScore : PowerProp
{
    public DoubleScore(int id):base(id)
    {
    }

    public override void OnAdd()
    {
        effectObj = Effect.GetEffectObj("PowerUp_" + id);
        effectObj.transform.SetParent(HeroAgent.tran);
        effectObj.transform.localPosition = new Vector3(0, 2, 0);

        // Score rate 2 lasts until OnEnd sets it back to 1.
        GameAttribute.curController.SetScoreRate(2);
    }

    public override void OnEnd()
    {
        GameAttribute.curController.SetScoreRate(1);

        base.OnEnd();
    }
}

//磁铁
public class Magnet : PowerProp
{
    public Magnet(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        effectObj = Effect.GetEffectObj("PowerUp_" + id);
        effectObj.transform.SetParent(HeroAgent.tran);
        effectObj.transform.localPosition = new Vector3(0, 2, 0);

        GameAttribute.SetCoinTriggerDis();
    }

    public override void OnEnd()
    {
        GameAttribute.ResetCoinTriggerDis();

        base.OnEnd();
    }
}

//终极模式
public class Evolve : PowerProp
{
    public Evolve(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        HeroAgent.Evo();
    }

    public override void OnEnd()
    {
        HeroAgent.Degenerate();
        base.OnEnd();
    }
}

//HP药水
public class HPBottle : PowerProp
{
    public HPBottle(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        // Setting dura to 0 makes Trigger end the potion straight away. The effect is kept in a
        // local variable, not effectObj, so base OnEnd does not destroy it.
        dura = 0;
        GameObject effect = Effect.GetEffectObj("PowerUp_" + id);
        effect.transform.SetParent(HeroAgent.tran);
        effect.transform.localPosition = Vector3.zero; 

        // The healing amount is the configured value plus the PlusHPbottle bonus.
        int hp = DataPowerUp.GetPowerUp(id).Value + DataPowerUp.PlusHPbottle;
        HeroAgent.AddHP(hp);
    }
}

//MP药水
public class MPBottle : PowerProp
{
    public MPBottle(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        dura = 0;
        GameObject effect = Effect.GetEffectObj("PowerUp_" + id);
        effect.transform.SetParent(HeroAgent.tran);
        effect.transform.localPosition = Vector3.zero;

        int mp = DataPowerUp.GetPowerUp(id).Value;
        HeroAgent.AddMP(mp);
    }
}

//加速
public class Rush : PowerProp
{
    public Rush(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        effectObj = Effect.GetEffectObj("PowerUp_" + id);
        effectObj.transform.SetParent(HeroAgent.tran);
        effectObj.transform.localPosition = new Vector3(0, 0.5f, -0.4f);

        HeroAgent.curHero.SetRush(true);
        // The hero ramps to speed 30 over 0.5 s, and OnEnd restores the default speed.
        HeroAgent.SpeedFade(30, 0.5f);

        GameCamera.Instance.ShowSpeedLine(true);
    }

    public override void OnEnd()
    {
        HeroAgent.curHero.SetRush(false);
        HeroAgent.SpeedDefault();

        base.OnEnd();

        GameCamera.Instance.ShowSpeedLine(false);

        // After a natural end, curTime is at least dura. An early Remove skips the explosion.
        if (curTime < dura)
            return;

        ExplosionDamage();
    }

    //爆炸伤害
    void ExplosionDamage()
    {
        GameObject effect = Effect.GetEffectObj("End_Exo");
        effect.transform.SetParent(HeroAgent.curHero.transform);
        effect.transform.localPosition = new Vector3(0, 0.5f, 0);

        Vector3 center = HeroAgent.heroPos;
        // Every ColliderUnit within 20 units of the hero is knocked away.
        Collider[] hitColliders = Physics.OverlapSphere(center, 20);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].GetComponent<ColliderUnit>())
                hitColliders[i].GetComponent<ColliderUnit>().HitFly();
        }
    }
}

//护盾
public class Shield : PowerProp
{
    public Shield(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        effectObj = Effect.GetEffectObj("PowerUp_" + id);
        effectObj.transform.SetParent(HeroAgent.tran);
        effectObj.transform.localPosition = new Vector3(0, 0.6f, 0);

        HeroAgent.curHero.SetShield(true);
    }

    public override void OnEnd()
    {
        HeroAgent.curHero.SetShield(false);
        base.OnEnd();
    }

    public override void Update()
    {
        ViewGame.UpdatePowerUpCool(id, curTime / dura);
        // Any hurt check during the shield stops it early through Remove.
        if (HeroAgent.IsHurt == true)
        {
            Remove();
        }
    }
}

//超级模式
public class Super : PowerProp
{
    public Super(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        // With dura 0, Trigger calls OnEnd immediately, but the explosion coroutine started here
        // keeps running.
        dura = 0;
        coroutine = CoroutineRunner.StartCoroutineRunner(ExplosionDamage());
    }

    IEnumerator ExplosionDamage()
    {
        GameObject effect = Effect.GetEffectObj("Super_Power");
        effect.transform.SetParent(HeroAgent.tran);
        effect.transform.localPosition = new Vector3(0, 0.5f, 0);

        // The blast comes 0.7 s after the charge effect and hits ColliderUnits within 30 units.
        yield return new WaitForSeconds(0.7f);
        GameCamera.Instance.Shake(0.2f, 0.5f);

        GameObject exo = Effect.GetEffectObj("Super_Exo");
        exo.transform.SetParent(HeroAgent.curHero.transform);
        exo.transform.localPosition = new Vector3(0, 0.5f, 0);

        Vector3 center = HeroAgent.heroPos;
        Collider[] hitColliders = Physics.OverlapSphere(center, 30);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].GetComponent<ColliderUnit>())
                hitColliders[i].GetComponent<ColliderUnit>().HitFly();
        }
    }
}

//修船组件
public class ShipAux : PowerProp
{
    private float time;
    private float cdTime;

    public ShipAux(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        curTime = 0;
        // The value passed as duration becomes the spawn interval, and the power-up itself lasts
        // 100 s. For example, with an interval of 10, a power-up spawns roughly every 10 s, which
        // is about 10 times in total.
        cdTime = dura;
        dura = 100;
    }

    public override void Update()
    {
        if (time < cdTime)
        {
            time += Time.deltaTime;
            ViewGame.UpdatePowerUpCool(id, time / cdTime);
        }
        else
        {
            time = 0;
            Debug.Log("call");
            GenPowerUp();
        }
    }

    private void GenPowerUp()
    {
        Vector3 pos = HeroAgent.heroPos;
        Vector3 newPos = new Vector3(pos.x, 2, pos.z + 30);
        // The spawn point starts 30 units ahead of the hero and moves 30 units further each time a
        // 0.7-radius sphere there overlaps a collider.
        while (Physics.CheckSphere(newPos, 0.7f))
        {
            newPos += new Vector3(0, 0, 30);
        }

        GameObject p = ObjectPool.GetObsObj("powerUp_400");
        // The sphere test is done at height 2, but the item is placed at height 0.
        p.transform.position = new Vector3(newPos.x, 0, newPos.z);
        Effect.Play("PowerUp_Show", p.transform.position);
    }
}

//无限加速
public class SuperRush:PowerProp
{
    public SuperRush(int id) : base(id)
    {
    }

    public override void OnAdd()
    {
        // Forcing dura to 100 gives this power-up a fixed 100 s run.
        dura = 100;

        effectObj = Effect.GetEffectObj("PowerUp_" + id);
        effectObj.transform.SetParent(HeroAgent.tran);
        effectObj.transform.localPosition = new Vector3(0, 0.15f, 0);
    }

    public override void OnEnd()
    {
        base.OnEnd();
    }
}
