/*
 * Builds a PDF report of enclosure health from a list of Enclosure objects and writes it to a
 * stream supplied by the caller. Generate asks CreateDocument for a RadFixedDocument.
 * CreateDocument walks the enclosures and, for each one with a non-passed issue, has DrawEnclosure
 * lay down a heading, a firmware line and three tables through one shared RadFixedDocumentEditor.
 * Each table method builds a header row with AddColumn and then adds one row per item through its
 * row helper, with row backgrounds alternating between pale blue and white. Status icons come from
 * application resources through GetResourceStream. Content flows onto pages in the order the
 * editor receives it, so the order of calls sets the report's layout.
 */
using OVRAT_Project.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Resources;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.ColorSpaces;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Telerik.Windows.Documents.Fixed.Model.Fonts;

namespace OVRAT_Project.Managers
{
    //Manages the creation of the OVRAT report PDF document
    public class PDFManager
    {
        //Generates the OVRAT report PDF document
        public void Generate(List<Enclosure> EnclosureList, System.IO.Stream stream)
        {
            // The provider is set up before export so that the status icons embedded by the row
            // helpers are written at high image quality.
            PdfFormatProvider provider = new PdfFormatProvider();
            provider.ExportSettings.ImageQuality = Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.Export.ImageQuality.High;
            RadFixedDocument document = CreateDocument(EnclosureList);
            // Author is stored in the PDF's document metadata and doesn't appear on any page.
            document.DocumentInfo.Author = "Hp one View";
            // Export writes the finished document into the stream. The stream isn't closed here,
            // so the caller opens it and disposes of it.
            provider.Export(document, stream);
        }

        //Creates the OVRAT report PDF document
        private RadFixedDocument CreateDocument(List<Enclosure> EnclosureList)
        {
            // Flattens every enclosure's IssuesDetails into one list and keeps the issues whose
            // status isn't Passed. Example: two enclosures with 3 and 2 issues, one of them
            // Passed, give a list of 4.
            List<IssuesDetails> issues = EnclosureList.Select(e => e.IssuesDetails).SelectMany(i => i).Where(i => i.Status != StatusEnum.Passed).ToList();
            // Each counted row adds 30 to the estimate.
            int issueHeight = issues.Count * 30;
            // A server or interconnect counts when its Status string differs from "". A null
            // status also differs from "", so it counts too.
            issueHeight += EnclosureList.Select(e => e.Servers).SelectMany(i => i).Where(i => i.Status != "").ToList().Count * 30;
            issueHeight += EnclosureList.Select(e => e.InterconnectList).SelectMany(i => i).Where(i => i.Status != "").ToList().Count * 30;

            // Worked example: 4 issues, 2 servers with a status and 1 interconnect give (4 + 2 +
            // 1) * 30 = 210, and adding 60 makes 270.
            issueHeight += 60;
            RadFixedDocument document = new RadFixedDocument();
            // One editor is shared by every drawing method, and blocks and tables follow one
            // another in the order they are inserted.
            RadFixedDocumentEditor editor = new RadFixedDocumentEditor(document);
            // column counts every enclosure, skipped ones included, so the index passed on is the
            // enclosure's position in the list.
            int column = 0;
            foreach (var enc in EnclosureList)
            {
                // An enclosure is drawn only when its Issues list has at least one entry that
                // isn't Passed. The tables drawn for it then come from Servers, InterconnectList
                // and IssuesDetails.
                if (enc.Issues.Where(i => i.Status != StatusEnum.Passed).ToList().Count > 0)
                    DrawEnclosure(editor, enc, column);
                // The increment sits outside the if, so skipped enclosures still advance the
                // index.
                column++;
            }
            // When no enclosure qualifies, the document comes back with no content.
            return document;
        }

