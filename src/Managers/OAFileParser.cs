/*
 * Reads a text dump made of ">SHOW ..." command sections and builds one OAEnclosure record from
 * it. Process splits the file into sections by header line and passes each section's text to the
 * handler registered for that exact header. Only five section kinds have handlers; all other
 * sections are read and dropped. Handlers do not return values; they write straight into the
 * shared result field: serial number, OA firmware, a list of servers and a list of interconnects.
 * The server-info handler fills in servers that the server-names handler created, so it relies on
 * that section appearing earlier in the same file.
 */
using OVRAT_Project.Helpers;
using OVRAT_Project.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace OVRAT_Project.Managers
{
    public class OAFileParser
    {
        /// <summary>
        /// Maps a full header line, such as "&gt;SHOW FRU", to the method that parses that section.
        /// Process looks up the whole line, so a header with extra trailing text finds no handler.
        /// To parse another section, register a method here with its constant from
        /// OAFileSectionConstants.
        /// </summary>
        private Dictionary<string, Action<string>> Handlers;
        /// <summary>
        /// The record being filled for the current call. Process replaces it at the start of each
        /// call, and every handler writes into it instead of returning data.
        /// </summary>
        private OAEnclosure result;

        public OAFileParser()
        {
            // Add throws on a duplicate key, so each header can have only one handler.
            Handlers = new Dictionary<string, Action<string>>();
            Handlers.Add(OAFileSectionConstants.SHOW_SERVER_NAMES, Handle_SHOW_SERVER_NAMES);
            Handlers.Add(OAFileSectionConstants.SHOW_ENCLOSURE_INFO, Handle_SHOW_ENCLOSURE_INFO);
            Handlers.Add(OAFileSectionConstants.SHOW_FRU, Handle_SHOW_FRU);
            Handlers.Add(OAFileSectionConstants.SHOW_SERVER_INFO_ALL, Handle_SHOW_SERVER_INFO_ALL);
            Handlers.Add(OAFileSectionConstants.SHOW_INTERCONNECT_INFO_ALL, Handle_SHOW_INTERCONNECT_INFO_ALL);
        }

        /// <summary>
        /// Splits the file into sections, each starting at a line that begins with "&gt;SHOW ". A
        /// section's text is handed to its handler when the next header, or the end of the file, is
        /// reached. Handlers run in file order, so the SERVER INFO ALL handler sees only the
        /// servers already added by a SERVER NAMES section that came earlier in the file.
        /// </summary>
        public OAEnclosure Process(string file)
        {
            // A new record per call, so nothing parsed from an earlier file carries over into this
            // one.
            result = new OAEnclosure();

            using (var stream = File.Open(file, FileMode.Open, FileAccess.Read))
            using (var buffered = new BufferedStream(stream))
            using (var reader = new StreamReader(buffered))
            {
                var section = new StringBuilder();
                string line;
                // Starts as "", which has no handler, so any lines before the first header are
                // collected and then dropped.
                var currentSection = "";

                while ((line = reader.ReadLine()) != null)
                {
                    // The trailing space in ">SHOW " is part of the match, so a line that is only
                    // ">SHOW" does not start a new section.
                    if (line.StartsWith(">SHOW "))
                    {
                        // An empty builder means no lines have been read yet, so there is no
                        // earlier section to hand on.
                        if (section.Length > 0)
                        {
                            if (Handlers.ContainsKey(currentSection))
                            {
                                // If a handler throws, the exception is logged, it stops at that
                                // point and parsing moves on to the next section. Whatever it had
                                // already written to result stays there, so the record can be
                                // partly filled.
                                try
                                {
                                    Handlers[currentSection](section.ToString());
                                }
                                catch (Exception ex)
                                {
                                    LoggingHelper.LogException(ex, "");
                                }
                            }
                        }

                        // The whole header line becomes the lookup key for the section that starts
                        // here.
                        currentSection = line;
                        section.Clear();
                    }
                    // Placed after the Clear, so the header line is the first line of its own
                    // section's text. Handlers that skip to the first blank line step past it.
                    section.AppendLine(line);
                }
                // The last section has no header after it, so it is handed on here.
                if (Handlers.ContainsKey(currentSection))
                {
                    try
                    {
                        Handlers[currentSection](section.ToString());
                    }
                    catch (Exception ex)
                    {
                        LoggingHelper.LogException(ex, "");
                    }
                }
            }
            // Sections with no handler, or whose handler threw, leave their part of the record at
            // its default values.
            return result;
        }

        /// <summary>
        /// Reads the server table. It skips to the first blank line, takes the next line as the
        /// column-title row and works out each column's start and width from that row. It then
        /// parses each row until "Totals" and adds one Server per row to result.Servers, in row
        /// order. That order is what Handle_SHOW_SERVER_INFO_ALL uses later to match blades to
        /// servers.
        /// </summary>
        private void Handle_SHOW_SERVER_NAMES(string section)
        {
            // The column titles as they appear in the title row. Their positions here must match
            // the case numbers in GetServer, because values are assigned by position.
            String[] order = new string[] 
            { 
                "Bay",
                "Server Name", 
                "Serial Number",
                "Status", 
                "Power", 
                "UID", 
                "Partner" 
            };

            using (var reader = new StringReader(section))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Everything up to and including the first blank line, which includes the
                    // header line itself, comes before the table's title row.
                    if (string.IsNullOrWhiteSpace(line))
                    {
                        break;
                    }
                }
                line = reader.ReadLine();
                var serverColumnSize = new List<Tuple<int, int>>();
                // Works from right to left because a column's width is the distance to the start
                // of the column on its right. The last column, "Partner", has no column to its
                // right, so it runs to the end of the title row.
                foreach (var column in order.Reverse())
                {
                    var pos = line.IndexOf(column);
                    var size = 0;
                    if (serverColumnSize.Count == 0)
                    {
                        size = line.Length - pos;
                    }
                    else
                    {
                        // Worked example: with "Bay" at 0 and "Server Name" at 4, Bay gets the
                        // tuple (0, 4). Item1 is the start position and Item2 is the width.
                        size = serverColumnSize.Last().Item1 - pos;
                    }
                    serverColumnSize.Add(new Tuple<int, int>(pos, size));
                }
                // Puts the tuples back into left-to-right order, so index 0 is Bay, to match the
                // order in GetServer.
                serverColumnSize.Reverse();
                // Skips the row of dashes under the column titles.
                line = reader.ReadLine(); //----
                List<string> serverValues;
                Server server;
                while ((line = reader.ReadLine()) != null)
                {
                    // The table ends at the "Totals" line. Without one, every later line in the
                    // section is parsed as a server row. Blank lines are skipped.
                    if (line.StartsWith("Totals"))
                    {
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(line))
                    {
                        continue;
                    }
                    serverValues = ParseServerLine(line, serverColumnSize);
                    server = GetServer(serverValues);
                    if (server != null)
                    {
                        result.Servers.Add(server);
                    }
                }
            }
        }

        /// <summary>
        /// Turns a row's cell values into a Server, with the position of each value deciding which
        /// field it sets. A row that ParseServerLine cut short sets only its first few fields. A
        /// Bay cell that is not a number makes int.Parse throw, which ends this section in
        /// Process's catch; servers added before that row stay in the list.
        /// </summary>
        private Server GetServer(List<string> serverValues)
        {
            var server = new Server();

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

        /// <summary>
        /// Cuts a fixed-width row into cells using the (start, width) tuples. Worked example with
        /// the column (40, 10): a line of length 52 is greater than 51, so it gives Substring(40,
        /// 10). A line of length 45 is greater than 41 but not 51, so it gives the rest of the line
        /// from 40. A line of length 41 or less stops the loop there. Rows shorter than the title
        /// row therefore give fewer cells, never empty ones.
        /// </summary>
        private List<string> ParseServerLine(string line, List<Tuple<int, int>> serverColumnSize)
        {
            var output = new List<string>();

            for (int i = 0; i < serverColumnSize.Count; i++)
            {
                var column = serverColumnSize[i];
                // The cells are returned untrimmed; GetServer trims each one.
                if (line.Length > column.Item1 + column.Item2 + 1)
                {
                    output.Add(line.Substring(column.Item1, column.Item2));
                }
                else if (line.Length > column.Item1 + 1)
                {
                    output.Add(line.Substring(column.Item1));
                }
                else
                {
                    break;
                }
            }
            return output;
        }

        /// <summary>
        /// Takes the first line anywhere in the section that contains "Serial Number" and uses its
        /// value as the enclosure serial number. Later matches are ignored.
        /// </summary>
        private void Handle_SHOW_ENCLOSURE_INFO(string section)
        {
            using (var reader = new StringReader(section))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Contains("Serial Number"))
                    {
                        result.SerialNumber = ParseField(line);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first line starting with "Onboard Administrator 1". From there it takes the
        /// first later line that contains "Firmware" and uses its value as result.OAVersion. That
        /// later search runs to the end of the section if needed, not only through that one block.
        /// </summary>
        private void Handle_SHOW_FRU(string section)
        {
            using (var reader = new StringReader(section))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.StartsWith("Onboard Administrator 1"))
                    {
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (line.Contains("Firmware"))
                            {
                                result.OAVersion = ParseField(line);
                                break;
                            }
                        }
                        // Whether or not a Firmware line was found, the outer scan stops after the
                        // first "Onboard Administrator 1" block.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds product name, management processor type and management processor firmware to
        /// servers that already exist. Blades are matched by order, not by bay number: the n-th
        /// "Server Blade #" header updates result.Servers[n - 1]. With no servers parsed yet, the
        /// first header ends the method.
        /// </summary>
        private void Handle_SHOW_SERVER_INFO_ALL(string section)
        {
            int serverIndex = -1;
            using (var reader = new StringReader(section))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.StartsWith("Server Blade #"))
                    {
                        // Worked example: with 3 servers, headers 1 to 3 give indexes 0 to 2, and
                        // a fourth header gives 2 + 1 < 3, which is false, so the method returns.
                        if (serverIndex + 1 < result.Servers.Count)
                        {
                            serverIndex++;
                        }
                        else
                        {
                            //Stops when there are more blade entries than parsed servers.
                            return;
                        }
                        
                        while ((line = reader.ReadLine()) != null)
                        {
                            // An empty or subsumed bay keeps its slot in the order, but none of
                            // its server's fields are filled.
                            if (line.Contains("No Server Blade Installed") || line.Contains("Bay Subsumed"))
                            {
                                break;
                            }
                            else if (line.StartsWith("Product Name"))
                            {
                                result.Servers[serverIndex].OAProductName = ParseField(line);
                            }
                            else if (line.StartsWith("Management Processor Information"))
                            {
                                // Reads Type lines until the first line containing "Firmware". If
                                // there is more than one Type line before it, the last one wins.
                                while ((line = reader.ReadLine()) != null)
                                {
                                    if (line.StartsWith("Type"))
                                    {
                                        result.Servers[serverIndex].MGIType = ParseField(line);
                                    }
                                    else if (line.Contains("Firmware"))
                                    {
                                        // Keeps only the first four characters of the value, for
                                        // example "1.23abc" becomes "1.23". A shorter value makes
                                        // Substring throw, which ends the section in Process's
                                        // catch.
                                        result.Servers[serverIndex].ILOVersion = ParseField(line).Substring(0, 4);
                                        break;
                                    }
                                }
                                // Leaves this blade's detail loop once the management processor
                                // block has been read, so the outer loop goes on to the next
                                // "Server Blade #" line.
                                break;
                            }
                        }//Server Info until next server
                    }
                }
            }
        }

        /// <summary>
        /// Skips past the section header up to the first blank line. After that, any line whose
        /// text before the first '.' is a number starts a new interconnect, for example "3.
        /// Something" gives Bay 3 and Type "Something". Its detail lines are then read until the
        /// next blank line. An entry is added for every numbered line, including absent bays.
        /// </summary>
        private void Handle_SHOW_INTERCONNECT_INFO_ALL(string section)
        {
            using (var reader = new StringReader(section))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (string.IsNullOrWhiteSpace(line))
                    {
                        break;
                    }
                }
                while ((line = reader.ReadLine()) != null)
                {
                    int index;
                    if (int.TryParse(line.Split('.')[0].Trim(), out index))
                    {
                        // Split('.')[1] keeps only the text between the first and second dots, so
                        // a type with a dot in it is cut short at that dot.
                        var type = line.Split('.')[1].Trim();
                        OAInterconnect item = new OAInterconnect() { Type = type, Bay = index };
                        // The check is case-sensitive. An absent bay is still added, with only Bay
                        // and Type set, and no detail lines are read for it.
                        if (!item.Type.Contains("absent"))
                        {
                            // Reads the bay's detail block. A blank line or the end of the section
                            // (null counts as whitespace here) ends it. Lines that match none of
                            // the three prefixes are ignored.
                            while ((string.IsNullOrWhiteSpace(line = reader.ReadLine()) == false))
                            {
                                if (line.StartsWith("Product Name"))
                                {
                                    item.ProductName = ParseField(line);
                                }
                                else if (line.StartsWith("Serial Number"))
                                {
                                    item.SerialNumber = ParseField(line);
                                }
                                else if (line.StartsWith("Firmware"))
                                {
                                    item.Firmware = ParseField(line);
                                }
                            }
                        }
                        result.Interconnects.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the trimmed text between the first and second ':' on the line. For "Firmware
        /// Version: 1.2", that is "1.2". A value that itself contains ':' keeps only its part
        /// before that colon. A line with no ':' makes the index throw.
        /// </summary>
        private string ParseField(string line)
        {
            return line.Split(':')[1].Trim();
        }

        #region Enumerations

        /// <summary>
        /// Each value is the full header line exactly as Process compares it. Only
        /// SHOW_SERVER_NAMES, SHOW_ENCLOSURE_INFO, SHOW_FRU, SHOW_SERVER_INFO_ALL and
        /// SHOW_INTERCONNECT_INFO_ALL are registered as handler keys. Some values, such as
        /// SHOW_REMOTE_SUPPORT, are prefixes of others, but the lookup is by whole string, so they
        /// do not clash.
        /// </summary>
        public class OAFileSectionConstants
        {
            public const string SHOW_HEALTH = ">SHOW HEALTH";
            public const string SHOW_CONFIG = ">SHOW CONFIG";
            public const string SHOW_DATE = ">SHOW DATE";
            public const string SHOW_DISPLAY_EVENT = ">SHOW DISPLAY EVENT";
            public const string SHOW_EBIPA = ">SHOW EBIPA";
            public const string SHOW_EBIPAV6 = ">SHOW EBIPAV6";
            public const string SHOW_ENCLOSURE_FAN_ALL = ">SHOW ENCLOSURE FAN ALL";
            public const string SHOW_ENCLOSURE_INFO = ">SHOW ENCLOSURE INFO";
            public const string SHOW_ENCLOSURE_LCD = ">SHOW ENCLOSURE LCD";
            public const string SHOW_ENCLOSURE_POWER_CAP = ">SHOW ENCLOSURE POWER_CAP";
            public const string SHOW_ENCLOSURE_POWER_CAP_BAYS_TO_EXCLUDE = ">SHOW ENCLOSURE POWER_CAP_BAYS_TO_EXCLUDE";
            public const string SHOW_ENCLOSURE_POWERSUPPLY_ALL = ">SHOW ENCLOSURE POWERSUPPLY ALL";
            public const string SHOW_ENCLOSURE_POWER_SUMMARY = ">SHOW ENCLOSURE POWER_SUMMARY";
            public const string SHOW_ENCLOSURE_STATUS = ">SHOW ENCLOSURE STATUS";
            public const string SHOW_ENCLOSURE_TEMP = ">SHOW ENCLOSURE TEMP";
            public const string SHOW_FIPS_MODE = ">SHOW FIPS MODE";
            public const string SHOW_OA_INFO = ">SHOW OA INFO";
            public const string SHOW_OA_NETWORK = ">SHOW OA NETWORK";
            public const string SHOW_OA_STATUS_ALL = ">SHOW OA STATUS ALL";
            public const string SHOW_OA_UPTIME_ALL = ">SHOW OA UPTIME ALL";
            public const string SHOW_OA_CERTIFICATE = ">SHOW OA CERTIFICATE";
            public const string SHOW_SYSLOG_OA_1 = ">SHOW SYSLOG OA 1";
            public const string SHOW_SYSLOG_OA_2 = ">SHOW SYSLOG OA 2";
            public const string SHOW_SYSLOG_HISTORY_0_1 = ">SHOW SYSLOG HISTORY 0 1";
            public const string SHOW_SYSLOG_HISTORY_0_2 = ">SHOW SYSLOG HISTORY 0 2";
            public const string SHOW_NETWORK = ">SHOW NETWORK";
            public const string SHOW_POWER = ">SHOW POWER";
            public const string SHOW_RACK_NAME = ">SHOW RACK NAME";
            public const string SHOW_RACK_INFO = ">SHOW RACK INFO";
            public const string SHOW_SECURESH_SERVER_KEX_DHG1 = ">SHOW SECURESH SERVER KEX DHG1";
            public const string SHOW_SNMP = ">SHOW SNMP";
            public const string SHOW_SNMP_USER_LIST = ">SHOW SNMP USER LIST";
            public const string SHOW_SSHFINGERPRINT = ">SHOW SSHFINGERPRINT";
            public const string SHOW_SSHKEY = ">SHOW SSHKEY";
            public const string SHOW_SSL_CIPHER = ">SHOW SSL CIPHER";
            public const string SHOW_SSL_PROTOCOL = ">SHOW SSL PROTOCOL";
            public const string SHOW_HPSIM_INFO = ">SHOW HPSIM INFO";
            public const string SHOW_INTERCONNECT_INFO_ALL = ">SHOW INTERCONNECT INFO ALL";
            public const string SHOW_INTERCONNECT_LIST = ">SHOW INTERCONNECT LIST";
            public const string SHOW_INTERCONNECT_LIST_IPV6 = ">SHOW INTERCONNECT LIST IPV6";
            public const string SHOW_INTERCONNECT_SESSION = ">SHOW INTERCONNECT SESSION";
            public const string SHOW_INTERCONNECT_STATUS_ALL = ">SHOW INTERCONNECT STATUS ALL";
            public const string SHOW_INTERCONNECT_PORT_MAP_ALL = ">SHOW INTERCONNECT PORT MAP ALL";
            public const string SHOW_INTERCONNECT_POWERDELAY_ALL = ">SHOW INTERCONNECT POWERDELAY ALL";
            public const string SHOW_SERVER_LIST = ">SHOW SERVER LIST";
            public const string SHOW_SERVER_LIST_IPV6 = ">SHOW SERVER LIST IPV6";
            public const string SHOW_SERVER_NAMES = ">SHOW SERVER NAMES";
            public const string SHOW_FRU = ">SHOW FRU";
            public const string SHOW_SERVER_INFO_ALL = ">SHOW SERVER INFO ALL";
            public const string SHOW_SERVER_PORT_MAP_ALL = ">SHOW SERVER PORT MAP ALL";
            public const string SHOW_SERVER_STATUS_ALL = ">SHOW SERVER STATUS ALL";
            public const string SHOW_SERVER_TEMP_ALL = ">SHOW SERVER TEMP ALL";
            public const string SHOW_SERVER_DVD_ALL = ">SHOW SERVER DVD ALL";
            public const string SHOW_SERVER_POWERDELAY_ALL = ">SHOW SERVER POWERDELAY ALL";
            public const string SHOW_SERVER_BOOT_ALL = ">SHOW SERVER BOOT ALL";
            public const string SHOW_SYSLOG_SERVER_ALL = ">SHOW SYSLOG SERVER ALL";
            public const string SHOW_SYSLOG_ILO_ALL = ">SHOW SYSLOG ILO ALL";
            public const string SHOW_TOPOLOGY = ">SHOW TOPOLOGY";
            public const string SHOW_TOPOLOGY_IPV6 = ">SHOW TOPOLOGY IPV6";
            public const string SHOW_USBKEY = ">SHOW USBKEY";
            public const string SHOW_USER = ">SHOW USER";
            public const string SHOW_USER_LIST = ">SHOW USER LIST";
            public const string SHOW_LDAP_INFO = ">SHOW LDAP INFO";
            public const string SHOW_LDAP_CERTIFICATE = ">SHOW LDAP CERTIFICATE";
            public const string SHOW_LDAP_GROUP_LIST = ">SHOW LDAP GROUP LIST";
            public const string SHOW_CA_CERTIFICATE = ">SHOW CA CERTIFICATE";
            public const string SHOW_TWOFACTOR_INFO = ">SHOW TWOFACTOR INFO";
            public const string SHOW_PASSWORD_SETTINGS = ">SHOW PASSWORD SETTINGS";
            public const string SHOW_UPDATE = ">SHOW UPDATE";
            public const string SHOW_SYSLOG_SETTINGS = ">SHOW SYSLOG SETTINGS";
            public const string SHOW_VCMODE = ">SHOW VCMODE";
            public const string SHOW_SESSION_TIMEOUT = ">SHOW SESSION TIMEOUT";
            public const string SHOW_VLAN = ">SHOW VLAN";
            public const string SHOW_URB = ">SHOW URB";
            public const string SHOW_FIRMWARE_SUMMARY = ">SHOW FIRMWARE SUMMARY";
            public const string SHOW_FIRMWARE_SUMMARY_CSV = ">SHOW FIRMWARE SUMMARY CSV";
            public const string SHOW_FIRMWARE_MANAGEMENT = ">SHOW FIRMWARE MANAGEMENT";
            public const string SHOW_FIRMWARE_MANAGEMENT_LOG = ">SHOW FIRMWARE MANAGEMENT LOG";
            public const string SHOW_FIRMWARE_LOG_SERVER_ALL = ">SHOW FIRMWARE LOG SERVER ALL";
            public const string SHOW_FIRMWARE_LOG_SESSION_ALL = ">SHOW FIRMWARE LOG SESSION ALL";
            public const string SHOW_SERVER_FIRMWARE_ALL = ">SHOW SERVER FIRMWARE ALL";
            public const string SHOW_REMOTE_SUPPORT_SOLUTION_OVERRIDE = ">SHOW REMOTE_SUPPORT SOLUTION_OVERRIDE";
            public const string SHOW_REMOTE_SUPPORT = ">SHOW REMOTE_SUPPORT";
            public const string SHOW_REMOTE_SUPPORT_CERTIFICATE = ">SHOW REMOTE_SUPPORT CERTIFICATE";
            public const string SHOW_REMOTE_SUPPORT_EVENT = ">SHOW REMOTE_SUPPORT EVENT";
            public const string SHOW_DEVICE_SERIAL_NUMBER_BLADE_ALL = ">SHOW DEVICE SERIAL_NUMBER BLADE ALL";
            public const string SHOW_SOLUTIONSID = ">SHOW SOLUTIONSID";
            public const string SHOW_LOGIN_BANNER = ">SHOW LOGIN_BANNER";
            public const string SHOW_LANGUAGES = ">SHOW LANGUAGES";
            public const string SHOW_VARIABLE_LIST = ">SHOW VARIABLE LIST";
        }

        /// <summary>
        /// Has one member for each constant in OAFileSectionConstants, with the same names in the
        /// same order. It holds names only, not header text, and the parser's lookups go through
        /// the constants rather than this type.
        /// </summary>
        public enum OAFileSection
        {
            SHOW_HEALTH,
            SHOW_CONFIG,
            SHOW_DATE,
            SHOW_DISPLAY_EVENT,
            SHOW_EBIPA,
            SHOW_EBIPAV6,
            SHOW_ENCLOSURE_FAN_ALL,
            SHOW_ENCLOSURE_INFO,
            SHOW_ENCLOSURE_LCD,
            SHOW_ENCLOSURE_POWER_CAP,
            SHOW_ENCLOSURE_POWER_CAP_BAYS_TO_EXCLUDE,
            SHOW_ENCLOSURE_POWERSUPPLY_ALL,
            SHOW_ENCLOSURE_POWER_SUMMARY,
            SHOW_ENCLOSURE_STATUS,
            SHOW_ENCLOSURE_TEMP,
            SHOW_FIPS_MODE,
            SHOW_OA_INFO,
            SHOW_OA_NETWORK,
            SHOW_OA_STATUS_ALL,
            SHOW_OA_UPTIME_ALL,
            SHOW_OA_CERTIFICATE,
            SHOW_SYSLOG_OA_1,
            SHOW_SYSLOG_OA_2,
            SHOW_SYSLOG_HISTORY_0_1,
            SHOW_SYSLOG_HISTORY_0_2,
            SHOW_NETWORK,
            SHOW_POWER,
            SHOW_RACK_NAME,
            SHOW_RACK_INFO,
            SHOW_SECURESH_SERVER_KEX_DHG1,
            SHOW_SNMP,
            SHOW_SNMP_USER_LIST,
            SHOW_SSHFINGERPRINT,
            SHOW_SSHKEY,
            SHOW_SSL_CIPHER,
            SHOW_SSL_PROTOCOL,
            SHOW_HPSIM_INFO,
            SHOW_INTERCONNECT_INFO_ALL,
            SHOW_INTERCONNECT_LIST,
            SHOW_INTERCONNECT_LIST_IPV6,
            SHOW_INTERCONNECT_SESSION,
            SHOW_INTERCONNECT_STATUS_ALL,
            SHOW_INTERCONNECT_PORT_MAP_ALL,
            SHOW_INTERCONNECT_POWERDELAY_ALL,
            SHOW_SERVER_LIST,
            SHOW_SERVER_LIST_IPV6,
            SHOW_SERVER_NAMES,
            SHOW_FRU,
            SHOW_SERVER_INFO_ALL,
            SHOW_SERVER_PORT_MAP_ALL,
            SHOW_SERVER_STATUS_ALL,
            SHOW_SERVER_TEMP_ALL,
            SHOW_SERVER_DVD_ALL,
            SHOW_SERVER_POWERDELAY_ALL,
            SHOW_SERVER_BOOT_ALL,
            SHOW_SYSLOG_SERVER_ALL,
            SHOW_SYSLOG_ILO_ALL,
            SHOW_TOPOLOGY,
            SHOW_TOPOLOGY_IPV6,
            SHOW_USBKEY,
            SHOW_USER,
            SHOW_USER_LIST,
            SHOW_LDAP_INFO,
            SHOW_LDAP_CERTIFICATE,
            SHOW_LDAP_GROUP_LIST,
            SHOW_CA_CERTIFICATE,
            SHOW_TWOFACTOR_INFO,
            SHOW_PASSWORD_SETTINGS,
            SHOW_UPDATE,
            SHOW_SYSLOG_SETTINGS,
            SHOW_VCMODE,
            SHOW_SESSION_TIMEOUT,
            SHOW_VLAN,
            SHOW_URB,
            SHOW_FIRMWARE_SUMMARY,
            SHOW_FIRMWARE_SUMMARY_CSV,
            SHOW_FIRMWARE_MANAGEMENT,
            SHOW_FIRMWARE_MANAGEMENT_LOG,
            SHOW_FIRMWARE_LOG_SERVER_ALL,
            SHOW_FIRMWARE_LOG_SESSION_ALL,
            SHOW_SERVER_FIRMWARE_ALL,
            SHOW_REMOTE_SUPPORT_SOLUTION_OVERRIDE,
            SHOW_REMOTE_SUPPORT,
            SHOW_REMOTE_SUPPORT_CERTIFICATE,
            SHOW_REMOTE_SUPPORT_EVENT,
            SHOW_DEVICE_SERIAL_NUMBER_BLADE_ALL,
            SHOW_SOLUTIONSID,
            SHOW_LOGIN_BANNER,
            SHOW_LANGUAGES,
            SHOW_VARIABLE_LIST
        };

        #endregion

    }
}
