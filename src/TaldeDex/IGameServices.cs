namespace TaldeDex
{
    /// <summary>
    /// The platform's game services account (sign-in and achievements). Account changes are
    /// announced through PlatformServices.OnGameServicesAccountUpdate.
    /// </summary>
    public interface IGameServices
    {
        bool IsSignedIn();
        void SignIn();
        void SignOut();
        void ShowAchievements();
    }
}
