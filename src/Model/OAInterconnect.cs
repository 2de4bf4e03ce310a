/*
 * Describes one interconnect module in an enclosure: the bay it occupies, its name and type,
 * serial number, product name and firmware, all kept as text except the bay.
 */
namespace OVRAT_Project.Model
{
    public class OAInterconnect
    {
        /// <summary>
        /// Bay stays 0 until assigned.
        /// </summary>
        private int bay;

        public int Bay { get => bay; set => bay = value; }

        private string interconnectName;

        public string InterconnectName { get => interconnectName; set => interconnectName = value; }

        private string type;

        public string Type { get => type; set => type = value; }

        private string serialNumber;

        public string SerialNumber { get => serialNumber; set => serialNumber = value; }

        private string productName;

        public string ProductName { get => productName; set => productName = value; }

        private string firmware;

        public string Firmware { get => firmware; set => firmware = value; }
    }
}
