/*
 * Switches every listed renderer to the material at one shared index and keeps the spotlight on
 * only for index 2.
 */
using UnityEngine;

public class CarSkinMaterial : MonoBehaviour {

	public GameObjectMaterial[] objects;
	public GameObject spotLight;

	[System.Serializable]
	public class GameObjectMaterial {
		public GameObject gameObject;
		public Material[] materials;

		public void setMaterial( int index ) {
			// index must be valid for every entry's materials array, so all entries need arrays
			// long enough.
			gameObject.GetComponent<Renderer>().material = materials[ index ];
		}
	}

	void Start () {
	}

	void Update () {
	
	}

	public void setMaterial( int index ) {
		foreach( GameObjectMaterial obj in objects ) obj.setMaterial( index );
		spotLight.SetActive( index == 2 );
	}

}
