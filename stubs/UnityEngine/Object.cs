// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>Clones a game object with its components and children, at the root, named "NAME(Clone)".</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a game object can be cloned here, because a component fails this cast, whereas
			// Unity also copies a component together with its game object.
			var source = (GameObject)(Object)original;
			GameObject clone = Clone(source);
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = source.transform.position;
			clone.transform.localRotation = source.transform.rotation;
			clone.transform.localScale = source.transform.lossyScale;
			foreach (Component c in Engine.ComponentsOf(clone).ToList())
				Engine.Awake(c);
			return (T)(Object)clone;
		}

		static GameObject Clone(GameObject source)
		{
			var clone = new GameObject(source.name) { tag = source.tag };
			clone.SetActive(source.activeSelf);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				clone.Add((Component)c.MemberwiseClone());
			foreach (Transform child in source.transform)
				Clone(child.gameObject).transform.Attach(clone.transform);
			return clone;
		}

		/// <summary>
		/// Only game objects can be destroyed here, because a component fails the cast, whereas
		/// Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.toDestroy.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).dontDestroyOnLoad = true;
		}
	}

	public enum PrimitiveType { Cube }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool dontDestroyOnLoad;
		readonly bool asset;

		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) : this(name, false) { }

		/// <summary>An asset is not in the scene: Resources.Load gives one, Instantiate puts a copy in.</summary>
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = Add(new Transform());
			if (!asset)
				Engine.objects.Add(this);
		}

		public bool activeInHierarchy =>
			activeSelf && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes: unlike Unity, no OnEnable or OnDisable is called on the
		/// components.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Add(new T());
			Engine.Awake(c);
			return c;
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>The first active object of exactly that name, or null.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>A cube named "Cube" with its own default material and a BoxCollider of size 1.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var o = new GameObject(type.ToString());
			o.AddComponent<MeshRenderer>();
			o.AddComponent<BoxCollider>();
			return o;
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Local position, rotation and scale under a parent. Setting the parent keeps the world position,
	/// rotation and scale. Enumerating a transform gives its children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get => parentTransform; set => SetParent(value); }

		internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition
				: parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition) + parentTransform.position;
			set => localPosition = parentTransform == null ? value
				: Vector3.Scale(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), Inverse(parentTransform.lossyScale));
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;
			Attach(newParent);
			position = worldPosition;
			rotation = worldRotation;
			localScale = newParent == null ? worldScale : Vector3.Scale(worldScale, Inverse(newParent.lossyScale));
		}

		internal void Attach(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		/// <summary>The old two-argument form: turns about the world axis through this position, in radians.</summary>
		public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle, axis) * rotation; }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		static Vector3 Inverse(Vector3 s) => new Vector3(1 / s.x, 1 / s.y, 1 / s.z);
	}
}
