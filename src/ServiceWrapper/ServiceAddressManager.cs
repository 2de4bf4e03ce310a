
/*
 * Supplies fixed REST paths for login sessions, server profiles and migratable VC domains, plus
 * the host, through static getters that return the constants unchanged.
 */
namespace OVRAT_Project.ServiceWrapper
{
    public class ServiceAddressManager
    {

        public const string AuthenticateUserUrl = "/rest/login-sessions";
        public const string ServerProfileURL = "/rest/server-profiles";
        public const string Migrtable_VC_DomainsURL = "/rest/migratable-vc-domains";


        public static string GetAUthenticationUrl()
        {
            return AuthenticateUserUrl;
        }
        public static string GetServerProfileURL()
        {
            return ServerProfileURL;
        }
        public static string GetMigrtable_VC_DomainsURL()
        {
            return Migrtable_VC_DomainsURL;
        }
        /// <summary>
        /// Returned without a trailing slash, so each path, which starts with a slash, appends
        /// directly.
        /// </summary>
        public static string GetHost()
        {
            return "https://192.168.1.16";
        }
    }
}