        //Draws the enclosure to OVRAT report PDF document
        private void DrawEnclosure(RadFixedDocumentEditor editor, Enclosure enc, int encolsureIndex)
        {
            // Joins the names with single spaces, so ["A1", "B2"] becomes "A1 B2". Aggregate
            // without a seed throws InvalidOperationException on an empty sequence, so each
            // enclosure needs at least one name.
            string enclosureName = enc.MEDNames.Aggregate((i, j) => i + " " + j);
            DrawText(editor, "Enclosure : " + enclosureName, fontsize: 16);
            // The firmware line is skipped when no OA enclosure record is attached.
            if (enc.oaEnclosure != null)
                DrawText(editor, "OA FW: " + enc.oaEnclosure.OAVersion, fontsize: 12);
            DrawText(editor, "Server Details:", fontsize: 13);
            // Servers are sorted by Bay, so the table reads in bay order whatever the order of the
            // source list.
            DrawServerTableReportContent(editor, enc.Servers.OrderBy(o => o.Bay).ToList(), encolsureIndex);
            DrawText(editor, "Interconnect Details:", fontsize: 13);
            DrawInterconnectTableReportContent(editor, enc.InterconnectList, encolsureIndex);
            DrawText(editor, "Issue Details:", fontsize: 13);
            // Only non-passed issues reach the table, the same filter CreateDocument applies.
            DrawTableReportContent(editor, enc.IssuesDetails.Where(i => i.Status != StatusEnum.Passed).ToList(), encolsureIndex);
            // This four-argument call binds to the DrawText overload that takes fontsize, so the
            // divider line is centered at size 11.
            DrawText(editor, "----------------------------------------------------------------------------------------------------------------", Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Center, 11);
        }

        private static void DrawText(RadFixedDocumentEditor editor, string text, Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment alignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left)
        { 
            Block textBlock = CreateBlock(editor);
            // Alignment is a block-level setting, so it applies to the whole paragraph.
            textBlock.HorizontalAlignment = alignment;
            textBlock.InsertText(text);
            textBlock.TextProperties.FontSize = 9;
            editor.InsertBlock(textBlock);
        }

        /// <summary>
        /// Draws one paragraph as its own block, starting from CreateBlock's Helvetica defaults and
        /// overriding alignment and size. The named fontsize arguments in DrawEnclosure select this
        /// overload, since only it has that parameter.
        /// </summary>
        private static void DrawText(RadFixedDocumentEditor editor, string text, Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment alignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left, int fontsize = 9)
        { 
            Block textBlock = CreateBlock(editor);
            textBlock.HorizontalAlignment = alignment;
             // The size is set before InsertText because a block's text properties shape the text
             // inserted after them.
             textBlock.TextProperties.FontSize =fontsize;
            textBlock.InsertText(text);
            // InsertBlock places the paragraph after whatever the editor has already received.
            editor.InsertBlock(textBlock);
        }

        /// <summary>
        /// Every block made here starts in Helvetica at size 7. Callers change only what they
        /// need, such as size and alignment.
        /// </summary>
        private static Block CreateBlock(RadFixedDocumentEditor editor)
        {
            Block block = new Block();
            block.TextProperties.Font = FontsRepository.Helvetica;
            block.TextProperties.FontSize = 7;
            return block;
        }

        /// <summary>
        /// Adds one header cell to headersRow, with white centered text at size 8 on headerColor.
        /// With FixedColumnWidths, the widths given here set the column widths for every row below.
        /// </summary>
        private void AddColumn(Telerik.Windows.Documents.Fixed.Model.Editing.Tables.TableRow headersRow, RgbColor headerColor, string columnName, double? width)
        {
            TableCell headerCell = headersRow.Cells.AddTableCell();
            headerCell.Background = headerColor;
            // A null width leaves PreferredWidth unset, so the table sizes that column itself.
            if (width != null)
                headerCell.PreferredWidth = width;

            Block block = headerCell.Blocks.AddBlock();
            // FillColor on the block's graphic properties colours the text, which gives white
            // lettering on the blue header.
            block.GraphicProperties.FillColor = RgbColors.White;
            block.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Center;
            block.TextProperties.FontSize = 8;
            block.InsertText(columnName);
        }

