using System.Collections.Generic;
using TaldeDex;

/// <summary>
/// The stack of screens the player is in; the analytics are told each screen entered.
/// </summary>
public class GamePlayAnalytics
{
	static GamePlayAnalytics instance;

	Stack<string> screens = new Stack<string>();

	public static GamePlayAnalytics GetInstance()
	{
		if(instance == null)
		{
			instance = new GamePlayAnalytics();
		}
		return instance;
	}

	public void PushScreen(string screenName)
	{
		screens.Push(screenName);
		EnterScreen();
	}

	public void ReplaceScreen(string screenName)
	{
		if(screens.Count > 0)
		{
			screens.Pop();
		}
		PushScreen(screenName);
	}

	// The screen below the popped one is entered again.
	public void PopScreen()
	{
		if(screens.Count == 0)
		{
			return;
		}
		screens.Pop();
		if(screens.Count > 0)
		{
			EnterScreen();
		}
	}

	void EnterScreen()
	{
		Log.d("GamePlayAnalytics: screen {0}", screens.Peek());
		Services.GetInstance().GetAnalytics().EnterScreen(screens.Peek());
	}
}
