/*
 * Plays a character Animator outside gameplay. PlayMain triggers walk, then perform two seconds
 * later and again every twelve seconds through a coroutine that restarts itself. Stop ends that
 * loop and plays idle.
 */
using UnityEngine;
using System.Collections;

public class RoleAni : MonoBehaviour
{

    Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void PlayMain()
    {
        // Stops any earlier loop so two perform timers never run at once.
        StopAllCoroutines();
        StartCoroutine(PlayPos());
    }
    public void PlayRun()
    {
        animator.Play("idle_run");
    }

    IEnumerator PlayPos()
    {
        animator.SetTrigger("walk");
        yield return new WaitForSeconds(2);
        animator.SetTrigger("perform");
        StartCoroutine(PalyLoop());
    }
    IEnumerator PalyLoop()
    {
        yield return new WaitForSeconds(12);
        animator.SetTrigger("perform");
        StartCoroutine(PalyLoop());
    }
    public void Stop()
    {
        Debug.Log(""+transform.parent+" Stop");
        StopAllCoroutines();
        animator.Play("idle");
    }
}
