/*
 * Backs the license agreement window. It exposes the path of a license PDF stored under the
 * application's base directory and tracks whether the user has agreed, with change notification.
 * It also offers a command that opens the main window and then closes the license window it was
 * given.
 */
using OVRAT_Project.Helpers;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Input;
using Newtonsoft.Json;
using System.Net.Http;
using OVRAT_Project.Model;
using OVRAT_Project.Properties;
using OVRAT_Project.View;

namespace OVRAT_Project.ViewModel
{
    public class EULAVM : Base
    {
        
        /// <summary>
        /// Window passed to the constructor; OnGoToMainScreen closes it after the main window is
        /// shown.
        /// </summary>
        OVRAT_Project.View.EULA EULAScreen;

        public EULAVM(OVRAT_Project.View.EULA passedEULAScreen)
        {
            EULAScreen = passedEULAScreen;
            // CanGoToMainScreen always returns true, so the command stays enabled whatever
            // IsUserAgreed holds.
            MainScreenCommand =
               new DelegateCommand(OnGoToMainScreen, CanGoToMainScreen);
        }



        public string EulaPDFPath
        {
            // Appended to the application's base directory, so the PDF must sit in a Resources
            // folder beside the program.
            get { return AppDomain.CurrentDomain.BaseDirectory + "\\Resources\\5066-3227_HP_EULA_Enterprise_2013_08_tcm_245_1498337.pdf"; }
            }


        public ICommand MainScreenCommand { get; private set; }
         async void OnGoToMainScreen()
        {
            //call the main window
            OVRAT_Project.View.Main mainScreen = new OVRAT_Project.View.Main();
            // Showing the new window before closing this one keeps a window open throughout the
            // switch.
            mainScreen.Show();
            this.EULAScreen.Close();
        }

        bool CanGoToMainScreen()
        { return true; }
       
        private bool _IsUserAgreed;

        public bool IsUserAgreed
        {
            get { return _IsUserAgreed; }
            set { _IsUserAgreed = value;
                this.OnPropertyChanged("IsUserAgreed");
            }
        }
    }
}