        /// <summary>
        /// Fills one issue row with six cells in header order: status icon, description, model
        /// name, serial, blade and action. The cell count must match the six headers in
        /// DrawTableReportContent, or the values land under the wrong columns.
        /// </summary>
        private void AddRow(Telerik.Windows.Documents.Fixed.Model.Editing.Tables.TableRow issueRow, RgbColor rowColor, IssuesDetails issue)
        {           
            TableCell statusCell = issueRow.Cells.AddTableCell();
            Block image = statusCell.Blocks.AddBlock();
            image.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            // Only Critical and Warning get an icon. Any other status leaves the cell empty, but
            // the cell is still added, so the columns stay aligned.
            switch (issue.Status)
            {
                case StatusEnum.Critical:
                    // The icon is read from the application's resources and drawn at 20 by 20
                    // units, which fits the 35-wide first column.
                    image.InsertImage(GetResourceStream(Properties.Resources.ItemStatusCritical), 20, 20);
                    break;
                case StatusEnum.Warning:
                    image.InsertImage(GetResourceStream(Properties.Resources.ItemStatusWarning), 20, 20);
                    break;
            }

            //Issue.Description

            TableCell descriptionCell = issueRow.Cells.AddTableCell();
            Block block = descriptionCell.Blocks.AddBlock();
            block.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            block.TextProperties.FontSize = 7;
            // Description and Action are written without the empty-string check used for the
            // optional fields, so each issue needs both set.
            block.InsertText(issue.Description.ToString());

            //Issue.ModelName
            TableCell modelCell = issueRow.Cells.AddTableCell();
            Block blockModel = modelCell.Blocks.AddBlock();
            blockModel.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            blockModel.TextProperties.FontSize = 7;
            // A null or empty model name writes an empty string, so the cell is blank rather than
            // missing.
            if (!String.IsNullOrEmpty(issue.ModelName))
                blockModel.InsertText(issue.ModelName.ToString());
            else
                blockModel.InsertText("");
            //Issue.SerialNumber
            TableCell serialCell = issueRow.Cells.AddTableCell();
            Block blockSerial = serialCell.Blocks.AddBlock();
            blockSerial.TextProperties.FontSize = 7;
            blockSerial.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            if (!String.IsNullOrEmpty(issue.SerialNumber))
                blockSerial.InsertText(issue.SerialNumber.ToString());
            else
                blockSerial.InsertText("");

            //Issue.Blade
            TableCell bladeCell = issueRow.Cells.AddTableCell();
            Block blockBlade = bladeCell.Blocks.AddBlock();
            blockBlade.TextProperties.FontSize = 7;
            blockBlade.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            if (!String.IsNullOrEmpty(issue.Blade))
                blockBlade.InsertText(issue.Blade.ToString());
            else
                blockBlade.InsertText("");
            //Issue.Action
            TableCell actionCell = issueRow.Cells.AddTableCell();
            Block blockAction = actionCell.Blocks.AddBlock();
            blockAction.TextProperties.FontSize = 7;
            blockAction.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            blockAction.InsertText(issue.Action.ToString());

            // Backgrounds are set last so that the loop reaches all six cells just added. The
            // caller alternates rowColor between pale blue and white.
            foreach (TableCell cell in issueRow.Cells)
                cell.Background = rowColor;
        }

        /// <summary>
        /// Builds the issue table: a header row of six fixed-width columns, then one AddRow row per
        /// issue in list order, inserted through the editor right after the "Issue Details:"
        /// heading.
        /// </summary>
        private void DrawTableReportContent(RadFixedDocumentEditor editor, List<IssuesDetails> issues, int enclosureIndex)
        {
            // The same three colours are used by all three tables: blue headers, lighter blue
            // borders and a pale blue row shade.
            RgbColor headerColor = new RgbColor(79, 129, 189);
            RgbColor borderColor = new RgbColor(149, 179, 215);
            RgbColor rowColor = new RgbColor(219, 229, 241);

            // A one-unit OuterRaised border is used both around the table and around each cell.
            Telerik.Windows.Documents.Fixed.Model.Editing.Border border = new Telerik.Windows.Documents.Fixed.Model.Editing.Border(1, BorderStyle.OuterRaised, borderColor);

            Telerik.Windows.Documents.Fixed.Model.Editing.Tables.Table table = new Telerik.Windows.Documents.Fixed.Model.Editing.Tables.Table();
            table.Borders = new TableBorders(border);
            // Fixed column widths make the header widths binding for every row. Here they total 35
            // + 150 + 100 + 80 + 55 + 180 = 600, which fits between the page margins.
            table.LayoutType = TableLayoutType.FixedColumnWidths;

            // Cells that have no borders or padding of their own take these defaults.
            table.DefaultCellProperties.Borders = new TableCellBorders(border, border, border, border);
            table.DefaultCellProperties.Padding = new Thickness(2);

            TableRow headersRow = table.Rows.AddTableRow();
            // The blank title keeps the status icon column's header cell from being empty. Its 35
            // width leaves room for the 20 by 20 icon plus the 2-unit padding.
            AddColumn(headersRow, headerColor, "        ", 35);
            AddColumn(headersRow, headerColor, "Description", 150);
            AddColumn(headersRow, headerColor, "Prod Name", 100);
            AddColumn(headersRow, headerColor, "Serial", 80);
            AddColumn(headersRow, headerColor, "Blade", 55);
            AddColumn(headersRow, headerColor, "Action", 180);
  
            // The row colour alternates by index: i = 0 gets pale blue, i = 1 white, i = 2 pale
            // blue again. An empty issue list yields a table with only the header row.
            for (int i = 0; i < issues.Count; i++)
            {
                RgbColor color = i % 2 == 0 ? rowColor : RgbColors.White;
                IssuesDetails issue = issues[i];
                TableRow row = table.Rows.AddTableRow();

                AddRow(row, color, issue); 
            }
            editor.InsertTable(table);
        }

