namespace TaldeDex.Internal
{
    /// <summary>
    /// Game services kept on the device, on every platform: only whether the player is signed in.
    /// </summary>
    internal class GameServicesLocal : IGameServices
    {
        bool signedIn;

        public bool IsSignedIn()
        {
            return signedIn;
        }

        public void SignIn()
        {
            Log.d("TaldeDex.GameServicesLocal::SignIn()");
            signedIn = true;
            PlatformServices.GameServicesAccountUpdate();
        }

        public void SignOut()
        {
            Log.d("TaldeDex.GameServicesLocal::SignOut()");
            signedIn = false;
            PlatformServices.GameServicesAccountUpdate();
        }

        public void ShowAchievements()
        {
            Log.d("TaldeDex.GameServicesLocal::ShowAchievements()");
        }
    }
}
