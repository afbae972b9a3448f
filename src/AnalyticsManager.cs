using UnityEngine;

/// <summary>
/// Stand-in for the analytics service: each hit is written to the log.
/// </summary>
public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager> {

	public void SendEventHit( string category, string action, string label, int value ) {
		print( "Event " + category + " / " + action + " / " + label + " / " + value );
	}

	public void changeScreen( string screenName ) {
		print( "Screen " + screenName );
	}
}
