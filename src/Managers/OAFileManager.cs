/*
 * Parses an Onboard Administrator text dump into an OAEnclosure by reading it line by line through
 * a single state machine. The states must be met in a fixed order: enclosure info and its serial
 * number, the server-names table (whose header line sets column positions and whose rows become
 * Server objects), the FRU section for the first OA's firmware, and then per-blade server info
 * that fills each server's management processor type and firmware. ParseServerLine and GetServer
 * turn fixed-width rows into servers, and the small Parse*Line helpers take the text after the
 * first colon. Sections the state machine is not waiting for are ignored.
 */
using OVRAT_Project.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OVRAT_Project.Managers
{
    public class OAFileManager
    {
        /// <summary>
        /// Header names of the server-names table in left-to-right order. Their positions in the
        /// header line define each column's start and width, and their order fixes the field order
        /// GetServer expects.
        /// </summary>
        private string[] ServerColumns = new string[] { "Bay", "Server Name", "Serial Number", "Status", "Power", "UID", "Partner" };


        public OAEnclosure Process(string file)
        {
            OAEnclosure enclosure = new OAEnclosure();

            // Current parsing state. Each case below looks only for the marker that moves it on,
            // so a missing marker leaves the later sections unparsed and the enclosure only partly
            // filled.
            LineState lineState = LineState.Start;


            // Position in enclosure.Servers of the blade whose info is being read; it starts at -1
            // and is advanced before first use.
            int index = -1;
            //open the txt file
            using (FileStream stream = File.Open(file, FileMode.Open, FileAccess.Read))
            {
                using (BufferedStream bStream = new BufferedStream(stream))
                {
                    using (StreamReader reader = new StreamReader(bStream))
                    {

                        string line = "";


                        // Start and width of each server column, filled from the table header and
                        // then used for every server row.
                        List<Tuple<int, int>> serverColumnSize = new List<Tuple<int, int>>();
                        //read file line by line
                        while ((line = reader.ReadLine()) != null)
                        {


                            switch (lineState)
                            {
                                // The first line is consumed without being examined.
                                case LineState.Start:
                                    lineState = LineState.FindEnclosureInfo;
                                    break;
                                case LineState.FindEnclosureInfo:
                                    if (line.StartsWith(">SHOW ENCLOSURE INFO"))
                                    {
                                        lineState = LineState.PendingEncSerialNumber;
                                    }
                                    break;
                                case LineState.PendingEncSerialNumber:

                                    // The first line containing "Serial Number" after the
                                    // enclosure-info command supplies the enclosure serial.
                                    if (line.Contains("Serial Number"))
                                    {
                                        enclosure.SerialNumber = ParseSerialNumberLine(line);
                                        lineState = LineState.FindServerNames;
                                    }
                                    break;

                                case LineState.FindServerNames:
                                    if (line.StartsWith(">SHOW SERVER NAMES"))
                                    {
                                        lineState = LineState.PendingServerName;
                                    }
                                    break;
                                case LineState.PendingServerName:
                                    // A dashed line separates the header from the data rows; any
                                    // non-blank line before it is read as the header.
                                    if (line.StartsWith("---"))
                                    {
                                        lineState = LineState.ServerName;
                                    }
                                    else if (!string.IsNullOrWhiteSpace(line))
                                    {
                                        //are we handling the first part of data?
                                        //get column sizing
                                        foreach (var cName in ServerColumns.Reverse())
                                        {
                                            // Columns are measured right to left, so the rightmost
                                            // one runs to the end of the header line and each
                                            // later entry can read its neighbour's start from
                                            // Last(). Example: if "Server Name" starts at 5 and
                                            // "Serial Number" at 22, Server Name gets start 5 and
                                            // width 17.
                                            var colStart = line.IndexOf(cName);

                                            int colWidth = 0;

                                            if (serverColumnSize.Count == 0)
                                            {
                                                colWidth = line.Length - colStart;
                                            }
                                            else
                                            {
                                                // The width runs up to the start of the
                                                // column to the right.
                                                colWidth = serverColumnSize.Last().Item1 - colStart;
                                            }

                                            serverColumnSize.Add(new Tuple<int, int>(colStart, colWidth));
                                        }
                                        // List<T>.Reverse works in place, restoring left-to-right
                                        // order to match ServerColumns.
                                        serverColumnSize.Reverse();
                                    }
                                    break;
                                case LineState.ServerName:
                                    // Every line until "Totals" is treated as a server row; blank
                                    // lines are skipped.
                                    if (line.StartsWith("Totals"))
                                    {
                                        lineState = LineState.FindFRU;
                                    }
                                    else if (!string.IsNullOrWhiteSpace(line))
                                    {
                                        // Each row is cut at the header's column positions into up
                                        // to seven strings in column order.
                                        var serverValues = ParseServerLine(line, serverColumnSize);
                                        Server server = GetServer(serverValues);
                                        if (server != null)
                                        {
                                            enclosure.Servers.Add(server);
                                        }
                                    }
                                    break;
                                case LineState.FindFRU:
                                    if (line.StartsWith(">SHOW FRU"))
                                    {
                                        lineState = LineState.PendingOA1;
                                    }
                                    break;
                                case LineState.PendingOA1:
                                    // Only the first OA's block is used; its first line containing
                                    // "Firmware" gives the enclosure's OA version.
                                    if (line.StartsWith("Onboard Administrator 1"))
                                    {
                                        lineState = LineState.PendingOAFirmware;
                                    }

                                    break;
                                case LineState.PendingOAFirmware:
                                    if (line.Contains("Firmware"))
                                    {
                                        enclosure.OAVersion = ParseOAFirmwareLine(line);
                                        lineState = LineState.FindServersInfo;
                                    }
                                    break;

                                case LineState.FindServersInfo:
                                    if (line.StartsWith(">SHOW SERVER INFO ALL"))
                                    {
                                        lineState = LineState.PendingServerInfo;
                                    }
                                    break;
                                case LineState.PendingServerInfo:
                                    // Each "Server Blade #" heading advances index by one, so the
                                    // nth heading is matched to the nth server from the names
                                    // table, whatever bay numbers either list shows. Once there
                                    // are more headings than servers, parsing stops.
                                    if (line.StartsWith("Server Blade #"))
                                    {
                                        lineState = LineState.PendingMGI;
                                        if (index + 1 < enclosure.Servers.Count)
                                        {
                                            index++;
                                        }
                                        else
                                        {
                                            lineState = LineState.End;
                                        }
                                    }
                                    break;
                                case LineState.PendingMGI:
                                    // An empty bay leaves the index already advanced and waits for
                                    // the next heading.
                                    if (line.Contains("No Server Blade Installed"))
                                    {
                                        lineState = LineState.PendingServerInfo;
                                    }

                                    else if (line.StartsWith("Management Processor Information"))
                                    {
                                        lineState = LineState.PendingILOFirmware;
                                    }

                                    break;
                                case LineState.PendingILOFirmware:
                                    // Lines starting with "Type" set the management processor
                                    // type; the first line containing "Firmware" sets its firmware
                                    // and returns to looking for the next blade.
                                    if (line.StartsWith("Type"))
                                    {
                                        enclosure.Servers[index].MGIType = ParseMGITypeLine(line);
                                    }
                                    else if (line.Contains("Firmware"))
                                    {
                                        enclosure.Servers[index].ILOVersion = ParseILOFirmwareLine(line);
                                        lineState = LineState.PendingServerInfo;
                                    }
                                    break;


                            }


                            //Break out of loop on End of read/state
                            if (lineState == LineState.End)
                            {
                                break;

                            }

                        }
                    }
                }
            }
            // If the file ends before the last state is reached, the partly filled enclosure is
            // still returned.
            return enclosure;
        }

        /// <summary>
        /// Maps values by position to the Server fields in ServerColumns order. A short list leaves
        /// the later fields unset, and trimming removes the column padding. The bay must parse as
        /// an integer or int.Parse throws.
        /// </summary>
        private Server GetServer(List<string> serverValues)
        {
            Server server = new Server();

            for (int i = 0; i < serverValues.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        server.Bay = int.Parse(serverValues[i].Trim());
                        break;
                    case 1:
                        server.ServerName = serverValues[i].Trim();
                        break;
                    case 2:
                        server.SerialNumber = serverValues[i].Trim();
                        break;
                    case 3:
                        server.Status = serverValues[i].Trim();
                        break;
                    case 4:
                        server.Power = serverValues[i].Trim();
                        break;
                    case 5:
                        server.UID = serverValues[i].Trim();
                        break;
                    case 6:
                        server.Partner = serverValues[i].Trim();
                        break;
                    default:
                        break;
                }
            }

            return server;
        }

        private string ParseOAFirmwareLine(string line)
        {
            // Takes the text between the first and second colon, trimmed; for example, "Firmware
            // Version: 4.85" gives "4.85". A line with no colon throws IndexOutOfRangeException.
            return line.Split(':')[1].Trim();
        }

        private string ParseILOFirmwareLine(string line)
        {
            return line.Split(':')[1].Trim();
        }

        private string ParseMGITypeLine(string line)
        {
            return line.Split(':')[1].Trim();
        }

        private string ParseSerialNumberLine(string line)
        {
            return line.Split(':')[1].Trim();
        }

        /// <summary>
        /// Cuts a row at the column positions. Example: for a column with start 5 and width 17, a
        /// line longer than 23 characters yields the 17 characters from position 5. A line of 7 to
        /// 23 characters yields everything from position 5 on. A line of 6 or fewer stops the loop,
        /// so later columns are left out.
        /// </summary>
        private List<string> ParseServerLine(string line, List<Tuple<int, int>> serverColumnSize)
        {
            var results = new List<string>();


            for (int i = 0; i < serverColumnSize.Count; i++)
            {
                var col = serverColumnSize[i];
                if (line.Length > col.Item1 + col.Item2 + 1)
                {
                    results.Add(line.Substring(col.Item1, col.Item2));
                }
                else if (line.Length > col.Item1 + 1)
                {
                    results.Add(line.Substring(col.Item1));
                }
                else
                {
                    break;
                }
                
            }
            return results;
        }
    }
}
