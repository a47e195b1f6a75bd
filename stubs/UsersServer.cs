// Stand-in for the users server that AppUsers posts to: a small working replacement on 127.0.0.1. It handles
// method=user.register, keeps each registered user and answers {"status":"ok"}; a form without an e-mail, or
// another method, gets {"status":"error"}.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Web;

public class UsersServer
{
    readonly HttpListener listener = new HttpListener();
    /// <summary>The registered users' form fields: email, type, platform, info, appname, appid.</summary>
    public readonly List<Dictionary<string, string>> users = new List<Dictionary<string, string>>();
    public readonly string url;

    /// <summary>Starts on a free port.</summary>
    public UsersServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/appusers/";
        probe.Stop();
        listener.Prefixes.Add(url);
        listener.Start();
        Serve();
    }

    async void Serve()
    {
        while (true)
        {
            var context = await listener.GetContextAsync();
            var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            string status = "error";
            if (context.Request.QueryString["method"] == "user.register" && !string.IsNullOrEmpty(form["email"]))
            {
                lock (users) users.Add(form.AllKeys.ToDictionary(k => k, k => form[k]));
                status = "ok";
            }
            byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { status }));
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(body);
            context.Response.Close();
        }
    }
}
