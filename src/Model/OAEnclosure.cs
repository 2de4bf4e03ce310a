/*
 * Describes an enclosure by its OA version and serial number, together with the servers and
 * interconnect modules it contains.
 */
using System.Collections.Generic;

namespace OVRAT_Project.Model
{
    public class OAEnclosure
    {
        private string oaVersion;

        public string OAVersion { get => oaVersion; set => oaVersion = value; }

        /// <summary>
        /// Starts both lists empty so callers can add to them at once; the setters can still
        /// replace them.
        /// </summary>
        public OAEnclosure()
        {
            Servers = new List<Server>();
            Interconnects = new List<OAInterconnect>();
        }

        public List<Server> Servers { get => servers; set => servers = value; }

        private List<Server> servers;

        public List<OAInterconnect> Interconnects { get => interconnects; set => interconnects = value; }

        private List<OAInterconnect> interconnects;

        private string serialNumber;

        public string SerialNumber { get => serialNumber; set => serialNumber = value; }
    }
}
