// Stand-in for Turret Wars' score server, which can't be had: a plain HTTP server on 127.0.0.1:PORT
// (`dotnet run --project stubs/ScoreServer -- PORT`; point the game at it with WWW_HOST=127.0.0.1:PORT).
// It keeps in memory each score posted to it, as query fields (post_score_15.asp, GameManager.PostScore)
// or form fields (scoreFormDump.php, SendHS.PostHS, whose "hash" must be hashManipulator's MD5 of the
// other fields), and answers the list addresses with the kept scores, best first, one line each, as plain
// text: get_score.asp, getHS.php, getScores.php "rank. name score"; getStatsDisplay.php adds the round's
// stats. Written for this project, no code of the real server.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

public static class ScoreServer
{
    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("Score server on 127.0.0.1:" + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    // Starts listening on 127.0.0.1:port, answering on a background thread until the listener is stopped.
    public static HttpListener Start(int port)
    {
        var scores = new List<NameValueCollection>();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (Exception) { return; }
                lock (scores) Answer(context, scores);
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static void Answer(HttpListenerContext context, List<NameValueCollection> scores)
    {
        HttpListenerRequest request = context.Request;
        NameValueCollection fields = new NameValueCollection(request.QueryString);
        if (request.HasEntityBody)
            fields.Add(HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd()));
        int status = 200;
        string body;
        switch (request.Url.Segments.Last())
        {
            case "post_score_15.asp":
            case "scoreFormDump.php":
                if (fields["hash"] != null && fields["hash"] != Hash(fields)) { status = 400; body = "bad hash"; break; }
                scores.Add(fields);
                int rank = Best(scores).IndexOf(fields) + 1;
                body = fields["name"] + " " + fields["score"] + " - rank " + rank + " of " + scores.Count;
                break;
            case "get_score.asp":
            case "getHS.php":
            case "getScores.php":
                body = string.Concat(Best(scores).Select((s, i) => (i + 1) + ". " + s["name"] + " " + s["score"] + "\n"));
                break;
            case "getStatsDisplay.php":
                body = string.Concat(Best(scores).Select((s, i) => (i + 1) + ". " + s["name"] + " " + s["score"] + " killed " + s["killed"] + "/" + s["fought"]
                    + " shots " + s["shotsfired"] + " direct " + s["directhits"] + " blast " + s["radiusblast"] + " bombers " + s["bombers"] + " dropships " + s["dropships"] + "\n"));
                break;
            default:
                status = 404;
                body = "no such address";
                break;
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        context.Response.StatusCode = status;
        context.Response.ContentType = "text/plain; charset=utf-8";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    static List<NameValueCollection> Best(List<NameValueCollection> scores)
    {
        return scores.OrderByDescending(s => double.TryParse(s["score"], out double v) ? v : 0).ToList();
    }

    // hashManipulator.md5Encode's hash: lower-case hex MD5 of the other fields' key=value, sorted by key, joined by &.
    static string Hash(NameValueCollection fields)
    {
        string pairs = string.Join("&", fields.AllKeys.Where(k => k != "hash").OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + fields[k]));
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(pairs))).ToLower();
    }
}
