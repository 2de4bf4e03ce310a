/*
 * Carries one assessment finding: its status, description and recommended action, the category it
 * belongs to, and fields naming where it was found, such as enclosure, server, serial number, bay
 * and product.
 */
namespace OVRAT_Project.Model
{
    public class Issue
    {
        /// <summary>
        /// Mapper derives Status from a severity string, with critical mapping to Critical and
        /// high, medium or low mapping to Warning.
        /// </summary>
        private StatusEnum status;

        public StatusEnum Status { get => status; set => status = value; }
        private string description;

        public string Description { get => description; set => description = value; }

        private string action;

        public string Action { get => action; set => action = value; }
        private string version;

        public string Version { get => version; set => version = value; }

        /// <summary>
        /// Mapper sets Type from the name of the domain the finding came from.
        /// </summary>
        private CategoryTypeEnum type;

        public CategoryTypeEnum Type { get => type; set => type = value; }

        private string enclosureName;

        public string EnclosureName { get => enclosureName; set => enclosureName = value; }

        private string source;

        public string Source { get => source; set => source = value; }

        private SourceTypeEnum sourceType;

        public SourceTypeEnum SourceType { get => sourceType; set => sourceType = value; }

        private string modelName;

        public string ModelName { get => modelName; set => modelName = value; }

        private string serverName;

        public string ServerName { get => serverName; set => serverName = value; }

        private string serialNumber;

        public string SerialNumber { get => serialNumber; set => serialNumber = value; }

        /// <summary>
        /// Bay is an int and stays 0 until assigned.
        /// </summary>
        private int bay;

        public int Bay { get => bay; set => bay = value; }

        private string productName;

        public string ProductName { get => productName; set => productName = value; }
    }
}
