using System;
using TaldeDex;
using UnityEngine;

/// <summary>
/// The helper shown at vase moments. It runs the stages of its kind in order, one at a time; a
/// genie with no stage just shows until it exits.
/// </summary>
public class Genie : MonoBehaviour
{
    /// <summary>The genie shown last, until it is removed.</summary>
    public static Genie currentGenie;

    /// <summary>Raised by Exit, before the genie is removed.</summary>
    public event Action OnExit;

    [SerializeField]
    GameObject closeButton;

    [SerializeField]
    GameObject dialog;

    GenieStage[] stages;
    int stageIndex = -1;
    bool exitingStage;

    GenieStage CurrentStage { get { return stageIndex >= 0 && stageIndex < stages.Length ? stages[stageIndex] : null; } }

    /// <summary>The stages this kind of genie runs, in order.</summary>
    protected virtual GenieStage[] CreateStages()
    {
        return new GenieStage[0];
    }

    protected virtual void Start()
    {
        currentGenie = this;
        GameEventDispatcher.OnVaseOpened += OnVaseOpened;
        stages = CreateStages();
        DoneExitStage();
    }

    void Update()
    {
        GenieStage stage = CurrentStage;
        if (stage == null)
            return;
        if (exitingStage)
            stage.ExitUpdate();
        else
            stage.Update();
    }

    protected virtual void OnDestroy()
    {
        GameEventDispatcher.OnVaseOpened -= OnVaseOpened;
        if (currentGenie == this)
            currentGenie = null;
    }

    /// <summary>Exits the current stage; its Done() enters the next one through DoneExitStage.</summary>
    public void NextStage()
    {
        GenieStage stage = CurrentStage;
        if (stage == null)
            return;
        exitingStage = true;
        stage.Exit();
    }

    /// <summary>Called when a stage has finished exiting (and at start): enters the next stage.</summary>
    public void DoneExitStage()
    {
        exitingStage = false;
        stageIndex++;
        GenieStage stage = CurrentStage;
        if (stage == null)
            return;
        Log.d("Genie: stage {0}", stage.GetType().Name);
        stage.Enter(this);
    }

    public void UpdateCloseButton(bool show)
    {
        closeButton.SetActive(show);
    }

    public void ClearDialog()
    {
        dialog.SetActive(false);
    }

    /// <summary>Aborts the current stage, raises OnExit and removes the genie.</summary>
    public virtual void Exit()
    {
        GenieStage stage = CurrentStage;
        if (stage != null)
            stage.Abort();
        stageIndex = stages.Length;
        if (OnExit != null)
            OnExit();
        Destroy(gameObject);
    }

    /// <summary>Called for every vase opened while the genie is shown.</summary>
    protected virtual void OnVaseOpened(Vase vase)
    {
    }
}
