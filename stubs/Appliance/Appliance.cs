// Stand-in for the management appliance: answers, on a loopback HttpListener prefix, the REST calls that
// ServiceWrapper makes for the online assessment (login, migratable VC domain check, task, report).
// The report is read from a JSON file in the Domains shape. On a real network the appliance itself answers.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Appliance
{
    /// <summary>
    /// Start adds the prefix and starts a background thread that hands each incoming request to a
    /// thread-pool item, so requests can be answered at the same time; this is why sessions, tasks
    /// and reports sit in concurrent dictionaries and ids come from an interlocked counter. A login
    /// with the configured user name and password returns a new session id, and every other route
    /// needs that id in the auth header or it gets 401. The domain check stores its task, and on
    /// success a report, under their URIs. The GET routes look these up by exact path after
    /// trailing slashes are trimmed. Dispose closes the listener, so GetContext throws and the loop
    /// ends.
    /// </summary>
    public class ApplianceSettings
    {
        public string UserName;
        public string Password;
        public string OAUserName;
        public string OAPassword;
        public string VCMUserName;
        public string VCMPassword;
        public string ReportPath;
    }

    public class ApplianceServer : IDisposable
    {
        private readonly ApplianceSettings settings;
        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<string, bool> sessions = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, JObject> tasks = new ConcurrentDictionary<string, JObject>();
        private readonly ConcurrentDictionary<string, JObject> reports = new ConcurrentDictionary<string, JObject>();
        private int lastId;

        public ApplianceServer(ApplianceSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>Starts answering on the prefix, for example http://127.0.0.1:8081/.</summary>
        public void Start(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            JObject reply = null;
            var status = 200;
            try
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();

                if (request.HttpMethod == "POST" && path == "/rest/login-sessions")
                    reply = Login(JObject.Parse(body), out status);
                else if (request.Headers["auth"] == null || !sessions.ContainsKey(request.Headers["auth"]))
                    status = 401;
                else if (request.HttpMethod == "POST" && path == "/rest/migratable-vc-domains")
                    reply = CheckDomain((JObject)JObject.Parse(body)["credentials"]);
                else if (request.HttpMethod == "GET" && path.StartsWith("/rest/tasks/"))
                    reply = Find(tasks, path, out status);
                else if (request.HttpMethod == "GET" && path.StartsWith("/rest/migratable-vc-domains/"))
                    reply = Find(reports, path, out status);
                else
                    status = 404;
            }
            catch (Exception)
            {
                status = 400;
            }

            context.Response.StatusCode = status;
            if (reply != null)
            {
                var bytes = Encoding.UTF8.GetBytes(reply.ToString());
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }

        private JObject Login(JObject credentials, out int status)
        {
            if ((string)credentials["userName"] != settings.UserName || (string)credentials["password"] != settings.Password)
            {
                status = 401;
                return null;
            }
            status = 200;
            var sessionID = Guid.NewGuid().ToString("N");
            sessions[sessionID] = true;
            return new JObject { ["sessionID"] = sessionID };
        }

        /// <summary>
        /// Answers with a finished task: with one error when the OA or VCM credentials do not match,
        /// otherwise pointing at the report, whose enclosureIp is the posted OA address.
        /// </summary>
        private JObject CheckDomain(JObject credentials)
        {
            var id = Interlocked.Increment(ref lastId).ToString();
            var task = new JObject
            {
                ["type"] = "TaskResourceV2",
                ["category"] = "tasks",
                ["name"] = "Assess migratable VC domain",
                ["taskState"] = "Completed",
                ["computedPercentComplete"] = 100,
                ["percentComplete"] = 100,
                ["uri"] = "/rest/tasks/" + id,
                ["taskErrors"] = new JArray()
            };

            string error = null;
            if ((string)credentials["oaUsername"] != settings.OAUserName || (string)credentials["oaPassword"] != settings.OAPassword)
                error = "The OA user name or password is not valid.";
            else if ((string)credentials["vcmUsername"] != settings.VCMUserName || (string)credentials["vcmPassword"] != settings.VCMPassword)
                error = "The VCM user name or password is not valid.";

            if (error != null)
            {
                task["taskState"] = "Error";
                ((JArray)task["taskErrors"]).Add(new JObject { ["message"] = error, ["errorCode"] = "INVALID_CREDENTIALS" });
            }
            else
            {
                var report = JObject.Parse(File.ReadAllText(settings.ReportPath));
                report["enclosureIp"] = credentials["oaIpAddress"];
                report["uri"] = "/rest/migratable-vc-domains/" + id;
                reports["/rest/migratable-vc-domains/" + id] = report;
                task["associatedResource"] = new JObject
                {
                    ["resourceCategory"] = "migratable-vc-domains",
                    ["resourceUri"] = "/rest/migratable-vc-domains/" + id
                };
            }
            tasks["/rest/tasks/" + id] = task;
            return task;
        }

        private static JObject Find(ConcurrentDictionary<string, JObject> store, string path, out int status)
        {
            JObject found;
            status = store.TryGetValue(path, out found) ? 200 : 404;
            return found;
        }
    }

    public static class Program
    {
        /// <summary>
        /// Appliance.exe prefix user password oaUser oaPassword vcmUser vcmPassword reportFile
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 8)
            {
                Console.Error.WriteLine("usage: Appliance.exe http://127.0.0.1:PORT/ user password oaUser oaPassword vcmUser vcmPassword report.json");
                return 2;
            }
            var settings = new ApplianceSettings
            {
                UserName = args[1], Password = args[2],
                OAUserName = args[3], OAPassword = args[4],
                VCMUserName = args[5], VCMPassword = args[6],
                ReportPath = args[7]
            };
            using (var server = new ApplianceServer(settings))
            {
                server.Start(args[0]);
                Console.WriteLine("Appliance stand-in listening on " + args[0] + "; stop it with Ctrl+C.");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
