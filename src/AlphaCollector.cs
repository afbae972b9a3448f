using UnityEngine;

/// <summary>
/// Fades a whole object: alpha is set on the colour of every renderer's material at and below it.
/// </summary>
public class AlphaCollector : MonoBehaviour {

	public float alpha {
		set {
			foreach( Renderer r in GetComponentsInChildren<Renderer>( true ) ) {
				Color c = r.material.color;
				c.a = value;
				r.material.color = c;
			}
		}
	}
}
