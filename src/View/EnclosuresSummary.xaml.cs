/*
 * Code-behind for the enclosures summary window. It sets the application-wide Office Blue Telerik
 * theme before building its XAML layout, so the controls created there use it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using OVRAT_Project.Helpers;
using Telerik.Windows.Controls;
using System.Windows.Threading;

namespace OVRAT_Project.View
{
    /// <summary>
    /// Interaction logic for EnclosuresSummary.xaml
    /// </summary>
    public partial class EnclosuresSummary : Window
    {
        public EnclosuresSummary()
        {
            Telerik.Windows.Controls.StyleManager.ApplicationTheme = new Telerik.Windows.Controls.Office_BlueTheme();
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {

        }
    }
}
