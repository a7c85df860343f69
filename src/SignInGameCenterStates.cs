/*
 * Shows either the sign-in or the sign-out object, based on whether game services report a
 * signed-in account, and refreshes on enable and on each platform account update.
 */
using TaldeDex;
using UnityEngine;

public class SignInGameCenterStates : MonoBehaviour
{
	[SerializeField]
	GameObject signInRoot = null;

	[SerializeField]
	GameObject signOutRoot = null;

	Services services;
	IGameServices gameServices;

	void Awake ()
	{
		services = Services.GetInstance();
	}

	void OnEnable ()
	{
		PlatformServices.OnGameServicesAccountUpdate += UpdateButtons;

		// Fetched on every enable, before UpdateButtons and the click handlers use it.
		gameServices = services.GetGameServices();

		UpdateButtons ();
	}

	void OnDisable ()
	{
		PlatformServices.OnGameServicesAccountUpdate -= UpdateButtons;
	}

	public void OnClickSignIn ()
	{
		gameServices.SignIn ();
	}

	public void OnClickSignOut ()
	{
		gameServices.SignOut ();
	}

	void UpdateButtons ()
	{
		// Either root may be unassigned; the checks skip it.
		if (signInRoot) {
			signInRoot.SetActive (!gameServices.IsSignedIn ());
		}

		if (signOutRoot) {
			signOutRoot.SetActive (gameServices.IsSignedIn ());
		}
	}
}
