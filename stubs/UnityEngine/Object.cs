// Stand-in for the Unity engine, which is not rebuilt here: only the members that src/, the example
// and the tests call, under Unity's own names, enough for the scripts to run.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything in the scene.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones a GameObject with its components into the scene, active, as a spawned prefab is.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(false);
			copy.tag = source.tag;
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component part in source.components.Where(part => !(part is Transform)))
			{
				Component clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.SetActive(true);
			return copy;
		}
	}

	/// <summary>
	/// A scene object: a name, a tag, an active flag and its components.
	/// </summary>
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			if (activeSelf)
			{
				(part as MonoBehaviour)?.Wake();
			}
			return part;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Activating wakes the enabled scripts (Awake the first time, then OnEnable); deactivating
		/// sends them OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
			{
				return;
			}
			activeSelf = value;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
			{
				if (value)
				{
					script.Wake();
				}
				else if (script.enabled)
				{
					script.Send("OnDisable");
				}
			}
		}

		/// <summary>
		/// Calls the named method on every script of this object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
			{
				script.Send(methodName);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.FirstOrDefault(found => found.activeSelf && found.tag == tag);
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	/// <summary>
	/// Where an object stands and how large it is drawn.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	/// <summary>
	/// A component that can be switched off; scripts hear of it through OnEnable and OnDisable.
	/// </summary>
	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on != value)
				{
					on = value;
					if (gameObject.activeSelf)
					{
						(this as MonoBehaviour)?.Send(value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}
	}
}
