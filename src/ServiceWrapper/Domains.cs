/*
 * Data shapes for a domain resource: Domains gathers enclosure, group and licence details, four
 * severity counts, a list of items, nested Credentials and resource metadata, while
 * AssociatedResource names and links a related resource and is used by MigratableVCDomain.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OVRAT_Project.ServiceWrapper
{
    public class Domains
    {
        public string type { get; set; }
        
        public string migrationState { get; set; }
        
        public string iloLicenseType { get; set; }
        
        public string enclosureGroupName { get; set; }
        
        public string logicalInterconnectGroupName { get; set; }
        
        public string enclosureIp { get; set; }

        public List<Item> items { get; set; }
        
        /// <summary>
        /// The timestamp is kept as a string; nothing here parses it.
        /// </summary>
        public string vcmLastConfigurationChangeTimeStamp { get; set; }

        /// <summary>
        /// The four counts are int, so a count missing from the JSON leaves its value at 0.
        /// </summary>
        public int highCount { get; set; }
        
        public int mediumCount { get; set; }

        public int lowCount { get; set; }

        public string enclosureSerialNumber { get; set; }
        
        public int criticalCount { get; set; }

        public ItemCount itemCount { get; set; }
        
        public object enclosureGroupUri { get; set; }

        /// <summary>
        /// Nests the Credentials type, so a credentials object in the same payload fills its oa and
        /// vcm fields.
        /// </summary>
        public Credentials credentials { get; set; }
        
        public object logicalInterconnectGroupUri { get; set; }

        public string enclosureName { get; set; }

        public object description { get; set; }
        
        public object status { get; set; }

        public object name { get; set; }
        
        public object state { get; set; }

        public string category { get; set; }
        
        public object eTag { get; set; }
        
        public string created { get; set; }
        
        public string modified { get; set; }
        
        public string uri { get; set; }
    }
    public class AssociatedResource
    {
        public string resourceCategory { get; set; }

        public string resourceName { get; set; }

        public string resourceUri { get; set; }

        public string associationType { get; set; }
    }
}
