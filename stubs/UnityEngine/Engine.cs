// Not Unity's: the stand-in engine's frame, with which the example and the tests play the Unity host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Waiting
        {
            public MonoBehaviour mOwner;
            public string mMethod;
            public IEnumerator mRoutine;
            public float mDue;
            public int mFrame;
        }

        internal static List<GameObject> sGameObjects = new List<GameObject>();
        internal static List<Waiting> sWaiting = new List<Waiting>();
        internal static List<AsyncOperation> sLoads = new List<AsyncOperation>();
        private static int sFrame;

        /// <summary>
        /// One frame: advances Time, holds the keys down, calls Update() on each behaviour of an active GameObject,
        /// resumes the coroutines and runs the Invokes that are due, and moves scene loads on.
        /// </summary>
        public static void Frame(float deltaTime, params KeyCode[] keysDown)
        {
            sFrame++;
            Time.time += deltaTime;
            Time.deltaTime = deltaTime;
            Time.unscaledDeltaTime = deltaTime;
            Input.sKeysDown = keysDown;
            foreach (GameObject gameObject in sGameObjects.ToArray())
            {
                foreach (Component component in gameObject.mComponents.ToArray())
                {
                    if (gameObject.activeSelf && component is MonoBehaviour)
                    {
                        Call(component, "Update");
                    }
                }
            }
            foreach (Waiting waiting in sWaiting.ToArray())
            {
                if (waiting.mFrame < sFrame && waiting.mDue <= Time.time && sWaiting.Remove(waiting))
                {
                    if (waiting.mRoutine != null)
                    {
                        Resume(waiting.mRoutine);
                    }
                    else
                    {
                        Call(waiting.mOwner, waiting.mMethod);
                    }
                }
            }
            foreach (AsyncOperation load in sLoads.ToArray())
            {
                load.Step();
            }
            Input.sKeysDown = new KeyCode[0];
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                Wait(null, null, routine, wait == null ? 0 : wait.mSeconds);
            }
        }

        internal static void Wait(MonoBehaviour owner, string method, IEnumerator routine, float seconds)
        {
            Waiting waiting = new Waiting();
            waiting.mOwner = owner;
            waiting.mMethod = method;
            waiting.mRoutine = routine;
            waiting.mDue = Time.time + seconds;
            waiting.mFrame = sFrame;
            sWaiting.Add(waiting);
        }

        /// <summary>
        /// Calls the behaviour's method of that name with no parameters, found as Unity finds it: by name, a private one in a base class too.
        /// </summary>
        internal static void Call(Component behaviour, string methodName)
        {
            for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    ((Action)Delegate.CreateDelegate(typeof(Action), behaviour, method))();
                    return;
                }
            }
        }
    }
}
