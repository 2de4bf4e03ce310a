/*
 * Represents one server blade with identifying, firmware and management fields plus its list of
 * detailed issues. Assigning the Issues list immediately recomputes AssessmentStatus as the worst
 * status in that list, so the two stay consistent only through that setter.
 */
using System.Collections.Generic;
using System.Linq;

namespace OVRAT_Project.Model
{
    public class Server
    {
        /// <summary>
        /// Null until Issues is assigned; changing the list in place afterwards, for example with
        /// Add, does not re-evaluate AssessmentStatus, so reassign Issues to refresh it.
        /// </summary>
        private List<IssuesDetails> _Issues;

        public Server()
        {
        }


        private int bay;

        public int Bay { get => bay; set => bay = value; }

        private string multiEnclosureBay;

        public string MultiEnclosureBay { get => multiEnclosureBay; set => multiEnclosureBay = value; }

        private string serverName;

        public string ServerName { get => serverName; set => serverName = value; }

        private string enclosureName;

        public string EnclosureName { get => enclosureName; set => enclosureName = value; }

        private string oa1firmware;

        public string OA1firmware { get => oa1firmware; set => oa1firmware = value; }

        private string productName;

        public string ProductName { get => productName; set => productName = value; }

        private string status;

        public string Status { get => status; set => status = value; }

        private string power;

        public string Power { get => power; set => power = value; }

        private string serialNumber;

        public string SerialNumber { get => serialNumber; set => serialNumber = value; }

        private string uid;

        public string UID { get => uid; set => uid = value; }

        private string partner;

        public string Partner { get => partner; set => partner = value; }

        private string issueDescription;

        public string IssueDescription { get => issueDescription; set => issueDescription = value; }

        private string action;

        public string Action { get => action; set => action = value; }

        private string iloVersion;

        public string ILOVersion { get => iloVersion; set => iloVersion = value; }

        private string oaProductName;

        public string OAProductName { get => oaProductName; set => oaProductName = value; }

        private string mgiType;

        public string MGIType { get => mgiType; set => mgiType = value; }

        public List<IssuesDetails> Issues
        {
            get => _Issues;
            set
            {

                // The new list must not be null, because UpdateStatus queries it right away and
                // Where throws ArgumentNullException on a null source.
                _Issues = value; UpdateStatus();
            }
        }

        private StatusEnum assessmentStatus;

        /// <summary>
        /// Also publicly settable, so a direct assignment holds only until Issues is next assigned.
        /// </summary>
        public StatusEnum AssessmentStatus { get => assessmentStatus; set => assessmentStatus = value; }

        /// <summary>
        /// Takes the most severe status present: any Critical issue wins, otherwise any Warning,
        /// otherwise Passed; statuses [Warning, Critical] yield Critical, and an empty list yields
        /// Passed.
        /// </summary>
        private void UpdateStatus()
        {
            if (_Issues.Where(i => i.Status == StatusEnum.Critical).Count() > 0)
            {
                AssessmentStatus = StatusEnum.Critical;
            }
            else if (_Issues.Where(i => i.Status == StatusEnum.Warning).Count() > 0)
            {
                AssessmentStatus = StatusEnum.Warning;
            }
            else
                AssessmentStatus = StatusEnum.Passed;

        }
    }
}
