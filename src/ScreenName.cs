/// <summary>
/// The screens, in the order of UserInterface.screenObjects.
/// </summary>
public enum ScreenName {
	Menu,
	Game
}
