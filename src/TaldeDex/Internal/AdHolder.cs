/*
 * Holds one ad decision: the parameterless constructor yields a holder that never shows anything,
 * while the full constructor stores the driver, placement, network and analytics that Show uses to
 * log, report and display.
 */
using TaldeDex;


namespace TaldeDex.Internal {
	public class AdHolder : IAdHolder {
		bool willShowAd;
		IAdNetworkDriver driver;
		AdPlacement placement;
		AdNetwork adNetwork;
		Analytics analytics;

		public AdHolder(){
			willShowAd = false;
		}

		public AdHolder(IAdNetworkDriver driver, AdPlacement placement, AdNetwork adNetwork, Analytics analytics){
			willShowAd = true;
			this.driver = driver;
			this.placement = placement;
			this.adNetwork = adNetwork;
			this.analytics = analytics;
		}

		public bool WillShow(){
			return willShowAd;
		}

		public void Show(){
			if(willShowAd){
				Log.d("===============================> SHOWING AD!!!! <===========================");
				// Reports the display attempt before the placement tries to show the ad.
				analytics.AdNetworkTryDisplay(driver.GetName());
				if(placement.ShowAd(driver, adNetwork)){
					
				}
			}
		}

	}

}
