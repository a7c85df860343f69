// Stand-in for the PlayFab client SDK's PlayFabError and PlayFabErrorCode: a failed request's error.
namespace PlayFab
{
	/// <summary>The error codes the game and the stand-in's back end use.</summary>
	public enum PlayFabErrorCode
	{
		/// <summary>A request that needs a signed-in client was made before any login succeeded.</summary>
		NotAuthenticated,
		/// <summary>A request's parameters were missing or empty (a login with no custom id).</summary>
		InvalidParams,
	}

	/// <summary>Handed to a request's error callback when it fails.</summary>
	public class PlayFabError
	{
		public PlayFabErrorCode Error;
		public string ErrorMessage;
		/// <summary>The HTTP status the back end would answer with: 400 for InvalidParams, 401 for NotAuthenticated.</summary>
		public int HttpCode;
	}
}
