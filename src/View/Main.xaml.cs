/*
 * Main window code-behind. It binds the window to a MainVM that is given this window, and opens
 * the application's Logs folder on request.
 */
using OVRAT_Project.Properties;
using OVRAT_Project.ViewModel;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace OVRAT_Project.View
{
    /// <summary>
    /// Main user interface
    /// </summary>
    public partial class Main : Window
    {
        public MainVM vm;
        /// <summary>
        /// default constructor
        /// </summary>
        public Main()
        {
            InitializeComponent();
            // The view model receives this window, so it can reach the window's members.
            vm = new MainVM(this);
            this.DataContext = vm;
        }

        private void btnProcess_Click(object sender, RoutedEventArgs e)
        {
        }




        private void LogsRadButton_Click(object sender, RoutedEventArgs e)
        {
            //app path
            string path = AppDomain.CurrentDomain.BaseDirectory + "Logs";
            // If the folder does not exist yet, the button does nothing.
            if (Directory.Exists(path))
            {
                // Passing a folder path makes the shell open it in the file browser.
                Process.Start(path);
            }
        }


    }
}
