// Stand-in for Unity 3.x's WWW and WWWForm: a real HTTP request (GET, or POST with a form's fields).
// The setting WWW_HOST (host:port, in the environment) sends every request to that host instead,
// path and query kept. Written for this project, no Unity code.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Runs a GET, or a form POST, on one shared HttpClient in the background; the properties fill
    /// in once the task completes and isDone turns true.
    /// </summary>
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public sealed class WWW
    {
        /// <summary>
        /// Unity's WWW has no such limit; here, a request that runs past ten seconds ends with its
        /// message in error.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        public string error { get; private set; }
        public string text { get; private set; } = "";
        public string data { get { return text; } }
        public byte[] bytes { get; private set; } = new byte[0];
        public bool isDone { get { return task.IsCompleted; } }

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            task = Fetch(Target(url), form);
        }

        static Uri Target(string url)
        {
            var uri = new UriBuilder(url.Contains("://") ? url : "http://" + url);
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (!string.IsNullOrEmpty(host))
            {
                string[] parts = host.Split(':');
                uri.Host = parts[0];
                uri.Port = parts.Length > 1 ? int.Parse(parts[1]) : 80;
            }
            return uri.Uri;
        }

        async Task Fetch(Uri target, WWWForm form)
        {
            try
            {
                HttpResponseMessage response = form == null
                    ? await client.GetAsync(target).ConfigureAwait(false)
                    : await client.PostAsync(target, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                text = System.Text.Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString((s ?? "").Replace("+", " ")); }
    }
}
