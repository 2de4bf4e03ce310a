/*
 * Defines the shapes that assessment JSON is deserialized into: Item for a domain, Issueitem for
 * an asset or an issue, and ItemCount for resource counts.
 */
using System.Collections.Generic;


namespace OVRAT_Project.ServiceWrapper
{
    public class Item
    {
        /// <summary>
        /// issues and items stay as List&lt;object&gt; so each element is kept as raw JSON, which
        /// Mapper later converts into Issueitem.
        /// </summary>
        private List<object> _issues;

        public List<object> issues { get => _issues; set => _issues = value; }

        private List<object> _items;

        public List<object> items { get => _items; set => _items = value; }

        private string _description;

        public string description { get => _description; set => _description = value; }

        private string _severity;

        public string severity { get => _severity; set => _severity = value; }

        private string _name;

        public string name { get => _name; set => _name = value; }
    }

    /// <summary>
    /// One shape covers two levels: an asset uses issues, while an issue uses description, severity
    /// and recommendation; keys missing from the JSON leave those members null.
    /// </summary>
    public class Issueitem
    {
        private string _description;

        public string description { get => _description; set => _description = value; }

        private string _severity;

        public string severity { get => _severity; set => _severity = value; }

        private string _recommendation;

        public string recommendation { get => _recommendation; set => _recommendation = value; }

        private List<object> _issues;

        public List<object> issues { get => _issues; set => _issues = value; }
    }

    public class ItemCount
    {
        private int _interconnectCount;

        public int interconnectCount { get => _interconnectCount; set => _interconnectCount = value; }

        private int _serverCount;

        public int serverCount { get => _serverCount; set => _serverCount = value; }

        private int _profileCount;

        public int profileCount { get => _profileCount; set => _profileCount = value; }

        private int _fcFabricCount;

        public int fcFabricCount { get => _fcFabricCount; set => _fcFabricCount = value; }

        private int _ethernetNetworkCount;

        public int ethernetNetworkCount { get => _ethernetNetworkCount; set => _ethernetNetworkCount = value; }
    }
}
