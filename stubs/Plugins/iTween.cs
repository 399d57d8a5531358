// Stand-in for the iTween animation library: Hash builds the argument table, and MoveTo,
// ScaleTo and RotateTo put the object at the target values at once (no easing over time).
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutExpo, spring, easeOutBounce, easeInOutElastic }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) { table[args[i]] = args[i + 1]; }
		return table;
	}

	static Vector3 Apply(Vector3 current, Hashtable args)
	{
		if (args.ContainsKey("x")) { current.x = Convert.ToSingle(args["x"]); }
		if (args.ContainsKey("y")) { current.y = Convert.ToSingle(args["y"]); }
		if (args.ContainsKey("z")) { current.z = Convert.ToSingle(args["z"]); }
		return current;
	}

	static bool IsLocal(Hashtable args) => args.ContainsKey("islocal") && (bool)args["islocal"];

	public static void MoveTo(GameObject target, Hashtable args)
	{
		if (IsLocal(args)) { target.transform.localPosition = Apply(target.transform.localPosition, args); }
		else { target.transform.position = Apply(target.transform.position, args); }
	}

	public static void ScaleTo(GameObject target, Hashtable args) => target.transform.localScale = Apply(target.transform.localScale, args);

	public static void RotateTo(GameObject target, Hashtable args)
	{
		if (IsLocal(args)) { target.transform.localEulerAngles = Apply(target.transform.localEulerAngles, args); }
		else { target.transform.eulerAngles = Apply(target.transform.eulerAngles, args); }
	}
}
