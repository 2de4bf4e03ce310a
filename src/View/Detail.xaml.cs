/*
 * Window that shows a Telerik grid and lets the user export it to an Excel workbook. The button
 * handler asks for a target file and streams the grid's rows into it as xlsx.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;


namespace OVRAT_Project.View
{
    /// <summary>
    /// Interaction logic for Detail.xaml
    /// </summary>
    public partial class Detail : Window
    {
        public Detail()
        {
            // ApplicationTheme is a static setting, so this applies the theme to the whole
            // application. It is set before InitializeComponent so the controls built from the
            // XAML pick it up.
            Telerik.Windows.Controls.StyleManager.ApplicationTheme = new Telerik.Windows.Controls.Office_BlueTheme();
            InitializeComponent();
        }

        

        private void Window_Closed(object sender, EventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Configure save file dialog box
            string DefaultExt = "xlsx";

            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.DefaultExt = DefaultExt; // Default file extension
            // With the values given this yields "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*".
            dialog.Filter = String.Format("{1} files (*.{0})|*.{0}|All files (*.*)|*.*", DefaultExt, "Excel"); // Filter files by extension
            // The index counts from 1, so the Excel filter is selected first.
            dialog.FilterIndex = 1;
            bool? result = dialog.ShowDialog();
            // Null or false means the user cancelled, and nothing is written.
            if (result == true)
            {
                // The using block closes the file after the export, on error too.
                using (System.IO.Stream stream = dialog.OpenFile())
                {
                    grdDetailsView.ExportToXlsx(
                        stream,
                        new GridViewDocumentExportOptions
                        {
                            ShowColumnFooters = true,
                            ShowColumnHeaders = true,
                            ShowGroupFooters = true
                        });
                }
            }
        }
    }
}
