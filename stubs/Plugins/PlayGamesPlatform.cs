// Stand-in for the sign-in service: signs in at once and logs what is reported.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		bool signedIn;

		public static PlayGamesPlatform Activate() {
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}
		public ILocalUser localUser => this;
		public bool authenticated => signedIn;
		public void Authenticate(Action<bool> callback) {
			signedIn = true;
			callback(true);
		}
		public void SignOut() {
			signedIn = false;
		}
		/// <summary>
		/// Succeeds without sign-in, whereas the real plug-in reports failure.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback) {
			Debug.Log("Score " + score + " reported to " + board);
			callback(true);
		}
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Debug.Log("Achievement " + achievementID + " progress " + progress);
			callback(true);
		}
	}
}
