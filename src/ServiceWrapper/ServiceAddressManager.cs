
namespace OVRAT_Project.ServiceWrapper
{
    /// <summary>
    /// Holds relative REST paths that are joined to the host from GetHost to form full request
    /// addresses.
    /// </summary>
    public class ServiceAddressManager
    {

        public const string AuthenticateUserUrl = "/rest/login-sessions";
        public const string ServerProfileURL = "/rest/server-profiles";
        public const string Migrtable_VC_DomainsURL = "/rest/migratable-vc-domains";


        public static string GetAUthenticationUrl()
        {
            string url = string.Empty;

            url = string.Format("{0}", AuthenticateUserUrl);

            return url;
        }
        public static string GetServerProfileURL()
        {
            string url = string.Format("{0}", ServerProfileURL);
            return url;
        }
        public static string GetMigrtable_VC_DomainsURL()
        {
            string url = string.Format("{0}", Migrtable_VC_DomainsURL);
            return url;
        }
        /// <summary>
        /// Returns a fixed https host; every request built from these paths goes to that one
        /// appliance unless this value is changed.
        /// </summary>
        public static string GetHost()
        {
            string url = string.Empty;
            return   url = string.Format("https://192.168.1.16");
        }
    }
}
