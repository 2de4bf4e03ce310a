/*
 * Envelope for one page of a collection: members holds untyped entries, start and count describe
 * this page within total, and prevPageUri and nextPageUri point to neighbouring pages.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OVRAT_Project.ServiceWrapper
{
    public class ServerProfile
    {
        public string type { get; set; }

        public List<object> members { get; set; }

        public int total { get; set; }

        public int start { get; set; }

        public object prevPageUri { get; set; }

        public object nextPageUri { get; set; }

        public int count { get; set; }

        public string category { get; set; }

        public string eTag { get; set; }

        public string created { get; set; }

        public string modified { get; set; }

        public string uri { get; set; }
    }
}
