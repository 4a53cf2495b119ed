/// <summary>
/// Names shared by the garage and the race.
/// </summary>
public class GameManager
{
	// PlayerPrefs key of the player's coin total.
	public const string CoinsCounterKey="CoinsCounter";
}
