/// <summary>
/// Static screen state (main menu, more games or playing) that AdManager reads.
/// </summary>
public class AdConstants {

	public enum States{OnMainMenu,OnMoreGames,OnPlaying};

	public static States currentState;
}
