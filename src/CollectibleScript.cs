/*
 * Pickup that hides when the player car touches it and plays a particle effect for two seconds,
 * then comes back after five. Its collider is switched off in between so it cannot be collected
 * twice.
 */
using UnityEngine;

public class CollectibleScript : MonoBehaviour {
	
	public GameObject particleEffect;
	public GameObject sprite;
	
	public int scoreValue;
	private Collider colliderPlaceholder;
	
	
	
	// Use this for initialization
	void Start () {
		ParticleOff ();
		colliderPlaceholder = GetComponent<Collider>();
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag("PlayerCar")){
			sprite.gameObject.SetActive(false);
			ColliderDeactivation();
			// Invoke calls by method name as a string, so renaming ActivateCollectible or
			// ParticleOff stops these timers without a compile error.
			Invoke ("ActivateCollectible", 5f);
			particleEffect.transform.localPosition = Vector3.zero;
			particleEffect.SetActive(true);
			Invoke ("ParticleOff",2f);
		}
	}
	
	private void ColliderDeactivation(){
		colliderPlaceholder.isTrigger = false;
		colliderPlaceholder.enabled = false;
	}
	
	private void ActivateCollectible(){
		sprite.gameObject.SetActive(true);
		colliderPlaceholder.isTrigger = true;
		colliderPlaceholder.enabled = true;
	}
	
	private void ParticleOff(){
		particleEffect.SetActive (false);
	}
	
}
