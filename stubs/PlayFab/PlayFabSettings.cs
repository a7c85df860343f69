// Stand-in for the PlayFab client SDK's PlayFabSettings: the title id and this machine's device id.
using System;
using System.Security.Cryptography;
using System.Text;

namespace PlayFab
{
	public static class PlayFabSettings
	{
		/// <summary>The game's PlayFab title. Null until set; the stand-in's back end does not check it.</summary>
		public static string TitleId;

		/// <summary>
		/// An id for this machine that stays the same between runs: 40 lowercase hex digits hashed
		/// from Environment.MachineName. The host may set it (to "" to test a failed login, say);
		/// PlayFabClientAPI.Reset puts the machine's id back.
		/// </summary>
		public static string DeviceUniqueIdentifier { get; set; } = MachineIdentifier();

		internal static string MachineIdentifier()
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName ?? string.Empty));
			return Convert.ToHexString(hash, 0, 20).ToLowerInvariant();
		}
	}
}
