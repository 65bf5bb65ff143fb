// Stands in for the iTween asset: MoveTo with a linear ease and a ping-pong loop, frame by frame in game time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { pingPong }

	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// Moves the object to the position and back for ever; a new MoveTo replaces the running one.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		if (target.GetComponent<iTween>())
			Destroy(target.GetComponent<iTween>());
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = (Vector3)args["position"];
		tween.time = (float)args["time"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float phase = elapsed / time % 2;
		transform.position = from + (to - from) * (phase > 1 ? 2 - phase : phase);
	}
}
