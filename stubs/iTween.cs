// Stand-in for the iTween plug-in (no registry serves it), written from its callers: MoveTo moves
// the object's y to the "y" value over "time" seconds through the frame loop, ending exactly there.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float mFromY, mToY, mDuration, mElapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var running = target.GetComponent<iTween>();
		if (running != null)
			Destroy(running);
		var tween = target.AddComponent<iTween>();
		tween.mFromY = target.transform.position.y;
		tween.mToY = System.Convert.ToSingle(args["y"]);
		tween.mDuration = System.Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float t = mDuration <= 0 ? 1f : System.MathF.Min(1f, mElapsed / mDuration);
		Vector3 position = transform.position;
		position.y = mFromY + (mToY - mFromY) * t;
		transform.position = position;
		if (t >= 1f)
			Destroy(this);
	}
}
