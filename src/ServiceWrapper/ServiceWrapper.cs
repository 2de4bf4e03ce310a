/*
 * Wraps a REST service over HTTP. Login posts credentials and stores the server address in the
 * static ServerIP, and every other call builds its URL from it, so Login must succeed first on any
 * instance. Each call makes a fresh HttpClient through GetClient, all sharing this instance's
 * cookie container and the static cookie. Replies are deserialized from JSON into the small data
 * classes at the end. Any exception or non-success status gives null to the caller instead of an
 * error.
 */
using Newtonsoft.Json;
using OVRAT_Project.Helpers;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading.Tasks;
using System.Management.Automation;
using System.Net.Security;
using System.Windows.Threading;

namespace OVRAT_Project.ServiceWrapper
{
    public class ServiceWrapper
    {
        public static string ServerIP;
        Uri baseAddress = new Uri(ServiceAddressManager.GetHost());
        /// <summary>
        /// One container per wrapper instance, so cookies set by the server during one call are
        /// sent again on later calls from the same instance.
        /// </summary>
        CookieContainer cookieContainer = new CookieContainer();

        /// <summary>
        /// Shared by all instances. GetClient copies it into the container whenever its value is
        /// not blank.
        /// </summary>
        public static Cookie cookie=new Cookie();


        /// <summary>
        /// The caller owns the returned client and disposes it; each method here does so with a
        /// using block.
        /// </summary>
        public HttpClient GetClient(Uri IP)
        {
            var httpClientHandler = new HttpClientHandler() { CookieContainer = cookieContainer };
            httpClientHandler.ClientCertificateOptions = ClientCertificateOption.Automatic;
            HttpClient client = new HttpClient(httpClientHandler) { BaseAddress = IP };
            // The empty default cookie has no value and is skipped, which avoids adding a nameless
            // cookie to the container.
            if (cookie != null && !string.IsNullOrWhiteSpace(cookie.Value))
                cookieContainer.Add(IP, cookie);

            return client;
        }

        public async Task<Session> Login(string IP, string Username, string password)
        {
            // JsonConvert.ToString quotes and escapes each value, so a username such as a"b
            // becomes "a\"b" and the JSON body stays valid.
            var body = "{\"userName\": " + JsonConvert.ToString(Username) + ",\"password\":" + JsonConvert.ToString(password) + "}";
            // Set before the request, so ServerIP changes even if the login fails.
            ServerIP = IP;
            // The Uri is built outside the try block, so a null or malformed address throws to the
            // caller rather than returning null.
            using (var client = GetClient(new Uri(ServerIP)))
            {
                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // The string URI is absolute, ServerIP plus the path, so the client's
                    // BaseAddress plays no part in resolving it.
                    var response = await client.PostAsync(ServerIP + ServiceAddressManager.GetAUthenticationUrl(), new StringContent(body, Encoding.UTF8, "application/json"));

                    if (response.IsSuccessStatusCode)
                    {
                        // ReadAsAsync comes from System.Net.Http.Formatting and fills
                        // Session.sessionID from the matching JSON property.
                        return await response.Content.ReadAsAsync<Session>();
                    }
                }
                catch (Exception e)
                {
                    // The exception goes to the helper, then control falls through to the null
                    // return.
                    ExceptionHelper.GetErrorMessage(e);
                }
            }
            return null;
        }

        public async Task<MigratableVCDomain> CheckMigratable_VC_Domains(string sessionID, string oaIpAddress, string oaUsername, string oaPassword, string vcmUsername, string vcmPassword)
        {
            // Every credential is escaped the same way as in Login. The fixed license type,
            // category and type fields are sent unchanged on every call.
            var body = "{\"iloLicenseType\": \"OneView\"," +
                "\"credentials\": {" +
                                    "\"oaIpAddress\": " + JsonConvert.ToString(oaIpAddress) + "," +
                                    "\"oaUsername\": " + JsonConvert.ToString(oaUsername) + "," +
                                    "\"oaPassword\": " + JsonConvert.ToString(oaPassword) + "," +
                                    "\"vcmUsername\": " + JsonConvert.ToString(vcmUsername) + "," +
                                    "\"vcmPassword\": " + JsonConvert.ToString(vcmPassword) + "," +
                                    "\"type\": \"EnclosureCredentials\"" +
                                 "}," +
                "\"category\": \"migratable-vc-domains\"," +
                "\"type\": \"migratable-vc-domains\"}";

            // Depends on ServerIP set by an earlier Login; a null value throws here, outside the
            // try.
            using (var client = GetClient(new Uri(ServerIP)))
            {
                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // TryAddWithoutValidation lets the raw session ID go into the custom auth
                    // header without format checks.
                    client.DefaultRequestHeaders.TryAddWithoutValidation("auth", sessionID);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Api-Version", "120");
                    var response = await client.PostAsync(ServerIP + ServiceAddressManager.GetMigrtable_VC_DomainsURL(), new StringContent(body, Encoding.UTF8, "application/json"));

                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsAsync<MigratableVCDomain>();

                    }
                }
                catch (Exception e)
                {
                    ExceptionHelper.GetErrorMessage(e);
                }
            }
            return null;
        }

        public async Task<ServerProfile> GetServerProfile(string sessionID)
        {
            using (var client = GetClient(new Uri(ServerIP)))
            {
                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // Unlike the other calls, this prefixes the session ID with key= and sends no
                    // X-Api-Version header.
                    client.DefaultRequestHeaders.TryAddWithoutValidation("auth", "key=" + sessionID);
                    var response = await client.GetAsync(ServerIP + ServiceAddressManager.GetServerProfileURL());

                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsAsync<ServerProfile>();

                    }
                }
                catch (Exception e)
                {
                    ExceptionHelper.GetErrorMessage(e);
                }
            }
            return null;
        }

        public async Task<Tasks> GetTasks(string sessionID, string URL)
        {
            using (var client = GetClient(new Uri(ServerIP)))
            {
                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.TryAddWithoutValidation("auth", sessionID);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Api-Version", "120");
                    // URL is appended to ServerIP as given, so it must be a path relative to the
                    // server.
                    var response = await client.GetAsync(ServerIP + URL);

                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsAsync<Tasks>();

                    }
                }
                catch (Exception e)
                {
                    ExceptionHelper.GetErrorMessage(e);
                }
            }

            return null;
        }

        public async Task<Domains> GetMigratableVCDomains(string sessionID, string URL)
        {
            using (var client = GetClient(new Uri(ServerIP)))
            {
                try
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.TryAddWithoutValidation("auth", sessionID);
                    client.DefaultRequestHeaders.TryAddWithoutValidation("X-Api-Version", "120");
                    // Same request shape as GetTasks, but the body is read as Domains.
                    var response = await client.GetAsync(ServerIP + URL);

                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsAsync<Domains>();
                    }
                }
                catch (Exception e)
                {
                    ExceptionHelper.GetErrorMessage(e);
                }
            }

            return null;
        }

    }

    /// <summary>
    /// Filled from the login reply; the lowercase property name is what the JSON reader matches.
    /// </summary>
    public class Session
    {
        private string _sessionID;
        
        public string sessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }
    }

    /// <summary>
    /// Holds a timestamp kept as text, a status message and a numeric id; the serializer matches
    /// the lowercase property names.
    /// </summary>
    public class ProgressUpdate
    {
        private string _timeStamp;
        private string _statusUpdate;
        private int _id;
               
        public string timestamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public string statusUpdate
        {
            get { return _statusUpdate; }
            set { _statusUpdate = value; }
        }         

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
