// Stand-in for the Facebook SDK (sign-in service, not available here): a local user; what is posted is kept in memory
// and answered from there, and each call is logged.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod { GET, POST }

	public class FBResult
	{
		public string Text = "";
		public string Error;
		public Texture2D Texture;
	}

	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }
		public static string UserId { get; private set; }
		public static string AccessToken { get; private set; }
		// Host hooks: what was sent, readable afterwards.
		public static List<Dictionary<string, string>> Feeds = new List<Dictionary<string, string>>();
		public static List<Dictionary<string, string>> Requests = new List<Dictionary<string, string>>();
		public static List<KeyValuePair<string, object>> Posts = new List<KeyValuePair<string, object>>();
		static Dictionary<string, string> photoSources = new Dictionary<string, string>();
		static int lastId = 1000;

		/// <summary>
		/// Host hook: logs the user out and forgets what was sent.
		/// </summary>
		public static void Reset()
		{
			IsLoggedIn = false;
			UserId = null;
			AccessToken = null;
			Feeds.Clear();
			Requests.Clear();
			Posts.Clear();
			photoSources.Clear();
		}

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			onInitComplete();
		}

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = true;
			UserId = "100001";
			AccessToken = "local-token-100001";
			Debug.Log("FB.Login user " + UserId);
			callback(new FBResult { Text = "{\"user_id\":\"" + UserId + "\"}" });
		}

		public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
			string picture, string mediaSource, string actionName, string actionLink, string reference,
			Dictionary<string, string[]> properties, FacebookDelegate callback)
		{
			Feeds.Add(new Dictionary<string, string> {
				{ "toId", toId }, { "link", link }, { "linkName", linkName }, { "linkCaption", linkCaption },
				{ "linkDescription", linkDescription }, { "picture", picture }, { "mediaSource", mediaSource },
				{ "actionName", actionName }, { "actionLink", actionLink }, { "reference", reference } });
			Debug.Log("FB.Feed " + link + " \"" + linkName + "\"");
			callback(new FBResult { Text = "{\"id\":\"" + UserId + "_" + NewId() + "\"}" });
		}

		public static void AppRequest(string message, string[] to, string filters, string[] excludeIds,
			int? maxRecipients, string data, string title, FacebookDelegate callback)
		{
			Requests.Add(new Dictionary<string, string> { { "message", message }, { "title", title }, { "data", data } });
			Debug.Log("FB.AppRequest \"" + title + "\": " + message);
			callback(new FBResult { Text = "{\"request\":\"" + NewId() + "\"}" });
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
		{
			Answer(query, method, callback, formData);
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
		{
			Answer(query, method, callback, formData);
		}

		/// <summary>
		/// A post answers a new id (a photo posted to me/photos gets a source); a get of a photo's id answers
		/// its id and source, a get of a picture a blank texture.
		/// </summary>
		static void Answer(string query, HttpMethod method, FacebookDelegate callback, object form)
		{
			FBResult result = new FBResult();
			if (method == HttpMethod.POST) {
				Posts.Add(new KeyValuePair<string, object>(query, form));
				string id = NewId();
				if (query == "me/photos") {
					photoSources[id] = "https://photos.local/" + id + ".png";
				}
				result.Text = "{\"id\":\"" + id + "\"}";
			} else if (photoSources.ContainsKey(query)) {
				result.Text = "{\"id\":\"" + query + "\",\"source\":\"" + photoSources[query].Replace("/", "\\/")
					+ "\",\"from\":\"" + UserId + "\"}";
			} else if (query.Contains("/picture")) {
				result.Texture = new Texture2D(50, 50, TextureFormat.RGB24, false);
			} else {
				result.Error = "unknown object " + query;
			}
			Debug.Log("FB.API " + method + " " + query + " -> " + (result.Error != null ? "error " + result.Error
				: result.Texture != null ? "a picture" : result.Text));
			callback(result);
		}

		static string NewId()
		{
			lastId++;
			return lastId.ToString();
		}
	}
}
