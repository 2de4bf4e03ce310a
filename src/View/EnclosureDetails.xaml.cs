/*
 * Code-behind for the enclosure details window. It applies the Office Blue Telerik theme and
 * builds the XAML layout, and holds no other logic.
 */
using OVRAT_Project.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;

namespace OVRAT_Project.View
{
    /// <summary>
    /// Interaction logic for EnclosureDetails.xaml
    /// </summary>
    public partial class EnclosureDetails : Window
    {
        public EnclosureDetails()
        {
            // This setting is static, so the theme applies application-wide.
            Telerik.Windows.Controls.StyleManager.ApplicationTheme = new Telerik.Windows.Controls.Office_BlueTheme();
            InitializeComponent();
        }

        private void Window_Closed(object sender, EventArgs e)
        {

        }
    }
}
