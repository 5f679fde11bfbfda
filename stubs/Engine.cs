// Stand-in for what the Unity engine does between the scripts' calls, and for its physics
// (UnityEngine): not the engine, only a small loop that the host calls. The host registers its
// scenes and runs frames here; the loop sends MonoBehaviours their messages (Awake, OnEnable,
// OnDisable, Start, Update, OnTriggerEnter) by name, runs Invoke and coroutines, makes
// Instantiate's copies and keeps box colliders as axis-aligned boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene;
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static bool loading;
        private static int frame;
        private const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public float due;
            public int frame;
        }

        /// <summary> The builder makes the scene's objects, as the engine would read them from its scene file </summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary> An empty scene, with no saved values and time running </summary>
        public static void Reset()
        {
            unload();
            pendingScene = null;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
        }

        /// <summary> Takes a built object out of the scene: an asset that only its copies bring to life </summary>
        public static void MakePrefab(GameObject prefab)
        {
            prefab.isAsset = true;
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
        }

        /// <summary> One frame of dt seconds: Start, triggers, Update, then due Invokes and coroutines </summary>
        public static void Step(float dt)
        {
            if (pendingScene != null) load();
            frame++;
            // dt is taken whole, with no cap; Unity holds deltaTime at or below
            // Time.maximumDeltaTime, a third of a second by default.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    send(behaviour, "Start");
                }
            }
            Physics.sendTriggers();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.live && behaviour.started) send(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routines.Contains(routine) || routine.due > Time.time || routine.frame == frame) continue;
                if (routine.owner.destroyed)
                {
                    routines.Remove(routine);
                }
                else if (routine.steps == null)
                {
                    routines.Remove(routine);
                    send(routine.owner, routine.method);
                }
                else if (!advance(routine))
                {
                    routines.Remove(routine);
                }
            }
        }

        private static void load()
        {
            // A name that AddScene never registered throws KeyNotFoundException here, one frame
            // after LoadScene; Unity instead logs an error and keeps the current scene.
            Action build = scenes[pendingScene];
            pendingScene = null;
            unload();
            loading = true;
            build();
            loading = false;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList()) refresh(root);
        }

        private static void unload()
        {
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList()) destroy(root);
            routines.Clear();
            Physics.touching.Clear();
        }

        /// <summary> Awake the first time an object is active, then OnEnable or OnDisable as its state changes </summary>
        internal static void refresh(GameObject go)
        {
            if (loading) return;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken && go.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    send(behaviour, "Awake");
                }
                if (behaviour.awoken && behaviour.live != go.activeInHierarchy)
                {
                    behaviour.live = !behaviour.live;
                    if (!behaviour.live) routines.RemoveAll(r => r.owner == behaviour && r.steps != null);
                    send(behaviour, behaviour.live ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToList()) refresh(child.gameObject);
        }

        internal static void destroy(GameObject go)
        {
            if (go.destroyed) return;
            go.destroyed = true;
            refresh(go);
            markDestroyed(go);
            if (!ReferenceEquals(go.transform.parent, null)) go.transform.parent.children.Remove(go.transform);
        }

        private static void markDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            go.components.ForEach(c => c.destroyed = true);
            go.transform.children.ForEach(c => markDestroyed(c.gameObject));
        }

        /// <summary> Finds a message by name, private ones too, and calls it </summary>
        internal static void send(MonoBehaviour behaviour, string message, params object[] args)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(declared).FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    method.Invoke(behaviour, args);
                    return;
                }
            }
        }

        /// <summary> A coroutine runs to its first yield at once; an Invoke (steps null) waits its delay </summary>
        internal static void startRoutine(MonoBehaviour owner, IEnumerator steps, string method, float delay)
        {
            Routine routine = new Routine { owner = owner, steps = steps, method = method, due = Time.time + delay, frame = frame };
            if (steps == null || advance(routine)) routines.Add(routine);
        }

        private static bool advance(Routine routine)
        {
            if (!routine.steps.MoveNext()) return false;
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.due = Time.time + (wait != null ? wait.seconds : 0f);
            routine.frame = frame;
            return true;
        }

        /// <summary> Copies the object with its children and components; references inside the copy point at the copy </summary>
        internal static T instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject source = original is Component ? ((Component)(Object)original).gameObject : (GameObject)(Object)original;
            collect(source, copies);
            foreach (Object copy in copies.Values) remapFields(copy, copies);
            Transform root = ((GameObject)copies[source]).transform;
            root.gameObject.name = source.name + "(Clone)";
            root.parent = null;
            root.position = position;
            root.rotation = rotation;
            refresh(root.gameObject);
            return (T)copies[original];
        }

        private static void collect(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject go = (GameObject)source.clone();
            go.isAsset = false;
            objects.Add(go);
            copies[source] = go;
            foreach (Component component in source.components)
            {
                Object copy = component.clone();
                MonoBehaviour behaviour = copy as MonoBehaviour;
                if (!ReferenceEquals(behaviour, null)) behaviour.awoken = behaviour.live = behaviour.started = false;
                copies[component] = copy;
            }
            source.transform.children.ForEach(c => collect(c.gameObject, copies));
        }

        private static void remapFields(object target, Dictionary<Object, Object> copies)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(declared)) field.SetValue(target, remap(field.GetValue(target), copies));
            }
        }

        /// <summary> Lists and serializable data are copied as the engine's serializer copies them </summary>
        private static object remap(object value, Dictionary<Object, Object> copies)
        {
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null)) return copies.ContainsKey(obj) ? copies[obj] : obj;
            IList list = value as IList;
            if (list != null)
            {
                IList copy = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType(), value);
                for (int i = 0; i < copy.Count; i++) copy[i] = remap(copy[i], copies);
                return copy;
            }
            if (value == null || value is Delegate || !value.GetType().IsDefined(typeof(SerializableAttribute), false) || value.GetType().Assembly == typeof(object).Assembly) return value;
            object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            remapFields(clone, copies);
            return clone;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary> An axis-aligned box at its transform's position </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// The size is used as given; in Unity a box collider's size is multiplied by its
        /// transform's scale and the box turns with the transform.
        /// </summary>
        internal Vector3 min
        {
            get { return transform.position + center - size / 2f; }
        }

        internal Vector3 max
        {
            get { return transform.position + center + size / 2f; }
        }

        internal Vector3 closestPoint(Vector3 p)
        {
            Vector3 a = min, b = max;
            return new Vector3(Math.Clamp(p.x, a.x, b.x), Math.Clamp(p.y, a.y, b.y), Math.Clamp(p.z, a.z, b.z));
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionY = 4,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    /// <summary> Holds its settings; nothing is simulated </summary>
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction / direction.magnitude;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary> The nearest box on the mask's layers; a box that the ray starts inside is skipped </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            foreach (BoxCollider box in boxes(layerMask))
            {
                if (Vector3.Distance(box.closestPoint(ray.origin), ray.origin) == 0f) continue;
                Vector3 min = box.min, max = box.max;
                float near = 0f, far = maxDistance;
                if (slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
                    && slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
                    && slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far)
                    && (hitInfo.collider == null || near < hitInfo.distance))
                {
                    hitInfo.collider = box;
                    hitInfo.distance = near;
                }
            }
            return hitInfo.collider != null;
        }

        private static bool slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0f) return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return boxes(layerMask).Where(b => Vector3.Distance(b.closestPoint(position), position) <= radius).ToArray();
        }

        private static List<BoxCollider> boxes(int layerMask)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && ((1 << o.layer) & layerMask) != 0).SelectMany(o => o.components).OfType<BoxCollider>().ToList();
        }

        /// <summary> A trigger box that starts to overlap another box sends OnTriggerEnter to its object </summary>
        internal static void sendTriggers()
        {
            List<BoxCollider> all = boxes(~0);
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            // Pairs are tested with no Rigidbody on either box, and only the trigger box's object
            // is told. Unity needs a Rigidbody on one of the two and sends OnTriggerEnter to both
            // objects.
            foreach (BoxCollider a in all.Where(b => b.isTrigger))
            {
                foreach (BoxCollider b in all.Where(b => b.gameObject != a.gameObject && overlap(a, b)))
                {
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (behaviour.live) Engine.send(behaviour, "OnTriggerEnter", b);
                    }
                }
            }
            touching = now;
        }

        private static bool overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
        }
    }
}