        /// <summary>
        /// Fills one server row with seven cells in the order of DrawServerTableReportContent's
        /// headers: icon, bay, product name, serial, ILO version, description and action.
        /// </summary>
        private void AddRowServer(Telerik.Windows.Documents.Fixed.Model.Editing.Tables.TableRow ServerRow, RgbColor rowColor, Server server)
        {
            TableCell statusCell = ServerRow.Cells.AddTableCell();
            Block image = statusCell.Blocks.AddBlock();
            image.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            // Status is a string matched exactly, case included. Unlike the issue table, Passed
            // also gets an icon here. Any other value, "" included, leaves the icon cell empty.
            switch (server.Status)
            {
                case "Critical":
                    image.InsertImage(GetResourceStream(Properties.Resources.ItemStatusCritical), 20, 20);
                    break;
                case "Warning":
                    image.InsertImage(GetResourceStream(Properties.Resources.ItemStatusWarning), 20, 20);
                    break;
                case "Passed":
                    image.InsertImage(GetResourceStream(Properties.Resources.ItemStatusPassed), 20, 20);
                    break;
            }

            //Multi Enclosure Bay
            TableCell bayCell = ServerRow.Cells.AddTableCell();
            Block block = bayCell.Blocks.AddBlock();
            block.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            block.TextProperties.FontSize = 7;
            // MultiEnclosureBay goes in through ToString, with no empty check.
            block.InsertText(server.MultiEnclosureBay.ToString());


            //Server.ProductName
            TableCell productNameCell = ServerRow.Cells.AddTableCell();
            Block blockProduct = productNameCell.Blocks.AddBlock();
            blockProduct.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            blockProduct.TextProperties.FontSize = 7;
            // Each optional text field falls back to an empty string when it is null or empty, so
            // a missing value leaves a blank cell rather than shifting the columns.
            if (!String.IsNullOrEmpty(server.ProductName))
                blockProduct.InsertText(server.ProductName.ToString());
            else
                blockProduct.InsertText("");
            //Server.SerialNumber
            TableCell serialCell = ServerRow.Cells.AddTableCell();
            Block blockSerial = serialCell.Blocks.AddBlock();
            blockSerial.TextProperties.FontSize = 7;
            blockSerial.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            if (!String.IsNullOrEmpty(server.SerialNumber))
                blockSerial.InsertText(server.SerialNumber.ToString());
            else
                blockSerial.InsertText("");

            //ILO Version
            TableCell iloCell = ServerRow.Cells.AddTableCell();
            Block blockILO = iloCell.Blocks.AddBlock();
            blockILO.TextProperties.FontSize = 7;
            blockILO.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            if (!String.IsNullOrEmpty(server.ILOVersion))
                blockILO.InsertText(server.ILOVersion.ToString());
            else
                blockILO.InsertText("");
            //Server.IssueDescription
            TableCell issueDescriptionCell = ServerRow.Cells.AddTableCell();
            Block blockIssue = issueDescriptionCell.Blocks.AddBlock();
            blockIssue.TextProperties.FontSize = 7;
            blockIssue.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            if (!String.IsNullOrEmpty(server.IssueDescription))
                blockIssue.InsertText(server.IssueDescription.ToString());
            else
                blockIssue.InsertText("");

            //Server Action
            TableCell actionDescriptionCell = ServerRow.Cells.AddTableCell();
            Block blockAction = actionDescriptionCell.Blocks.AddBlock();
            blockAction.TextProperties.FontSize = 7;
            blockAction.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            if (!String.IsNullOrEmpty(server.Action))
                blockAction.InsertText(server.Action.ToString());
            else
                blockAction.InsertText("");

            // As in AddRow, the finished row is coloured in one final pass over its cells.
            foreach (TableCell cell in ServerRow.Cells)
                cell.Background = rowColor;
        }

