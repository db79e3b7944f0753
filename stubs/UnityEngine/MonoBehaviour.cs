// Stand-in for the Unity engine, which is not rebuilt here: scripts and the player loop that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// A script: its messages (Awake, OnEnable, Start, Update, OnDisable) are found by name, private
	/// ones included, as Unity does.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal bool Running
		{
			get { return enabled && gameObject.activeSelf; }
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			if (enabled)
			{
				Send("OnEnable");
			}
		}

		internal object Send(string methodName, params object[] arguments)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.pending.Add(new Engine.Call { script = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		/// <summary>
		/// Runs the named IEnumerator up to its first yield now, and the rest as its waits end.
		/// </summary>
		public void StartCoroutine(string methodName, object value)
		{
			Engine.Call call = new Engine.Call { script = this, routine = (IEnumerator)Send(methodName, value) };
			Engine.pending.Add(call);
			call.Step();
		}
	}

	/// <summary>
	/// The player loop that the host drives: the scene, and the frames that let game time pass.
	/// </summary>
	public static class Engine
	{
		public const int FramesPerSecond = 30;
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Call> pending = new List<Call>();

		/// <summary>
		/// A pending Invoke (routine null, repeat below 0 when it fires once) or a running coroutine.
		/// </summary>
		internal class Call
		{
			public MonoBehaviour script;
			public string method;
			public float due;
			public float repeat;
			public IEnumerator routine;

			public void Step()
			{
				if (!routine.MoveNext())
				{
					pending.Remove(this);
					return;
				}
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				due = Time.time + (wait == null ? 0 : wait.seconds);
			}
		}

		/// <summary>
		/// Empties the scene, as a new scene load does: its running scripts get OnDisable first.
		/// </summary>
		public static void Clear()
		{
			foreach (MonoBehaviour script in Scripts())
			{
				script.Send("OnDisable");
			}
			scene.Clear();
			pending.Clear();
			Time.frame = 0;
		}

		/// <summary>
		/// Lets the given game time pass in fixed frames: Start once before a script's first Update,
		/// then Update, then the Invokes and coroutines that are due.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int frame = (int)Math.Round(seconds * FramesPerSecond); frame > 0; frame--)
			{
				Time.frame++;
				foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
				{
					script.started = true;
					script.Send("Start");
				}
				foreach (MonoBehaviour script in Scripts().Where(script => script.Running))
				{
					script.Send("Update");
				}
				foreach (Call call in pending.Where(call => call.due <= Time.time + 0.0001f).ToArray())
				{
					if (call.routine != null)
					{
						if (call.script.gameObject.activeSelf)
						{
							call.Step();
						}
						else
						{
							pending.Remove(call);
						}
						continue;
					}
					if (call.repeat < 0)
					{
						pending.Remove(call);
					}
					call.due += call.repeat;
					call.script.Send(call.method);
				}
			}
		}

		static MonoBehaviour[] Scripts()
		{
			return scene.SelectMany(found => found.GetComponents<MonoBehaviour>()).Where(script => script.Running).ToArray();
		}
	}
}
