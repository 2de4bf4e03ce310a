// Stand-in for the Telerik Document Processing spreadsheet types ExcelManager uses: plain types with no
// behaviour; the xlsx export writes nothing. On Windows the real Telerik Document Processing takes its place.
using System.IO;
using System.Windows.Media;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace Telerik.Windows.Documents.Spreadsheet.Model
{
    /// <summary>
    /// Cells and Rows return a new, empty selection on each index, and SetValue and SetFill ignore
    /// their argument, so nothing reaches the worksheet, unlike Telerik, where they change the
    /// addressed cells and rows.
    /// </summary>
    public class Workbook
    {
        public Workbook()
        {
            Worksheets = new WorksheetCollection();
        }

        public WorksheetCollection Worksheets { get; private set; }
    }

    public class WorksheetCollection
    {
        public Worksheet Add()
        {
            return new Worksheet();
        }
    }

    public class Worksheet
    {
        public Worksheet()
        {
            Cells = new Cells();
            Rows = new Rows();
        }

        public Cells Cells { get; private set; }
        public Rows Rows { get; private set; }
    }

    public class Cells
    {
        public CellSelection this[int rowIndex, int columnIndex]
        {
            get { return new CellSelection(); }
        }
    }

    public class CellSelection
    {
        public void SetValue(string value)
        {
        }
    }

    public class Rows
    {
        public RowSelection this[int index]
        {
            get { return new RowSelection(); }
        }
    }

    public class RowSelection
    {
        public void SetFill(IFill fill)
        {
        }
    }

    public interface IFill
    {
    }

    public class PatternFill : IFill
    {
        public static PatternFill CreateSolidFill(Color color)
        {
            return new PatternFill();
        }
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders
{
    public interface IWorkbookFormatProvider
    {
        void Export(Workbook workbook, Stream output);
    }
}

namespace Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx
{
    public class XlsxFormatProvider : Telerik.Windows.Documents.Spreadsheet.FormatProviders.IWorkbookFormatProvider
    {
        /// <summary>Writes nothing: the stand-in has no xlsx writer.</summary>
        public void Export(Workbook workbook, Stream output)
        {
        }
    }
}