        /// <summary>
        /// Builds the server table the same way as the issue table, with seven columns and one
        /// AddRowServer row per server. The servers arrive already sorted by Bay from
        /// DrawEnclosure.
        /// </summary>
        private void DrawServerTableReportContent(RadFixedDocumentEditor editor, List<Server> Servers, int enclosureIndex)
        {
            RgbColor headerColor = new RgbColor(79, 129, 189);
            RgbColor borderColor = new RgbColor(149, 179, 215);
            RgbColor rowColor = new RgbColor(219, 229, 241);
            Telerik.Windows.Documents.Fixed.Model.Editing.Border border = new Telerik.Windows.Documents.Fixed.Model.Editing.Border(1, BorderStyle.OuterRaised, borderColor);
            Telerik.Windows.Documents.Fixed.Model.Editing.Tables.Table table = new Telerik.Windows.Documents.Fixed.Model.Editing.Tables.Table();
            table.Borders = new TableBorders(border);
            // The server columns total 35 + 35 + 85 + 60 + 65 + 165 + 155 = 600.
            table.LayoutType = TableLayoutType.FixedColumnWidths;

            table.DefaultCellProperties.Borders = new TableCellBorders(border, border, border, border);
            table.DefaultCellProperties.Padding = new Thickness(2);

            TableRow headersRow = table.Rows.AddTableRow();
            AddColumn(headersRow, headerColor, "        ", 35);
            AddColumn(headersRow, headerColor, "Bay", 35);
            AddColumn(headersRow, headerColor, "Product Name", 85);
            AddColumn(headersRow, headerColor, "Serial", 60);
            AddColumn(headersRow, headerColor, "ILO Firmware", 65);
            AddColumn(headersRow, headerColor, "Description", 165);
            AddColumn(headersRow, headerColor, "Action", 155);

            // Even indexes get pale blue and odd indexes white, so the first server row is always
            // shaded.
            for (int i = 0; i < Servers.Count; i++)
            {
                RgbColor color = i % 2 == 0 ? rowColor : RgbColors.White;
                Server server = Servers[i];
                TableRow row = table.Rows.AddTableRow();

                AddRowServer(row, color, server);
            }
            editor.InsertTable(table);
        }
        /// <summary>
        /// Fills one interconnect row with four cells, matching the four headers of
        /// DrawInterconnectTableReportContent: icon, bay, description and action. Interconnects are
        /// carried as Server objects, so the same status strings pick the same icons as in the
        /// server table.
        /// </summary>
        private void AddRowInterconnect(Telerik.Windows.Documents.Fixed.Model.Editing.Tables.TableRow ServerRow, RgbColor rowColor, Server server)
        {
            TableCell statusCell = ServerRow.Cells.AddTableCell();
            Block image = statusCell.Blocks.AddBlock();
            image.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            switch (server.Status)
            {
                case "Critical":
                    image.InsertImage(GetResourceStream(Properties.Resources.ItemStatusCritical), 20, 20);
                    break;
                case "Warning":
                    image.InsertImage(GetResourceStream(Properties.Resources.ItemStatusWarning), 20, 20);
                    break;
                case "Passed":
                    image.InsertImage(GetResourceStream(Properties.Resources.ItemStatusPassed), 20, 20);
                    break;
            }

            //Multi Enclosure Bay
            TableCell bayCell = ServerRow.Cells.AddTableCell();
            Block block = bayCell.Blocks.AddBlock();
            block.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            block.TextProperties.FontSize = 7;
            // The bay number is written through ToString, as in the server row.
            block.InsertText(server.MultiEnclosureBay.ToString());
            //Server.IssueDescription
            TableCell issueDescriptionCell = ServerRow.Cells.AddTableCell();
            Block blockIssue = issueDescriptionCell.Blocks.AddBlock();
            blockIssue.TextProperties.FontSize = 7;
            blockIssue.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            if (!String.IsNullOrEmpty(server.IssueDescription))
                blockIssue.InsertText(server.IssueDescription.ToString());
            else
                blockIssue.InsertText("");

            //Server Action
            TableCell actionDescriptionCell = ServerRow.Cells.AddTableCell();
            Block blockAction = actionDescriptionCell.Blocks.AddBlock();
            blockAction.TextProperties.FontSize = 7;
            blockAction.HorizontalAlignment = Telerik.Windows.Documents.Fixed.Model.Editing.Flow.HorizontalAlignment.Left;
            if (!String.IsNullOrEmpty(server.Action))
                blockAction.InsertText(server.Action.ToString());
            else
                blockAction.InsertText("");

            // Colouring comes last here too, covering all four cells.
            foreach (TableCell cell in ServerRow.Cells)
                cell.Background = rowColor;
        }

