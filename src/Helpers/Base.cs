/*
 * Shared view-model base. It supplies an exit command that shuts the application down, and
 * busy-state properties that raise change notification so bound views can show progress. It also
 * gives a version label read from the entry assembly. Each inheriting view model gets its own
 * command instance from the constructor.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace OVRAT_Project.Helpers
{
    /// <summary>
    /// Base multi-purpose application class commom to all view models 
    /// </summary>
    public class Base : BindableBase
    {
        private string _BusyMessage = null;
        private bool _IsBusy;

        public Base()
        {
           // Attaching commom commands to view model avaialble to all inheriting objects
            this.ExitCommand = new DelegateCommand<object>(OnExit, CanExit);
        }

        #region Commands

        public ICommand ExitCommand { get; private set; }

        private void OnExit(object obj)
        {
            Application.Current.Shutdown();
        }

        private bool CanExit(object obj)
        {       
           return true;            
        }
        #endregion

        public string BusyMessage
        {
            get { return _BusyMessage; }
            set
            {
                _BusyMessage = value;
                // Notification fires on every set, even when the value is unchanged.
                OnPropertyChanged("BusyMessage");
            }
        }

        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }
            set
            {
                _IsBusy = value;
                OnPropertyChanged("IsBusy");

            }
        }

        public string VersionNumber
        {
            get
            {
                return "Version (" + Assembly.GetEntryAssembly().GetName().Version.ToString(4) + ")";
            }
        }
    }
}
