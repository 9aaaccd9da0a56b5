/*
 * Junction that sends one car across the road when the hero comes within 60 units, only on level 4
 * and above. isTrigger limits this to once until Reset. CarMove gives up if a line across x 10 to
 * -10 at height 1 hits anything. Otherwise it takes a random pooled car and tweens it from x ±12
 * to the other side over carSpeed seconds, speeding up along the way.
 */
using UnityEngine;
using DG.Tweening;

public class CrossRoad : Unit
{

    public string[] car;
    bool isTrigger;
    int carSpeed = 4;
    public Transform self;
    public virtual void Start()
    {
        self = transform;
    }
    void Update()
    {
        if (GameAttribute.CurLevelID < 4)
            return;
        // isTrigger is set even when CarMove gives up, so a blocked crossing does not try again
        // until Reset.
        if (!isTrigger && Vector3.Distance(self.position, HeroAgent.heroPos) < 60)
        {
            CarMove();
            isTrigger = true;
        }
    }
    void CarMove()
    {
        if (Physics.Linecast(new Vector3(10, 1f, self.position.z), new Vector3(-10, 1f, self.position.z)))
        {
            return;
        }
        if (car.Length == 0) return;
        string key = car[UnityEngine.Random.Range(0, car.Length)];
        GameObject vehicle = ObjectPool.GetEnvObj(key);
        // Integer Range(0, 2) gives 0 or 1, so each direction has an even chance; true starts the
        // car at x -12 turned 180 degrees.
        bool type = UnityEngine.Random.Range(0, 2) == 0 ? true : false;
        if (type)
        {
            vehicle.transform.position = new Vector3(-12, 0, self.position.z);
            vehicle.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            vehicle.transform.DOMoveX(12, carSpeed).SetEase(Ease.InCubic);
        }
        else
        {
            vehicle.transform.position = new Vector3(12, 0, self.position.z);
            vehicle.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            vehicle.transform.DOMoveX(-12, carSpeed).SetEase(Ease.InCubic);
        }
    }

    public override void Reset()
    {
        isTrigger = false;
    }
}