        /// <summary>
        /// Builds the four-column interconnect table from the enclosure's InterconnectList, keeping
        /// the list's own order, with one AddRowInterconnect row per entry.
        /// </summary>
        private void DrawInterconnectTableReportContent(RadFixedDocumentEditor editor, List<Server> Interconnects, int enclosureIndex)
        {
            RgbColor headerColor = new RgbColor(79, 129, 189);
            RgbColor borderColor = new RgbColor(149, 179, 215);
            RgbColor rowColor = new RgbColor(219, 229, 241);

            Telerik.Windows.Documents.Fixed.Model.Editing.Border border = new Telerik.Windows.Documents.Fixed.Model.Editing.Border(1, BorderStyle.OuterRaised, borderColor);

            Telerik.Windows.Documents.Fixed.Model.Editing.Tables.Table table = new Telerik.Windows.Documents.Fixed.Model.Editing.Tables.Table();
            table.Borders = new TableBorders(border);
            // The interconnect columns total 35 + 35 + 255 + 275 = 600. The wide description and
            // action columns take the space of the product, serial and firmware columns that
            // interconnect rows leave out.
            table.LayoutType = TableLayoutType.FixedColumnWidths;

            table.DefaultCellProperties.Borders = new TableCellBorders(border, border, border, border);
            table.DefaultCellProperties.Padding = new Thickness(2);

            TableRow headersRow = table.Rows.AddTableRow();
            AddColumn(headersRow, headerColor, "        ", 35);
            AddColumn(headersRow, headerColor, "Bay", 35);
            AddColumn(headersRow, headerColor, "Description", 255);
            AddColumn(headersRow, headerColor, "Action", 275);

            // Shading alternates from pale blue on the first row, as in the other tables.
            for (int i = 0; i < Interconnects.Count; i++)
            {
                RgbColor color = i % 2 == 0 ? rowColor : RgbColors.White;
                Server server = Interconnects[i];
                TableRow row = table.Rows.AddTableRow();

                AddRowInterconnect(row, color, server);
            }
            editor.InsertTable(table);
        }

        /// <summary>
        /// Looks up a resource bundled with the application through a relative URI built from the
        /// given path. It returns the resource's stream, or null when the lookup yields no info.
        /// </summary>
        public static System.IO.Stream GetResourceStream(string resource)
        {
            // Application.GetResourceStream resolves the relative URI against the running
            // application's resources.
            StreamResourceInfo info = Application.GetResourceStream(GetResourceUri(resource));
            if (info != null)
            {
                return info.Stream;
            }
            return null;
        }

        private static Uri GetResourceUri(string resource)
        {
            // With UriKind.Relative, the path must be relative. An absolute URI string makes this
            // constructor throw UriFormatException.
            return new Uri(resource, System.UriKind.Relative);
        }
    }
}
