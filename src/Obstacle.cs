/*
 * Handles a static obstacle that plays a destroy effect and deactivates itself when destroyed.
 */
using UnityEngine;

public class Obstacle : ColliderUnit
{
    public override void Destroy()
    {
        Effect.Play("Obstacle_Destroy", self.position);
        self.gameObject.SetActive(false);
    }
}
