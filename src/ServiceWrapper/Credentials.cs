/*
 * Holds login details, a username, password and IP address each for an oa side and a vcm side,
 * plus general resource metadata; every property is public and settable.
 */
using Newtonsoft.Json;

namespace OVRAT_Project.ServiceWrapper
{
    public class Credentials
    {
        public string type { get; set; }
        /// <summary>
        /// Typed object, so Newtonsoft.Json accepts a string, null or other value here without a
        /// type error.
        /// </summary>
        public object oaPassword { get; set; }
        public string oaUsername { get; set; }
        public object vcmPassword { get; set; }
        public string vcmUsername { get; set; }
        public string vcmIpAddress { get; set; }
        public string oaIpAddress { get; set; }
        public object description { get; set; }
        public object status { get; set; }
        public object name { get; set; }
        public object state { get; set; }
        public object category { get; set; }
        public object eTag { get; set; }
        public object created { get; set; }
        public object modified { get; set; }
        public object uri { get; set; }
    }
}
