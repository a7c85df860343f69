using System.Collections.Generic;
using UnityEngine;

namespace TaldeDex.Internal
{
    /// <summary>
    /// The Facebook calls the game makes: login, the user, publish permissions, scores and
    /// profile pictures.
    /// </summary>
    public interface IFacebook
    {
        void Login();
        bool IsLoggedIn();
        void Logout();
        string GetUserId();
        string GetUserData();

        bool HavePublishPermissions();
        void AskPublishPermissions();

        void SubmitScore(int score);
        void GetLeaderboardScores(int maxResults);
        IEnumerable<string> GetPermissions();

        Texture2D GetProfilePicture(string id);
        void SetDefaultProfilePicture(Texture2D tex);
    }
}
