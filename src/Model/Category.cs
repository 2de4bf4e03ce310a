/*
 * Groups a category's counts of critical, warning and passed results with its name, descriptions,
 * item count and owning enclosure, and turns the three counts into a list of labelled slices.
 * CalculateAssetData reads the current Critical, Warning and Passed values, so it must run after
 * they are set and again whenever they change.
 */
using System.Collections.Generic;

namespace OVRAT_Project.Model
{
    public class Category
    {
        private double _Critical;
        private double _Warning;
        private double _passed;

        private string name;

        public string Name { get { return name; } set { name = value; } }

        private string description;

        public string Description { get { return description; } set { description = value; } }


        public double Critical
        {
            get { return _Critical; }
            set { _Critical = value; }

        }
        public double Warning
        {
            get { return _Warning; }
            set { _Warning = value; }

        }
        public double Passed
        {

            get { return _passed; }
            set { _passed = value; }
        }
        private List<AssetData> assetData;

        public List<AssetData> AssetData
        {
            get => assetData;
            set => assetData = value;
        }

        private Enclosure _enclosure;

        public Enclosure enclosure
        {
            get => _enclosure;
            set => _enclosure = value;
        }


        /// <summary>
        /// Replaces AssetData with a new list on each call, so earlier slices are discarded rather
        /// than appended to.
        /// </summary>
        internal void CalculateAssetData()
        {
            this.AssetData = new List<AssetData>();
            string cCriticalLabel = Critical.ToString();
            string cWarningLabel = Warning.ToString();
            string cPassedLabel = Passed.ToString();
            // Critical and Warning labels get trailing spaces by size: 0 gives an empty label, 7
            // gives "7" plus three spaces, 42 gives "42" plus two, 500 gives "500" plus one, and
            // 1000 or more keeps the bare number.
            if (Critical == 0)
                cCriticalLabel = "";
            else if (Critical < 10)
                cCriticalLabel = Critical.ToString() + "   ";
            else if (Critical < 100)
                cCriticalLabel = Critical.ToString() + "  ";
            else if (Critical < 1000)
                cCriticalLabel = Critical.ToString() + " ";

            if (Warning == 0)
                cWarningLabel = "";
            else if (Warning < 10)
                cWarningLabel = Warning.ToString() + "   ";
            else if (Warning < 100)
                cWarningLabel = Warning.ToString() + "  ";
            else if (Warning < 1000)
                cWarningLabel = Warning.ToString() + " ";


            // Passed pads on the left instead: 7 becomes two spaces then "7", while 42 and 500
            // each get one leading space.
            if (Passed == 0)
                cPassedLabel = ""; else if (Passed < 10)
                cPassedLabel = "  " + Passed.ToString();
            else if (Passed < 100)
                cPassedLabel = " " + Passed.ToString();
            else if (Passed < 1000)
                cPassedLabel = " " + Passed.ToString();
            // Slices are always added in the order critical, warning, passed, so list positions 0,
            // 1 and 2 match those statuses; Percent holds the raw count, not a share of the total.
            AssetData slice = new AssetData() { Label = cCriticalLabel, Percent = Critical };

            AssetData.Add(slice);

            slice = new AssetData() { Label = cWarningLabel, Percent = Warning };
            AssetData.Add(slice);
            slice = new AssetData() { Label = cPassedLabel, Percent = Passed };
            AssetData.Add(slice);

        }

        private double itemscount;

        public double Itemscount
        {
            get => itemscount;
            set
            {


                itemscount = value;
            }
        }

        private string categoryServiceDescription;

        public string CategoryServiceDescription
        {
            get => categoryServiceDescription;
            set
            {


                categoryServiceDescription = value;
            }
        }

    }
}
