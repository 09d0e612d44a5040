// A stand-in for the Unity engine (not the engine): the object registry and the frame loop that
// Unity's player would run. Everything here is internal; the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("GameTests")]

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        /// <summary>Counts changes to what the screen shows (texts, panels, buttons).</summary>
        internal static long Changes;
        /// <summary>Exceptions logged so far (from scripts, coroutines or the host's calls).</summary>
        internal static int Errors;
        internal static int FrameCount;
        internal const float Step = 1f / 30f;

        internal static void Reset()
        {
            Objects.Clear();
            Coroutines.Clear();
            Changes = 0;
            Errors = 0;
            FrameCount = 0;
            Time.time = 0f;
            Time.deltaTime = Step;
            Input.EndFrame();
            Input.mousePosition = Vector3.zero;
            Application.quitRequested = false;
        }

        internal static GameObject Lookup(string name)
        {
            foreach (GameObject go in Objects)
                if (go.name == name) return go;
            return null;
        }

        /// <summary>One frame as Unity orders it: Start for new scripts, Update, then coroutines.</summary>
        internal static void Frame()
        {
            FrameCount++;
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb) scripts.Add(mb);

            foreach (MonoBehaviour mb in scripts)
                if (!mb.started && mb.gameObject.activeSelf)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in scripts)
                if (mb.started && mb.gameObject.activeSelf)
                    Call(mb, "Update");
            foreach (Coroutine co in Coroutines.ToArray())
                if (co.lastFrame != FrameCount && Coroutines.Contains(co))
                    co.Step();

            Time.time += Step;
            Time.deltaTime = Step;
            Input.EndFrame();
        }

        /// <summary>Calls a message method (Awake, Start, Update) if the script declares one.</summary>
        internal static void Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = Message(mb.GetType(), message);
            if (m == null) return;
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            MethodInfo m = null;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                                null, Type.EmptyTypes, null);
            messages[(type, name)] = m;
            return m;
        }

        internal static void LogException(Exception e)
        {
            Errors++;
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine(e.StackTrace);
        }
    }

    /// <summary>A running coroutine: a stack of enumerators, the innermost on top.</summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        /// <summary>Runs to the next yield; a yielded IEnumerator runs nested, anything else waits a frame.</summary>
        internal void Step()
        {
            lastFrame = Engine.FrameCount;
            try
            {
                while (stack.Count > 0)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext())
                    {
                        stack.Pop();
                        continue;
                    }
                    if (top.Current is IEnumerator nested)
                    {
                        stack.Push(nested);
                        continue;
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                Engine.LogException(e);
                stack.Clear();
            }
            Engine.Coroutines.Remove(this);
        }
    }
}
