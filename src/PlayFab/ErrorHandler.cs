/*
 * Defines ErrorCallback, a delegate type for handlers that receive a single PlayFabError.
 */
namespace PlayFab
{
	public delegate void ErrorCallback (PlayFabError error);
}
