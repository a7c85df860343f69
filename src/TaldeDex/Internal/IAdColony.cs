/*
 * AdColony calls by placement: Init, then video and V4VC ads shown or checked for readiness.
 */
namespace TaldeDex.Internal
{
    public interface IAdColony
    {
        void Init();
        bool ShowVideoAd(string placement);
        bool ShowV4VCAd(string placement);
        bool IsVideoAdReady(string placement);
        bool IsV4VCAdReady(string placement);
    }
}
