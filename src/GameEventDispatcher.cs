/*
 * Collects the game's events in one static class. Components add and remove their handlers with +=
 * and -=, as GameManager does in Awake and OnDestroy. Game code fires these events through the
 * raiser methods rather than invoking the events itself.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's events in one place: components subscribe to them, and the raisers below fire them.
/// </summary>
public static class GameEventDispatcher
{
    /// <summary>
    /// GameManager raises it with the new state before the old one exits, so gameState still holds
    /// the old state.
    /// </summary>
    public static event Action<GameState> OnPreStateChanged;
    /// <summary>
    /// Raised after the new state's Enter, with the previous state first.
    /// </summary>
    public static event Action<GameState, GameState> OnStateChanged;
    /// <summary>
    /// GameManager changes to GameOverState on it.
    /// </summary>
    public static event Action OnGameOver;
    public static event Action<int> OnComboHit;
    /// <summary>
    /// A plain delegate, invoked directly by the combo; never empty so a miss with no listener is
    /// safe.
    /// </summary>
    public static Action<int> OnComboMiss = delegate { };
    /// <summary>
    /// Bullet raises it from OnEnable, and OnBulletDeath from OnDisable after the combo has judged
    /// the death.
    /// </summary>
    public static event Action<GameObject> OnBulletSpawn;
    public static event Action<GameObject> OnBulletDeath;
    /// <summary>
    /// BuildingInputController records a build only when the height rose since the last raise.
    /// </summary>
    public static event Action<Tower> OnTowerHeightChanged;
    public static event Action OnProgressLoaded;
    public static event Action<int> OnLevelCompleted;
    public static event Action OnGamePaused;
    public static event Action OnGameUnpaused;
    /// <summary>
    /// GameManager answers it by changing to DefendState, whose Enter starts spawning.
    /// </summary>
    public static event Action OnPlayGameButton;
    public static event Action<bool> OnOpenStoreScreen;
    public static event Action<ScreenCanvas> OnStartSwitchScreenCanvas;
    /// <summary>
    /// A genie listens while it exists and unsubscribes in OnDestroy.
    /// </summary>
    public static event Action<Vase> OnVaseOpened;

    /// <summary>
    /// Each raiser calls its event only when a handler is subscribed, because invoking an event
    /// with none would throw NullReferenceException; with no handler the raise does nothing.
    /// </summary>
    public static void PreStateChanged(GameState currState) { if (OnPreStateChanged != null) OnPreStateChanged(currState); }
    public static void StateChanged(GameState prevState, GameState currState) { if (OnStateChanged != null) OnStateChanged(prevState, currState); }
    public static void GameOver() { if (OnGameOver != null) OnGameOver(); }
    public static void ComboHit(int combo) { if (OnComboHit != null) OnComboHit(combo); }
    public static void BulletSpawn(GameObject bullet) { if (OnBulletSpawn != null) OnBulletSpawn(bullet); }
    public static void BulletDeath(GameObject bullet) { if (OnBulletDeath != null) OnBulletDeath(bullet); }
    public static void TowerHeightChanged(Tower tower) { if (OnTowerHeightChanged != null) OnTowerHeightChanged(tower); }
    public static void LevelCompleted(int newLevel) { if (OnLevelCompleted != null) OnLevelCompleted(newLevel); }
    public static void PlayGameButton() { if (OnPlayGameButton != null) OnPlayGameButton(); }
    public static void OpenStoreScreen(bool open) { if (OnOpenStoreScreen != null) OnOpenStoreScreen(open); }
    public static void GamePaused() { if (OnGamePaused != null) OnGamePaused(); }
    public static void GameUnpaused() { if (OnGameUnpaused != null) OnGameUnpaused(); }
    public static void StartSwitchScreenCanvas(ScreenCanvas screenPrefab) { if (OnStartSwitchScreenCanvas != null) OnStartSwitchScreenCanvas(screenPrefab); }
    public static void VaseOpened(Vase vase) { if (OnVaseOpened != null) OnVaseOpened(vase); }
}
