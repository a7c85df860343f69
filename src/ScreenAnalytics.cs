using UnityEngine;
using System.Collections;

public class ScreenAnalytics : MonoBehaviour {

	public string screenName;

	GamePlayAnalytics analytics;

	[SerializeField]
	bool stackScreen = true; //stackScreen creates a Stack of Screens, by pushing screens whenever you place this on a screen game object. replaceScreen, what happens when this is false is it replaces the current screen with the new one, causing only one Screen at a time.

	void Awake()
	{
		analytics = GamePlayAnalytics.GetInstance();

	}
   


	// Use this for initialization
	void Start () {

		if(screenName == null || screenName == string.Empty) 
		{
			return;
		}

		// A pushed screen is popped again in OnDestroy; a replaced screen is left as the current
		// one.
		if(stackScreen)
		{
			analytics.PushScreen(screenName);
		}
		else
		{
			analytics.ReplaceScreen(screenName);
		}
	
	}
	
	void OnDestroy () 
	{
		// Mirrors the check in Start so a pop is only made when a push could have been.
		if(screenName == null || screenName == string.Empty) 
		{
			return;
		}
		
		
		if(stackScreen)
		{
			analytics.PopScreen();
		}
	    
			
	}
}
