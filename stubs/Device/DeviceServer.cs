// Stand-in for the device's HTTP API, since no device is here: it answers the calls that the plug-in
// makes, checking the users given to it and handing out a new random token per login.
// Usage: Device <address>:<port> <name>:<password>:<scope> ...
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZENRATEC.Device
{
    public class DeviceServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string[]> users;
        private readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        /// <param name="users">name:password:scope</param>
        public DeviceServer(string addressAndPort, IEnumerable<string> users)
        {
            listener.Prefixes.Add($"http://{addressAndPort}/");
            this.users = users.Select(u => u.Split(':')).ToDictionary(u => u[0]);
        }

        public static void Main(string[] args)
        {
            new DeviceServer(args[0], args.Skip(1)).Start();
            Console.WriteLine($"Device listening on {args[0]}");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try { Answer(listener.GetContext()); }
                    catch (Exception) when (!listener.IsListening) { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => listener.Close();

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest req = context.Request;
            string route = req.HttpMethod + " " + req.Url.AbsolutePath;
            string auth = req.Headers["Authorization"] ?? "";
            int status = 200;
            object body;

            if (route == "GET /")
                body = "ZENRATEC device";
            else if (route == "GET /apps/DJ2/")
                body = "<html><body><h1>ZENRATEC DJ2 settings</h1></body></html>";
            else if (route == "POST /api/token")
            {
                JObject login = JObject.Parse(new StreamReader(req.InputStream).ReadToEnd());
                string name = (string)login["username"];

                if (name != null && users.TryGetValue(name, out string[] user) && user[1] == (string)login["password"])
                {
                    string token = Guid.NewGuid().ToString("N");
                    tokens[token] = name;
                    body = new { data = new { token } };
                }
                else
                    (status, body) = (401, new { error = "Wrong user name or password" });
            }
            else if (route == "GET /api/user")
            {
                if (auth.StartsWith("Bearer ") && tokens.TryGetValue(auth.Substring(7), out string name))
                    body = new { data = new { username = name, scope = int.Parse(users[name][2]) } };
                else
                    (status, body) = (401, new { error = "Unknown token" });
            }
            else
                (status, body) = (404, "Not found");

            byte[] bytes = Encoding.UTF8.GetBytes(body as string ?? JsonConvert.SerializeObject(body));
            context.Response.StatusCode = status;
            context.Response.ContentType = body is string ? "text/html" : "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
