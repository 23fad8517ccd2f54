// Stand-in for Unity's player loop: live objects, Awake/Start/Update, coroutines, delayed destroys, scene unload.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The host's entry into the engine (not Unity API): RunFrame plays one frame.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// One frame is 1/64 s, so frame times add up exactly.
        /// </summary>
        public const float FrameStep = 1f / 64;
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static List<KeyValuePair<Object, double>> destroyLater = new List<KeyValuePair<Object, double>>();
        static double now;
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        public static void RunFrame()
        {
            frame++;
            Time.deltaTime = FrameStep * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    CallLogged(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && !behaviour.destroyed)
                {
                    CallLogged(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.resumeAt <= now && routine.frame < frame)
                {
                    try
                    {
                        Step(routine);
                    }
                    catch (Exception e)
                    {
                        routines.Remove(routine);
                        Debug.LogError(e);
                    }
                }
            }
            foreach (KeyValuePair<Object, double> due in destroyLater.FindAll(pair => pair.Value <= now))
            {
                destroyLater.Remove(due);
                Object.DestroyImmediate(due.Key);
            }
            Input.EndFrame();
        }

        internal static List<GameObject> ActiveObjects()
        {
            return objects.FindAll(go => go.activeInHierarchy);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>()).FindAll(behaviour => behaviour.enabled);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// Runs the coroutine to its next yield; a WaitForSeconds sets when it resumes in scaled time.
        /// </summary>
        static void Step(Routine routine)
        {
            // A routine is dropped only if its object is inactive when it is due, so one
            // deactivated and reactivated before its resume time carries on, unlike Unity, which
            // stops an object's coroutines as soon as it is deactivated.
            if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy || !routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            // Only WaitForSeconds delays a routine here; any other yielded value, such as the
            // Coroutine that StartCoroutine returns, resumes it the next frame, unlike Unity,
            // where yielding a started coroutine waits until it finishes.
            routine.resumeAt = now + (wait != null ? wait.seconds : 0);
            routine.frame = frame;
        }

        internal static void DestroyLater(Object obj, float t)
        {
            destroyLater.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        internal static void UnloadScene()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.Root().kept)
                {
                    go.DestroyWithChildren();
                }
            }
        }

        /// <summary>
        /// Calls the named method of any visibility, declared on the type or a base class.
        /// </summary>
        internal static void Call(object target, string methodName, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == methodName && method.GetParameters().Length == args.Length)
                    {
                        try
                        {
                            method.Invoke(target, args);
                        }
                        catch (TargetInvocationException e)
                        {
                            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// As in Unity, an exception in Start, Update or a coroutine is logged and the frame goes on.
        /// </summary>
        static void CallLogged(MonoBehaviour behaviour, string methodName)
        {
            try
            {
                Call(behaviour, methodName);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
