using UnityEngine;

namespace TaldeDex.Internal
{
    /// <summary>
    /// Sharing and mailing as the game asks for it, with textures; see MediaShare.
    /// </summary>
    public interface IMediaShare
    {
        void MailJSON(string json);
        void ShareImage(Texture2D tex, string nameOverride = "");
        void MailIssue(string logText, Texture2D screenshot);
    }
}
