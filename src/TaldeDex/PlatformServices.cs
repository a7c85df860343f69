using System;

namespace TaldeDex
{
    /// <summary>
    /// Events the platform services raise for the game.
    /// </summary>
    public static class PlatformServices
    {
        /// <summary>
        /// The game services account signed in or out.
        /// </summary>
        public static event Action OnGameServicesAccountUpdate;

        internal static void GameServicesAccountUpdate()
        {
            if (OnGameServicesAccountUpdate != null)
                OnGameServicesAccountUpdate();
        }
    }
}
