using UnityEngine;

/// <summary>
/// Stand-in for the device's rate-this-app dialog: the request is written to the log.
/// </summary>
public class MobileManager : CustomUnitySingletonPersistent<MobileManager> {

	public void rateThisApp() {
		print( "rateThisApp" );
	}
}
