/*
 * Switches play between a free and a locked camera, blending through a separate animation camera.
 * Setting type picks the target camera. The first change away from undefined snaps straight to the
 * end state. Later changes copy the old camera's pose into the animation camera, hide the old
 * camera and start the timer. FixedUpdate then moves along cameraAnim toward the target and, at
 * the end, shows only the target.
 */
using UnityEngine;

public class CameraManager : CustomUnitySingleton<CameraManager>
{
	public enum GameCameraType{
		undefined,
		free,
		locked
	}

	public TouchLookCam touchLookCam;
	public AutoCam autoCam;

	public Transform freeCamera;
	public Transform lockCamera;

	public Camera currentCamera;

	public Transform animCamera;

	/// <summary>
	/// Starts at the enum default, undefined, which the setter treats as the first switch and does
	/// not blend.
	/// </summary>
	private GameCameraType _type;
	public GameCameraType type {
		get {
			return _type;
		}
		set {
			if( _type != value ) {
				// Any value but free, undefined included, resolves to the locked camera.
				currentCamera = ( value == GameCameraType.free ? freeCamera : lockCamera ).GetComponent<Camera>();
				if( _type == GameCameraType.undefined ) {
					switch( value ) {
						case GameCameraType.free:
							cameraAnimationEnd1();
						break;
						case GameCameraType.locked:
							cameraAnimationEnd2();
						break;
					} 
				}
				else {
					switch( value ) {
						case GameCameraType.free:
							isAnimating = true;
							animCamera.gameObject.SetActive( true );
							// The start pose is captured once, so the blend has a fixed origin
							// while the target pose is re-read each step.
							startPosition = animCamera.position = lockCamera.position;
							startRotation = animCamera.rotation = lockCamera.rotation;
							lockCamera.gameObject.SetActive( false );
							startTime = Time.time;
						break;
						case GameCameraType.locked:
							isAnimating = true;
							animCamera.gameObject.SetActive( true );
							startPosition = animCamera.transform.position = freeCamera.position;
							startRotation = animCamera.transform.rotation = freeCamera.rotation;
							freeCamera.gameObject.SetActive( false );
							startTime = Time.time;
						break;
					}
				}
				_type = value;
			}
		}
	}

	public float originalDist = 21f;
	private Vector3 startPosition = Vector3.zero;
	private Quaternion startRotation = Quaternion.identity;	

	private float startTime;
	internal bool isAnimating;
	public AnimationCurve cameraAnim = AnimationCurve.Linear(0f, 0f, 1f, 1f);

	protected override void CustomAwake()
	{
	}

	private void FixedUpdate() {
		if (isAnimating) {
			// The blend lasts one second: half a second after the switch t is 0.5, which on the
			// default linear curve gives the halfway pose.
			float t = (Time.time - startTime) / 1f;
			
			// Lerp clamps its parameter, so a step with t past 1 lands exactly on the target pose.
			animCamera.position = Vector3.Lerp(startPosition, currentCamera.transform.position, cameraAnim.Evaluate(t));
			animCamera.rotation = Quaternion.Lerp(startRotation, currentCamera.transform.rotation, cameraAnim.Evaluate(t));
			
			if (t >= 1) {
				isAnimating = false;
				// currentCamera's transform is compared with freeCamera to choose which end state to apply.
				if (currentCamera.transform == freeCamera) {
					cameraAnimationEnd1();
				}
				else {
					cameraAnimationEnd2();
				}
			}
		}
	}

	/// <summary>
	/// Leaves only freeCamera active.
	/// </summary>
	public void cameraAnimationEnd1() {
		isAnimating = false;
		animCamera.gameObject.SetActive( false );
		freeCamera.gameObject.SetActive( true );
		lockCamera.gameObject.SetActive( false );
	}

	/// <summary>
	/// Leaves only lockCamera active.
	/// </summary>
	public void cameraAnimationEnd2() {
		isAnimating = false;
		animCamera.gameObject.SetActive( false );
		freeCamera.gameObject.SetActive( false );
		lockCamera.gameObject.SetActive( true );
	}

	public void zoomIn() {
	}

	public void zoomOut() {
	}
}
