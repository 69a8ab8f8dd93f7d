// A plain stand-in for the engine's player loop, for the host's part alone (example/ and tests/):
// it runs frames, delivers contacts and the left mouse button. The game's scripts never call it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static float time;

        /// <summary>Empties the scene, for a new one.</summary>
        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            coroutines.Clear();
        }

        /// <summary>Keeps a prefab out of the frame loop; Instantiate still clones it.</summary>
        public static void KeepOut(GameObject prefab) => objects.Remove(prefab);

        /// <summary>Presses the left mouse button for the next frame.</summary>
        public static void Click() => Input.mouseDown = true;

        /// <summary>
        /// Runs one frame: Start for each new script of an active object, then Update for the active
        /// ones, then the coroutines whose wait is over; destroyed objects go at the end. Objects
        /// created during the frame first run in the next.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<GameObject> frame = objects.ToList();
            foreach (MonoBehaviour script in Scripts(frame).Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in Scripts(frame).Where(s => s.started))
            {
                Call(script, "Update");
            }
            foreach (var coroutine in coroutines.ToList().Where(c => c.resumeAt <= time && objects.Contains(c.owner.gameObject)))
            {
                coroutines.Remove(coroutine);
                Resume(coroutine.owner, coroutine.routine);
            }
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            Input.mouseDown = false;
        }

        /// <summary>A physics contact: OnCollisionEnter2D to every script on both objects.</summary>
        public static void Contact(GameObject a, GameObject b) => Deliver("OnCollisionEnter2D", a, b);

        /// <summary>The end of a contact: OnCollisionExit2D to every script on both objects.</summary>
        public static void Separate(GameObject a, GameObject b) => Deliver("OnCollisionExit2D", a, b);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static IEnumerable<MonoBehaviour> Scripts(List<GameObject> frame) =>
            from o in frame from s in o.components.OfType<MonoBehaviour>().ToList() where o.activeSelf select s;

        static void Deliver(string message, GameObject a, GameObject b)
        {
            foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, new Collision2D { gameObject = b });
            }
            foreach (MonoBehaviour script in b.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, new Collision2D { gameObject = a });
            }
        }

        static void Call(MonoBehaviour script, string message, params object[] arguments) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }
}
