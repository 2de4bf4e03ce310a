/*
 * Holds the list of issue details shown in a detail view and refills it from a single enclosure or
 * from every enclosure, keeping only entries whose Status is not Passed. GenerateReport(Enclosure)
 * must run before ShowCurrentEnclosures or the enclosure properties are used, because it sets the
 * selected enclosure they all read. The two export commands open a save dialog and write a PDF or
 * Excel report of the whole EnclosureList on a pool thread. IsBusy and BusyMessage, inherited from
 * the base class, are set around each export.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using OVRAT_Project.Helpers;
using OVRAT_Project.Model;
using OVRAT_Project.Managers;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using System.Windows;
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Controls;
using System.IO;

namespace OVRAT_Project.ViewModel
{
    public class DetailVM : Helpers.Base
    {
        /// <summary>
        /// Backing field that both GenerateReport overloads and the show commands overwrite
        /// directly, so only the show commands raise a change notification for it.
        /// </summary>
        private ObservableCollection<IssuesDetails> _DetailsViewItems;
        public ObservableCollection<IssuesDetails> DetailsViewItems
        {
            get { return _DetailsViewItems; }
            set
            {
                _DetailsViewItems = value;
                OnPropertyChanged("DetailsViewItems");
            }
        }

        /// <summary>
        /// Null until GenerateReport(Enclosure) runs; the show-current command and the three
        /// enclosure properties below dereference it.
        /// </summary>
        private Enclosure _SelectedEnclosure;

        public DetailVM(ObservableCollection<Enclosure> EnclosureList,string Category)
        {
            this.EnclosureList = EnclosureList;
            ExportToPDFCommand = new DelegateCommand<object>(OnExportToPDF, CanExportToPDF);
            ExportToExcelCommand = new DelegateCommand<object>(OnExportToXLS, CanExportToXLS);
            ShowAllEnclosures = new DelegateCommand<object>(OnShowAllEnclosures, CanShowAllEnclosures);
            ShowCurrentEnclosures = new DelegateCommand<object>(OnShowCurrentEnclosures, CanShowCurrentEnclosures);
            // Only these four exact strings are matched. Any other text, such as "networks" in
            // lower case, leaves SelectedCategory at the enum's default value.
            if (Category == "Global Settings") this.SelectedCategory = CategoryTypeEnum.GlobalSettings;
            if (Category == "Networks") this.SelectedCategory = CategoryTypeEnum.Networks;
            if (Category == "Profiles") this.SelectedCategory = CategoryTypeEnum.Profiles;
            if (Category == "Servers And IO Modules") this.SelectedCategory = CategoryTypeEnum.ServersAndIOModules;
        }

        private ObservableCollection<Enclosure> _EnclosureList;
        public ObservableCollection<Enclosure> EnclosureList
        {
            get { return _EnclosureList; }
            set { _EnclosureList = value; }
        }

        private CategoryTypeEnum _SelectedCategory;

        public CategoryTypeEnum SelectedCategory
        {
            get { return _SelectedCategory; }
            set { _SelectedCategory = value; }
        }

        private ICommand _ShowCurrentEnclosures;
        public ICommand ShowCurrentEnclosures
        {
            get { return _ShowCurrentEnclosures; }
            private set { _ShowCurrentEnclosures = value; }
        }
        private void OnShowCurrentEnclosures(object arg)
        {
            try
            {
                // Unlike GenerateReport(Enclosure), this applies no category filter, so every
                // non-passed issue of the enclosure is listed. If no enclosure has been selected
                // yet, the null dereference is swallowed and the list stays unchanged.
                this._DetailsViewItems =
           new ObservableCollection<Model.IssuesDetails>(
               _SelectedEnclosure.IssuesDetails.Where(i => i.Status != StatusEnum.Passed));
                OnPropertyChanged("DetailsViewItems");
            }
            catch(Exception)
            {
            }
        }

        private bool CanShowCurrentEnclosures(object arg)
        {
            return true;
        }


        private ICommand _ShowAllEnclosures;
        public ICommand ShowAllEnclosures
        {
            get { return _ShowAllEnclosures; }
            private set { _ShowAllEnclosures = value; }
        }
        private void OnShowAllEnclosures(object arg)
        {
            try
            {
                // The field is emptied before the loop. If EnclosureList is null, the exception is
                // swallowed with the list left empty and no notification raised.
                this._DetailsViewItems = new ObservableCollection<IssuesDetails>();
                // Issues are appended in enclosure order. For example, enclosures with 3 and then
                // 2 non-passed issues give 5 items: the first enclosure's 3, then the second's 2.
                for(int i=0;i<EnclosureList.Count;i++)
                {
                    List<IssuesDetails> enclosureissues = new List<IssuesDetails>(
               EnclosureList[i].IssuesDetails.Where(obj => obj.Status != StatusEnum.Passed));
                    for (int j=0;j<enclosureissues.Count;j++)
                        _DetailsViewItems.Add(enclosureissues[j]);
                }           
                OnPropertyChanged("DetailsViewItems");
            }
            catch (Exception)
            {
            }
        }

        private bool CanShowAllEnclosures(object arg)
        {
            return true;
        }




        private ICommand _ExportToExcelCommand;
        public ICommand ExportToExcelCommand
        {
            get { return _ExportToExcelCommand; }
            private set { _ExportToExcelCommand = value; }
        }
        /// <summary>
        /// Because this is async void, the catch is the only place where a failure from the export
        /// task is handled. The await rethrows that failure on the UI context.
        /// </summary>
        async private void OnExportToXLS(object arg)
        {
            try
            {
                // IsBusy is cleared on both the success path and the failure path, so the busy
                // indicator does not stay on after an error.
                IsBusy = true;
                BusyMessage = "Generate Excel report";
                await Task.Run((Action)ExportToExcel);
                IsBusy = false;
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


        private ICommand _ExportToPDFCommand;
        public ICommand ExportToPDFCommand
        {
            get { return _ExportToPDFCommand; }
            private set { _ExportToPDFCommand = value; }
        }

         /// <summary>
         /// Same flow as the Excel export, but it hands off to ExportToPDF.
         /// </summary>
         async private void OnExportToPDF(object arg)
        {
            try
            {
                IsBusy = true;
                BusyMessage = "Generate PDF report";
                await Task.Run((Action)ExportToPDF);
                IsBusy = false;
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

        private void ExportToPDF()
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            // Produces the filter "Pdf files|*.pdf".
            dialog.Filter = string.Format("{0} files|*.{1}", "Pdf", "pdf");

            // The dialog is shown on the UI thread; the report is then written on this pool thread.
            if (Application.Current.Dispatcher.Invoke(() => dialog.ShowDialog()) == true)
            {
                using (System.IO.Stream stream = dialog.OpenFile())
                {
                    PDFManager manager = new PDFManager();
                    // Exports the full EnclosureList, not the filtered DetailsViewItems. The
                    // stream from OpenFile is disposed once Generate returns.
                    manager.Generate(EnclosureList.ToList(), stream);
                }
            }
        }

        private void ExportToExcel()
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            // Produces the filter "Xls files|*.xls".
            dialog.Filter = string.Format("{0} files|*.{1}", "Xls", "xls");

            // The dialog is shown on the UI thread; the report is then written on this pool thread.
            if (Application.Current.Dispatcher.Invoke(() => dialog.ShowDialog()) == true)
            {
                using (System.IO.Stream stream = dialog.OpenFile())
                {
                    ExcelManager manager = new ExcelManager();
                    manager.Generate(EnclosureList.ToList(), stream);
                }
            }
        }

        /// <summary>
        /// Keeps only issues whose Type equals SelectedCategory and whose Status is not Passed. It
        /// then records the enclosure for the show-current command and the name, description and
        /// asset properties.
        /// </summary>
        public void GenerateReport(Enclosure enclosure)
        {

            this._DetailsViewItems =
           new ObservableCollection<Model.IssuesDetails>(
               enclosure.IssuesDetails.Where(obj => obj.Type == SelectedCategory)
               .Where(i => i.Status != StatusEnum.Passed));
            this._SelectedEnclosure = enclosure;

            // Copies the enclosure's name onto each entry of its Issues list. This is a separate
            // collection from the IssuesDetails list filtered above.
            for (int i = 0; i < this._SelectedEnclosure.Issues.Count; i++)
            {
                this._SelectedEnclosure.Issues[i].EnclosureName = this._SelectedEnclosure.EnclosureName;
            }
        }

        /// <summary>
        /// Flattens the IssuesDetails of every enclosure without any category filter. For example,
        /// enclosures holding 4 and 1 non-passed issues yield 5 items. The selected enclosure is
        /// left unchanged.
        /// </summary>
        public void GenerateReport(List<Enclosure> enclosurelist)
        {
            this._DetailsViewItems = new ObservableCollection<IssuesDetails>(
                                             enclosurelist
                                                          .Select(e => e.IssuesDetails)
                                                          .SelectMany(i => i)
                                                          .Where(i => i.Status != StatusEnum.Passed));
        }

        /// <summary>
        /// This property and the two below throw a NullReferenceException if read before
        /// GenerateReport(Enclosure) has set the selected enclosure.
        /// </summary>
        public List<AssetData> AssetData
        {
            get
            {
                return _SelectedEnclosure.AssetData;
            }
        }

        public string EnclosureDescription
        {
            get
            {
                return _SelectedEnclosure.Description;
            }
        }

        public string EnclosureName
        {
            get
            {
                return _SelectedEnclosure.EnclosureName;
            }
        }
    }
}
