// Stand-in for the iTween tweening library: MoveTo slides an object to a point over the given time
// (in a straight line; the ease type is kept but not drawn).
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInBack, easeOutBack }

	public static class Defaults
	{
		public static EaseType easeType;
	}

	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.position = from + (to - from) * Mathf.Lerp(0, 1, elapsed / time);
		if (elapsed >= time)
			enabled = false;
	}
}
