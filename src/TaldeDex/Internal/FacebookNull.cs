/*
 * Implements IFacebook and IFacebookInternal with fixed results and no network work: the user is
 * never logged in, permissions are empty, and score, analytics and metrics calls are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TaldeDex.Internal {
	internal class FacebookNull : IFacebook, IFacebookInternal {
		public FacebookNull() {}

		public void Login() {}
		public bool IsLoggedIn() {return false;}
		public void Logout() {}
		/// <summary>
		/// Returns a fixed placeholder string rather than a real id, even though IsLoggedIn reports
		/// false.
		/// </summary>
		public string GetUserId() {return "FACEBOOK_USER_ID";}
		public string GetUserData() {return string.Empty;}

		public bool HavePublishPermissions() {return false;}
		public void AskPublishPermissions() {}

		public void SubmitScore(int score) {}
		public void GetLeaderboardScores(int maxResults) {}
		public IEnumerable<string> GetPermissions() {return new List<string>();}

		/// <summary>
		/// No picture is ever available, so the result is null for every id.
		/// </summary>
		public Texture2D GetProfilePicture(string id) {return null;}
		public void SetDefaultProfilePicture(Texture2D tex) {}

		/// <summary>
		/// One object serves both interfaces, so the public view is this same instance.
		/// </summary>
		public IFacebook GetPublicInterface() {return this;}
		public void ActivateApp() {}

		public void LevelAchieved(int level, int score) {}
		public void LogPurchase(string sku, float price, string currency) {}
		public void SpentCredits(string gemType, float amount, string itemType, string itemId) {}

		/// <summary>
		/// Returns true for every path, index and value without reading or storing anything.
		/// </summary>
		public bool UpdateParamFromRemote(string[] path, int idx, object value) {return true;}
		public void SetGameMetrics(GameMetrics gameMetrics) { }
	}
}
