// Stand-in for the iTween tweening plug-in: only ColorTo, which MobileJoystick calls. It moves the
// object's renderer colour to the target over the given time.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Color from, to;
	float duration, elapsed;

	public static void ColorTo(GameObject target, Color color, float time)
	{
		Renderer renderer = target.GetComponent<Renderer>();
		iTween tween = target.GetComponent<iTween>();
		if(tween == null)
			tween = target.AddComponent<iTween>();
		tween.from = renderer.material.color;
		tween.to = color;
		tween.duration = time;
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float share = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		GetComponent<Renderer>().material.color = Color.Lerp(from, to, share);
		if(share >= 1)
			enabled = false;
	}
}
