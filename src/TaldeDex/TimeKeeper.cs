using System;

namespace TaldeDex
{
    /// <summary>
    /// The current time (UTC) as the PlayFab server has it: the server is asked once per login and
    /// the difference to this device's clock kept.
    /// </summary>
    public static class TimeKeeper
    {
        static PlayFabController askedController;
        static TimeSpan difference = TimeSpan.Zero;

        public static DateTime Now()
        {
            PlayFabController playFab = Services.GetInstance().GetPlayFab();
            if (playFab != askedController && playFab.IsLoggedIn())
            {
                askedController = playFab;
                playFab.GetPlayfabTime(time => {
                    difference = time - DateTime.UtcNow;
                }, error => {
                    // Asked again on the next call.
                    askedController = null;
                });
            }
            return DateTime.UtcNow + difference;
        }
    }
}
