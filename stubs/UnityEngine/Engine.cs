// Stand-in for the Unity engine's player loop, written from what src/ calls; not the engine's code.
// The host (the example in play/) builds each level in levelBuilder and feeds the frames' input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds level n: its objects, components and field values, as a scene file would.</summary>
        public static Action<int> levelBuilder;
        public static int level;
        /// <summary>Set by Application.Quit; the host then ends.</summary>
        public static bool quit;

        internal static int nextLevel = -1;
        internal static bool loading;
        internal static readonly List<GameObject> objects = new List<GameObject>();

        static double now;
        static int frame;
        static readonly List<GameObject> built = new List<GameObject>();
        static readonly List<(GameObject obj, double at)> doomed = new List<(GameObject, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public double at;
            public int frame;
            public bool done;
        }

        /// <summary>The scene's objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Ends every object and starts afresh; PlayerPrefs go to prefsFile, or stay in memory when null.</summary>
        public static void Reset(string prefsFile)
        {
            foreach (GameObject obj in objects.Where(o => o.transform.parent == null).ToList())
            {
                DestroyNow(obj);
            }
            built.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            now = 0;
            frame = 0;
            level = 0;
            nextLevel = -1;
            quit = loading = false;
            Input.held = Input.down = Input.up = false;
            Input.key = KeyCode.None;
            AudioListener.volume = 1f;
            Application.targetFrameRate = -1;
            Random.InitState(0);
            PlayerPrefs.Open(prefsFile);
        }

        /// <summary>Takes a prefab out of the scene: it gets no frames, no Find and no contacts.</summary>
        public static void Hold(GameObject prefab)
        {
            foreach (GameObject obj in Tree(prefab))
            {
                obj.inScene = false;
                objects.Remove(obj);
            }
        }

        /// <summary>Destroys every object but the kept ones, builds level n, then Awake and OnEnable run.</summary>
        public static void LoadLevel(int n)
        {
            nextLevel = -1;
            foreach (GameObject obj in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                DestroyNow(obj);
            }
            level = n;
            loading = true;
            levelBuilder(n);
            loading = false;
            List<GameObject> fresh = built.Where(o => o.inScene).ToList();
            built.Clear();
            foreach (GameObject obj in fresh)
            {
                WakeAll(obj);
            }
        }

        /// <summary>One frame: Start where due, FixedUpdate, the contacts, Update, the coroutines, then
        /// the timed destroys and a level load.</summary>
        public static void Frame(bool mouse = false, KeyCode key = KeyCode.None)
        {
            // A fixed step of 1/30 s, or 1/targetFrameRate when that is positive. Unity's
            // deltaTime is measured from real time.
            Time.deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            now += Time.deltaTime;
            frame++;
            Input.down = mouse && !Input.held;
            Input.up = !mouse && Input.held;
            Input.held = mouse;
            Input.key = key;

            // FixedUpdate runs exactly once per frame here. Unity runs it on its own fixed
            // timestep, zero or several times a frame.
            Pass("FixedUpdate");
            Contacts();
            Pass("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.done && routine.frame != frame && now >= routine.at - 1e-6)
                {
                    Step(routine);
                }
            }
            routines.RemoveAll(r => r.done);
            foreach (var entry in doomed.Where(d => now >= d.at - 1e-6).ToList())
            {
                doomed.Remove(entry);
                DestroyNow(entry.obj);
            }
            if (nextLevel >= 0)
            {
                LoadLevel(nextLevel);
            }
        }

        internal static void Add(GameObject obj)
        {
            obj.inScene = true;
            objects.Add(obj);
            if (loading)
            {
                built.Add(obj);
            }
        }

        internal static List<BoxCollider> Boxes() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).ToList();

        static List<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject))).ToList();

        static IEnumerable<MonoBehaviour> Scripts(GameObject obj) => obj.components.OfType<MonoBehaviour>().ToList();

        /// <summary>Calls the named message method, private ones too, if the script has it.</summary>
        static void Send(MonoBehaviour script, string message, object argument = null)
        {
            MethodInfo method = Method(script.GetType(), message);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Awake once, then OnEnable, while the object stays active.</summary>
        static void Wake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            if (script.gameObject.activeInHierarchy)
            {
                Send(script, "OnEnable");
            }
        }

        static void WakeAll(GameObject obj)
        {
            foreach (MonoBehaviour script in Scripts(obj).Where(s => obj.activeInHierarchy))
            {
                Wake(script);
            }
        }

        static void Disable(GameObject obj)
        {
            foreach (MonoBehaviour script in Scripts(obj))
            {
                Send(script, "OnDisable");
                StopRoutines(r => r.owner == script);
            }
        }

        internal static void SetActive(GameObject obj, bool value)
        {
            if (obj.activeSelf == value) return;
            List<GameObject> tree = Tree(obj);
            List<GameObject> wasActive = tree.Where(o => o.activeInHierarchy).ToList();
            obj.activeSelf = value;
            if (loading) return;
            foreach (GameObject o in tree.Where(o => o.activeInHierarchy != wasActive.Contains(o)))
            {
                if (value) WakeAll(o);
                else Disable(o);
            }
        }

        static void Pass(string message)
        {
            foreach (GameObject obj in objects.ToList())
            {
                foreach (MonoBehaviour script in Scripts(obj))
                {
                    if (obj.activeInHierarchy && !script.started)
                    {
                        script.started = true;
                        Send(script, "Start");
                    }
                    if (obj.activeInHierarchy)
                    {
                        Send(script, message);
                    }
                }
            }
        }

        /// <summary>Boxes of different objects that begin to overlap: OnTriggerEnter on both if either is
        /// a trigger, else OnCollisionEnter.</summary>
        static void Contacts()
        {
            // Only Enter messages are sent, never Stay or Exit, and no Rigidbody is needed. In
            // Unity a pair without a Rigidbody gets no contact messages.
            List<BoxCollider> boxes = Boxes();
            var overlapping = new HashSet<(BoxCollider, BoxCollider)>();
            var begun = new List<(BoxCollider a, BoxCollider b)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.gameObject != b.gameObject && Overlap(a, b) && overlapping.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        begun.Add((a, b));
                    }
                }
            }
            touching = overlapping;
            foreach (var (a, b) in begun)
            {
                Touch(a, b);
                Touch(b, a);
            }
        }

        static bool Overlap(BoxCollider a, BoxCollider b) =>
            a.Min.x < b.Max.x && b.Min.x < a.Max.x && a.Min.y < b.Max.y && b.Min.y < a.Max.y
            && a.Min.z < b.Max.z && b.Min.z < a.Max.z;

        static void Touch(BoxCollider self, BoxCollider other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (MonoBehaviour script in Scripts(self.gameObject).Where(s => self.gameObject.activeInHierarchy))
            {
                Send(script, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision(other));
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, string name, object argument)
        {
            MethodInfo method = Method(owner.GetType(), name);
            var steps = (IEnumerator)method.Invoke(owner, BindingFlags.DoNotWrapExceptions, null,
                method.GetParameters().Length == 0 ? null : new[] { argument }, null);
            var routine = new Routine { owner = owner, name = name, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopRoutines(Func<Routine, bool> which)
        {
            foreach (Routine routine in routines.Where(r => which(r)))
            {
                routine.done = true;
            }
        }

        static void Step(Routine routine)
        {
            routine.frame = frame;
            if (!routine.steps.MoveNext())
            {
                routine.done = true;
                return;
            }
            // Any yielded value other than WaitForSeconds waits one frame. In Unity a yielded
            // Coroutine, for one, waits until that coroutine ends.
            routine.at = now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            GameObject clone = Copy(original, null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position ?? original.transform.position;
            if (!loading)
            {
                foreach (GameObject obj in Tree(clone))
                {
                    WakeAll(obj);
                }
            }
            return clone;
        }

        /// <summary>The object with its children and components, their field values copied.</summary>
        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name, original.transform.GetType()) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component duplicate = copy.AddComponent(component.GetType());
                for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
                    {
                        // References are copied as they stand, so a field pointing into the
                        // original's tree still points there. Unity's Instantiate remaps such
                        // references to the clone.
                        field.SetValue(duplicate, field.GetValue(component));
                    }
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        internal static void Destroy(GameObject obj, float t) => doomed.Add((obj, now + t));

        static void DestroyNow(GameObject obj)
        {
            if (!obj.inScene) return;
            List<GameObject> tree = Tree(obj);
            foreach (GameObject o in tree.Where(o => o.activeInHierarchy).ToList())
            {
                Disable(o);
            }
            foreach (GameObject o in tree)
            {
                StopRoutines(r => r.owner.gameObject == o);
                o.inScene = false;
                objects.Remove(o);
            }
            obj.transform.parent = null;
        }
    }
}
