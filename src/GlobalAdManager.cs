using UnityEngine;

/// <summary>
/// Stand-in for the ad network: it has no more-games list.
/// </summary>
public class GlobalAdManager : CustomUnitySingletonPersistent<GlobalAdManager> {

	public bool hasMoreGames() {
		return false;
	}

	public void showMoreGames() {
		print( "showMoreGames" );
	}
}
