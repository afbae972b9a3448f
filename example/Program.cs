using UnityEngine;

/// <summary>
/// The start: opens the game screen as the play button would, drives the car through the
/// checkpoint into the parking place and prints what the HUD shows until the win panel is open.
/// </summary>
public static class Program {

	const float frame = 0.1f;
	const float speed = 10f;

	static GameScene scene;
	static string shown = string.Empty;

	public static void Main() {
		scene = GameScene.Build();
		scene.root.SetActive( true );
		scene.ui.changeScreen( ScreenName.Game );
		while( !scene.hud.hudPanel.activeSelf ) Host.RunFrame( frame );

		Transform car = scene.car.transform;
		driveTo( car, new Vector3( 0f, 0f, 30f ), 0f );
		driveTo( car, new Vector3( 10f, 0f, 30f ), 90f );
		for( int i = 0; i < 50 && !scene.hud.winPanel.activeSelf; i++ ) step();
		Debug.Log( scene.hud.winPanel.activeSelf ? "Win panel open" : "No win" );
	}

	static void driveTo( Transform car, Vector3 target, float yaw ) {
		car.eulerAngles = new Vector3( 0f, yaw, 0f );
		while( Vector3.Distance( car.position, target ) > 0.01f ) {
			car.position = Vector3.Distance( car.position, target ) < speed * frame ? target : car.position + car.forward * ( speed * frame );
			step();
		}
	}

	static void step() {
		Host.RunFrame( frame );
		GameHud hud = scene.hud;
		string now = "message '" + hud.messageLabel.text + "', meter " + hud.parkMeter.value.ToString( "0.0" )
			+ ( hud.parkSeconds.gameObject.activeSelf ? ", seconds left " + hud.parkSeconds.text : "" );
		if( now != shown ) Debug.Log( "t=" + Time.time.ToString( "0.0" ) + "  " + ( shown = now ) );
	}
}
