/*
 * Drives screen and panel navigation. changeScreen runs a transition whose callback swaps the
 * active screen object, hides and forgets all panels, and runs endAction. setBasePanel then starts
 * the screen's panel stack, which panelList holds with panelIndex as its top. goToPanel pushes,
 * backToPanel pops and backToStart returns to the base. Touch input is off while a tween plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserInterface : CustomUnitySingleton<UserInterface>
{
	public GameObject storePanel;
	public TransitionAnim transition;
	public GameObject failedTransaction;

	public ScreenName defaultScreen;
	public GameObject[] screenObjects;

	/// <summary>
	/// Indexes screenObjects, so ScreenName values must follow that array's order.
	/// </summary>
	private ScreenName currentScreen;
	private int panelIndex;
	/// <summary>
	/// Panel asked for by changeScreen; the next setBasePanel opens it and clears it.
	/// </summary>
	private GameObject screenFirstPanel;

	/// <summary>
	/// Only endTransition clears this; changeScreen calls made meanwhile still log, store the panel
	/// and turn touch off, but switch nothing.
	/// </summary>
	internal bool transitionActive;
	
	private UICamera uiCamera;
	internal AudioListener audioListener;
	
	private List<GameObject> panelList = new List<GameObject>();

	protected override void CustomAwake()
	{
		uiCamera = NGUITools.FindCameraForLayer( gameObject.layer ).GetComponent<UICamera>();

		audioListener = GetComponent<AudioListener>();
		audioListener.enabled = false;

		for (int i = 0; i < screenObjects.Length; i++) {
			screenObjects[i].SetActive(i == (int)defaultScreen);
		}
		currentScreen = defaultScreen;
	}
	
	public void setTouchInput( bool value )
	{
		uiCamera.enabled = value;
	}

	public void changeScreen(ScreenName screen, GameObject firstPanel = null, System.Action endAction = null) {
		CustomUnitySingletonPersistent<AnalyticsManager>.Instance.changeScreen( "_subscreen_" + screen );
		screenFirstPanel = firstPanel;
		setTouchInput(false);

		if (!transitionActive) {
			transitionActive = true;

			transition.startTransition( () => {
					setTouchInput(true);
				
					screenObjects[(int)currentScreen].SetActive(false);
					currentScreen = screen;

					foreach (GameObject panel in panelList) {
						if( panel != null ) panel.SetActive( false );
					}
					// setBasePanel must run before any other panel call, since the empty list has
					// no entry at panelIndex.
					panelList = new List<GameObject>();
					panelIndex = 0;
					
					audioListener.enabled = false;
					
					screenObjects[(int)currentScreen].SetActive(true);

					if (endAction != null) endAction();
			} );
		}
	}

	public void setPanelEnabled()
	{
		if( transitionActive )transition.endTransitionAnim();
	}

	public void setBasePanel(GameObject basePanel) {
		panelList = new List<GameObject>(){ basePanel};
		basePanel.setVisible();
		panelIndex = 0;
		if( screenFirstPanel != null ) {
			goToPanel( screenFirstPanel );
			screenFirstPanel = null;
		}

	}

	public void setNewBasePanel(GameObject basePanel, System.Action endAction = null) {
			
		System.Action endAnim  = () => {
			print("setNewBasePanel 5");
			panelList = new List<GameObject>(){ basePanel};
			panelIndex = 0;
			if (basePanel != null) basePanel.playTween( true );
			if (endAction != null) endAction();
		};

		print("setNewBasePanel 1  /" + panelIndex);

		// Unlike goToPanel, the old top is hidden at once with no tween.
		if (panelList[panelIndex] == null) {
			print("setNewBasePanel 2");

			endAnim();

		} else {
	
				setTouchInput(true);
				panelList[panelIndex].SetActive(false);
				endAnim();
		}

	}

	public void endTransition()
	{
		transitionActive = false;

		CustomUnitySingletonPersistent<MobileManager>.Instance.rateThisApp();
	}

	public void goToPanel(GameObject panel) {
		System.Action endAnim = () => {
			panelList.Add(panel);
			panelIndex++;
			panel.playTween( true );
		};

		// A null top means nothing to hide; asking for the panel already on top does nothing.
		if (panelList[panelIndex] == null) {
			endAnim();
		} else if (panel != panelList[panelIndex]) {
	
			setTouchInput(false);
			panelList[panelIndex].playTween( false, a =>{
				setTouchInput(true);
				// panelIndex is read when the tween ends, so this hides whatever is on top then.
				panelList[panelIndex].SetActive(false);
				endAnim();
			});
		}
	}

	public void backToPanel() {
		setTouchInput(false);
		// Needs at least two entries: with [base, A, B] and index 2, B is removed and A tweens
		// back in.
		panelList[panelIndex].playTween( false, a => {
			setTouchInput(true);
			panelList[panelIndex].SetActive(false);
			panelList.RemoveAt(panelIndex);
			panelIndex--;
			if (panelList[panelIndex] != null) panelList[panelIndex].playTween( true );
		});
	}

	public void backToStart() {
		setTouchInput(false);
		panelList[panelIndex].playTween( false, a => {
			setTouchInput(true);
			panelList[panelIndex].SetActive(false);
			// Removes every panel above the base, e.g. index 3 removes entries 1 to 3.
			panelList.RemoveRange(1, panelIndex);
			panelIndex = 0;
			if (panelList[panelIndex] != null) panelList[panelIndex].playTween( true );
		});
	}

	public bool isPanelActive( GameObject panel ) {
		return panelList[panelIndex] == panel;
	}

}
