/*
 * Base for genie stages. Enter stores the genie before calling OnEnter, so subclasses can use it
 * there. Done reports completion to that genie.
 */
using UnityEngine;


public abstract class GenieStage  
{
    protected Genie genie { get; private set; }

	public void Enter(Genie currentGenie)
	{
        genie = currentGenie;
		OnEnter();
	}
       
	public void Exit()
	{
		OnExit();
	}

    public virtual void Abort() { }
    public virtual void Update() { }
    public virtual void ExitUpdate() { }

	protected void Done()
	{
		genie.DoneExitStage();
	}

	protected abstract void OnEnter();
	protected abstract void OnExit();
}
