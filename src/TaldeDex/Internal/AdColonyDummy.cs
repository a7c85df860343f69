/*
 * Stands in for the video ad bridge without native code. Every call only writes a debug log line,
 * and every show or readiness query returns true. Callers therefore behave as if ads were always
 * available and always shown.
 */
namespace TaldeDex.Internal
{
    internal class AdColonyDummy : IAdColony
    {
        public AdColonyDummy()
        { }

        public void Init()
        {
            Log.d("TaldeDex.AdColonyDummy::Init())");
        }

        public bool ShowVideoAd(string placement)
        {
            Log.d("TaldeDex.AdColonyDummy::ShowVideoAd({0})", placement);
            return true;
        }

        public bool ShowV4VCAd(string placement)
        {
            Log.d("TaldeDex.AdColonyDummy::ShowV4VCAd({0})", placement);
            return true;
        }

        public bool IsVideoAdReady(string placement)
        {
            Log.d("TaldeDex.AdColonyDummy::IsVideoAdReady({0})", placement);
            return true;
        }

        public bool IsV4VCAdReady(string placement)
        {
            Log.d("TaldeDex.AdColonyDummy::IsV4VCAdReady({0})", placement);
            return true;
        }
    }
}
