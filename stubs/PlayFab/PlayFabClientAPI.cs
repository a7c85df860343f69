// Stand-in for the PlayFab client SDK's PlayFabClientAPI and its back end (a sign-in service, not rebuilt): answers in-process.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using PlayFab.ClientModels;

namespace PlayFab
{
	/// <summary>
	/// The client calls the game makes. No request leaves the process: the back end is played here,
	/// and each callback runs on the calling thread before the call returns. customData and
	/// extraHeaders are accepted and not used.
	/// </summary>
	public static class PlayFabClientAPI
	{
		static readonly object sync = new object();
		static readonly HashSet<string> knownCustomIds = new HashSet<string>();
		static bool loggedIn;

		/// <summary>The host's part, not PlayFab API: how far the server's clock is ahead of this machine's (zero after Reset).</summary>
		public static TimeSpan ServerClockOffset;

		/// <summary>
		/// Signs in with a custom id. A null request or a null or empty CustomId fails with
		/// InvalidParams and leaves the sign-in state as it was. Otherwise it succeeds: PlayFabId is
		/// hashed from the id, NewlyCreated is true on that id's first login, and the client is
		/// logged in from then on.
		/// </summary>
		public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback,
			Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (request == null || string.IsNullOrEmpty(request.CustomId))
			{
				errorCallback?.Invoke(new PlayFabError
				{
					Error = PlayFabErrorCode.InvalidParams,
					ErrorMessage = "Invalid input parameters: CustomId is required.",
					HttpCode = 400,
				});
				return;
			}

			LoginResult result;
			lock (sync)
			{
				result = new LoginResult
				{
					PlayFabId = PlayFabIdFor(request.CustomId),
					NewlyCreated = knownCustomIds.Add(request.CustomId),
				};
				loggedIn = true;
			}
			resultCallback?.Invoke(result);
		}

		/// <summary>
		/// Answers the machine's current UTC time (plus ServerClockOffset), or NotAuthenticated when no login has succeeded
		/// since the last Reset.
		/// </summary>
		public static void GetTime(GetTimeRequest request, Action<GetTimeResult> resultCallback,
			Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (!IsClientLoggedIn())
			{
				errorCallback?.Invoke(new PlayFabError
				{
					Error = PlayFabErrorCode.NotAuthenticated,
					ErrorMessage = "Must be logged in to call this method.",
					HttpCode = 401,
				});
				return;
			}
			resultCallback?.Invoke(new GetTimeResult { Time = DateTime.UtcNow + ServerClockOffset });
		}

		/// <summary>True once a login has succeeded (since the last Reset).</summary>
		public static bool IsClientLoggedIn()
		{
			lock (sync)
				return loggedIn;
		}

		/// <summary>
		/// The host's part, not PlayFab API: logs the client out, forgets which custom ids have
		/// logged in (so the next login of each is NewlyCreated again), and puts PlayFabSettings
		/// back (TitleId null, DeviceUniqueIdentifier this machine's id). Tests call it between tests.
		/// </summary>
		public static void Reset()
		{
			lock (sync)
			{
				loggedIn = false;
				knownCustomIds.Clear();
			}
			ServerClockOffset = TimeSpan.Zero;
			PlayFabSettings.TitleId = null;
			PlayFabSettings.DeviceUniqueIdentifier = PlayFabSettings.MachineIdentifier();
		}

		static string PlayFabIdFor(string customId)
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(customId));
			return Convert.ToHexString(hash, 0, 8);
		}
	}
}
