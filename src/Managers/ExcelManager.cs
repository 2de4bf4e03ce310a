/*
 * Exports a flat spreadsheet report for a list of enclosures. It gathers servers and interconnects
 * that carry a non-empty status, plus issues that did not pass. These go under one shared
 * ten-column header, and the workbook is saved as XLSX into the caller's stream. Rows are stacked
 * in a fixed order, servers first, then interconnects, then issues, and a Type column tells them
 * apart. GenerateFill supplies the header shading.
 */
using OVRAT_Project.Model;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using Telerik.Windows.Documents.Spreadsheet.Model;

namespace OVRAT_Project.Managers
{
    public class ExcelManager
    {

        /// <summary>
        /// Only a SolidColorBrush converts to a fill; null or any other brush type yields null.
        /// </summary>
        private static IFill GenerateFill(System.Windows.Media.Brush brush)
        {
            if (brush != null)
            {
                var color = brush as System.Windows.Media.SolidColorBrush;
                if (color != null)
                {

                    return PatternFill.CreateSolidFill(color.Color);
                }
            }
            return null;
        }

        /// <summary>
        /// Every enclosure in the list needs non-null IssuesDetails, Servers and InterconnectList
        /// collections, since SelectMany throws on a null inner sequence.
        /// </summary>
        internal void Generate(List<Enclosure> list, Stream stream)
        {

            // Flattens every enclosure's issue list into one list and drops entries whose status
            // is Passed.
            var Issues = list.Select(e => e.IssuesDetails).SelectMany(i => i).Where(i => i.Status != StatusEnum.Passed).ToList();

            // Servers and interconnects are kept only when Status differs from the empty string.
            var Servers = list.Select(e => e.Servers).SelectMany(i => i).Where(i => i.Status != "").ToList();
            var Interconnects = list.Select(e => e.InterconnectList).SelectMany(i => i).Where(i => i.Status != "").ToList();


            // Next free sheet row; it starts at 0 for the header and advances past each block so
            // the blocks never overlap.
            int rowCount = 0;

            // New Excel document
            Workbook Workbook = new Workbook();

            // New worksheet
            Worksheet Sheet = Workbook.Worksheets.Add();         

            // New cell
            var Cell = Sheet.Cells[0, 0];

            Cell.SetValue("Enclosure Name");
            Cell = Sheet.Cells[0, 1];
            Cell.SetValue("Status");
            Cell = Sheet.Cells[0, 2];
            Cell.SetValue("Description");
            Cell = Sheet.Cells[0, 3];
            Cell.SetValue("Prod Name");
            Cell = Sheet.Cells[0, 4];
            Cell.SetValue("Serial");
            Cell = Sheet.Cells[0, 5];
            Cell.SetValue("Blade");
            Cell = Sheet.Cells[0, 6];
            Cell.SetValue("OA1 firmware");
            Cell = Sheet.Cells[0, 7];
            Cell.SetValue("ILO firmware");
            Cell = Sheet.Cells[0, 8];
            Cell.SetValue("Action");
            Cell = Sheet.Cells[0, 9];
            Cell.SetValue("Type");
            // Applies the fill to row 0 as a whole.
            Sheet.Rows[0].SetFill(GenerateFill(Brushes.LightGray));
            
            rowCount++;

            // With rowCount at 1, server i lands on row i + 1, so three servers fill rows 1 to 3.
            for (int i = 0; i < Servers.Count; i++)
            {
                Cell = Sheet.Cells[i + rowCount, 0];
                Cell.SetValue(Servers[i].EnclosureName);
                Cell = Sheet.Cells[i + rowCount, 1];
                Cell.SetValue(Servers[i].Status.ToString());
                Cell = Sheet.Cells[i + rowCount, 2];
                Cell.SetValue(Servers[i].IssueDescription);
                Cell = Sheet.Cells[i + rowCount, 3];
                Cell.SetValue(Servers[i].ProductName);
                Cell = Sheet.Cells[i + rowCount, 4];
                Cell.SetValue(Servers[i].SerialNumber);
                Cell = Sheet.Cells[i + rowCount, 5];
                // The Blade column holds the bay value for servers and interconnects, while issues
                // write their Blade field there.
                Cell.SetValue(Servers[i].MultiEnclosureBay);
                Cell = Sheet.Cells[i + rowCount, 6];
                Cell.SetValue(Servers[i].OA1firmware);
                Cell = Sheet.Cells[i + rowCount, 7];
                Cell.SetValue(Servers[i].ILOVersion);
                Cell = Sheet.Cells[i + rowCount, 8];
                Cell.SetValue(Servers[i].Action);
                Cell = Sheet.Cells[i + rowCount, 9];
                Cell.SetValue("Server");
            }


            // Example: 3 servers move rowCount from 1 to 4, so interconnects start on row 4; with
            // 2 interconnects, issues then start on row 6.
            rowCount += Servers.Count;

            for (int i = 0; i < Interconnects.Count; i++)
            {
                Cell = Sheet.Cells[i + rowCount, 0];
                Cell.SetValue(Interconnects[i].EnclosureName);
                Cell = Sheet.Cells[i + rowCount, 1];
                Cell.SetValue(Interconnects[i].Status.ToString());
                Cell = Sheet.Cells[i + rowCount, 2];
                Cell.SetValue(Interconnects[i].IssueDescription);
                Cell = Sheet.Cells[i + rowCount, 3];
                Cell.SetValue(Interconnects[i].ProductName);
                Cell = Sheet.Cells[i + rowCount, 4];
                Cell.SetValue(Interconnects[i].SerialNumber);
                Cell = Sheet.Cells[i + rowCount, 5];
                Cell.SetValue(Interconnects[i].MultiEnclosureBay);
                Cell = Sheet.Cells[i + rowCount, 6];
                Cell.SetValue(Interconnects[i].OA1firmware);
                Cell = Sheet.Cells[i + rowCount, 7];
                Cell.SetValue(Interconnects[i].ILOVersion);
                Cell = Sheet.Cells[i + rowCount, 8];
                Cell.SetValue(Interconnects[i].Action);
                Cell = Sheet.Cells[i + rowCount, 9];
                Cell.SetValue("Interconnect");



            }

            rowCount += Interconnects.Count;

            for (int i = 0; i < Issues.Count; i++)
            {
                Cell = Sheet.Cells[i + rowCount, 0];
                Cell.SetValue(Issues[i].EnclosureName);
                Cell = Sheet.Cells[i + rowCount, 1];
                Cell.SetValue(Issues[i].Status.ToString());
                Cell = Sheet.Cells[i + rowCount, 2];
                // Issues fill the Description and Prod Name columns from Description and ModelName
                // rather than from IssueDescription and ProductName.
                Cell.SetValue(Issues[i].Description);
                Cell = Sheet.Cells[i + rowCount, 3];
                Cell.SetValue(Issues[i].ModelName);
                Cell = Sheet.Cells[i + rowCount, 4];
                Cell.SetValue(Issues[i].SerialNumber);
                Cell = Sheet.Cells[i + rowCount, 5];
                Cell.SetValue(Issues[i].Blade);
                Cell = Sheet.Cells[i + rowCount, 6];
                Cell.SetValue(Issues[i].OA1firmware);
                Cell = Sheet.Cells[i + rowCount, 7];
                Cell.SetValue(Issues[i].ILOfirmwareversion);
                Cell = Sheet.Cells[i + rowCount, 8];
                Cell.SetValue(Issues[i].Action);
                Cell = Sheet.Cells[i + rowCount, 9];
                Cell.SetValue("Issue");
            }

            // Writes the XLSX bytes to the given stream; the method neither opens nor disposes it,
            // so the caller owns its lifetime and position.
            IWorkbookFormatProvider Provider = new XlsxFormatProvider();

            Provider.Export(Workbook, stream);
            
         
        }
    }
}
