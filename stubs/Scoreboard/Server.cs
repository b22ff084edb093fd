// Stand-in for the online leaderboard service: an HTTP server on 127.0.0.1 that stores the scores
// posted to api/createScore and answers api/getBestScores with the best ones, as XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Scoreboard
{
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

        public Server(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public void Stop()
        {
            listener.Close();
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                int status = 200;
                XElement answer;
                try
                {
                    answer = Answer(context.Request.Url.AbsolutePath, Form(body));
                }
                catch (ArgumentException e)
                {
                    status = 400;
                    answer = new XElement("error", e.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(new XDocument(new XDeclaration("1.0", "UTF-8", null), answer).Declaration + "\n" + answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static Dictionary<string, string> Form(string body)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=', 2);
                fields[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : string.Empty;
            }
            return fields;
        }

        private XElement Answer(string path, Dictionary<string, string> form)
        {
            lock (scores)
            {
                if (path == "/api/createScore")
                {
                    if (!form.TryGetValue("username", out string user) || user.Length == 0 || !form.TryGetValue("score", out string s) || !int.TryParse(s, out int score))
                    {
                        throw new ArgumentException("username and a whole-number score are needed");
                    }
                    scores.Add(new KeyValuePair<string, int>(user, score));
                    return new XElement("success", "The score has been saved");
                }
                if (path == "/api/getBestScores")
                {
                    int limit = form.TryGetValue("limit", out string l) && int.TryParse(l, out int n) ? n : 10;
                    IEnumerable<KeyValuePair<string, int>> best = form.GetValueOrDefault("order") == "asc" ? scores.OrderBy(p => p.Value) : scores.OrderByDescending(p => p.Value);
                    return new XElement("scores", best.Take(limit).Select(p =>
                        new XElement("player", new XAttribute("username", p.Key), new XElement("score", new XAttribute("score", p.Value)))));
                }
                throw new ArgumentException("unknown call " + path);
            }
        }
    }
}
