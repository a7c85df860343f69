namespace TaldeDex.Internal
{
    /// <summary>
    /// An ad chosen to be shown: WillShow tells whether there is one, Show shows it.
    /// </summary>
    public interface IAdHolder
    {
        bool WillShow();
        void Show();
    }
}
