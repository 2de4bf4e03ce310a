/*
 * Backs a gauges screen that summarizes one enclosure, chosen from a list, as four category tiles
 * and opens report windows from them. Each enclosure-list constructor copies the list, selects its
 * first enclosure and builds the tiles through CalculateSelectedData; the SelectedEnclosure setter
 * rebuilds them whenever the selection changes. Commands open summary, assessment and detail
 * windows or export every enclosure to PDF or Excel. The report-producing commands run their work
 * through Task.Run while IsBusy and BusyMessage are set, and clear IsBusy on success or failure.
 * Assigning a non-null SelectedItem opens a report for that category at once and clears the
 * selection after it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using OVRAT_Project.Helpers;
using OVRAT_Project.Model;
using System.Windows.Input;
using OVRAT_Project.View;

namespace OVRAT_Project.ViewModel
{
    /// <summary>
    /// IsBusy, BusyMessage and OnPropertyChanged come from Base; the owner window is held in one of
    /// two fields, depending on which constructor ran.
    /// </summary>
    public class GaugesVM : Base
    {
        /// <summary>
        /// Backing list copied from the constructor argument; it is exposed read-only through
        /// EnclosureList and passed whole to the reports and exports.
        /// </summary>
        ObservableCollection<Enclosure> _EnclosureList;
        Enclosure _SelectedEnclosure;
        /// <summary>
        /// Category the user picked; OnShowDetailsView and OnSelectCategory set it back to null
        /// after their report work.
        /// </summary>
        Category _SelectedItem;
        /// <summary>
        /// CalculateSelectedData writes a fresh collection here directly, without raising
        /// CategoryList.
        /// </summary>
        ObservableCollection<Category> _CategoryList;

        private Gauges gaugesWindow;

        public Gauges GaugesWindow
        {
            get { return gaugesWindow; }
            set { gaugesWindow = value; }
        }

        private GaugesService gaugesServiceWindow;

        public GaugesService GaugesServiceWindow
        {
            get { return gaugesServiceWindow; }
            set { gaugesServiceWindow = value; }
        }

        /// <summary>
        /// True only when built with a GaugesService window; OnShowDetailsView reads it to choose
        /// which window owns the detail view.
        /// </summary>
        public bool serviceWindow = false;

        /// <summary>
        /// Stores only the window; unlike the other two constructors, it creates no commands and
        /// selects no enclosure.
        /// </summary>
        public GaugesVM(Gauges gauges)
        {
            GaugesWindow = gauges;
        }


        /// <summary>
        /// encs must be non-null and hold at least one item, because element 0 becomes the selected
        /// enclosure and its Issues are read at once.
        /// </summary>
        public GaugesVM(List<Enclosure> encs, Gauges gaugesWindow)
        {
            GaugesWindow = gaugesWindow;
            serviceWindow = false;
            SummaryReportForAll = new DelegateCommand(OnSummaryReportForAll, CanSummaryReportForAll);
            SelectCommand = new DelegateCommand<object>(OnSelect, CanSelect);
            AsessmentCommand = new DelegateCommand<object>(OnAsessment, CanAsessment);
            SelectCategoryCommand = new DelegateCommand(OnSelectCategory, CanSelectCategory);

            ShowDetailsViewCommand = new DelegateCommand<object>(OnShowDetailsView, CanShowDetailsView);
            ExportToPDFCommand = new DelegateCommand<object>(OnExportToPDF, CanExportToPDF);
            ExportToExcelCommand = new DelegateCommand<object>(OnExportToXLS, CanExportToXLS);
            
            _EnclosureList = new ObservableCollection<Enclosure>(encs);
            // The field is set directly, which skips the setter's notifications, so
            // CalculateSelectedData below builds the categories once.
            _SelectedEnclosure = _EnclosureList[0];
            

            CalculateSelectedData();
        }

        /// <summary>
        /// Same setup as the Gauges constructor, except the owner is a GaugesService window and
        /// serviceWindow becomes true.
        /// </summary>
        public GaugesVM(List<Enclosure> encs, GaugesService gaugesWindow)
        {
            GaugesServiceWindow = gaugesWindow;
            serviceWindow = true;
            SummaryReportForAll = new DelegateCommand(OnSummaryReportForAll, CanSummaryReportForAll);
            SelectCommand = new DelegateCommand<object>(OnSelect, CanSelect);
            AsessmentCommand = new DelegateCommand<object>(OnAsessment, CanAsessment);
            SelectCategoryCommand = new DelegateCommand(OnSelectCategory, CanSelectCategory);

            ShowDetailsViewCommand = new DelegateCommand<object>(OnShowDetailsView, CanShowDetailsView);
            ExportToPDFCommand = new DelegateCommand<object>(OnExportToPDF, CanExportToPDF);
            ExportToExcelCommand = new DelegateCommand<object>(OnExportToXLS, CanExportToXLS);

            _EnclosureList = new ObservableCollection<Enclosure>(encs);
            _SelectedEnclosure = _EnclosureList[0];


            CalculateSelectedData();
        }


        public ICommand ShowDetailsViewCommand { get; private set; }

        /// <summary>
        /// Builds a detail report over all enclosures on a pool thread, then shows it non-modally,
        /// owned by the window this view model was built with.
        /// </summary>
        private async void OnShowDetailsView(object arg)
        {
            try
            {
                var detail = new Detail();
                // No category is selected when the button is pressed, so the name is read null-safely;
                // the report below uses no category.
                var detailVM = new DetailVM(this.EnclosureList, SelectedItem?.Name);
                this.IsBusy = true;
                this.BusyMessage = "Generation report";
                // The await rethrows any failure from GenerateReport inside the try, so the catch
                // below still clears IsBusy.
                await Task.Run(() =>
                {
                    detailVM.GenerateReport(EnclosureList.ToList());
                });
                IsBusy = false;
                detail.DataContext = detailVM;
                if (serviceWindow)
                    detail.Owner = GaugesServiceWindow;
                else
                    detail.Owner = GaugesWindow;
                detail.Show();
                // Show returns at once, so this runs while the detail window stays open; the
                // setter skips the report for null and only raises the change.
                SelectedItem = null;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                ExceptionHelper.HandleException(ex);
            }
        }

        private bool CanShowDetailsView(object arg)
        {
            return true;
        }

        public ICommand ExportToPDFCommand { get; private set; }

        /// <summary>
        /// Runs ExportToPDF on a pool thread. A cancelled dialog and a written file both end with
        /// IsBusy false, and an exception from the export is rethrown by the await into the catch.
        /// </summary>
        private async void OnExportToPDF(object arg)
        {
            var action = new Action(ExportToPDF);
            try
            {
                this.IsBusy = true;
                this.BusyMessage = "Generation PDF report";
                await Task.Run(action);
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                ExceptionHelper.HandleException(ex);
            }

        }

        private bool CanExportToPDF(object arg)
        {
            return true;
        }

        public ICommand ExportToExcelCommand { get; private set; }

        /// <summary>
        /// Same flow as OnExportToPDF, but it runs ExportToExcel.
        /// </summary>
        private async void OnExportToXLS(object arg)
        {
            var action = new Action(ExportToExcel);
            try
            {
                this.IsBusy = true;
                this.BusyMessage = "Generate Excel report";
                await Task.Run(action);
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                ExceptionHelper.HandleException(ex);
            }
        }

        private bool CanExportToXLS(object arg)
        {
            return true;
        }

        /// <summary>
        /// Asks for a target file and writes every enclosure into it with PDFManager; it is reached
        /// only through Task.Run in OnExportToPDF, so the dialog has to go through the dispatcher.
        /// </summary>
        private void ExportToPDF()
        {
            var sfd = new Microsoft.Win32.SaveFileDialog();
            // Produces the filter "Pdf files|*.pdf".
            sfd.Filter = String.Format("{0} files|*.{1}", "Pdf", "pdf");

            // The dialog is shown on the UI thread; the report is then written on this pool thread.
            if (System.Windows.Application.Current.Dispatcher.Invoke(() => sfd.ShowDialog()) == true)
            {
                // ShowDialog returns a nullable bool, so the comparison with true skips the export
                // both on cancel and with no result. OpenFile opens the chosen path for writing,
                // and the using block closes it once Generate returns or throws.
                using (var stream = sfd.OpenFile())
                {
                    var PM = new Managers.PDFManager();
                    PM.Generate(EnclosureList.ToList(), stream);
                }
            }
        }

        /// <summary>
        /// Same steps as ExportToPDF with ExcelManager and an xls filter; Generate gets a new list
        /// from ToList rather than the observable collection itself.
        /// </summary>
        private void ExportToExcel()
        {
            var sfd = new Microsoft.Win32.SaveFileDialog();
            sfd.Filter = String.Format("{0} files|*.{1}", "Xls", "xls");
            // The dialog is shown on the UI thread; the report is then written on this pool thread.
            if (System.Windows.Application.Current.Dispatcher.Invoke(() => sfd.ShowDialog()) == true)
            {
                using (var stream = sfd.OpenFile())
                {
                    var EM = new Managers.ExcelManager();
                    EM.Generate(EnclosureList.ToList(), stream);
                }
            }

        }

        public ICommand SelectCommand { get; private set; }

        /// <summary>
        /// arg must be a non-null Enclosure: the cast fails for other types, and the category
        /// rebuild reads the enclosure's Issues.
        /// </summary>
        private void OnSelect(object arg)
        {
            SelectedEnclosure = (Enclosure)arg;
            CalculateSelectedData();
            OnPropertyChanged("SelectedEnclosure");
        }

        private bool CanSelect(object arg)
        {
            return true;
        }

        public ICommand AsessmentCommand { get; private set; }

        /// <summary>
        /// Opens a modal EnclosureDetails window for the enclosure passed as arg, owned by
        /// GaugesWindow; the cast is inside the try, so a wrong argument also goes to
        /// ExceptionHelper.
        /// </summary>
        private void OnAsessment(object arg)
        {
            try
            {
                var detailsWindow = new EnclosureDetails();
                var detailsVM = new EnclosureDetailsMV((Enclosure)arg);
                detailsWindow.DataContext = detailsVM;
                detailsWindow.Owner = GaugesWindow;
                detailsWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleException(ex);
            }
        }

        private bool CanAsessment(object arg)
        {
            return true;
        }

        public ICommand SummaryReportForAll { get; private set; }

        /// <summary>
        /// Shows a modal summary over a list copy of all enclosures; the summary view model is also
        /// given its own window.
        /// </summary>
        private void OnSummaryReportForAll()
        {
            try
            {
                var summaryWindow = new EnclosuresSummary();
                var summaryVM = new EnclosuresSummaryVM(EnclosureList.ToList(), summaryWindow);
                summaryWindow.DataContext = summaryVM;
                summaryWindow.Owner = GaugesWindow;
                summaryWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleException(ex);
            }
        }

        private bool CanSummaryReportForAll()
        {
            return true;
        }

        public ICommand SelectCategoryCommand { get; private set; }

        /// <summary>
        /// Started by the SelectedItem setter for a non-null value. It takes the category name
        /// before the first await, and the report covers only the selected enclosure, not the whole
        /// list.
        /// </summary>
        private async void OnSelectCategory()
        {
            try
            {
                var detail = new Detail();
                var detailVM = new DetailVM(this.EnclosureList, SelectedItem.Name);
                this.IsBusy = true;
                this.BusyMessage = "Generation report";
                await Task.Run(() =>
                {
                    // _SelectedEnclosure is read on the pool thread when the task runs, not when
                    // the command starts.
                    detailVM.GenerateReport(_SelectedEnclosure);
                });
                IsBusy = false;
                detail.DataContext = detailVM;
                detail.Owner = GaugesWindow;
                detail.ShowDialog();
                // Runs after the modal window closes; the setter sees null, so no further report
                // starts.
                SelectedItem = null;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                ExceptionHelper.HandleException(ex);
            }
        }

        private bool CanSelectCategory()
        {
            return true;
        }

        public ObservableCollection<Enclosure> EnclosureList
        {
            get
            {
                return _EnclosureList;
            }
        }

        /// <summary>
        /// Needs a selected enclosure with a non-null EnclosureName; a name of " A1 " gives
        /// "Enclosure A1 Details".
        /// </summary>
        public string SelectedEnclosureText {
            get {
                return "Enclosure " + SelectedEnclosure.EnclosureName.Trim() + " Details";
            }
        }
        public Enclosure SelectedEnclosure
        {
            get
            {
                return _SelectedEnclosure;
            }
            set
            {
                // CalculateSelectedData replaces the _CategoryList field without notifying, so
                // this setter raises CategoryList itself, plus SelectedEnclosureText, which is
                // built from the name.
                _SelectedEnclosure = value;
                CalculateSelectedData();
                OnPropertyChanged("SelectedEnclosure");
                OnPropertyChanged("CategoryList");
                OnPropertyChanged("SelectedEnclosureText");
            }
        }

        public Category SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                // A non-null value starts the category report before SelectedItem is raised.
                // OnSelectCategory runs synchronously up to its first await, so the detail view
                // model and busy state are already set when this setter continues.
                _SelectedItem = value;
                if (value != null)
                    OnSelectCategory();
                OnPropertyChanged("SelectedItem");
            }
        }

        public ObservableCollection<Category> CategoryList
        {
            get
            {
                return _CategoryList;
            }
            set
            {
                _CategoryList = value;
                OnPropertyChanged("CategoryList");
            }
        }

        /// <summary>
        /// Builds four tiles in a fixed order: Global Settings, Networks, Profiles, Servers And IO
        /// Modules; the Networks and Profiles names come from the enum member names. Each tile
        /// counts the enclosure's issues of its type by status, using a separate pass over Issues
        /// for each count. Issues must be non-null.
        /// </summary>
        private void CalculateSelectedData()
        {

            _CategoryList = new ObservableCollection<Category>();
            Category category = new Category();
            category.Name = "Global Settings";
            category.Critical = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Critical && p.Type == CategoryTypeEnum.GlobalSettings select p).Count();
            category.Warning = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Warning && p.Type == CategoryTypeEnum.GlobalSettings select p).Count();
            category.Passed = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Passed && p.Type == CategoryTypeEnum.GlobalSettings select p).Count();

            // Itemscount counts every issue of the type whatever its status, so issues outside the
            // three counted statuses lower the percentage.
            category.Itemscount = (from p in _SelectedEnclosure.Issues where p.Type == CategoryTypeEnum.GlobalSettings select p).Count();
            // Called only after the three status counts and Itemscount are set on this tile.
            category.CalculateAssetData();
            // Passed and warning issues both count as ready: 6 passed and 2 warning out of 10 give
            // "80% Ready to Migrate", and a type with no issues shows 100%.
            category.Description = (category.Itemscount == 0 ? 100 : Math.Round((category.Passed + category.Warning) * 100 / category.Itemscount)).ToString() + "% Ready to Migrate";
            // With 2 warnings and 1 critical this gives "2 Warning ", a \n\r break, then "1
            // Critical ".
            category.CategoryServiceDescription = category.Warning.ToString() + " Warning \n\r" + category.Critical.ToString() + " Critical ";
            // Each tile keeps a reference to the enclosure it was counted from.
            category.enclosure = _SelectedEnclosure;
            _CategoryList.Add(category);

            category = new Category();
            category.Name = CategoryTypeEnum.Networks.ToString();
            category.Critical = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Critical && p.Type == CategoryTypeEnum.Networks select p).Count();
            category.Warning = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Warning && p.Type == CategoryTypeEnum.Networks select p).Count();
            category.Passed = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Passed && p.Type == CategoryTypeEnum.Networks select p).Count();

            category.Itemscount = (from p in _SelectedEnclosure.Issues where p.Type == CategoryTypeEnum.Networks select p).Count();
            category.CalculateAssetData();
            // Same readiness formula as the Global Settings tile, applied to the Networks issues.
            category.Description = (category.Itemscount == 0 ? 100 : Math.Round((category.Passed + category.Warning) * 100 / category.Itemscount)).ToString() + "% Ready to Migrate";

            category.CategoryServiceDescription = category.Warning.ToString() + " Warning \n\r" + category.Critical.ToString() + " Critical ";
            category.enclosure = _SelectedEnclosure;
            _CategoryList.Add(category);

            category = new Category();
            category.Name = CategoryTypeEnum.Profiles.ToString();
            category.Critical = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Critical && p.Type == CategoryTypeEnum.Profiles select p).Count();
            category.Warning = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Warning && p.Type == CategoryTypeEnum.Profiles select p).Count();
            category.Passed = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Passed && p.Type == CategoryTypeEnum.Profiles select p).Count();

            category.Itemscount = (from p in _SelectedEnclosure.Issues where p.Type == CategoryTypeEnum.Profiles select p).Count();
            category.CalculateAssetData();

            // Same readiness formula as the Global Settings tile, applied to the Profiles issues.
            category.Description = (category.Itemscount == 0 ? 100 : Math.Round((category.Passed + category.Warning) * 100 / category.Itemscount)).ToString() + "% Ready to Migrate";

            category.CategoryServiceDescription = category.Warning.ToString() + " Warning \n\r" + category.Critical.ToString() + " Critical ";
            category.enclosure = _SelectedEnclosure;
            _CategoryList.Add(category);


            category = new Category();
            category.Name = "Servers And IO Modules";
            // Same steps as the earlier tiles, filtered on the ServersAndIOModules issue type; the
            // display name differs from the enum member name.
            category.Critical = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Critical && p.Type == CategoryTypeEnum.ServersAndIOModules select p).Count();
            category.Warning = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Warning && p.Type == CategoryTypeEnum.ServersAndIOModules select p).Count();
            category.Passed = (from p in _SelectedEnclosure.Issues where p.Status == StatusEnum.Passed && p.Type == CategoryTypeEnum.ServersAndIOModules select p).Count();
            category.Itemscount = (from p in _SelectedEnclosure.Issues where p.Type == CategoryTypeEnum.ServersAndIOModules select p).Count();
            category.CalculateAssetData();
            category.Description = (category.Itemscount == 0 ? 100 : Math.Round((category.Passed + category.Warning) * 100 / category.Itemscount)).ToString() + "% Ready to Migrate";

            category.CategoryServiceDescription = category.Warning.ToString() + " Warning \n\r" + category.Critical.ToString() + " Critical ";
            category.enclosure = _SelectedEnclosure;
            _CategoryList.Add(category);
        }
    }
}
