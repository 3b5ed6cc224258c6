/// <summary>
/// The game's own constants.
/// </summary>
public class DataGame {
	// The store page that the Rating button opens.
	public const string linkGame = "https://play.google.com/store/apps/details?id=com.example.ZombieRun";
}
