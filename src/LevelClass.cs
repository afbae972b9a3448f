/*
 * Runs a level as an ordered list of spots the player car must reach in turn. initialize focuses
 * the first spot and places the car on startPoint. mUpdate is per-frame work driven by
 * Time.deltaTime. It measures distance and heading to the current spot, passes checkpoints on
 * proximity, and for parking places needs a two-second hold. Progress and wins go to the GameHud
 * singleton.
 */
using UnityEngine;

public class LevelClass : MonoBehaviour {

	public GameObject mapObject;
	public float[] timeLevel;
	public GameObject startPoint;
	public ParkingSpot[] parkingSpotArray;

	private const float MAX_DISTANCE_CHECK = 6f;
	private const float MAX_DISTANCE_TO_PARK = 1.4f;
	private const float MAX_ROTATION_TO_PARK = 5f;
	private const float MAX_VELOCITY_TO_PARK = 4f;
	private const float TIME_TO_PARK = 2f;

	private float winTimer;

	internal int currentSpotIndex;

	internal bool isParking;

	public void initialize() {

		//spots
		currentSpotIndex = 0;
		for (int i = 0; i < parkingSpotArray.Length; i++) {
			// All spots are shown; only index 0 gets the focused look.
			parkingSpotArray[i].setFocus( i == 0 );
		}

		//set player position
		Transform startTransform = startPoint.transform;
		game.playerCar.currentSkin.transform.position = startTransform.position;
		game.playerCar.currentSkin.transform.eulerAngles = startTransform.eulerAngles;
	}

	void OnDisable() {
	}
	
	public void mUpdate() {


		float dist = Vector3.Distance(game.playerCar.currentSkin.transform.position, currentSpot.transform.position);
		// Heading gap wrapped to 0..180 degrees, e.g. 350 versus 10 gives 20.
		float dAngles = Mathf.Abs( Mathf.DeltaAngle( game.playerCar.currentSkin.transform.eulerAngles.y, currentSpot.transform.eulerAngles.y) );


		switch( currentSpot.type ) {
			case ParkingSpot.ParkingSpotType.CheckPoint:
				if (dist < MAX_DISTANCE_CHECK)
				{
					if( currentSpotIndex == parkingSpotArray.Length - 1 ) {
						game.winGame();
					}
					else {
						goNextSpot();
						game.hitCheckPoint();
					}
				}
			break;
			case ParkingSpot.ParkingSpotType.ParkingPlace:
				// Score from 0 (parked) to 1: position error past 1.4 over 6, plus heading error
				// past 5 degrees over 30. E.g. dist 2.0 and 11 degrees give 0.1 + 0.2 = 0.3.
				float especialDist = Mathf.Clamp01( Mathf.Clamp01( ( dist - MAX_DISTANCE_TO_PARK) / MAX_DISTANCE_CHECK) + Mathf.Clamp01( ( dAngles - MAX_ROTATION_TO_PARK) / 30f) );
				// Entering below 0.1 starts the hold and rising above cancels it; exactly 0.1
				// changes nothing.
				if( especialDist < 0.1f && !isParking ) {
					isParking = true;
					winTimer = TIME_TO_PARK;
				}
				if( especialDist > 0.1f && isParking ) {
					isParking = false;
				}
				// The time passed is the remaining hold plus one, e.g. 3 when a hold begins.
				game.closeToPark(especialDist , isParking , winTimer + 1f);
				if( isParking ) {
					winTimer-= Time.deltaTime;
					if( winTimer <= 0f ) {
						isParking = false;
						game.closeToPark(1f , false, 1f);
						if( currentSpotIndex == parkingSpotArray.Length -1 ) {
							game.winGame();
						}
						else {
							goNextSpot();
							game.hitParkSpot();
						}
					}
				}
			break;
		}

	}


	/// <summary>
	/// Callers advance only when the current spot is not the last, so currentSpotIndex stays in
	/// range.
	/// </summary>
	public void goNextSpot() {

		GameObject gg = currentSpot.gameObject;
		// The old spot fades and deactivates when its tween ends, while the next spot is focused
		// at once.
		gg.playTween(false, a => gg.SetActive( false ));
		currentSpotIndex++;
		currentSpot.setFocus(true);
	}

	public ParkingSpot currentSpot{
		get {
			return parkingSpotArray[currentSpotIndex];
		}
	}

	public GameHud game {
		get {
			return CustomUnitySingleton<GameHud>.Instance;
		}
	}
}
