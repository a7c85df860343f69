/*
 * Moves the genie on screen and raises inspector-configured events in response to its Genie
 * component and to global game events. Each public Do...Movement method tweens the local position
 * toward one serialized GenieMovement target. Awake subscribes to the events and places the genie
 * at initialPosition, Start picks the first event from the current game state, and OnDestroy
 * removes every subscription.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(Genie))]
public class GenieMover : MonoBehaviour
{
    [SerializeField]
    GenieMovement enterMovement;

    [SerializeField]
    GenieMovement exitMovement;

    [SerializeField]
    GenieMovement vaseOpenedMovement;

    [SerializeField]
    GenieMovement continueMovement;

    [SerializeField]
    GenieMovement gameOverMovement;

    [SerializeField]
    GenieMovement rewardAppearMovement;

    [Space(15), SerializeField]
    UnityEvent OnEnter;

    [SerializeField]
    UnityEvent OnExit;

    [SerializeField]
    UnityEvent OnVaseOpened;

    [SerializeField]
    UnityEvent OnContinue;

    [SerializeField]
    UnityEvent OnGameOver;

    [SerializeField]
    UnityEvent OnRewardAppear;

    [SerializeField]
    Vector3 initialPosition = Vector3.zero;

    Genie genie;

    public void DoEnterMovement()
    {
        Move(enterMovement);
    }

    public void DoExitMovement()
    {
        Move(exitMovement);
    }

    public void DoVaseOpenedMovement()
    {
        Move(vaseOpenedMovement);
    }

    public void DoContinueMovement()
    {
        Move(continueMovement);
    }

    public void DoGameOverMovement()
    {
        Move(gameOverMovement);
    }

    public void DoRewardAppearMovement()
    {
        Move(rewardAppearMovement);
    }

    /// <summary>
    /// Tweens from the current local position, not a stored start point, to the movement's target,
    /// shaped by its curve over its time, so a movement begun during another one continues from
    /// wherever the genie is.
    /// </summary>
    void Move(GenieMovement genieMovement)
    {
        PositionInterpolation positioner = InterpolationController.CreateInterpolation<PositionInterpolation>();
        positioner.Init(transform, transform.localPosition, genieMovement.position, InterpolationFunctions.CustomInterpolationFunction(genieMovement.curve), genieMovement.time, 0f, true, null);
    }

    void Awake()
    {
        genie = GetComponent<Genie>();
        genie.OnExit += OnExitCallback;

        GameEventDispatcher.OnVaseOpened += OnVaseOpenedCallback;
        GameEventDispatcher.OnStateChanged += OnStateChanged;
        GameEventDispatcher.OnPreStateChanged += OnPreStateChanged;

        // Placing the genie at initialPosition here, before Start raises its first event, makes
        // that point the origin of the first tween.
        transform.localPosition = initialPosition;
    }

    void Start()
    {
        // A genie created while the game is already in ContinueState or GameOverState raises that
        // state's event instead of OnEnter, because it will not see that state change happen.
        if ((Singleton<GameManager>.Instance.gameState as ContinueState) != null)
        {
            OnContinue.Invoke();
        }
        else if ((Singleton<GameManager>.Instance.gameState as GameOverState) != null)
        {
            OnGameOver.Invoke();
        }
        else
        {
            OnEnter.Invoke();
        }
    }

    void OnDestroy()
    {
        // The dispatcher events are static, so without these removals they would keep calling into
        // this destroyed component.
        genie.OnExit -= OnExitCallback;
        GameEventDispatcher.OnVaseOpened -= OnVaseOpenedCallback;
        GameEventDispatcher.OnStateChanged -= OnStateChanged;
        GameEventDispatcher.OnPreStateChanged -= OnPreStateChanged;
    }

    void OnExitCallback()
    {
        OnExit.Invoke();
    }
        
    void OnVaseOpenedCallback(Vase vase)
    {
        // Reward vases are ignored, so opening one raises no OnVaseOpened event.
        if (vase is RewardVase)
        {
            return;
        }

        OnVaseOpened.Invoke();
    }

    void OnStateChanged(GameState prevState, GameState currState)
    {
        if (currState as ContinueState != null)
        {
            OnContinue.Invoke();
        }
        else if (currState as GameOverState != null)
        {
            OnGameOver.Invoke();
        }
    }

    void OnPreStateChanged(GameState currState)
    {
        // Only a pending change to GameOverState raises OnRewardAppear, before the switch happens;
        // OnStateChanged raises OnGameOver once the state has changed.
        if (currState as GameOverState != null)
        {
            OnRewardAppear.Invoke();
        }
    }
        
    [System.Serializable]
    class GenieMovement
    {
        public float delay;
        public Vector3 position = Vector3.zero;
        public AnimationCurve curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        public float time = 1f;
    }
}
