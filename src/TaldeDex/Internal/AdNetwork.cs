using System.Collections.Generic;
using UnityEngine;

namespace TaldeDex.Internal
{
    /// <summary>
    /// The ad networks, in the order they are asked for an ad, and the game's "regular" and
    /// "rewarded" placements.
    /// </summary>
    public class AdNetwork
    {
        private Analytics analytics;
        private List<IAdNetworkDriver> drivers;
        private Dictionary<string, AdPlacement> placements;
        // A network's own id for a placement, where ProjectConfig has one for the platform;
        // otherwise the placement's name is passed on.
        private Dictionary<string, Dictionary<string, string>> placementIds = new Dictionary<string, Dictionary<string, string>>();

        public AdNetwork(Analytics analyticsImpl)
        {
            analytics = analyticsImpl;
            drivers = new List<IAdNetworkDriver>
            {
                new AdNetworkAdColony(Services.ByPlatform<IAdColony>(() => new AdColonyAndroid(), () => new AdColonyDummy(), () => new AdColonyNull())),
                new AdNetworkChartboost(Services.ByPlatform<IChartboost>(() => new ChartboostAndroid(), () => new ChartboostDummy(), () => new ChartboostNull())),
                new AdNetworkInMobi(Services.ByPlatform<IInMobi>(() => new InMobiAndroid(), () => new InMobiDummy(), () => new InMobiNull())),
                new AdNetworkVungle(Services.ByPlatform<IVungle>(() => new VungleAndroid(), () => new VungleDummy(), () => new VungleNull())),
            };
            placements = new Dictionary<string, AdPlacement>
            {
                {"regular", new AdPlacement("regular", false)},
                {"rewarded", new AdPlacement("rewarded", true)},
            };
            if (Application.platform == RuntimePlatform.Android)
            {
                placementIds["adcolony"] = ProjectConfig.ADCOLONY_ZONES_ANDROID;
                placementIds["inmobi"] = ProjectConfig.INMOBI_PLACEMENTS_ANDROID;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                placementIds["adcolony"] = ProjectConfig.ADCOLONY_ZONES_IOS;
                placementIds["inmobi"] = ProjectConfig.INMOBI_PLACEMENTS_IOS;
            }
        }

        public void Init()
        {
            foreach (IAdNetworkDriver driver in drivers)
            {
                driver.Init();
                driver.InitPlacementRegular(GetPlacementId(driver, "regular"));
                driver.InitPlacementRewarded(GetPlacementId(driver, "rewarded"));
            }
        }

        public string GetPlacementId(IAdNetworkDriver driver, string placement)
        {
            Dictionary<string, string> ids;
            string id;
            if (placementIds.TryGetValue(driver.GetName(), out ids) && ids.TryGetValue(placement, out id))
                return id;
            return placement;
        }

        /// <summary>
        /// An ad for the placement from the first network that has one ready; when none has, an
        /// empty holder that won't show, and the failure goes to analytics.
        /// </summary>
        public IAdHolder GetAdHolder(string placementName)
        {
            AdPlacement placement = placements[placementName];
            foreach (IAdNetworkDriver driver in drivers)
            {
                if (placement.IsReady(driver, this))
                    return new AdHolder(driver, placement, this, analytics);
            }
            Log.d("TaldeDex.AdNetwork: no ad ready for {0}", placementName);
            analytics.AdNetworkTotalFailure(placementName);
            return new AdHolder();
        }
    }
}
