/*
 * Runs coroutines for the plain classes that have no MonoBehaviour of their own. It creates two
 * hosts on first use that survive scene loads: one for the views, controllers and power-ups, and
 * one for the map generators, which StopGameRunner stops all at once.
 */
using UnityEngine;
using System.Collections;

public class CoroutineRunner : MonoBehaviour
{
    private static CoroutineRunner runner;
    private static CoroutineRunner gameRunner;

    private static CoroutineRunner Host(ref CoroutineRunner host, string name)
    {
        if (host == null)
        {
            GameObject go = new GameObject(name);
            DontDestroyOnLoad(go);
            host = go.AddComponent<CoroutineRunner>();
        }
        return host;
    }

    public static Coroutine StartCoroutineRunner(IEnumerator routine)
    {
        return Host(ref runner, "CoroutineRunner").StartCoroutine(routine);
    }

    public static void StopRunner(Coroutine routine)
    {
        if (routine != null && runner != null)
        {
            runner.StopCoroutine(routine);
        }
    }

    public static void StartGameRunner(IEnumerator routine)
    {
        Host(ref gameRunner, "GameRunner").StartCoroutine(routine);
    }

    public static void StopGameRunner()
    {
        if (gameRunner != null)
        {
            gameRunner.StopAllCoroutines();
        }
    }
}
