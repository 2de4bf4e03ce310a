/*
 * Starts the application by building the main window, setting up log4net, logging the start time
 * in UTC and only then showing the window.
 */
using OVRAT_Project.Helpers;
using OVRAT_Project.View;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using System;
using System.Windows;

namespace OVRAT_Project
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Public and static, so any code can reach the main window once startup has run.
        /// </summary>
        public static Main MainScreen;
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            MainScreen = new Main();
            // Reads the log4net settings from the application configuration; this must run before
            // the first log call.
            log4net.Config.XmlConfigurator.Configure();
            LoggingHelper.LogInfo("OVRAT tool started at : " + DateTime.UtcNow);
            MainScreen.Show();
        }

    }
}
