// Stand-in for the Unity player's side: the scene's objects and one frame of the player loop
// (Awake, Start, Update, coroutines, LateUpdate), run by the example and the tests.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static float now;

        // A level load: every object of the scene goes; static values stay, as in the engine.
        public static void Clear()
        {
            scene.Clear();
            coroutines.Clear();
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (float t = 0; t < seconds - deltaTime / 2; t += deltaTime)
                Frame(deltaTime);
        }

        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            foreach (MonoBehaviour b in Running())
                Awake(b);
            foreach (MonoBehaviour b in Running().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start", null);
            }
            foreach (MonoBehaviour b in Running())
                Send(b, "Update", null);
            // Here a coroutine whose object is inactive waits and resumes once the object is
            // active again; Unity stops such coroutines for good.
            foreach (Coroutine c in coroutines.ToArray())
                if (c.resumeAt <= now + 1e-4f && c.owner.gameObject.activeInHierarchy)
                    Step(c);
            foreach (MonoBehaviour b in Running())
                Send(b, "LateUpdate", null);
            Input.EndFrame();
        }

        static List<MonoBehaviour> Running()
        {
            return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        internal static void Awake(Component component)
        {
            MonoBehaviour b = component as MonoBehaviour;
            if (b == null || b.awoken)
                return;
            b.awoken = true;
            Send(b, "Awake", null);
        }

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.routine.MoveNext())
                return;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, including a nested Coroutine, resumes
            // on the next frame; Unity waits for a yielded Coroutine to finish.
            c.resumeAt = now + (wait == null ? 1e-3f : wait.seconds);
            coroutines.Add(c);
        }

        // A message goes to the most derived class that declares it, private ones included.
        internal static void Send(Component target, string methodName, object value)
        {
            for (System.Type type = target.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method != null)
                {
                    method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
                    return;
                }
            }
        }
    }
}
