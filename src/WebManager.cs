using UnityEngine;

/// <summary>
/// The web build's portal: the cobrand it runs on and its more-games page.
/// </summary>
public class WebManager : CustomUnitySingletonPersistent<WebManager> {

	public enum Cobrands {
		own,
		y8,
		fog,
		zensaVia,
		tallaLor
	}

	public Cobrands cobrand;
	public string gameName;
	/// <summary>
	/// The portal's more-games page; the zone is appended to it.
	/// </summary>
	public string url;

	public void moreGamesClick( string zone ) {
		UtilParking.OpenURL( url + zone );
	}
}
