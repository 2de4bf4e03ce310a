// Stand-in for the Telerik UI for WPF controls the views use: plain WPF controls under Telerik's names,
// with no behaviour of their own. On Windows the real Telerik UI for WPF assemblies take their place.
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }

    public class RadGridView : DataGrid
    {
        /// <summary>Writes nothing: the stand-in has no spreadsheet export.</summary>
        public void ExportToXlsx(Stream stream, GridViewDocumentExportOptions options)
        {
        }
    }

    public class GridViewDocumentExportOptions
    {
        public bool ShowColumnFooters { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ShowGroupFooters { get; set; }
    }

    public class RadPieChart : Control
    {
    }

    public class RadPdfViewer : Control
    {
    }

    public class Theme
    {
    }

    public class Office_BlueTheme : Theme
    {
    }

    public static class StyleManager
    {
        public static Theme ApplicationTheme { get; set; }
    }
}
