// Stand-in for the Telerik Document Processing fixed-document (PDF) types PDFManager uses: plain types with
// no behaviour; the PDF export writes nothing. On Windows the real Telerik Document Processing takes its place.
using System.IO;
using System.Windows;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Telerik.Windows.Documents.Fixed.Model.Fonts;

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.Export
{
    /// <summary>
    /// The editor's inserts, Block.InsertText, Block.InsertImage and PdfFormatProvider.Export have
    /// empty bodies, and RgbColor keeps none of its components. Nothing laid out through these
    /// types is stored or written, unlike Telerik, whose types hold the content and write the
    /// laid-out PDF to the stream.
    /// </summary>
    public enum ImageQuality { Low, Medium, High }

    public class PdfExportSettings
    {
        public ImageQuality ImageQuality { get; set; }
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf
{
    public class PdfFormatProvider
    {
        public PdfFormatProvider()
        {
            ExportSettings = new Export.PdfExportSettings();
        }

        public Export.PdfExportSettings ExportSettings { get; set; }

        /// <summary>Writes nothing: the stand-in has no PDF writer.</summary>
        public void Export(RadFixedDocument document, Stream output)
        {
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model
{
    public class RadFixedDocument
    {
        public RadFixedDocument()
        {
            DocumentInfo = new DocumentInfo();
        }

        public DocumentInfo DocumentInfo { get; private set; }
    }

    public class DocumentInfo
    {
        public string Author { get; set; }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.ColorSpaces
{
    public class ColorBase
    {
    }

    public class RgbColor : ColorBase
    {
        public RgbColor(byte r, byte g, byte b)
        {
        }
    }

    public static class RgbColors
    {
        public static readonly RgbColor White = new RgbColor(255, 255, 255);
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Fonts
{
    public class FontBase
    {
    }

    public static class FontsRepository
    {
        public static readonly FontBase Helvetica = new FontBase();
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Editing.Flow
{
    public enum HorizontalAlignment { Left, Center, Right }
}

namespace Telerik.Windows.Documents.Fixed.Model.Editing
{
    public class RadFixedDocumentEditor
    {
        public RadFixedDocumentEditor(RadFixedDocument document)
        {
        }

        public void InsertBlock(Block block)
        {
        }

        public void InsertTable(Table table)
        {
        }
    }

    public class TextProperties
    {
        public FontBase Font { get; set; }
        public double FontSize { get; set; }
    }

    public class GraphicProperties
    {
        public ColorBase FillColor { get; set; }
    }

    public class Block
    {
        public Block()
        {
            TextProperties = new TextProperties();
            GraphicProperties = new GraphicProperties();
        }

        public Flow.HorizontalAlignment HorizontalAlignment { get; set; }
        public TextProperties TextProperties { get; private set; }
        public GraphicProperties GraphicProperties { get; private set; }

        public void InsertText(string text)
        {
        }

        public void InsertImage(Stream stream, double width, double height)
        {
        }
    }

    public enum BorderStyle { None, Single, OuterRaised }

    public class Border
    {
        public Border(double thickness, BorderStyle borderStyle, ColorBase color)
        {
        }
    }
}

namespace Telerik.Windows.Documents.Fixed.Model.Editing.Tables
{
    using Telerik.Windows.Documents.Fixed.Model.Editing;

    public enum TableLayoutType { AutoFit, FixedColumnWidths }

    public class TableBorders
    {
        public TableBorders(Border all)
        {
        }
    }

    public class TableCellBorders
    {
        public TableCellBorders(Border left, Border top, Border right, Border bottom)
        {
        }
    }

    public class TableCellProperties
    {
        public TableCellBorders Borders { get; set; }
        public Thickness Padding { get; set; }
    }

    public class Table
    {
        public Table()
        {
            Rows = new TableRowCollection();
            DefaultCellProperties = new TableCellProperties();
        }

        public TableBorders Borders { get; set; }
        public TableLayoutType LayoutType { get; set; }
        public TableCellProperties DefaultCellProperties { get; private set; }
        public TableRowCollection Rows { get; private set; }
    }

    public class TableRowCollection
    {
        /// <summary>
        /// The new row is returned but not kept, unlike Telerik, where AddTableRow adds it to the
        /// table.
        /// </summary>
        public TableRow AddTableRow()
        {
            return new TableRow();
        }
    }

    public class TableRow
    {
        public TableRow()
        {
            Cells = new TableCellCollection();
        }

        public TableCellCollection Cells { get; private set; }
    }

    public class TableCellCollection : System.Collections.Generic.List<TableCell>
    {
        public TableCell AddTableCell()
        {
            var cell = new TableCell();
            Add(cell);
            return cell;
        }
    }

    public class TableCell
    {
        public TableCell()
        {
            Blocks = new BlockCollection();
        }

        public ColorBase Background { get; set; }
        public double? PreferredWidth { get; set; }
        public BlockCollection Blocks { get; private set; }
    }

    public class BlockCollection
    {
        /// <summary>
        /// The block is likewise not added to the cell, unlike Telerik's AddBlock.
        /// </summary>
        public Block AddBlock()
        {
            return new Block();
        }
    }
}
