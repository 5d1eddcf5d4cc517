/// <summary>
/// Names the game's UI panels, from the main menu to restart, plus None.
/// </summary>
public enum Panel
{
	None,
	Main,
	Upgrade,
	Pause,
	Options,
	Credits,
	Victory,
	Defeat,
	Restart
}
