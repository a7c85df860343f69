/*
 * Vungle ad calls by placement: plain and incentivized ads, shown or checked for readiness.
 */
namespace TaldeDex.Internal
{
    public interface IVungle
    {
        void Init();
        bool PlayAd(string placement);
        bool PlayIncentivizedAd(string placement);
        bool IsAdReady(string placement);
        bool IsIncentivizedAdReady(string placement);
    }
}
