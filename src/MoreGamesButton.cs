/*
 * Handles a more-games button. It logs an analytics event tagged with platform and zone, then
 * routes by build. Web builds pass the zone name to WebManager. Other builds show the ad manager's
 * more-games screen if it has one, or else open a store page picked by billing platform.
 */
using UnityEngine;
using Unibill.Impl;

public class MoreGamesButton : MonoBehaviour {

	public enum mZones {
		preloader,
		titleScreen,
		levelSelect,
		garage,
		tutorial,
		endScreen,
		logo,
		credits,
		pause,
		thumb1,
		thumb2
	}

	public mZones zone;
	public int index;

	internal string GooglePlayUrl = "https://play.google.com/store/apps/developer?id=Calnenia";
	internal string AmazonUrl = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Calnenia&node=2350149011";
	internal string iTunesUrl = "https://itunes.apple.com/us/artist/calnenia/id000000000";

	/// <summary>
	/// Labels indexed by the mZones value, so their order must match the enum, e.g. tutorial is 4
	/// and gives help_tutorial.
	/// </summary>
	private string[] zones = new string[] { "preloader", "titlescreen", "level_select", "garage", "help_tutorial", "endscreen", "logo", "credits", "pause", "thumb1", "thumb2" };

	void Start() {

		if (zone == mZones.tutorial) {
			// For tutorial-zone buttons only, these four cobrands get no button.
			if (CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.y8 ||
				CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.fog  ||
				CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.zensaVia ||
				CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.tallaLor) {
				gameObject.SetActive(false);
			}
		}
	}

	void OnClick() {
		if (!enabled) return;
		string platformString = string.Empty;
		// The platform label is Web for web builds and otherwise the billing platform's name.
		if (CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web) {
			platformString = "Web";
		} else {
			platformString = Unibiller.BillingPlatform.ToString();
		}

		print(zone);
		// Produces e.g. action ClickMoreGamesButton_Web_garage and label "garage 2".
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ClickMoreGamesButton" , "ClickMoreGamesButton_" + platformString + "_" + zones[(int)zone] , zones[(int)zone] + " " + index, 1);

		if ( CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web ) {
			CustomUnitySingletonPersistent<WebManager>.Instance.moreGamesClick( zones[(int)zone] );
		}
		else {
			if( CustomUnitySingletonPersistent<GlobalAdManager>.Instance.hasMoreGames() ) {
				CustomUnitySingletonPersistent<GlobalAdManager>.Instance.showMoreGames( );
			}
			else  {
				switch (Unibiller.BillingPlatform) {
					case Unibill.Impl.BillingPlatform.GooglePlay:
					UtilParking.OpenURL(GooglePlayUrl);
	                     break;
					case Unibill.Impl.BillingPlatform.AmazonAppstore:
					UtilParking.OpenURL(AmazonUrl);
	                     break;
					case Unibill.Impl.BillingPlatform.AppleAppStore:
					UtilParking.OpenURL(iTunesUrl);
	                     break;
					// Unrecognised billing platforms also get iTunesUrl.
					default:
					UtilParking.OpenURL(iTunesUrl);
	                     break;
				}
			}
		}
	}

}
