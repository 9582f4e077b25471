// Stand-in for the Unity player's own part: the scene, the life cycle (Awake, Start, Update,
// coroutines), the frames, input, assets and scene loading, with the controls the host program
// (the example, or a test) drives it by. Written for this project; the engine cannot be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;
using TMPro;

namespace UnityEngine
{
    public static class Host
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int frame;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static string nextScene;
        private static bool building;

        internal static int frameCount;

        public static void Scene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Takes a prefab out of the scene; with a path, Resources.Load finds it there.
        /// </summary>
        public static GameObject Asset(GameObject prefab, string path = null)
        {
            Remove(prefab);
            if (path != null)
                assets[path] = prefab;
            return prefab;
        }

        public static void Load(string name)
        {
            Action build = Builder(name);
            // Old objects are only marked as out of the scene, and no OnDisable or OnDestroy runs.
            // Unity calls both when a scene unloads.
            foreach (GameObject gameObject in objects)
                gameObject.inScene = false;
            objects.Clear();
            routines.Clear();

            // Awake waits until the whole scene exists, then runs in creation order.
            building = true;
            build();
            building = false;
            foreach (GameObject gameObject in objects.ToList())
                Awaken(gameObject);
        }

        internal static void LoadNext(string name)
        {
            Builder(name);
            nextScene = name;
        }

        private static Action Builder(string name)
        {
            return scenes.TryGetValue(name, out Action build) ? build : throw new ArgumentException("Scene '" + name + "' is not in the build.");
        }

        public static void Press(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        public static void Mouse(float x, float y)
        {
            Input.mouse = new Vector2(x, y);
        }

        /// <summary>
        /// Runs one frame; input, such as a button's click, is handled after Start and before Update.
        /// </summary>
        public static void Frame(Action input = null)
        {
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                Load(name);
            }
            frameCount++;

            // Bodies here only drift by their velocity each frame. There is no gravity, no drag
            // and no collision detection as in Unity's physics, so collisions happen only when a
            // caller sends OnCollisionEnter itself.
            foreach (Rigidbody body in Live<Rigidbody>())
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;

            List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
            {
                if (behaviour.Alive)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            input?.Invoke();
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour.started && behaviour.Alive))
                Call(behaviour, "Update");

            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner.Alive)
                    routines.Remove(routine);
                // Frames are whole steps, so a time within half a step counts as reached.
                else if (frameCount > routine.frame && Time.time > routine.until - Time.deltaTime / 2f)
                    Step(routine);
            }

            Input.pressed.Clear();
            Input.mouse = new Vector2(0f, 0f);
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / Time.fixedDeltaTime); frame++)
                Frame();
        }

        /// <summary>
        /// The newest object in the scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return objects.LastOrDefault(gameObject => gameObject.name == name);
        }

        /// <summary>
        /// What a player would see: one line per active object, indented two spaces per parent.
        /// </summary>
        public static string Describe()
        {
            StringBuilder text = new StringBuilder();
            foreach (GameObject gameObject in objects.Where(gameObject => gameObject.transform.parent == null))
                Describe(gameObject, "", text);
            return text.ToString();
        }

        private static void Describe(GameObject gameObject, string indent, StringBuilder text)
        {
            if (!gameObject.activeSelf)
                return;

            Transform transform = gameObject.transform;
            text.Append(indent + gameObject.name + " pos=" + transform.position + " rot=" + transform.rotation.eulerAngles + " scale=" + transform.lossyScale);
            Text label = gameObject.GetComponent<Text>();
            TextMeshPro textMesh = gameObject.GetComponent<TextMeshPro>();
            if (label != null || textMesh != null)
                text.Append(" text=\"" + (label != null ? label.text : textMesh.text) + "\"");
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
                text.Append(" sprite=" + (spriteRenderer.sprite != null ? spriteRenderer.sprite.name : "none"));
            MeshRenderer meshRenderer = gameObject.GetComponent<MeshRenderer>();
            if (meshRenderer != null)
                text.Append(" alpha=" + Vector3.Format(meshRenderer.sharedMaterial.color.a));
            text.AppendLine();

            foreach (Transform child in transform.children)
                Describe(child.gameObject, indent + "  ", text);
        }

        internal static List<T> Live<T>()
        {
            return objects.Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.components.OfType<T>()).ToList();
        }

        internal static void Enter(GameObject gameObject)
        {
            gameObject.inScene = true;
            objects.Add(gameObject);
        }

        internal static void Remove(GameObject gameObject)
        {
            gameObject.transform.SetParent(null, false);
            foreach (GameObject part in gameObject.Tree())
            {
                part.inScene = false;
                objects.Remove(part);
            }
        }

        internal static void Awaken(GameObject gameObject)
        {
            if (building || !gameObject.inScene || !gameObject.activeInHierarchy)
                return;

            foreach (Component component in gameObject.components.ToList().Where(component => !component.awoken))
            {
                component.awoken = true;
                Call(component, "Awake");
            }
        }

        internal static void Call(Component component, string methodName, object value = null)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        /// <summary>
        /// Copies the tree with its components' field values; references inside the tree point at
        /// the copies. The copy is in the scene, active, and awake.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, parent, copies);
            copy.name = original.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value != null && copies.TryGetValue(value, out object mapped))
                            field.SetValue(component, mapped);
                    }
                }
            }
            copy.SetActive(true);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.layer = original.layer;
            copy.activeSelf = original.activeSelf;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;

            foreach (Component component in original.components.Skip(1))
            {
                Component clone = component.Clone();
                copy.Attach(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copy.transform, copies);
            return copy;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            routines.RemoveAll(routine => routine.owner == owner);
        }

        private static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;

            // Only WaitForSeconds delays a routine. Any other yielded value, WaitForFixedUpdate
            // included, resumes on the next frame after Update, whereas Unity resumes a
            // WaitForFixedUpdate after its physics step.
            routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            routine.frame = frameCount;
            routines.Add(routine);
        }
    }
}
