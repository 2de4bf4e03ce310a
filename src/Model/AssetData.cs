/*
 * Holds one chart slice of a category: a numeric value in Percent, a display Label and a
 * Description; Category.CalculateAssetData builds three of these from its status counts.
 */
namespace OVRAT_Project.Model
{
   public class AssetData
    {
        private double percent;

        public double Percent
        {
            get { return percent; }
            set { percent = value; }
        }
        private string label;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

    }
}
