// Stand-in for the Unity engine: behaviours, their coroutines, and the frame loop that the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine at once, up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Start(this, routine);
        }

        /// <summary>
        /// Stops every routine this behaviour started. The calling one runs on to its next yield
        /// and is dropped there; routines started after this call run as usual.
        /// </summary>
        public void StopAllCoroutines()
        {
            Host.StopAll(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side of the engine: it advances the clock a frame at a time, runs each pending
    /// Start and resumes the routines that are due.
    /// </summary>
    public static class Host
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float due;
            public bool stopped;
        }

        private static float time;
        private static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// True while a Start is pending or a routine still waits.
        /// </summary>
        public static bool Waiting => starting.Count > 0 || routines.Count > 0;

        /// <summary>
        /// One frame: the clock moves on, each pending Start runs, then every routine whose wait
        /// has run out is resumed, in the order they were started.
        /// </summary>
        public static void Advance(float seconds)
        {
            time += seconds;
            MonoBehaviour[] toStart = starting.ToArray();
            starting.Clear();
            foreach (MonoBehaviour behaviour in toStart)
            {
                Call(behaviour, "Start");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.stopped && routine.due <= time)
                {
                    Step(routine);
                }
            }
        }

        /// <summary>
        /// Another scene replaces the current one: its routines and pending Starts are dropped.
        /// </summary>
        public static void NewScene()
        {
            routines.Clear();
            starting.Clear();
        }

        /// <summary>
        /// Awake runs when the behaviour is added, Start before its first frame.
        /// </summary>
        internal static void Added(MonoBehaviour behaviour)
        {
            Call(behaviour, "Awake");
            starting.Add(behaviour);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Routine routine in routines)
            {
                if (routine.owner == owner)
                {
                    routine.stopped = true;
                }
            }
            routines.RemoveAll(routine => routine.owner == owner);
        }

        // Unity finds Awake and Start by name, private or not.
        private static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }

        // A routine that throws is logged and ends there, as in Unity.
        private static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                more = false;
            }
            if (!more || routine.stopped)
            {
                routines.Remove(routine);
                return;
            }
            routine.due = time + ((WaitForSeconds)routine.steps.Current).seconds;
        }
    }
}
