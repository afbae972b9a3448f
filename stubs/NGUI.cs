// Stand-in for NGUI, the UI plug-in: the members that the game's scripts call. Nothing is drawn:
// a tween only takes its time and then calls back, and labels and sliders only hold their values.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UICamera : MonoBehaviour { }

public static class NGUITools
{
	/// <summary>
	/// The first active camera whose culling mask holds the layer.
	/// </summary>
	public static Camera FindCameraForLayer(int layer) =>
		GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>())
			.FirstOrDefault(c => c != null && (c.cullingMask & (1 << layer)) != 0);
}

public class EventDelegate
{
	private System.Action callback;

	public static void Add(List<EventDelegate> list, System.Action callback) => list.Add(new EventDelegate { callback = callback });
	public void Execute() => callback();
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float left;

	public void Play(bool forward)
	{
		left = duration;
		enabled = true;
	}

	void Update()
	{
		left -= Time.deltaTime;
		if (left > 0) return;
		enabled = false;
		foreach (EventDelegate d in onFinished.ToArray()) d.Execute();
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value;
}
