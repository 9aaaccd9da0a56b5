/*
 * Enemy placed by Birth that chooses one of four run directions from its facing. Once the hero is
 * within moveDistance, it either fires a perform trigger in place or tweens along that axis.
 * HitFly and Destroy both kill the tween, count a kill and deactivate it.
 */
using DG.Tweening;
using UnityEngine;

public class RushMonster : ColliderUnit
{
    public float moveDistance = 2;
    public bool isIdle;
    protected Animator animator;
    Tweener tweener;
    /// <summary>
    /// 0 runs along -z, 1 along +z, 2 along +x and 3 along -x; set by CalDir.
    /// </summary>
    byte moveDir;
    private bool isMove = true;

    public override void Birth(Vector3 pos, Quaternion rotation)
    {
        if (tweener != null)
        {
            tweener.Kill();
        }
        self = transform;
        self.position = pos;
        self.rotation = rotation;
        // Cleared so a reused object can start running again.
        isMove = false;
        animator = self.GetComponentInChildren<Animator>();
        animator.Play("idle");
        CalDir();
    }

    void CalDir()
    {
        Vector3 dir = self.TransformDirection(Vector3.forward);
        // The larger of the x and z components decides the axis; an exact diagonal matches neither
        // branch and leaves moveDir unchanged.
        if (Mathf.Abs(dir.z) > Mathf.Abs(dir.x))
        {
            if (dir.z < 0)
            {
                moveDir = 0;
            }
            else
            {
                moveDir = 1;
            }
        }
        else if (Mathf.Abs(dir.x) > Mathf.Abs(dir.z))
        {
            if (dir.x < 0)
            {
                // Side runners start 5 units back from their run direction: facing +x at x 0, one
                // starts at -5 and runs 20 units to 15.
                self.position += new Vector3(5, 0, 0);
                moveDir = 3;
            }
            else
            {
                self.position -= new Vector3(5, 0, 0);
                moveDir = 2;
            }
        }        
    }

    void Update()
    {
        if (!isMove && Vector3.Distance(self.position, HeroAgent.heroPos) < moveDistance)
        {
            // This path never sets isMove, so the trigger fires every frame while the hero is in
            // range.
            if (isIdle)
            {
                animator.SetTrigger("perform");
            }
            else
            {
                isMove = true;
                animator.SetTrigger("run");
                if (moveDir == 0)
                {
                    // Forward runners cover 20 units in 2 s and backward ones 30 units in 5 s,
                    // while side runners take 8 s for 20 units.
                    tweener = self.DOMoveZ(-20, 2f).SetRelative();
                }
                else if (moveDir == 1)
                {
                    tweener = self.DOMoveZ(30, 5f).SetRelative();
                }
                else if (moveDir == 2)
                {
                    tweener = self.DOMoveX(20, 8f).SetRelative();
                }
                else if (moveDir == 3)
                {
                    tweener = self.DOMoveX(-20, 8f).SetRelative();
                }
            }
        }        
    }

    override public void HitFly()
    {
        SoundManage.PlaySound("hit");
        Destroy();
    }

    override public void Destroy()
    {
        if (tweener != null)
        {
            tweener.Kill();
        }
        // The returned score is ignored here, so no popup is shown.
        GameAttribute.curController.KillCountAdd();
        // The effect plays half a unit up and 7 units further along z.
        Effect.Play("Sugar_Exo", self.position + new Vector3(0, 0.5f, 7));
        gameObject.SetActive(false);        
    }
}
