// Small working replacement of iTween, an Asset Store tweening library that no package registry
// serves: only the members the scripts call, written from how they call them.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One tween on a GameObject, run by the player loop: moves its position or scale, fades the alpha
/// of its GUITexture, or shakes its position. A newer tween of the same kind takes over.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutBack,
		easeOutExpo
	}

	static readonly System.Random shake = new System.Random();

	string kind;
	Vector3 from;
	Vector3 to;
	float time;
	float elapsed;
	EaseType easeType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "position", false);
	}

	/// <summary>
	/// Jumps to the "x"/"y" given and goes back to where the object stood.
	/// </summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, "position", true);
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale", true);
	}

	/// <summary>
	/// Shakes by up to the "x"/"y" amount, less as it ends, and ends where it began.
	/// </summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, args, "shake", false);
	}

	/// <summary>
	/// Moves the alpha of the object's GUITexture colour to "a".
	/// </summary>
	public static void ColorTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "color", false);
	}

	static void Launch(GameObject target, Hashtable args, string kind, bool jumpBack)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.kind == kind)
			{
				running.enabled = false;
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.easeType = args.Contains("easeType") ? (EaseType)args["easeType"] : EaseType.easeOutExpo;
		Vector3 start = tween.Read();
		Vector3 given = kind == "shake" ? new Vector3() : start;
		given.x = args.Contains("x") ? Convert.ToSingle(args["x"]) : args.Contains("a") ? Convert.ToSingle(args["a"]) : given.x;
		given.y = args.Contains("y") ? Convert.ToSingle(args["y"]) : given.y;
		tween.from = jumpBack ? given : start;
		tween.to = jumpBack ? start : given;
		tween.Write(tween.from);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float done = Mathf.Clamp(elapsed / time, 0, 1);
		if (kind == "shake")
		{
			Write(from + new Vector3(to.x * Jitter(), to.y * Jitter(), 0) * (1 - done));
		}
		else
		{
			Write(from + (to - from) * Ease(done));
		}
		if (done >= 1)
		{
			enabled = false;
		}
	}

	float Ease(float done)
	{
		if (easeType == EaseType.linear)
		{
			return done;
		}
		if (easeType == EaseType.easeOutBack)
		{
			return (done - 1) * (done - 1) * (2.70158f * (done - 1) + 1.70158f) + 1;
		}
		return done >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * done);
	}

	static float Jitter()
	{
		return (float)shake.NextDouble() * 2 - 1;
	}

	Vector3 Read()
	{
		if (kind == "scale")
		{
			return transform.localScale;
		}
		return kind == "color" ? new Vector3(gameObject.GetComponent<GUITexture>().color.a, 0, 0) : transform.position;
	}

	void Write(Vector3 value)
	{
		if (kind == "scale")
		{
			transform.localScale = value;
		}
		else if (kind == "color")
		{
			GUITexture texture = gameObject.GetComponent<GUITexture>();
			texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, value.x);
		}
		else
		{
			transform.position = value;
		}
	}
}
