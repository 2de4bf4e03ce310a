/*
 * Drives the main window through two assessment paths, one from local backup files and one from an
 * online service. The browse commands store the chosen paths, and the process command runs
 * AnalyzeFiles. That method assesses every VC file and then every OA file on background tasks,
 * advancing FileIndex toward FileCount. It then reports failed files, pairs enclosures by trimmed
 * serial number, computes their details and opens a summary dialog. The online path shows a login
 * prompt; a successful login stores the Session whose sessionID the IP login later needs to fetch
 * domains, map them into enclosures and open a gauges dialog.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using OVRAT_Project.Helpers;
using OVRAT_Project.ServiceMapper;
using OVRAT_Project.ServiceWrapper;
using OVRAT_Project.View;
using System.Linq;

using OVRAT_Project.Managers;
using OVRAT_Project.Model;
using System.Collections.Generic;

namespace OVRAT_Project.ViewModel
{
    /// <summary>
    /// Holds the state shared by the commands: the selected file paths, progress counters,
    /// visibility flags for the login forms and the session returned by the last login.
    /// </summary>
    public class MainVM : Base
    {

        private Main _MainWindow;
        public Main MainWindow
        {
            get { return _MainWindow; }
            set { _MainWindow = value; }
        }


		string _Username;
		int _FileIndex ; 
        int _FileCount;

        string _Password;
		/// <summary>
		/// ShowLoginPrompt and ShowFullCredentials switch between forms: the service command shows
		/// the prompt, a successful login swaps it for the full credentials form, the IP login
		/// cancel swaps back, and the process cancel hides the prompt.
		/// </summary>
		bool _ShowLoginPrompt;
        bool _ShowFullCredentials;
        /// <summary>
        /// Cleared at the start of each IP login and set only once migratable domains have been
        /// mapped, so it decides whether that login opens the gauges window.
        /// </summary>
        bool _isServiceProcess = false;
        public bool isServiceProcess
        {
            get { return _isServiceProcess; }
            set { _isServiceProcess = value; OnPropertyChanged("isServiceProcess"); }
        }
        string _ServerIP;

        public string ServerIP
        {
            get { return _ServerIP; }
            set { _ServerIP = value; OnPropertyChanged("ServerIP"); }
        }
		private string _VCFilesNames;
		public string VCFilesNames
		{
			get { return _VCFilesNames; }
			set { _VCFilesNames = value; OnPropertyChanged("VCFilesNames"); }
		}

		
		private string _OAFilesNames;
		public string OAFilesNames
		{
			get { return _OAFilesNames; }
			set { _OAFilesNames = value; OnPropertyChanged("OAFilesNames"); }
		}

		public string Username
		{
			get { return _Username; }
			set { _Username = value; OnPropertyChanged("Username"); }
		}
        public int FileIndex
        {
            get { return _FileIndex; }
            set { _FileIndex = value; OnPropertyChanged("FileIndex"); }
        }
        public int FileCount
        {
            get { return _FileCount; }
            set { _FileCount = value; OnPropertyChanged("FileCount"); }
        }
		public string Password
		{
			get { return _Password; }
			set { _Password = value; OnPropertyChanged("Password"); }
		}
		public bool ShowLoginPrompt
		{
			get { return _ShowLoginPrompt; }
			set { _ShowLoginPrompt = value; OnPropertyChanged("ShowLoginPrompt"); }
		}
        public bool ShowFullCredentials
        {
            get { return _ShowFullCredentials; }
            set { _ShowFullCredentials = value; OnPropertyChanged("ShowFullCredentials"); }
        }

		/// <summary>
		/// Set by OnLogin and read by OnIPLogin for its sessionID; it stays null until a login
		/// returns, and each login overwrites it, even with null.
		/// </summary>
		private Session _Session;

        private bool _IsUserAgreed;

        #region Props
        
        public MainVM(Main main)
        {
            MainWindow = main;
            // Every CanExecute delegate in this class returns true, so none of these commands ever
            // disables its control.
            VCBrowseCommand = new DelegateCommand(OnVCBrowseExecute, () => true);
            OABrowseCommand = new DelegateCommand(OnOABrowseExecute, () => true);
            LoginCommand = new DelegateCommand<object>(OnLogin, CanLogin);
            ProcessServiceCommand = new DelegateCommand(OnProcessService, CanProcessService);
            ProcessFilesCommand = new DelegateCommand(OnProcessFiles, () => true);
            ShowEULACommand = new DelegateCommand(OnShowEULA, () => true);
            IPLoginCommand = new DelegateCommand<object>(OnIPLogin, CanIPLogin);
            IPLoginCommandCancel = new DelegateCommand<object>(OnIPLoginCancel, CanIPLoginCancel);
            ProcessCommandCancel = new DelegateCommand<object>(OnProcessCancel, CanProcessCancel);

            // Written to the field rather than the property, so no change notification is raised
            // here; bindings read the value when they first attach.
            _ServerIP = "https://192.168.1.16";

        }
        #endregion

		/// <summary>
		/// Both arrays are null until a browse succeeds; a new selection replaces, not extends, the
		/// earlier one, and AnalyzeFiles counts a null array as zero files.
		/// </summary>
		public string[] VCFiles{ get; set; }
		public string[] OAFiles{ get; set; }

		public ICommand VCBrowseCommand { get; private set; }
        /// <summary>Define OpenFileDialog and select backup files for VC.</summary>
		private void OnVCBrowseExecute()
		{
			Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
			openFileDialog.Multiselect = true;
			bool? result = openFileDialog.ShowDialog();
			if (result == true)
			{
				if (openFileDialog.FileNames.Length > 0)
				{
					// The joined string is only for display, while VCFiles keeps the paths; a
					// cancelled dialog leaves the earlier selection in place.
					VCFilesNames = string.Join("  ;  ", openFileDialog.FileNames);
					VCFiles = openFileDialog.FileNames;
				}
			}
		}

        /// <summary>Get the bak files from access.</summary>
        public List<Enclosure> AssessVCBackups(string[] backupFilePaths, out List<string> FailedBackupFiles)
        {
            // Runs on a worker thread through Task.Run and advances FileIndex and BusyMessage once
            // per file, showing only the part after the last backslash, so "C:\bk\enc1.bak" shows
            // as "enc1.bak".
            PowerShellManager manager = new PowerShellManager();
            List<Enclosure> enclosures = new List<Enclosure>();

            Enclosure enclosure;
            int ID = 0;
            FailedBackupFiles = new List<string>();
            // A null array returns an empty list with an empty failure list and leaves FileIndex
            // unchanged.
            if (backupFilePaths == null)
                return enclosures;
            foreach (string bkFilePath in backupFilePaths)
            {
                FileIndex++;
                /// <summary>Busy message when analyzing backup files.</summary>
                BusyMessage = "Analyzing backup file: " + bkFilePath.Split('\\').Last();

                try
                {
                    /// <summary>Get the bk files from access and append it to enclosures.</summary>
                    enclosure = manager.AssessVCBackup(bkFilePath);
                    // IDs count only files that assessed without an exception: with three files
                    // where the second one throws, the others get IDs 0 and 1.
                    enclosure.ID = ID;
                    ID++;
                    enclosure.CalculateAssetData();
                    enclosures.Add(enclosure);
                }
                catch (Exception ex)
                {
                    // A failing file is recorded by its name only, the exception is logged, and
                    // the loop moves on, so one bad file does not stop the rest.
                    FailedBackupFiles.Add(bkFilePath.Split('\\').Last());
                    LoggingHelper.LogException(ex, "");
                    continue;
                }
            }

            return enclosures;
        }

        /// <summary>
        /// Works like AssessVCBackups, except that it records the full path of a failing file,
        /// neither logs the exception nor sets BusyMessage, and assigns no IDs.
        /// </summary>
        List<OAEnclosure> AssessOABackups(string[] OAFiles, out List<string> failedOABackupFiles)
        {
            List<OAEnclosure> OAEnclosures = new List<OAEnclosure>();
            failedOABackupFiles = new List<string>();
            OAFileParser parser = new OAFileParser();
            if (OAFiles != null)
            {
                foreach (string oaFile in OAFiles)
                {
                    FileIndex++;
                    try
                    {
                        OAEnclosures.Add(parser.Process(oaFile));
                    }
                    catch (Exception)
                    {
                        failedOABackupFiles.Add(oaFile);
                        continue;
                    }
                }
            }
            return OAEnclosures;
        }

        /// <summary>This method will assess vc & oa backup files and show the filled Enclosures.</summary>
        async Task AnalyzeFiles()
        {
            // FileIndex restarts at zero and FileCount spans both kinds: with three VC files and
            // two OA files it is 5, and FileIndex climbs from 1 to 5 across both passes.
            FileIndex = 0;

            /// <summary>This variable will count the number of the packages.</summary>
            FileCount = (VCFiles != null ? VCFiles.Length : 0)
                  + (OAFiles != null ? OAFiles.Length : 0);

            List<Enclosure> enclosures = new List<Enclosure>();
            List<string> failedBackupFiles = new List<string>();
            List<OAEnclosure> OAEnclosures = new List<OAEnclosure>();
            List<string> failedOABackupFiles = new List<string>();

            /// <summary>Activate the Busy State Screen.</summary>
            IsBusy = true;

            // The two tasks are awaited one after the other, so OA parsing starts only after every
            // VC file is done; each lambda replaces the matching empty list through its out
            // argument.
            enclosures = await Task.Run(() 
                => AssessVCBackups(VCFiles, out failedBackupFiles));
            OAEnclosures = await Task.Run(() 
                => AssessOABackups(OAFiles, out failedOABackupFiles));

            /// <summary>Dismiss busy state, if the process is done.</summary>
            IsBusy = false;

            /// <summary>Handle failed backup files</summary>
            if (failedBackupFiles.Count > 0)
            {
                // One message box per kind of file lists every failure, both using the same
                // resource format string.
                MessageBox.Show(string.Format
                    (OVRAT_Project.Properties.Resources.ErrorMessage_FailedBackupFiles, 
                        string.Join(" , ", failedBackupFiles)), 
                            "Failed backup files", 
                            MessageBoxButton.OK, 
                            MessageBoxImage.Error);
            }
            if (failedOABackupFiles.Count > 0)
            {
                MessageBox.Show(string.Format
                    (OVRAT_Project.Properties.Resources.ErrorMessage_FailedBackupFiles, 
                        string.Join(" , ", failedOABackupFiles)), 
                            "Failed backup files", 
                            MessageBoxButton.OK, 
                            MessageBoxImage.Error);
            }
            /// <summary>Map VC & OA backup files togather.</summary>
            if (enclosures.Count > 0 && OAEnclosures.Count > 0)
            {
                // Each VC enclosure takes the first OA enclosure whose trimmed serial matches, so
                // " ABC123 " pairs with "ABC123". OA entries with a null serial are skipped, one
                // OA enclosure can attach to several VC enclosures, and unmatched VC enclosures
                // are left unchanged.
                for (int e = 0; e < enclosures.Count; e++)
                {
                    for (int o = 0; o < OAEnclosures.Count; o++)
                        if (OAEnclosures[o].SerialNumber != null)
                        if (enclosures[e].SerialNumber.Trim() == OAEnclosures[o].SerialNumber.Trim())
                        {
                            enclosures[e].oaEnclosure = OAEnclosures[o];
                            break;
                        }
                }
            }
            // Runs for every VC enclosure, paired or not, and after the pairing, so any attached
            // OA enclosure is already in place when these calculations run.
            for (int x = 0; x < enclosures.Count; x++)
            {
                enclosures[x].CalculateIssueDetails();
                enclosures[x].CalculateServers();
                enclosures[x].CalculateInterConnect();
            }

            /// <summary>Show the enclosures summary.</summary>
            if (enclosures.Count() > 0)
            {
                // The summary opens as a modal dialog owned by the main window, and only when at
                // least one VC enclosure was assessed; OA files alone produce no summary.
                EnclosuresSummary summaryView = new EnclosuresSummary();
                EnclosuresSummaryVM summaryVM = new EnclosuresSummaryVM(enclosures, summaryView);
                summaryView.DataContext = summaryVM;
                summaryView.Owner = MainWindow;
                summaryView.ShowDialog();
            }
        }

        #region Policy
        
        public ICommand ShowEULACommand { get; private set; }
        /// <summary>
        /// Opens the agreement text as a modal dialog owned by the main window.
        /// </summary>
        private void OnShowEULA()
        {
            EULA eula = new EULA();
            eula.Owner = MainWindow;
            eula.ShowDialog();
        }
        private bool CanSubmit()
        {
            return true;
        }
        #endregion

        public ICommand LoginCommand { get; private set; }
        /// <summary>
        /// obj must be an array holding the user name TextBox at index 0 and the PasswordBox at
        /// index 1; any other shape throws, and like any other failure here, such as an address
        /// that is no URI, the catch reports it and clears IsBusy.
        /// </summary>
        private async void OnLogin(object obj)
        {
            try
            {
                IsBusy = true;

                var controls = (System.Array)obj;
                /// <summary>Login into the system.</summary>
                ServiceWrapper.ServiceWrapper wrapper = new ServiceWrapper.ServiceWrapper();
                        
                _Session = await wrapper.Login(ServerIP,
                    ((System.Windows.Controls.TextBox)controls.GetValue(0)).Text,
                    ((System.Windows.Controls.PasswordBox)controls.GetValue(1)).Password);

                // A null session and a session with an empty sessionID give different error
                // messages; only a non-empty sessionID swaps the prompt for the full credentials
                // form.
                if (_Session != null)
                {
                    if (!string.IsNullOrEmpty(_Session.sessionID))
                    {
                        ShowFullCredentials = true;
                        ShowLoginPrompt = false;
                    }
                    else
                        ExceptionHelper.HandleError("Invalid Session Token");
                }
                else
                    ExceptionHelper.HandleError("Invalid Username or password, or the Credentials not matched eith your address.");

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                ExceptionHelper.HandleException(ex);
            }
        }

        private bool CanLogin(object obj)
        {
            return true;
        }

        public ICommand ProcessFilesCommand { get; private set; }
        /// <summary>
        /// The handler returns at the await, so the UI thread stays free while AnalyzeFiles works
        /// on background tasks.
        /// </summary>
        private async void OnProcessFiles()
        {
            await AnalyzeFiles();
        }

        public ICommand ProcessServiceCommand { get; private set; }
        /// <summary>
        /// Only opens the login prompt; the service work itself starts with OnLogin and then
        /// OnIPLogin.
        /// </summary>
        private void OnProcessService()
        {
            ShowLoginPrompt = true;
        }
        private bool CanProcessService()
        {
            return true;
        }
        public ICommand IPLoginCommand { get; private set; }
        private async void OnIPLogin(object obj)
        {
            try
            {

                IsBusy = true;
                // Only this login's result may open the service window.
                isServiceProcess = false;

                // obj must hold five controls: TextBoxes at indexes 0, 1 and 3 and PasswordBoxes
                // at 2 and 4, passed to the check in that order. A login must have stored _Session
                // first; otherwise reading sessionID throws, and the catch reports it.
                var controls = (System.Array)obj;

                /// <summary>check if the vcm is able to be changed to migratable VC.</summary> 
                ServiceWrapper.ServiceWrapper wrapper = new ServiceWrapper.ServiceWrapper();
                var result = await wrapper.CheckMigratable_VC_Domains(_Session.sessionID,
                   ((System.Windows.Controls.TextBox)controls.GetValue(0)).Text,
                   ((System.Windows.Controls.TextBox)controls.GetValue(1)).Text,
                   ((System.Windows.Controls.PasswordBox)controls.GetValue(2)).Password,
                   ((System.Windows.Controls.TextBox)controls.GetValue(3)).Text,
                   ((System.Windows.Controls.PasswordBox)controls.GetValue(4)).Password);

                
                List<Enclosure> enclosures = new List<Enclosure>();
                // A null result shows nothing and no message. A percentage other than exactly 100,
                // such as 99, gives the not-completed message, and a null uri ends the login
                // silently with no window.
                if (result != null)
                {
                    /// <summary>Check If Status is completed</summary>
                    if (result.computedPercentComplete == 100)
                    {
                        if (result.uri != null)
                        {
                            /// <summary>According to the previous taskID get the task back.</summary> 
                            var task = await wrapper.GetTasks(_Session.sessionID, result.uri);
                            // Only the first task error is reported; without errors the task must
                            // carry a resource URI before domains are fetched.
                            if(task.taskErrors.Count > 0)
                            {
                                ExceptionHelper.HandleError(task.taskErrors[0].message);
                            }
                           else if ((task.associatedResource != null) 
                               && (task.associatedResource.resourceUri != null))
                            {
                                /// <summary>Fill the service data according to the new server IP.</summary> 
                                var domains = await wrapper.GetMigratableVCDomains(_Session.sessionID, task.associatedResource.resourceUri);
                                // Mapper turns the fetched domains into enclosures, and only this
                                // branch sets isServiceProcess, so every other outcome skips the
                                // gauges window.
                                Mapper enclosurebuilder = new Mapper(domains);
                                enclosures = enclosurebuilder.enclosures;
                                isServiceProcess = true;
                            }
                        }
                    }
                    else
                    {
                        ExceptionHelper.HandleError("the task is not completed yet, please try again later");
                    }
                }

                // IsBusy is reset here on the normal path, and in the catch on an exception.
                IsBusy = false;

                /// <summary>Show the categories of the online assessment.</summary>
                if (isServiceProcess)
                {
                    // The gauges window opens as a modal dialog owned by the main window, after
                    // IsBusy has been cleared.
                    GaugesService miniSummaryView = new GaugesService();
                    GaugesVM miniSummaryVM = new GaugesVM(enclosures, miniSummaryView);
                    miniSummaryView.DataContext = miniSummaryVM;
                    miniSummaryView.Owner = MainWindow;
                    miniSummaryView.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                ExceptionHelper.HandleException(ex);
            }

        }
        private bool CanIPLogin(object obj)
        {
            return true;
        }

        public ICommand IPLoginCommandCancel { get; private set; }
        /// <summary>
        /// Returns from the full credentials form to the login prompt and keeps the stored session.
        /// </summary>
        private void OnIPLoginCancel(object obj)
        {
            ShowFullCredentials = false;
            ShowLoginPrompt = true;
        }
        private bool CanIPLoginCancel(object obj)
        {
            return true;
        }

        public ICommand ProcessCommandCancel { get; private set; }
        /// <summary>
        /// Hides the prompt without changing ShowFullCredentials or the session.
        /// </summary>
        private void OnProcessCancel(object obj)
        {
            ShowLoginPrompt = false;
        }
        private bool CanProcessCancel(object obj)
        {
            return true;
        }

		public ICommand OABrowseCommand { get; private set; }
		private void OnOABrowseExecute()
		{
			// Mirrors the VC browse: it allows several files, and a cancelled dialog keeps the
			// earlier OA selection.
			Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
			openFileDialog.Multiselect = true;
			bool? result = openFileDialog.ShowDialog();
			if (result == true)
			{
				if (openFileDialog.FileNames.Length > 0)
				{
					OAFilesNames =  string.Join("  ;  ", openFileDialog.FileNames);
					OAFiles = openFileDialog.FileNames;
				}
			}
		}

        /// <summary>
        /// Each change raises a notification, so bound controls follow the agreement state.
        /// </summary>
        public bool IsUserAgreed
        {
            get { return _IsUserAgreed; }
            set { _IsUserAgreed = value; OnPropertyChanged("IsUserAgreed"); }
        }
    }

}
