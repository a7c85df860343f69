// Stand-in for the PlayFab client SDK's request and result models (PlayFab.ClientModels) the game uses.
using System;

namespace PlayFab.ClientModels
{
	public class LoginWithCustomIDRequest
	{
		public string TitleId;
		/// <summary>The stand-in's back end creates the account on a first login whatever this says.</summary>
		public bool? CreateAccount;
		public string CustomId;
	}

	public class LoginResult
	{
		/// <summary>16 uppercase hex digits hashed from the custom id: the same id always gets the same PlayFabId.</summary>
		public string PlayFabId;
		/// <summary>True on the first login with this custom id since the last PlayFabClientAPI.Reset.</summary>
		public bool NewlyCreated;
	}

	public class GetTimeRequest
	{
	}

	public class GetTimeResult
	{
		/// <summary>The server's time, in UTC.</summary>
		public DateTime Time;
	}
}
