/// <summary>
/// Whether a level is won, lost, being played or paused.
/// </summary>
public enum levelStatus
{
	win,
	dead,
	inGame,
    inPause
}
