// Stand-in for the Lobi SDK's bridges (ranking, sign-up, recording; the service is not here).
// IsReady is false until SignupWithBaseName; the API calls answer through a message to the named
// object, as the native plugin does; rankings are kept in memory; recording settings are kept and
// logged. LobiRecBridge.IsSupported is the stand-in device's setting LOBI_REC_SUPPORTED=1.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Beltelio.Lobi.SDK
{
	public static class LobiCoreBridge
	{
		public enum PopOverArrowDirection { Left }

		internal static bool ready;

		public static void SetupPopOverController (int x, int y, PopOverArrowDirection direction) {
			Engine.Log ("[Lobi] pop-over at " + x + "," + y + " " + direction);
		}

		public static bool IsReady () {
			return ready;
		}

		public static void PresentProfile () {
			Engine.Log ("[Lobi] shows the profile");
		}
	}

	public static class LobiCoreAPIBridge
	{
		public static void SignupWithBaseName (string gameObjectName, string callbackMethodName, string baseName) {
			LobiCoreBridge.ready = true;
			Engine.SendMessage (gameObjectName, callbackMethodName, APIStatusCode.Success + ": signed up " + baseName);
		}
	}

	public static class LobiRankingAPIBridge
	{
		public enum RankingRange { All }
		public enum RankingCursorOrigin { Self }

		private static Dictionary<string, List<long>> rankings;

		static Dictionary<string, List<long>> Rankings { get { return rankings ?? (rankings = new Dictionary<string, List<long>> ()); } }

		public static void SendRanking (string gameObjectName, string callbackMethodName, string rankingId, long score) {
			if (!Rankings.ContainsKey (rankingId)) Rankings[rankingId] = new List<long> ();
			Rankings[rankingId].Add (score);
			Engine.SendMessage (gameObjectName, callbackMethodName, APIStatusCode.Success + ": " + rankingId + " " + score);
		}

		/// <summary>Answers with the best scores of the ranking, at most limit of them.</summary>
		public static void GetRanking (string gameObjectName, string callbackMethodName, string rankingId, RankingRange range, RankingCursorOrigin origin, int cursor, int limit) {
			List<long> scores;
			if (!Rankings.TryGetValue (rankingId, out scores)) {
				Engine.SendMessage (gameObjectName, callbackMethodName, APIStatusCode.ResponseError + ": no ranking " + rankingId);
				return;
			}
			// This stub ignores range, origin and cursor, so every answer starts from the highest
			// score sent so far, whereas the SDK uses these arguments to choose which part of the
			// ranking to return.
			Engine.SendMessage (gameObjectName, callbackMethodName, APIStatusCode.Success + ": " + rankingId + " " + string.Join (",", scores.OrderByDescending (s => s).Take (limit)));
		}

		public static void GetRankingList (string gameObjectName, string callbackMethodName, RankingRange range) {
			Engine.SendMessage (gameObjectName, callbackMethodName, APIStatusCode.Success + ": " + string.Join (",", Rankings.Keys));
		}
	}

	public static class LobiRankingBridge
	{
		public static void PresentRanking () {
			Engine.Log ("[Lobi] shows the rankings");
		}
	}

	public static class LobiRecBridge
	{
		public enum LiveWipeStatus { None, InCamera }

		private static Dictionary<string, object> settings;

		/// <summary>What the game has set on the recorder, by setting name.</summary>
		internal static Dictionary<string, object> Settings { get { return settings ?? (settings = new Dictionary<string, object> ()); } }

		static void Set (string setting, object value) {
			Settings[setting] = value;
			Engine.Log ("[LobiRec] " + setting + " " + value);
		}

		public static bool IsSupported () {
			return Environment.GetEnvironmentVariable ("LOBI_REC_SUPPORTED") == "1";
		}

		public static void SetLiveWipeStatus (LiveWipeStatus status) { Set ("LiveWipeStatus", status); }
		public static void SetWipePositionX (float x) { Set ("WipePositionX", x); }
		public static void SetWipePositionY (float y) { Set ("WipePositionY", y); }
		public static void SetWipeSquareSize (float size) { Set ("WipeSquareSize", size); }
		public static void SetMicEnable (bool enable) { Set ("MicEnable", enable); }
		public static void SetMicVolume (float volume) { Set ("MicVolume", volume); }
		public static void SetGameSoundVolume (float volume) { Set ("GameSoundVolume", volume); }
		public static void SetCapturePerFrame (int frames) { Set ("CapturePerFrame", frames); }
		public static void StartCapturing () { Set ("Capturing", true); }
		public static void StopCapturing () { Set ("Capturing", false); }

		public static void PresentLobiPost (string title, string description, long score, string category) {
			Engine.Log ("[LobiRec] shows the post page: " + title + ", " + description + ", " + score + ", " + category);
		}

		public static void PresentLobiPlay () {
			Engine.Log ("[LobiRec] shows Lobi play");
		}
	}
}
