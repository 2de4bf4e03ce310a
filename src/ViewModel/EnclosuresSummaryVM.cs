/*
 * Summarizes a list of enclosures for a summary window. The constructor tallies servers and
 * interconnects by status into red, yellow and green counters, then turns those counts into two
 * three-entry chart lists with padded labels. The counters are filled once and exposed read-only,
 * so CalculateNumbers must run before CalculateAssetData, which reads the finished counts. A
 * command opens a modal gauges window over the summary window and passes it the same enclosure
 * list. Any exception from opening it goes to ExceptionHelper. TotalCount is computed on each read
 * from the enclosures' MEDNames counts.
 */
using OVRAT_Project.Helpers;
using OVRAT_Project.Model;
using OVRAT_Project.View;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Windows.Input;


namespace OVRAT_Project.ViewModel
{
    public class EnclosuresSummaryVM : Base
    {
        /// <summary>
        /// Kept as given and shared with GaugesVM. TotalCount dereferences every entry, while
        /// checkEnclosureStatus skips null ones.
        /// </summary>
        private List<OVRAT_Project.Model.Enclosure> _encList;
        private OVRAT_Project.View.EnclosuresSummary _EnclosuresSummaryWindow;

        public OVRAT_Project.View.EnclosuresSummary EnclosuresSummaryWindow
        {
            get { return _EnclosuresSummaryWindow; }
            set { _EnclosuresSummaryWindow = value; }
        }

        /// <summary>
        /// Server tallies by status. Only CalculateNumbers increments them and nothing resets them,
        /// so it runs once, from the constructor.
        /// </summary>
        private int _Green = 0;
        private int _Red = 0;
        private int _Yellow = 0;

        /// <summary>
        /// The same tallies, kept for interconnects.
        /// </summary>
        private int _IGreen = 0;
        private int _IRed = 0;
        private int _IYellow = 0;

        public EnclosuresSummaryVM(List<OVRAT_Project.Model.Enclosure> encList,OVRAT_Project.View.EnclosuresSummary _EnclosuresSummaryWindow )
        {
            this.EnclosuresSummaryWindow = _EnclosuresSummaryWindow;
            AsessmentCommand =
                new DelegateCommand<Object>(OnAsessment, CanAsessment);
            _encList = encList;
            // Must follow CalculateNumbers, because the labels and values it builds come from the
            // counters that call fills.
            CalculateNumbers();
            CalculateAssetData();
        }

        public ICommand AsessmentCommand { get; private set; }
        void OnAsessment(object arg)
        {
            try
            {
                Gauges gaugeWindow = new Gauges();
                GaugesVM gaugeVM = new GaugesVM(_encList, gaugeWindow);
                gaugeWindow.DataContext = gaugeVM;
                // Setting Owner keeps the modal gauges window above the summary window. ShowDialog
                // blocks until the gauges window closes.
                gaugeWindow.Owner = this.EnclosuresSummaryWindow;
                gaugeWindow.ShowDialog();
            
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleException(ex);
            }
        }

        bool CanAsessment(object arg)
        { return true; }




        public int TotalCount
        {
            get
            {
                int encTotal = 0;
                for (int i = 0; i < _encList.Count; i++)
                {
                    // Counts MED names, not servers. For example, two enclosures with 3 and 5
                    // names give 8, and an empty list gives 0.
                    encTotal = encTotal + _encList[i].MEDNames.Count;
                }
                return encTotal;
            }
        }

        public int Green
        {
            get { return _Green; }
        }

        public int Red
        {
            get { return _Red; }
        }

        public int Yellow
        {
            get { return _Yellow; }
        }

        public int IGreen
        {
            get { return _IGreen; }
        }

        public int IRed
        {
            get { return _IRed; }
        }

        public int IYellow
        {
            get { return _IYellow; }
        }

        private void CalculateNumbers()
        {
            for (int i = 0; i < _encList.Count; i++)
            {
                checkEnclosureStatus(_encList[i]);
            }
        }

