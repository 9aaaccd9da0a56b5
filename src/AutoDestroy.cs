/*
 * Destroys its GameObject once the particle system's duration, read when enabled, has elapsed in
 * scaled time.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class AutoDestroy : MonoBehaviour {

    ParticleSystem particle;
    float time;

    void OnEnable()
    {
        particle = GetComponent<ParticleSystem>();
        time = particle.duration;
    }

    void Update()
    {
        time -= Time.deltaTime;
        if (time < 0)
        {
            Destroy(gameObject);
        }
    }
}
