// Stand-in for iTween: a component that moves its object's position over the given time with
// Time.deltaTime.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 from;
	private Vector3 to;
	private float time;
	private float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for(int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		position.y = (float)args["y"];
		MoveTo(target, position, (float)args["time"]);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Move(target, target.transform.position, position, time);
	}

	// Puts the object at the given y and moves it back to where it stood.
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		position.y = (float)args["y"];
		Move(target, position, target.transform.position, (float)args["time"]);
	}

	private static void Move(GameObject target, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.time = time;
		target.transform.position = from;
	}

	void Update()
	{
		if(elapsed >= time)
			return;
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		float k = elapsed / time;
		transform.position = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
	}
}
