/*
 * Extends a finding with per-device details: firmware versions for two OA units, iLO and VC, plus
 * power, serial, blade and product strings; Server holds lists of these and derives its overall
 * status from them.
 */
namespace OVRAT_Project.Model
{
    public class IssuesDetails : Issue
    {
        private string oa1firmware;

        public string OA1firmware { get => oa1firmware; set => oa1firmware = value; }
        private string oa2firmware;

        public string OA2firmware { get => oa2firmware; set => oa2firmware = value; }
        private string iloFirmwareVersion;

        public string ILOfirmwareversion { get => iloFirmwareVersion; set => iloFirmwareVersion = value; }
        private string vcFirmwareVersion;

        public string VCfirmwareversion { get => vcFirmwareVersion; set => vcFirmwareVersion = value; }

        private string power;

        public string Power { get => power; set => power = value; }

        /// <summary>
        /// Serial and ProdName are stored separately from the inherited SerialNumber and
        /// ProductName, so setting one pair leaves the other unchanged.
        /// </summary>
        private string serial;

        public string Serial { get => serial; set => serial = value; }

        private string blade;

        public string Blade { get => blade; set => blade = value; }

        private string prodName;

        public string ProdName { get => prodName; set => prodName = value; }
    }
}
