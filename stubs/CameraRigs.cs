// Stand-in for the engine's sample camera rigs: the follow camera keeps its target; nothing moves.
using UnityEngine;

public class AutoCam : MonoBehaviour
{
	public Transform Target { get; private set; }

	public void SetTarget(Transform newTransform) => Target = newTransform;
}

public class TouchLookCam : MonoBehaviour { }
