/*
 * Device memory info as text, and a switch for the system exit dialog.
 */
namespace TaldeDex.Internal
{
    public interface IHardware
    {
        string GetMemoryInfo();
        void EnableExitSystemDialog(bool enable);
    }
}
