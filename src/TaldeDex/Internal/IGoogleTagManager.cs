/*
 * Google Tag Manager access: Init with a container id, then read string values and push variables.
 */
namespace TaldeDex.Internal
{
    public interface IGoogleTagManager
    {
        void Init(string containerId);
        string GetString(string key);
        void PushVariable(string key, string value);
        void PushVariable(string key, int value);
        void PushVariable(string key, float value);
    }
}
