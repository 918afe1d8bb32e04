/// <summary>
/// Named values of Communicator.gameState.
/// </summary>
public static class States
{
	public const int inGame = 0;
}
