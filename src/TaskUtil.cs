/*
 * Runs an action once after a delay in seconds, through a coroutine started on the given
 * MonoBehaviour, so the call is tied to that component's lifetime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class TaskUtil
{
    public static void Schedule(MonoBehaviour mon, Action action, float delay)
    {
        mon.StartCoroutine(DelayRoutine(action,delay));
    }

    private static IEnumerator DelayRoutine(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
