/// <summary>
/// Holds the game's settings and board, and starts a game: the human (p1) first, then each side
/// in turn as the other's state machine finishes.
/// </summary>
public class GameManager
{
	public enum AI_TYPE { ROOKIE, TRAINEE, VETERAN, MASTER }

	/// <summary>
	/// False for anti-chess, where captures are compulsory; true for plain chess. Read when a game
	/// starts.
	/// </summary>
	public static bool IS_CHESS = false;

	public AI_TYPE currentAIType;
	public Board board;

	public void StartGame()
	{
		board = new Board(true);
		GameStateMachine human = new PlayerStateMachine(board.p1);
		GameStateMachine computer = new AIStateMachine(board.p2);
		human.OnCompleteFunc = computer.Start;
		computer.OnCompleteFunc = human.Start;
		human.Start();
	}
}
