/*
 * Gate obstacle whose pole swings once when the hero comes within 10 units, the swing direction
 * chosen by the gate's x position. Reset restores the pole's collider, position and rotation for
 * reuse.
 */
using DG.Tweening;
using UnityEngine;

public class CarGate : ColliderUnit
{
    GameObject pole;
    bool isDown;

    public override void Start()
    {
        base.Start();
        pole = self.Find("pole").gameObject;
    }

    public override void Reset()
    {
        base.Reset();
        // Relies on pole having been cached in Start.
        pole.GetComponent<Collider>().enabled = true;
        pole.SetActive(true);
        pole.transform.localPosition = new Vector3(0, 1.1f, 0);
        pole.transform.localRotation = Quaternion.Euler( new Vector3(0, 0, -90));
        isDown = false;
    }

    void Update()
    {
        if (!isDown)
        {
            if (Vector3.Distance(self.position, HeroAgent.heroPos) < 10)
            {
                // Gates at x below 1 rotate the pole to -180 on z; at 1 and above it rotates to
                // zero.
                if (self.position.x < 1)
                {
                    pole.transform.DORotate(new Vector3(0, 0, -180), 0.3f);
                }
                else if(self.position.x > 1)
                {
                    pole.transform.DORotate(Vector3.zero, 0.3f);
                }
                else
                {
                    pole.transform.DORotate(Vector3.zero, 0.3f);                    
                }
                // Stops a new rotate tween from starting every frame; only Reset clears it.
                isDown = true;
            }
        }
    }

    override public void Destroy()
    {
        Effect.Play("Obstacle_Destroy", self.position);
        gameObject.SetActive(false);
    }
}
