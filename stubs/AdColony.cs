// Stand-in for the AdColony SDK: it shows no video. A configured zone always has an ad; ShowV4VC
// "plays" it and reports through OnV4VCResult.
using System;

public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;

	internal static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, params string[] zoneIds) { zones = zoneIds; }
	public static bool IsV4VCAvailable(string zoneId) { return Array.IndexOf(zones, zoneId) >= 0; }

	public static void ShowV4VC(bool showPopup, string zoneId)
	{
		bool shown = IsV4VCAvailable(zoneId);
		UnityEngine.Debug.Log(shown ? "AdColony: the video plays to its end" : "AdColony: no ad in " + zoneId);
		if (OnV4VCResult != null) OnV4VCResult(shown, "", 0);
	}
}
