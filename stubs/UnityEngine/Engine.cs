// Stand-in for the Unity engine: the engine's side, which runs frames, passes on input and clicks,
// and empties the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;
        }

        public static void PressKey(KeyCode key)
        {
            Input.keyDown = key;
        }

        public static void TypeText(string text)
        {
            Input.inputString += text;
        }

        /// <summary>
        /// Start once for new behaviours, Update on enabled ones, then the coroutines that are due.
        /// </summary>
        public static void RunFrame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<Behaviour> behaviours = objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();
            foreach (Behaviour b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (Behaviour b in behaviours.Where(b => b.enabled && !b.destroyed)) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToList().Where(c => Time.time >= c.resumeAt)) Step(c);
            Input.keyDown = KeyCode.None;
            Input.inputString = "";
        }

        /// <summary>
        /// A UI Button's onClick, else OnMouseDown on the behaviours of an object with a collider.
        /// </summary>
        public static void Click(GameObject target)
        {
            Button button = target.GetComponent<Button>();
            if (button != null)
            {
                Report(() => button.onClick.Invoke());
            }
            else if (target.GetComponent<BoxCollider>() != null)
            {
                foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnMouseDown");
            }
        }

        /// <summary>
        /// Destroys every object, OnDestroy called, so that a new scene starts empty.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Destroy(o);
            coroutines.Clear();
            Time.time = 0;
            Input.keyDown = KeyCode.None;
            Input.inputString = "";
        }

        internal static void Destroy(GameObject target)
        {
            if (!objects.Remove(target)) return;
            foreach (Component c in target.components) Call(c, "OnDestroy");
            foreach (Component c in target.components) c.destroyed = true;
            target.destroyed = true;
            coroutines.RemoveAll(c => c.owner.gameObject == target);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
        }

        private static void Step(Coroutine c)
        {
            if (!coroutines.Contains(c)) return;
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        /// <summary>
        /// Calls one of Unity's message methods (Awake, Start, Update, OnDestroy, OnMouseDown),
        /// private or not, where the component's class or a base class declares it. As in Unity,
        /// an exception is printed and the frame goes on.
        /// </summary>
        internal static void Call(Component component, string message)
        {
            for (System.Type t = component.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, System.Type.EmptyTypes);
                if (method != null)
                {
                    Report(() => method.Invoke(component, null));
                    return;
                }
            }
        }

        private static void Report(System.Action call)
        {
            try
            {
                call();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("Exception: " + (e is TargetInvocationException ? e.InnerException : e));
            }
        }
    }
}
