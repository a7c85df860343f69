using System.Collections.Generic;
using TaldeDex;
using UnityEngine;

/// <summary>
/// Holds the current game state, the scene's tower and avatar slots, and the objects play waits
/// for. The game starts in IntroState; the play button starts the defence.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public GameState gameState = new IntroState();

    public Tower tower;
    public BuildReferences buildReferences;
    public DefendReferences defendReferences;
    public VaseDropReferences vaseDropReferences;
    public GenieReferences genieReferences;
    public UnlockReferences unlockReferences;
    public AvatarSlot[] avatarSlots = new AvatarSlot[0];

    /// <summary>The Waitables alive in play, which register and remove themselves.</summary>
    public List<MonoBehaviour> waitables = new List<MonoBehaviour>();

    [SerializeField]
    int difficultyLevel = 1;
    public int DifficultyLevel { get { return difficultyLevel; } }

    public bool Paused { get; private set; }
    float timeScaleBeforePause = 1f;

    protected override void Awake()
    {
        base.Awake();
        GameEventDispatcher.OnPlayGameButton += ChangeState<DefendState>;
        GameEventDispatcher.OnGameOver += ChangeState<GameOverState>;
    }

    protected override void OnDestroy()
    {
        GameEventDispatcher.OnPlayGameButton -= ChangeState<DefendState>;
        GameEventDispatcher.OnGameOver -= ChangeState<GameOverState>;
        base.OnDestroy();
    }

    /// <summary>
    /// Announces the new state (OnPreStateChanged), leaves the old one, enters the new one, then
    /// raises OnStateChanged(previous, new).
    /// </summary>
    public void ChangeState<T>() where T : GameState, new()
    {
        GameState prevState = gameState;
        T currState = new T();
        Log.d("GameManager: {0} -> {1}", prevState.GetType().Name, typeof(T).Name);
        GameEventDispatcher.PreStateChanged(currState);
        prevState.Exit();
        gameState = currState;
        currState.Enter();
        GameEventDispatcher.StateChanged(prevState, currState);
    }

    /// <summary>Stops game time, announces the pause and opens the given screen over the game.</summary>
    public void Pause(ScreenCanvas screen)
    {
        Paused = true;
        timeScaleBeforePause = Time.timeScale;
        Time.timeScale = 0f;
        GameEventDispatcher.GamePaused();
        ScreenCanvas.AddScreen(screen);
    }

    /// <summary>Gives game time back as it was before the pause and announces the unpause.</summary>
    public void Unpause()
    {
        Paused = false;
        Time.timeScale = timeScaleBeforePause;
        GameEventDispatcher.GameUnpaused();
    }

    /// <summary>The number of slots that hold an avatar, captured or not.</summary>
    public int GetAvatarAmount()
    {
        int amount = 0;
        foreach (AvatarSlot slot in avatarSlots)
        {
            if (!slot.IsFree())
                amount++;
        }
        return amount;
    }
}
