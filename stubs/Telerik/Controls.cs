// Stand-in for the Telerik UI for WPF controls the views use: plain WPF controls under Telerik's names,
// with no behaviour of their own. On Windows the real Telerik UI for WPF assemblies take their place.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ChartView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Documents.Fixed")]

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

    [ContentProperty("Series")]
    public class RadPieChart : Control
    {
        public RadPieChart()
        {
            Series = new Collection<ChartView.PieSeries>();
        }

        public Collection<ChartView.PieSeries> Series { get; private set; }
    }

    public class RadPdfViewer : Control
    {
        public static readonly DependencyProperty DocumentSourceProperty =
            DependencyProperty.Register("DocumentSource", typeof(object), typeof(RadPdfViewer));

        public object DocumentSource
        {
            get { return GetValue(DocumentSourceProperty); }
            set { SetValue(DocumentSourceProperty, value); }
        }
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

namespace Telerik.Windows.Controls.ChartView
{
    /// <summary>A pie series over its items; ValueBinding names the property that gives each slice.</summary>
    public class PieSeries : ItemsControl
    {
        public string ValueBinding { get; set; }
    }
}

namespace Telerik.Windows.Documents.Fixed
{
    /// <summary>Hands the path on unchanged: the stand-in viewer shows nothing.</summary>
    public class PdfDocumentSourceValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
