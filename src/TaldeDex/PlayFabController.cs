/*
 * Logs into PlayFab using the device's unique identifier as a custom ID, creating an account when
 * none exists, and wraps PlayFab's server-time request. Init starts the asynchronous login.
 * IsReady becomes true once the login finishes either way, while IsLoggedIn asks the PlayFab
 * client directly. GetPlayfabTime needs a completed login and otherwise reports NotAuthenticated
 * through its error callback.
 */
using UnityEngine;
using System;
using PlayFab;
using PlayFab.ClientModels;

namespace TaldeDex
{
    public class PlayFabController
    {
        /// <summary>
        /// Set by Init's callbacks on both success and failure. It marks a finished attempt, not a
        /// successful one.
        /// </summary>
        private bool initialized;

        public string playfabId { get; private set; }

        public PlayFabController()
        {
            initialized = false;
        }

        public bool IsReady()
        {
            return this.initialized;
        }

        public void Init()
        {
            var request = new LoginWithCustomIDRequest { TitleId = PlayFabSettings.TitleId, CreateAccount = true, CustomId = PlayFabSettings.DeviceUniqueIdentifier };
            PlayFabClientAPI.LoginWithCustomID(request, (LoginResult result) => {
                Log.d("Logged with id '{0}' {1}", result.PlayFabId, result.NewlyCreated ? "(new user)" : "(old user)");
                this.playfabId = result.PlayFabId;
                // Set only after playfabId, so a ready, logged-in controller already has its id.
                initialized = true;

                TimeKeeper.Now();

            }, error => {
                Log.e("Error logging with deviceId '{0}':\n{1}", PlayFabSettings.DeviceUniqueIdentifier, error.ErrorMessage);
                // Marking ready on failure keeps code waiting on IsReady from blocking. Use
                // IsLoggedIn to tell success from failure.
                initialized = true;
            }, null);
        }

        public void GetPlayfabTime(Action<DateTime> success, Action<PlayFabError> errorFnc)
        {
            // With no success callback the call does nothing at all, and the error callback is not
            // invoked either.
            if (success == null)
                return;

            if (PlayFabClientAPI.IsClientLoggedIn() == false)
            {
                var error = new PlayFabError();
                error.Error = PlayFabErrorCode.NotAuthenticated;
                error.ErrorMessage = "Not logged in.";
                Log.e("Error getting time from playfab:\n{0}", error.ErrorMessage);
                errorFnc(error);
                return;
            }

            GetTimeRequest request = new GetTimeRequest();
            PlayFabClientAPI.GetTime(request, (result) =>
            {
                Log.d("Got time {0}", result.Time);
                success(result.Time);
            }, error =>
            {
                Log.e("Error getting time from playfab:\n{0}", error.ErrorMessage);
                errorFnc(error);
            }, null);
        }

        public bool  IsLoggedIn()
        {
            return PlayFabClientAPI.IsClientLoggedIn();
        }

    }
}
