using UnityEngine;

/// <summary>
/// The scene's script and the program's start: it creates the managers, starts the game and
/// advances the tweens each frame.
/// </summary>
public class AntiChess : MonoBehaviour
{
	public static AntiChess Instance;

	public GameManager gameMgr;
	public EventManager eventMgr;
	/// <summary>
	/// Taps on squares are dropped until the game has started.
	/// </summary>
	public bool gameStarted;

	private void Awake()
	{
		Instance = this;
		gameMgr = new GameManager();
		eventMgr = new EventManager();
		UIManager.Instance = new UIManager();
	}

	private void Start()
	{
		gameMgr.StartGame();
		gameStarted = true;
	}

	private void Update()
	{
		ZTweenBase.UpdateTweens();
	}
}
