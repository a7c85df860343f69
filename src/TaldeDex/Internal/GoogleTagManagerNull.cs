/*
 * Implements IGoogleTagManager with methods that do nothing. GetString returns an empty string for
 * any key, so a container built from it holds no values.
 */
using System;
using UnityEngine;

namespace TaldeDex.Internal {
class GoogleTagManagerNull : IGoogleTagManager
{
    private string overrides = String.Empty;

	public GoogleTagManagerNull() {}
	public void Init(string containerId)
	{
	}

    public string GetString(string key) 
    {
        return overrides;
    }

    private void LoadDataFromLocalFile()
    {
    }

    public void PushVariable(string key, string value)
	{
	}	
	
	public void PushVariable(string key, int value)
	{
	}	
	
	public void PushVariable(string key, float value)
	{
	}
}
}
