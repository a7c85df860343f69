/*
 * Implements IAdColony without any ad service: Init does nothing, both show calls return true
 * without showing anything, and both readiness checks return false.
 */
namespace TaldeDex.Internal {
    internal class AdColonyNull : IAdColony {
        public AdColonyNull() { }

        public void Init() { }
        public bool ShowVideoAd(string placement) { return true; }
        public bool ShowV4VCAd(string placement) { return true; }
        public bool IsVideoAdReady(string placement) { return false; }
        public bool IsV4VCAdReady(string placement) { return false; }
	}
}
