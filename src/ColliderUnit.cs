/*
 * Obstacle that remembers its starting pose, attaches a random pooled decoration, and can be
 * knocked away. Start caches the transform, the collider and the pose, then adds a decoration.
 * Reset turns the collider back on, restores the pose and adds a new decoration. HitFly turns off
 * collision and tweens the obstacle away.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class ColliderUnit : Unit
{
    protected Collider coll;
    public Transform self;
    Vector3 oriPos;
    Quaternion oriAngle;
    public string[] randomWidget;
    public int widgetOffestY;

    public virtual void Start()
    {
        self = transform;
        coll = self.GetComponent<Collider>();
        oriPos = self.position;
        oriAngle = self.rotation;
        RandomWidget();
    }

    public override void Reset()
    {
        coll.enabled = true;
        self.position = oriPos;
        self.rotation = oriAngle;
        RandomWidget();
    }

    public void RandomWidget()
    {
        // With an empty list nothing is attached. Otherwise a pooled object is placed
        // widgetOffestY above the pivot, and each call attaches another one.
        if (randomWidget.Length > 0)
        {
            string key = randomWidget[UnityEngine.Random.Range(0, randomWidget.Length)];
            GameObject obj = ObjectPool.GetObsObj(key);
            obj.transform.SetParent(self);
            obj.transform.localPosition = new Vector3(0, widgetOffestY, 0);
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
        }
    }

    public virtual void HitFly()
    {
        coll.enabled = false;
        // Integer Range excludes its maximum, so the offset is x -4 to 3, y 5 to 9 and z 50 to 69.
        Vector3 target = new Vector3(UnityEngine.Random.Range(-4, 4), UnityEngine.Random.Range(5, 10), UnityEngine.Random.Range(50, 70));
        self.transform.DORotate(target * 10, .5f, DG.Tweening.RotateMode.FastBeyond360);
        // The move is relative to the current position and lasts 0.5 s, alongside a spin to ten
        // times the offset in degrees; Destroy runs when the move completes.
        self.transform.DOMove(target, .5f).SetRelative().OnComplete(Destroy);
    }
}
