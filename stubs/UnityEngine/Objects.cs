// Stand-in for the Unity engine: objects, components, transforms and behaviours.
// Not Unity's code: written from what the scripts of src/ call; Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// At the end of the frame, or t scaled seconds later.
		public static void Destroy(Object obj, float t = 0f)
		{
			// Only a GameObject is queued, so destroying a component does nothing in this stub,
			// unlike Unity, which removes the component from its object.
			if (obj is GameObject go) Engine.destroyQueue.Add((go, Time.time + t));
		}

		/// <summary>
		/// A component argument throws an invalid cast here, unlike Unity, which keeps that
		/// component's whole object across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).keep = true;

		/// <summary>
		/// Only GameObjects can be cloned in this stub. Unity also accepts a component, clones its
		/// object and returns the copy's matching component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null, null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.Clone((GameObject)original, position, rotation);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, keep;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { owner = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.AwakeAll(Engine.Tree(this));
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null) AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.Awake(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		// Calls the method on every component, with the value when it takes one.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray()) Engine.Call(component, methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (var t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag => owner.tag;
		public override string name { get => owner.name; set => owner.name = value; }
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);
	}

	// World position = parent position + parent rotation * (parent scale * localPosition).
	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Quaternion rotationInParent = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		// Keeps the local values, so a host sets the parent first and then the local position.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Quaternion localRotation { get => rotationInParent; set => rotationInParent = value.normalized; }
		public Vector3 localEulerAngles => localRotation.eulerAngles;

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}

		// Along the object's own axes.
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		// By method name, on scaled time.
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
