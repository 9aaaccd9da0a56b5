/*
 * Handles a group of units that spin in a staggered wave when the hero comes within 70 units.
 * Reset and Recovery are passed on to each child, so every child must have a Unit component.
 */
using DG.Tweening;
using UnityEngine;

public class PropGroup : Unit
{
    private bool isAni;

    public override void Reset()
    {
        isAni = false;
        gameObject.SetActive(true);
        // The group rotation is cleared so reused groups start unrotated.
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        foreach (Transform o in transform)
        {
            o.GetComponent<Unit>().Reset();
        }
    }

    public override void Recovery()
    {
        foreach (Transform o in transform)
        {
            o.GetComponent<Unit>().Recovery();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isAni)
            return;
        if (Vector3.Distance(transform.position, HeroAgent.heroPos) < 70)
        {
            Animation();
        }
    }

    void Animation()
    {
        isAni = true;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform tra = transform.GetChild(i);
            tra.localRotation = Quaternion.Euler(Vector3.zero);
            // Each child turns 360 degrees in 1 s, five times, and child i starts i*0.1 s late.
            // For example, child 3 starts at 0.3 s. Restart replays the tween from the beginning.
            tra.DORotate(new Vector3(0, 360, 0), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(5).SetDelay(i * 0.1f).Restart();
        }
    }
}
