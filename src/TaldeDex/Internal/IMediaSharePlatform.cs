namespace TaldeDex.Internal
{
    /// <summary>
    /// The platform's side of media share: it is handed file paths, not textures.
    /// </summary>
    public interface IMediaSharePlatform
    {
        void MailJSON(string json);
        void ShareImage(string fileName);
        void MailIssue(string logText, string screenshot);
    }
}