        private void checkEnclosureStatus(Enclosure enclosure)
        {
            if (enclosure != null)
            {
                // An enclosure with no server list or no interconnect list adds nothing for that
                // part.
                if (enclosure.Servers != null)
                {
                    for (int i = 0; i < enclosure.Servers.Count; i++)
                    {
                        // Status is compared as text with the enum member names. A status matching
                        // none of Critical, Warning or Passed is counted nowhere, so Red + Yellow
                        // + Green can be less than the number of servers.
                        if (enclosure.Servers[i].Status == StatusEnum.Critical.ToString())
                            _Red++;
                        else if (enclosure.Servers[i].Status == StatusEnum.Warning.ToString())
                            _Yellow++;
                        else if (enclosure.Servers[i].Status == StatusEnum.Passed.ToString())
                            _Green++;
                    }
                }
                if (enclosure.InterconnectList != null)
                {
                    for (int i = 0; i < enclosure.InterconnectList.Count; i++)
                    {
                        if (enclosure.InterconnectList[i].Status == StatusEnum.Critical.ToString())
                            _IRed++;
                        else if (enclosure.InterconnectList[i].Status == StatusEnum.Warning.ToString())
                            _IYellow++;
                        else if (enclosure.InterconnectList[i].Status == StatusEnum.Passed.ToString())
                            _IGreen++;
                    }
                }

            }
        }

        /// <summary>
        /// Each list holds three entries in the order red, yellow, green, and Percent carries the
        /// raw count.
        /// </summary>
        public List<AssetData> AssetData { get; set; }
        public List<AssetData> AssetDataInterconnect { get; set; }
        internal void CalculateAssetData()
        {
            AssetData = new List<AssetData>();
            string redCount = Red.ToString();
            string yellowCount = Yellow.ToString();
            string greenCount = Green.ToString();
            // A zero count gives an empty label. Otherwise red and yellow are padded on the right
            // with spaces to four characters, so 7 becomes "7   " and 42 becomes "42  ". A count
            // of 1000 or more keeps the unpadded text set above.
            if (Red == 0) redCount = "";
            else if (Red <10 ) redCount = Red.ToString() + "   "; //padding with empty spaces
            else if (Red < 100) redCount = Red.ToString() + "  ";
            else if (Red < 1000) redCount = Red.ToString() + " ";

            if (Yellow == 0) yellowCount = "";
            else if (Yellow < 10) yellowCount = Yellow.ToString() + "   ";
            else if (Yellow < 100) yellowCount = Yellow.ToString() + "  ";
            else if (Yellow < 1000) yellowCount = Yellow.ToString() + " ";

            // Green is padded on the left and only to three characters, so 7 becomes "  7" and 42
            // becomes " 42". A count of 1000 or more keeps its plain text.
            if (Green == 0) greenCount = "";//padding with empty spaces
            else if (Green < 10) greenCount = "  " + Green.ToString();
            else if (Green < 100) greenCount = " " + Green.ToString();
            else if (Green < 1000) greenCount = Green.ToString();

            // For example, Red = 4 gives Label "4   " and Percent 4.
            AssetData red = new AssetData { Label = redCount, Percent = Red };
            AssetData.Add(red);
            AssetData yellow = new AssetData { Label = yellowCount, Percent = Yellow };
            AssetData.Add(yellow);
            AssetData green = new AssetData { Label = greenCount, Percent = Green };
            AssetData.Add(green);



            // Applies the same padding rules and red, yellow, green order to the interconnect
            // counters.
            AssetDataInterconnect = new List<AssetData>();
            string IredCount = IRed.ToString();
            string IyellowCount = IYellow.ToString();
            string IgreenCount = IGreen.ToString();
            if (IRed == 0) IredCount = "";
            else if (IRed < 10) IredCount = IRed.ToString() + "   ";
            else if (IRed < 100) IredCount = IRed.ToString() + "  ";
            else if (IRed < 1000) IredCount = IRed.ToString() + " ";

            if (IYellow == 0) IyellowCount = "";
            else if (IYellow < 10) IyellowCount = IYellow.ToString() + "   ";
            else if (IYellow < 100) IyellowCount = IYellow.ToString() + "  ";
            else if (IYellow < 1000) IyellowCount = IYellow.ToString() + " ";

            if (IGreen == 0) IgreenCount = "";
            else if (IGreen < 10) IgreenCount = "  " + IGreen.ToString();
            else if (IGreen < 100) IgreenCount = " " + IGreen.ToString();
            else if (IGreen < 1000) IgreenCount = IGreen.ToString();

            AssetData Ired = new AssetData { Label = IredCount, Percent = IRed };
            AssetDataInterconnect.Add(Ired);
            AssetData Iyellow = new AssetData { Label = IyellowCount, Percent = IYellow};
            AssetDataInterconnect.Add(Iyellow);
            AssetData Igreen = new AssetData { Label = IgreenCount, Percent = IGreen };
            AssetDataInterconnect.Add(Igreen);
          }


        }
}
