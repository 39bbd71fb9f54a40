// Stand-in for the Facebook SDK (namespace Facebook.Unity) and the base of its example menus
// (Facebook.Unity.Example): it sends nothing. App events and API requests are printed; app-link calls
// answer that the app was not opened from a link. The stand-in plays a phone.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
	public interface IResult
	{
		string RawResult { get; }
	}

	public interface IAppLinkResult : IResult
	{
		string Url { get; }
	}

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST }

	class NoAppLink : IAppLinkResult
	{
		public string RawResult { get { return "{\"url\":\"\"}"; } }
		public string Url { get { return ""; } }
	}

	public static class FB
	{
		public static string AppId { get { return "YOUR_FACEBOOK_APP_ID"; } }

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			Debug.Log("FB app event " + logEvent + (valueToSum == null ? "" : " " + valueToSum) + (parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))));
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IResult> callback, IDictionary<string, string> formData)
		{
			Debug.Log("FB " + method + " " + query + " " + string.Join(", ", formData.Select(p => p.Key + "=" + p.Value)));
		}

		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback) { callback(new NoAppLink()); }

		public static class Mobile
		{
			public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback) { callback(new NoAppLink()); }
		}
	}
}

namespace Facebook.Unity.Example
{
	public static class Constants
	{
		public static bool IsMobile { get { return true; } }
	}

	public static class LogView
	{
		public static void AddLog(string log) { Debug.Log("Log: " + log); }
	}

	// Draws its menu in OnGUI through GetGui; the status line is printed when it changes.
	public abstract class MenuBase : MonoBehaviour
	{
		// The label of the OnGUI button that the host clicks during this frame.
		public static string clicked;
		string status;

		protected string Status
		{
			get { return status; }
			set { status = value; Debug.Log("Status: " + value); }
		}

		protected abstract void GetGui();

		protected bool Button(string label) { return label == clicked; }

		protected void HandleResult(IResult result)
		{
			Status = "Result: " + result.RawResult;
			LogView.AddLog(result.RawResult);
		}

		void OnGUI() { GetGui(); }
	}
}
