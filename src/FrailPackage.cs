/*
 * When this package hits anything that is neither another package nor part of a car skin, it fails
 * the run once, and only in the Game state.
 */
using UnityEngine;

public class FrailPackage : MonoBehaviour {

	private bool destroyed;

	void OnEnable() {
		// Re-enabling rearms the package.
		destroyed = false;
	}

	void OnCollisionEnter( Collision collision ) {
		if( !destroyed ) {
			ContactPoint contact = collision.contacts[0];
			if( contact.otherCollider.gameObject.GetComponent<FrailPackage>() == null && contact.otherCollider.gameObject.GetComponentInParent<CarSkinElement>() == null ) {
				// destroyed is set even outside Game, so later hits are ignored either way.
				if( CustomUnitySingleton<GameHud>.Instance.currentState == GameHud.ParkingState.Game )CustomUnitySingleton<GameHud>.Instance.setContinueFailPanel( 3 );
				destroyed = true;
			}
		}
	}
}
