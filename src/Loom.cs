/*
 * Hands work from the match engine's callbacks back to the main thread: queued actions run on a
 * later frame, in order, from a host object that Loom creates on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Loom : MonoBehaviour
{
    private static Loom instance;
    private static readonly List<Action> queue = new List<Action>();

    public static void QueueOnMainThread(Action action)
    {
        lock (queue)
        {
            queue.Add(action);
        }
        if (instance == null)
        {
            GameObject go = new GameObject("Loom");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<Loom>();
        }
    }

    void Update()
    {
        Action[] actions;
        lock (queue)
        {
            actions = queue.ToArray();
            queue.Clear();
        }
        foreach (Action action in actions)
        {
            action();
        }
    }
}
