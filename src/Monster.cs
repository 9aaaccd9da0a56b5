/*
 * Base enemy that scales its health with the difficulty level and takes damage through Hurt. When
 * flagged, it slides toward the hero or jumps back once the hero is close. Start and Reset both
 * call AttrReset, and Hurt calls the virtual Destroy once hp reaches zero, which bosses override.
 */
using DG.Tweening;
using UnityEngine;

public class Monster : ColliderUnit
{
    public int baseHP = 100;
    public int hp = 100;
    public int maxHP = 100;
    public bool canScore = true;
    public float moveDistance = 50;
    public float trigDistance = 12;
    protected Animator animator;
    public bool isDie;
    public int offestY;
    public bool canMove;
    public bool canJump;
    bool isMove;

    Tweener tweener;
    public override void Start()
    {
        base.Start();
        animator = self.GetComponentInChildren<Animator>();
        AttrReset();
    }

    public override void Reset()
    {
        base.Reset();
        if (tweener != null)
        {
            tweener.Kill();
        }
        AttrReset();
    }

    void AttrReset()
    {
        // Each hardLevel step adds an eighth of baseHP: baseHP 100 at hardLevel 2 gives 2 × 12.5 +
        // 100 = 125.
        hp = (int)(GameAttribute.hardLevel * (baseHP / 8.0f)) + baseHP;
        maxHP = hp;
        isMove = false;
        isDie = false;
        animator.Play("idle");
    }

    public bool Hurt(int hurt)
    {
        if (isDie)
        {
            // Returns true only for a target already dead; a killing hit still returns false.
            return true;
        }
        hp -= hurt;
        ViewWidget.PopRed(hurt, self.position + new Vector3(0, offestY, 0));
        if (hp <= 0)
        {
            isDie = true;
            Destroy();
        }
        return false;
    }

    void Update()
    {
        if (canMove)
        {
            if (!isMove && Vector3.Distance(self.position, HeroAgent.heroPos) < moveDistance)
            {
                isMove = true;
                animator.Play("attack");
                // Slides 25 units along -z over 4 s at constant speed; the tweener is kept so
                // Reset and Destroy can kill it.
                tweener = self.DOMoveZ(-25, 4f).SetEase(Ease.Linear).SetRelative();
            }
        }
       
        if (canJump)
        {
            if (self.position.z - HeroAgent.heroPos.z < trigDistance)
            {
                // Cleared first so the jump fires once: two hops covering 8 units back along z in
                // 1.8 s with power 2.2.
                canJump = false;
                self.DOJump(new Vector3(0, 0, -8), 2.2f, 2, 1.8f, false ).SetRelative();
            }
        }
    }

    override public void Destroy()
    {
        if (tweener != null)
        {
            tweener.Kill();
        }
        if (canScore)
        {
            int addScore = GameAttribute.curController.KillCountAdd();
            // Shows the score popup only when the kill actually earned points.
            if (addScore > 0)
            {
                ViewWidget.PopYellow(addScore, self.position);
            }
        }
        Effect.Play("Obstacle_Destroy", self.position);
        gameObject.SetActive(false);
    }
}
