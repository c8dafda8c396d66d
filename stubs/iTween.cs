// Stand-in for the iTween tween library: Hash, and MoveTo with the keys the game uses (x, time,
// islocal, oncomplete, oncompletetarget). It moves x evenly over the time, then sends oncomplete.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	float from, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = tween.Local ? target.transform.localPosition.x : target.transform.position.x;
	}

	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	void Update()
	{
		elapsed += Time.deltaTime;
		float progress = Mathf.Clamp(elapsed / (float)args["time"], 0, 1);
		float x = from + ((float)args["x"] - from) * progress;
		if (Local)
			transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
		else
			transform.position = new Vector3(x, transform.position.y, transform.position.z);
		if (progress < 1)
			return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}
}
