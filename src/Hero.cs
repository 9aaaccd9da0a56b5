/*
 * Runs the player character during a lane-runner round. Birth finds the normal and mech models and
 * attaches a new HeroController, and it must run before the other methods, which all use self, the
 * models or heroController. ReadyGo works out the stats from the hero data plus DataPowerUp
 * bonuses. While isRunning is true, Update fires auto-shots, refills MP and reports the z position
 * each frame. Trigger contacts are sorted by layer into damage, a lane bounce or knocking units
 * away, and every damage path ends in Die. Evolve and Degenerate double and halve the stats and
 * swap the models, and subclasses extend ReadyGo.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Hero : MonoBehaviour
{
    private int heroID;
    private Transform self;
    private GameObject model;
    private GameObject modelMech;

    /// <summary>
    /// Created by Birth and set to null by ClearController, so Update and SetEnable need Birth to
    /// have run again after a clear.
    /// </summary>
    public HeroController heroController;
    private int hp;
    private int birthHP;
    private int maxHp;
    /// <summary>
    /// Fraction of collision damage blocked: ImpactFace deals 100 - (int)(100 * def), so def 0.25
    /// gives 75.
    /// </summary>
    private float def;
    private float mp;
    private int atk;
    private int plusScoreRate;
    /// <summary>
    /// Protected so each subclass can read it; what the number means depends on the subclass.
    /// </summary>
    protected int skillValue;
    private bool isRunning;
    private bool isRush;
    private bool isShield;
    private bool isDie;
    private bool isHurt;
    /// <summary>
    /// MP gained per second by MPUpdate. ReadyGo replaces this starting value, Evolve doubles it
    /// and Degenerate halves it.
    /// </summary>
    private int mpRate = 5;
    private int maxMp = 100;
    /// <summary>
    /// Reach of the auto-shot raycast in world units.
    /// </summary>
    private int atkDis = 30;
    private float atkInterval = 0.2f;
    /// <summary>
    /// Counts time only while a target is in range and resets after each shot, so shots are spaced
    /// by at least atkInterval.
    /// </summary>
    private float time;

    public Vector3 heroPos
    {
        // Half a unit above the pivot; both shot methods fire from another half unit higher.
        get { return self.position + new Vector3(0, 0.5f, 0); }
    }

    public int PlusScoreRate
    {
        get { return plusScoreRate; }
    }

	public bool IsHurt{
		get{return isHurt;}
	}
	
    public void Birth(Vector3 birthPos, HeroController.Lane lane)
    {
        self = transform;
        model = self.Find("model").gameObject;
        modelMech = self.Find("modelMech").gameObject;

        // The normal model is shown until Evolve swaps in the mech model.
        model.SetActive(true);
        modelMech.SetActive(false);

        heroController = gameObject.AddComponent<HeroController>();
        heroController.Birth(birthPos, lane);
    }

    public void Reset()
    {
        heroController.Reset();
    }

    /// <summary>
    /// Resets the hero for a new round. StopAllCoroutines ends any BeHurt or IEEvolve left over
    /// from the previous round.
    /// </summary>
    public virtual void ReadyGo(HeroInfo heroInfo)
    {
        StopAllCoroutines();
        isDie = false;
		isHurt = false;
		
        #region attribute
        // PlusHP raises both the cap and current HP. Example: maxHP 100, PlusHPMax 20, PlusHP 10
        // gives maxHp 130, and HP 100 gives hp 110.
        maxHp = heroInfo.maxHP + DataPowerUp.PlusHPMax + DataPowerUp.PlusHP;
        hp = Mathf.Min(heroInfo.HP + DataPowerUp.PlusHP, maxHp);
        // Revive restores this value, and Evolve and Degenerate rescale it.
        birthHP = hp;
        def = DataPowerUp.PlusDef;
        mp = 0;
        maxMp = heroInfo.maxMP + DataPowerUp.PlusMPMax;
        mpRate = heroInfo.mpRate + DataPowerUp.PlusMPRate;
        // The extra rate is a percentage of base ATK, truncated. Example: ATK 50, PlusATK 5,
        // extraATKRate 20 gives 50 + 5 + 10 = 65.
        atk = heroInfo.ATK + DataPowerUp.PlusATK + (int)(heroInfo.ATK * (DataPowerUp.extraATKRate / 100f));
        plusScoreRate = heroInfo.ScoreRate;
        skillValue = heroInfo.skillValue;
		
		ViewGame.HPCellReset();
        ViewGame.UpdateHP(hp, maxHp);
        #endregion

        SetEnable(true);
    }

    /// <summary>
    /// Normal start: binds the human model's animator and tweens speed up to the default.
    /// </summary>
    public void DefaultStart()
    {
        ViewGame.SetCallPowerUpShow(true);

        heroController.SetAnimator(model.GetComponent<Animator>());
        heroController.PlayAnimation("run");
        heroController.SetDefaultSpeed();
    }

    /// <summary>
    /// Starts already evolved. The animator switches to the mech model partway through IEEvolve.
    /// </summary>
    public void EvoStart()
    {
        Evolve();
        heroController.SetDefaultSpeed();
    }

    /// <summary>
    /// isRunning is cleared first so Update returns early instead of using the now-null controller.
    /// </summary>
    public void ClearController()
    {
        StopAllCoroutines();
        isRunning = false;
        heroController = null;
        Destroy(self.GetComponent<HeroController>());
    }

    public void SetEnable(bool value)
    {
        isRunning = value;
        heroController.SetEnable(value);
    }

    void Update()
    {
        if (!isRunning)
            return;

        // Shooting and MP run before the position report, once per frame.
        HeroAttack();
        MPUpdate();
        GameAttribute.curController.GameUpdate(self.position.z);
    }

    private void HeroAttack()
    {
        // No auto-fire while rushing, rolling or airborne.
        if (isRush)
            return;

        if (heroController.isRoll || !heroController.isGrounded)
            return;
        
        AutoShoot();
    }

    /// <summary>
    /// The raycast mask 1 &lt;&lt; 9 sees only layer 9, so only those objects draw fire. With
    /// atkInterval 0.2, a target kept in sight is shot about five times a second.
    /// </summary>
    public void AutoShoot()
    {
        Vector3 fwd = self.TransformDirection(Vector3.forward);
        Vector3 firePos = heroPos + new Vector3(0, 0.5f, 0);

        RaycastHit hit;
        if (Physics.Raycast(firePos, fwd, out hit, atkDis, 1 << 9))
        {
            time += Time.deltaTime;
            if (time > atkInterval)
            {
                Transform target = hit.transform;
                GameObject bullet = Effect.GetEffectObj("Bullet_0");
                bullet.transform.position = firePos;
                bullet.GetComponent<ParticleSystem>().Play(true);
                // The bullet tweens only in z, to where the target was at firing time, over 0.3 s.
                // Attack applies the damage when the tween completes.
                bullet.transform.DOMoveZ(target.position.z, 0.3f)
                    .OnComplete(() => Attack(target, bullet));
                SoundManage.PlaySound("shoot_0");
                heroController.PlayAnimation("attack");
                
                time = 0;
            }
        }
    }

    /// <summary>
    /// Needs strictly more than 100 MP and spends 100. The raycast has no layer mask, so the first
    /// collider of any kind within 100 units becomes the target.
    /// </summary>
    public virtual void ActiveShoot()
    {
        if (mp > 100)
        {
            mp -= 100;
            Vector3 fwd = self.TransformDirection(Vector3.forward);
            Vector3 firePos = heroPos + new Vector3(0, 0.5f, 0);
            Transform target = null;
            int targetPos = 100;

            RaycastHit hit;
            if (Physics.Raycast(firePos, fwd, out hit, 100))
            {
                targetPos = (int)hit.point.z;
                target = hit.transform;
            }
            GameObject bullet = Effect.GetEffectObj("Bullet_Skill_0");
            bullet.transform.position = firePos;
            bullet.GetComponent<ParticleSystem>().Play(true);

            if (target != null)
            {
                // Speed-based, so 150 is units per second: a target 30 units ahead is reached in
                // 0.2 s.
                bullet.transform.DOMove(new Vector3(firePos.x, firePos.y, targetPos), 150)
                    .SetSpeedBased(true)
                    .OnComplete(() => SkillAttack(target, bullet));
            }
            else
            {
                // With no hit, the bullet flies 100 units ahead and is destroyed without dealing
                // damage.
                bullet.transform.DOMove(firePos + new Vector3(0, 0, targetPos), 150)
                    .SetSpeedBased(true)
                    .OnComplete(() => Destroy(bullet));
            }
        }
    }

    void SkillAttack(Transform target, GameObject bullet)
    {
        // If the hero stopped running while the bullet was in flight, the bullet is removed with
        // no damage.
        if (!isRunning)
        {
            Destroy(bullet);
            return;
        }

        Effect.Play("Skill_Exo", bullet.transform.position - new Vector3(0, 0, 0.3f));
        Destroy(bullet);

        // The layer is checked only on impact because the skill raycast could hit anything; layer
        // 9 targets take 1.5 times atk, so 65 gives 97.
        if (target.gameObject.layer == 9)
            MonsterHurt(target.GetComponent<Monster>(), (int)(atk * 1.5f)); 
    }

    void Attack(Transform target, GameObject bullet)
    {
        if (!isRunning)
        {
            Destroy(bullet);
            return;
        }

        // The target may have been destroyed during the 0.3 s tween; Unity's null check skips the
        // damage then.
        if (target != null)
        {
            Effect.Play("Hurt", bullet.transform.position - new Vector3(0, 0, 0.5f));
            MonsterHurt(target.GetComponent<Monster>(), atk); 
        }
        Destroy(bullet);
    }

    void MonsterHurt(Monster monster, int value)
    {
        monster.Hurt(value);
    }

    /// <summary>
    /// Example: mpRate 5 takes 20 s to go from 0 to 100. The bar gets both the raw value and the
    /// fraction of maxMp.
    /// </summary>
    void MPUpdate()
    {
        if (mp < maxMp)
        {
            mp += Time.deltaTime * mpRate;
            ViewGame.UpdateMpBar(mp, mp / maxMp);
        }
    }

    /// <summary>
    /// BeHurt starts for every contact, even ones that deal no damage.
    /// </summary>
    private void OnTriggerEnter(Collider collider)
    {
        if (!isRunning)
            return;

        if (isDie)
            return;

        StartCoroutine(BeHurt());
        int layer = collider.gameObject.layer;
        // Layer 8 contacts always take the lane test, even while rushing or shielded.
        if (layer == 8)
        {
            float offest = self.position.x - collider.transform.position.x;
            // An x offset under 0.1 means the same lane, so a head-on hit for full damage;
            // otherwise a side scrape bounces the hero back for half damage.
            if (Mathf.Abs(offest) < 0.1f)
                ImpactFace(collider.gameObject);
            else
                Impact(offest);
        }
        else if (layer == 11)
        {
            GameCamera.Instance.Shake();
            collider.GetComponent<ColliderUnit>().HitFly();
        }
        else if (isRush || isShield)
        {
            // While rushing or shielded in the air, the unit is destroyed outright; on the ground
            // it is knocked away if it has a ColliderUnit.
            if (!heroController.isGrounded)
                collider.GetComponent<Unit>().Destroy();
            else
            {
                GameCamera.Instance.Shake();
                if(collider.GetComponent<ColliderUnit>())
                	collider.GetComponent<ColliderUnit>().HitFly();
            }
        }
        else if (!heroController.isGrounded)
        {
            // In the air, an object ahead in z counts as a head-on hit; one at or behind the hero
            // only calls Fall.
            float offest = self.position.z - collider.transform.position.z;
            if (offest < 0)
                ImpactFace(collider.gameObject);
            else
                Fall();
        }
        else
        {
            float offest = self.position.x - collider.transform.position.x;
            if (Mathf.Abs(offest) < 0.1f)
                ImpactFace(collider.gameObject);
            else
                Impact(offest);
        }
    }

    /// <summary>
    /// yield return 1 waits one frame, so IsHurt is true for a single frame after each contact.
    /// </summary>
    IEnumerator BeHurt()
    {
		isHurt = true;
		yield return 1;
		isHurt = false;
	}
    /// <summary>
    /// The isDie guard stops repeated calls. The game controller decides whether death happens; if
    /// GameDie returns false, nothing changes here and hp stays at zero or below.
    /// </summary>
    void Die()
    {
        if (isDie)
            return;

        bool die = GameAttribute.curController.GameDie();
        if (die)
        {
            isDie = true;
            SetEnable(false);
            GameCamera.Instance.Shake(0.15f, 0.2f);
            heroController.PlayDie();
            // Clamped so the HP display never shows a negative value.
            hp = 0;
            ViewGame.UpdateHP(hp, maxHp);
        }
    }

    void Fall()
    {
        Debug.Log("Fall");
    }

    /// <summary>
    /// Hides the obstacle it hit so it cannot trigger again.
    /// </summary>
    void ImpactFace(GameObject obj)
    {
        Debug.Log("obj:"+obj.name+" pos:"+obj.transform.position+" id:"+transform.name);
        
        obj.SetActive(false);
        int value = 100 - (int)(100 * def);
        hp -= value;
        ViewGame.UpdateHP(hp, maxHp);
        ViewWidget.PopHurt(value, self.position + new Vector3(0, 1.5f, 0));
        if (hp <= 0)
            Die();
    }

    void Impact(float offest)
    {
        heroController.Impact(offest);
        // Example: def 0.25 gives 50 - (int)12.5 = 38 damage.
        int value = 50 - (int)(50 * def);
        hp -= value;
        ViewGame.UpdateHP(hp, maxHp);
        ViewWidget.PopHurt(value, self.position + new Vector3(0, 1.5f, 0));
        if (hp <= 0)
            Die();
    }

    /// <summary>
    /// External damage is applied in full, with no def reduction.
    /// </summary>
    public void Hurt(int hurtValue)
    {
        hp -= hurtValue;
        ViewGame.UpdateHP(hp, maxHp);
        ViewWidget.PopHurt(hurtValue, self.position + new Vector3(0, 1.5f, 0));
        if (hp <= 0)
            Die();
    }

    public void SetRush(bool value)
    {
        isRush = value;
    }
    public void SetShield(bool value)
    {
        isShield = value;
    }

    public void AddHP(int value)
    {
        // Capped at maxHp: hp 120 plus 20 with maxHp 130 gives 130.
        hp = Mathf.Min(hp + value, maxHp);
        ViewGame.UpdateHP(hp, maxHp);
    }
    public void AddMP(int value)
    {
        // Capped at maxMp, but the MP bar is not refreshed here.
        mp = Mathf.Min(mp + value, maxMp);
    }

    /// <summary>
    /// Restores birthHP, which is doubled after Evolve and halved after Degenerate.
    /// </summary>
    public void Revive()
    {
        isDie = false;
        hp = birthHP;
        ViewGame.UpdateHP(hp, maxHp);
        heroController.PlayAnimation("run");

        SetEnable(true);
    }

    /// <summary>
    /// Doubles the current values, so hp 110 of 130 becomes 220 of 260, and birthHP becomes the new
    /// hp rather than the full maximum.
    /// </summary>
    public void Evolve()
    {
        maxHp *= 2;
        hp *= 2;
        mpRate *= 2;
        birthHP = hp;
		ViewGame.HPCellEVO();
        ViewGame.UpdateHP(hp, maxHp);
		StartCoroutine(IEEvolve());
    }

    /// <summary>
    /// The controller is disabled while the hero rises to y 7 over 0.4 s. The models and animator
    /// are then swapped, the hero drops back, and every ColliderUnit within 20 units is knocked
    /// away. Control comes back 0.5 s later.
    /// </summary>
    IEnumerator IEEvolve()
    {
        SoundManage.PlaySound("evolve");
        Effect.Play("Smoke_Evo", self.position);
        GameCamera.Instance.SetDistance(-2, 0.5f);
        heroController.SetEnable(false);
        self.DOMoveY(7, 0.4f);
        yield return new WaitForSeconds(0.4f);
        modelMech.SetActive(true);
        model.SetActive(false);
        heroController.SetAnimator(modelMech.GetComponent<Animator>());
        heroController.PlayAnimation("evo");
        self.DOLocalMoveY(0, 0.2f);
        yield return new WaitForSeconds(0.15f);
        GameCamera.Instance.Shake(0.35f, 0.6f);
        Effect.Play("Exo_Crack", new Vector3(self.position.x, 0.1f, self.position.z + 0.8f));

        Collider[] hitColliders = Physics.OverlapSphere(self.position, 20f);
        for (int i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].GetComponent<ColliderUnit>())
                hitColliders[i].GetComponent<ColliderUnit>().HitFly();
        }

        yield return new WaitForSeconds(0.5f);
        GameCamera.Instance.SetDistance(0, 2f);
        heroController.SetEnable(true);
    }

    /// <summary>
    /// Integer halving truncates, so 75 hp becomes 37 and an mpRate of 11 becomes 5.
    /// </summary>
    public void Degenerate()
    {
        maxHp /= 2;
        hp /= 2;
        birthHP /= 2;
		ViewGame.HPCellReset();
        ViewGame.UpdateHP(hp, maxHp);
        mpRate /= 2;
        modelMech.SetActive(false);
        model.SetActive(true);
        heroController.SetAnimator(model.GetComponent<Animator>());
        heroController.PlayAnimation("run");

        GameObject effect = Effect.GetEffectObj("Smoke_End");
        // Parented at the hero's origin so the smoke follows the hero.
        effect.transform.SetParent(self);
        effect.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Adds directly to the current rate, so a later Evolve doubles the bonus and Degenerate halves
    /// it.
    /// </summary>
    public void SetExtraMpRate(int value)
    {
        mpRate += value;
    }
}
