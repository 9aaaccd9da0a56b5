/*
 * Wobbles the object around z in a back-and-forth shake that dies down, repeated every _pulseTime
 * seconds while _enable is true. Update adds up elapsed time and calls Anim when the interval
 * passes. Anim builds a DOTween sequence and uses isRunning to block overlapping shakes, and Stop
 * kills the sequence and resets the rotation.
 */
using UnityEngine;
using DG.Tweening;

public class ShakeEffect : MonoBehaviour {
    public float _pulseTime = 2.0f;
    /// <summary>
    /// Starts above _pulseTime so the first shake plays on the first enabled frame.
    /// </summary>
    private float time = 1000f;
    //rotate speed
    public float _speed = 100f;
    //rotate range
    public float _range = 20f;
    //pause Effect
    public bool _enable = true;

    private bool isRunning = false;

    private Sequence s;



    void Start()
    {
    }

    void Anim()
    {
        if (isRunning)
        {      
            return;
        }
        isRunning = true;
        s = DOTween.Sequence();
        // Runs on unscaled time, so a shake still plays while Time.timeScale is 0.
        s.SetUpdate(true);
        transform.localRotation = Quaternion.identity;
        // Each step lasts its weight divided by _speed; with _speed 100 the first swing takes 0.1
        // s and the full sequence (10+10+8+6+5+3+1+1) takes 0.44 s.
        s.Append(transform.DORotate(
            new Vector3(0, 0, _range), (10 / _speed)));  //one

        s.Append(transform.DORotate(
            new Vector3(0, 0, -_range), (10 / _speed)));  //two

        s.Append(transform.DORotate(
            new Vector3(0, 0, 0.8f * _range), (8 / _speed)));

        s.Append(transform.DORotate(
            new Vector3(0, 0, -0.6f * _range), (6 / _speed))); 

        s.Append(transform.DORotate(
            new Vector3(0, 0, 0.5f * _range), (5 / _speed))); 

        s.Append(transform.DORotate(
            new Vector3(0, 0, -0.3f * _range), (3 / _speed)));

        s.Append(transform.DORotate(
            new Vector3(0, 0, 0.1f * _range), (1 / _speed)));

        // isRunning is cleared only on completion, so the next pulse can start once this one ends.
        s.Append(transform.DORotate(
           new Vector3(0, 0, 0f ), (1 / _speed)))

           .OnComplete(() => { isRunning = false; });
    }

    public void Stop()
    {
        // Also halts scheduling in Update until _enable is set true again.
        _enable = false;
        if (s.IsPlaying())
        {
            s.Kill();
            transform.DOKill();
            isRunning = false;
            transform.localRotation = Quaternion.identity;
        }
    }

    void Update()
    {
        if (!_enable)
        {
            return; 
        }
        if (time > _pulseTime)
        {
            time = 0f;
            Anim();
        }
        else
        {
            // The interval counts scaled time, so no new pulse is scheduled while timeScale is 0,
            // even though a running shake finishes.
            time += Time.deltaTime;
        }
    }
}
