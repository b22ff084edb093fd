// Stand-in for the Unity engine: WWW and WWWForm, a real HTTP POST of the form. The setting
// WWW_HOST (default http://127.0.0.1:8787) takes the place of the scheme and host of every URL,
// so requests reach a server on this machine.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    public class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task request;

        public string text { get; private set; }
        public string error { get; private set; }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public WWW(string url, WWWForm form)
        {
            Uri target = new Uri(url);
            Uri local = new Uri(Environment.GetEnvironmentVariable("WWW_HOST") ?? "http://127.0.0.1:8787");
            request = Send(new Uri(local, target.PathAndQuery), form);
        }

        private async Task Send(Uri url, WWWForm form)
        {
            try
            {
                HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                text = string.Empty;
            }
        }

        internal void Wait()
        {
            request.Wait();
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}
