/*
 * Holds one domain's enclosure data and its list of issues, and derives report views from them.
 * Status counts over Issues drive Description, ServiceDescription and the three chart slices built
 * by CalculateAssetData. CalculateIssueDetails copies each issue into an IssuesDetails row, fills
 * server rows from oaEnclosure by serial number, and makes rows whose iLO firmware is at or below
 * a per-generation limit into Warnings. CalculateServers reads those rows, so it must run after
 * CalculateIssueDetails, while CalculateInterConnect reads Issues directly. Both merge rows that
 * share a serial number into one entry and use MEDNames to decide on bay prefixes, and Issues must
 * be set before any of these members is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OVRAT_Project.Model
{
    public class Enclosure
    {
        public int ID;
        public string DomainName { get; set; }
        public string EnclosureName { get; set; }
        /// <summary>
        /// Names of the enclosures in the domain. When there is more than one, CalculateServers and
        /// CalculateInterConnect prefix each bay with a five-character tag taken from the issue
        /// description, so this must be set before those calls.
        /// </summary>
        public List<string> MEDNames { get; set; }
        public StatusEnum Status { get; set; }

        public List<Issue> Issues { get; set; }


        /// <summary>
        /// Public field behind Servers; CalculateServers replaces it with a new list on every call,
        /// so earlier contents are dropped.
        /// </summary>
        public List<Server> _Servers;
        public List<Server> Servers
        {
            get { return _Servers; }
            set { _Servers = value; }
        }

        /// <summary>
        /// Holds interconnect module entries, stored as Server objects; CalculateInterConnect
        /// replaces the list on every call.
        /// </summary>
        public List<Server> _InterconnectList;
        public List<Server> InterconnectList
        {
            get { return _InterconnectList; }
            set { _InterconnectList = value; }
        }

        /// <summary>
        /// One row per issue, in the order of Issues, rebuilt by CalculateIssueDetails.
        /// </summary>
        public List<IssuesDetails> IssuesDetails { get; set; }
        /// <summary>
        /// After CalculateAssetData this holds exactly three slices: critical, warning and passed,
        /// in that order.
        /// </summary>
        public List<AssetData> AssetData { get; set; }

        /// <summary>
        /// Math.Round uses its default to-even rounding, so 1 ready issue of 8 (12.5) shows as "12%
        /// ready" and 5 of 8 (62.5) as "62% ready".
        /// </summary>
        public string Description
        {

            get {
                    // Passed and warning issues as a whole percentage of all issues, so 30 passed,
                    // 5 warnings and 65 critical read as "35% ready"; with no issues nothing is in
                    // the way.
                    return  (Issues.Count == 0 ? 100 : Math.Round((Passed+Warning) * 100 / Issues.Count)).ToString()+"% ready to migrate.";
                }
        }



        /// <summary>
        /// Uses the same counts as Warning and Critical on two lines split by a newline then a
        /// carriage return, for example "3 Warning \n\r1 Critical ".
        /// </summary>
        public string ServiceDescription
        {

            get
            {
                return WarningService.ToString() + " Warning \n\r" + CriticalService.ToString() + " Critical ";
            }
        }



                    /// <summary>
                    /// May be null; CalculateIssueDetails then fills no OA firmware, iLO, power or
                    /// serial and keeps each row's own bay as its blade.
                    /// </summary>
                    public OAEnclosure oaEnclosure { get; set; }

       /// <summary>
       /// Set by MapPSToEnclosure to the enclosure serials with their semicolons removed.
       /// </summary>
       public string SerialNumber { get; set; }



        /// <summary>
        /// Each status count re-scans Issues on every read and is returned as a double, so the
        /// ratio in Description uses floating-point division; issues with status None are counted
        /// by none of them.
        /// </summary>
        public double Critical { get { return (Issues.Where(p=>p.Status ==StatusEnum.Critical)).Count(); } }
        public double Warning { get { return (Issues.Where(p=>p.Status ==StatusEnum.Warning)).Count(); } }
        public double Passed { get { return (Issues.Where(p=>p.Status ==StatusEnum.Passed)).Count(); } }

        /// <summary>
        /// Same count as Critical; WarningService likewise matches Warning.
        /// </summary>
        public double CriticalService { get {
                return (Issues.Where(p=>p.Status ==StatusEnum.Critical)).Count(); } }
        public double WarningService { get {
                return (Issues.Where(p=>p.Status ==StatusEnum.Warning)).Count(); } }



        /// <summary>
        /// Rebuilds AssetData with three slices whose Percent is the raw count rather than a
        /// percentage, so the slices add up to the number of issues whose status is not None. For
        /// counts under 1000, labels are padded with spaces to a width of four, and a zero count
        /// gets an empty label.
        /// </summary>
        internal void CalculateAssetData()
        {
            AssetData = new List<AssetData>();

            string criticalLabel;
            string warningLabel;
            string passedLabel;

            // These first values survive only for counts of 1000 or more, which none of the chains
            // below handles; smaller non-zero counts are overwritten there.
            criticalLabel= (Critical == 0) ? "":Critical.ToString();
            warningLabel = (Warning == 0) ? "" : Warning.ToString();
            passedLabel = (Passed == 0) ? "" : Passed.ToString();


            // Critical and warning labels are padded on the right, so 7 becomes "7   " and 42
            // becomes "42  ".
            if (Critical == 0)
                criticalLabel = "";

            else if (Critical < 10)
                criticalLabel = Critical.ToString()+"   ";
            else if(Critical<100)
                criticalLabel = Critical.ToString()+"  ";
            else if(Critical<1000)
                criticalLabel = Critical.ToString()+" ";



            if (Warning == 0)
                warningLabel = "";

            else if (Warning < 10)
                warningLabel = Warning.ToString() + "   ";
            else if (Warning<100)
                warningLabel = Warning.ToString() + "  ";
            else if (Warning<1000)
                warningLabel = Warning.ToString() + " ";



            // Passed labels are padded on the left instead, and less: 5 becomes "  5", while both
            // 42 and 420 get one leading space, " 42" and " 420".
            if (Passed == 0)
                passedLabel = "";

            else if (Passed < 10)
                passedLabel = "  "+Passed.ToString();
            else if (Passed<100)
                passedLabel = " "+Passed.ToString();
            else if (Passed<1000)
                passedLabel = " "+Passed.ToString();


            // Percent is the count itself, so 7 critical, 42 warning and 5 passed give slices of
            // 7, 42 and 5.
            AssetData slice = new AssetData() { Label = criticalLabel, Percent = Critical };
            AssetData.Add(slice);

            slice = new AssetData() { Label = warningLabel, Percent = Warning };
            AssetData.Add(slice);

            slice = new AssetData() { Label = passedLabel, Percent = Passed };
            AssetData.Add(slice);

        }


        /// <summary>
        /// Rebuilds IssuesDetails with one row per issue, copying its fields and starting Blade
        /// from the issue's bay. When oaEnclosure is set, every row gets the OA firmware. The first
        /// OA server whose serial matches the issue's, ignoring case and outer spaces, supplies
        /// bay, iLO version, power and serial, and then the iLO check may turn the row into a
        /// Warning. Rows are added whether or not a server matched.
        /// </summary>
        internal void CalculateIssueDetails()
        {
            this.IssuesDetails = new List<IssuesDetails>();
            IssuesDetails issueDetail;

            for (int i = 0; i < this.Issues.Count; i++)
            {
                issueDetail = new IssuesDetails()
                {
                    Status = this.Issues[i].Status,
                    Action = this.Issues[i].Action,
                    Description = this.Issues[i].Description,
                    EnclosureName = this.Issues[i].EnclosureName,
                    Version = this.Issues[i].Version,
                    Type = this.Issues[i].Type,
                    SerialNumber = this.Issues[i].SerialNumber,
                    ProductName = this.Issues[i].ProductName,
                    ModelName = this.Issues[i].ModelName,
                    ProdName = this.Issues[i].ProductName,
                    Blade = this.Issues[i].Bay.ToString(),
                    ServerName = this.Issues[i].ServerName,
                    Bay = this.Issues[i].Bay,
                    SourceType = this.Issues[i].SourceType
                };

                if (this.oaEnclosure != null)
                {
                    issueDetail.OA1firmware = this.oaEnclosure.OAVersion;
                    if (this.oaEnclosure.Servers != null)
                        for (int j = 0; j < this.oaEnclosure.Servers.Count; j++)
                        {
                            try
                            {
                                // Issues or servers without a serial never match.
                                if ((this.Issues[i].SerialNumber != null) && (this.oaEnclosure.Servers[j].SerialNumber != null))
                                    if (this.Issues[i].SerialNumber.Trim().ToLower() == this.oaEnclosure.Servers[j].SerialNumber.Trim().ToLower())
                                    {
                                        // The OA server's bay replaces the bay taken from the
                                        // issue text.
                                        issueDetail.Blade = this.oaEnclosure.Servers[j].Bay.ToString();
                                        issueDetail.ILOfirmwareversion = this.oaEnclosure.Servers[j].ILOVersion.ToString();
                                        issueDetail.Power = this.oaEnclosure.Servers[j].Power.ToString();
                                        issueDetail.Serial = this.oaEnclosure.Servers[j].SerialNumber.Trim();
                                        if (!string.IsNullOrEmpty(issueDetail.ILOfirmwareversion))
                                        {
                                            // The dump writes "2.02" whatever the culture, so it is
                                            // read with the invariant one; any exception is caught
                                            // below and only that server's firmware check is
                                            // skipped.
                                            var iloFirmware = double.Parse(issueDetail.ILOfirmwareversion, System.Globalization.CultureInfo.InvariantCulture);
                                            // Only G7, Gen8 and Gen9 models have a limit;
                                            // Generation6 and none leave the row as copied.
                                            switch (GetModelGeneration(issueDetail.ModelName))
                                            {
                                                case Generation.Generation9:
                                                    // The version and the limit are both doubles, so a
                                                    // value equal to the limit is flagged.
                                                    if (iloFirmware <=2.02)
                                                    {
                                                        UpdateIssueForILO(ref issueDetail, 2.03);
                                                    }
                                                    break;
                                                case Generation.Generation8:
                                                    // For example, "1.29" is flagged and told to go to
                                                    // 1.3, while "1.3" passes.
                                                    if (iloFirmware <=1.29)
                                                    {
                                                        UpdateIssueForILO(ref issueDetail, 1.30);
                                                    }
                                                    break;
                                                case Generation.Generation7:
                                                    // A G7 at "1.60" or lower gets the 1.61 advice.
                                                    if (iloFirmware <=1.60)
                                                    {
                                                        UpdateIssueForILO(ref issueDetail, 1.61);
                                                    }
                                                    break;
                                            }
                                        }
                                        // Stops at the first matching server, so later OA entries
                                        // with the same serial are ignored.
                                        break;
                                    }
                            }
                            catch (Exception ex)
                            {
                                // A failure, such as firmware text like "1.2.3" that double.Parse
                                // rejects, is handed to ExceptionHelper.GetErrorMessage, and the
                                // loop goes on with the next server.
                                Helpers.ExceptionHelper.GetErrorMessage(ex);
                            }
                        }
                }
                this.IssuesDetails.Add(issueDetail);
            }
        }

        /// <summary>
        /// Overwrites action, description and status, whatever they held. Version is printed with
        /// the current culture and without trailing zeros, so 1.30 reads "1.3" and a comma-decimal
        /// culture gives "2,03".
        /// </summary>
        private void UpdateIssueForILO(ref IssuesDetails issue, double Version )
        {
            issue.Action = "Update to the iLO FW to " + Version.ToString() + " or later";
            issue.Description = "iLO FW is not the minimum supported level";
            issue.Status = StatusEnum.Warning;
        }

        /// <summary>
        /// Checks the lower-cased model text for the substrings g6, g7, gen8 and gen9, in that
        /// order, and returns the first hit. So "xx Gen9" gives Generation9, while "Gen 9" with a
        /// space gives none.
        /// </summary>
        private Generation GetModelGeneration(string Model)
        {
            if (!string.IsNullOrEmpty(Model))
            {
                if (Model.ToLower().Contains("g6"))
                {
                    return Generation.Generation6;
                }
                else if (Model.ToLower().Contains("g7"))
                {
                    return Generation.Generation7;
                }
                else if (Model.ToLower().Contains("gen8"))
                {
                    return Generation.Generation8;
                }
                else if (Model.ToLower().Contains("gen9"))
                {
                    return Generation.Generation9;
                }
                else
                {
                    return Generation.none;
                }
            }
            else
            {
                // Null or empty model text yields none, so no firmware check is done.
                return Generation.none;
            }
        }

        /// <summary>
        /// Builds _Servers from the server-sourced IssuesDetails rows, one entry per distinct
        /// non-empty serial number, and skips rows without a serial. When a serial repeats, the
        /// later row overwrites status, description, action, enclosure and OA firmware, and fills
        /// the iLO version only if it is still empty. It reads both IssuesDetails and MEDNames, so
        /// both must be set first.
        /// </summary>
        internal void CalculateServers()
        {
            string str = "";
            var found = false;

            _Servers = new List<Server>();
            Server tempServer;


            List<IssuesDetails> serverIssues = IssuesDetails.Where(i => i.SourceType == SourceTypeEnum.Server).ToList();

            for (int i = 0; i < serverIssues.Count; i++)
            {


                // Takes five characters from the first "enc", for example "enc12"; if fewer
                // remain, Substring throws and the tag stays empty. A description without "enc"
                // does not reset str, so it keeps the tag of an earlier row.
                if (serverIssues[i].Description.Contains("enc"))
                {
                    str = "";
                    try
                    {
                        str = serverIssues[i].Description.Substring(serverIssues[i].Description.IndexOf("enc"), 5);
                    }
                    catch (Exception) { }
                }

                if (!string.IsNullOrEmpty(serverIssues[i].SerialNumber))
                {
                    found = false;
                    for (int j = 0; j < _Servers.Count; j++)
                    {

                        // Serials compare exactly here, case and spaces included.
                        if (serverIssues[i].SerialNumber == _Servers[j].SerialNumber)
                        {
                            found = true;
                            // The prefix is used only for domains with several enclosures, as for
                            // new entries below.
                            _Servers[j].MultiEnclosureBay = (MEDNames.Count > 1 ? str : "") + serverIssues[i].Bay.ToString();
                            _Servers[j].Status = serverIssues[i].Status.ToString();
                            _Servers[j].IssueDescription = serverIssues[i].Description.ToString();
                            _Servers[j].Action = serverIssues[i].Action.ToString();
                            _Servers[j].EnclosureName = serverIssues[i].EnclosureName.ToString();
                            _Servers[j].OA1firmware = serverIssues[i].OA1firmware;
                            if (string.IsNullOrEmpty(_Servers[j].ILOVersion)) _Servers[j].ILOVersion = serverIssues[i].ILOfirmwareversion;


                            break;
                        }
                    }



                    if (!found)
                    {
                        tempServer = new Server();
                        tempServer.Bay = serverIssues[i].Bay;

                        // With several enclosures the tag is joined directly to the bay, so
                        // "enc12" and bay 3 give "enc123".
                        if (MEDNames.Count > 1)
                            tempServer.MultiEnclosureBay = str + serverIssues[i].Bay.ToString();
                        else
                            tempServer.MultiEnclosureBay = serverIssues[i].Bay.ToString();

                        tempServer.ProductName = serverIssues[i].ModelName;
                        tempServer.ServerName = serverIssues[i].ServerName;
                        tempServer.EnclosureName = serverIssues[i].EnclosureName;
                        tempServer.OA1firmware = serverIssues[i].OA1firmware;
                        tempServer.SerialNumber = serverIssues[i].SerialNumber;
                        tempServer.ILOVersion = serverIssues[i].ILOfirmwareversion;


                        tempServer.Status = serverIssues[i].Status.ToString();
                        // Passed servers show "None" as description and action; a later row with
                        // the same serial overwrites these with that row's own text.
                        if (serverIssues[i].Status != StatusEnum.Passed)
                        {
                            tempServer.IssueDescription = serverIssues[i].Description.ToString();
                            tempServer.Action = serverIssues[i].Action.ToString();
                        }
                        else
                        {
                            tempServer.IssueDescription = "None";
                            tempServer.Action = "None";
                        }

                        _Servers.Add(tempServer);



                    }

                }

            }
        }


        /// <summary>
        /// Builds _InterconnectList from Issues whose SourceType is EnetModule, so FCModule issues
        /// are left out. Entries merge by serial as in CalculateServers, but a module with an empty
        /// serial never matches and always gets its own entry. It edits the Description of "green"
        /// issues in place, which changes them in Issues too.
        /// </summary>
        internal void CalculateInterConnect()
        {
            var found = false;
            _InterconnectList = new List<Server>();
            List<Issue> moduleIssues = Issues.Where(i => i.SourceType == SourceTypeEnum.EnetModule).ToList();

            string str = "";

            Server tempServer;
            for (int i = 0; i < moduleIssues.Count; i++)
            {
                str = "";
                try
                {
                    // When "enc" is missing, IndexOf gives -1 and Substring throws, leaving the
                    // tag empty; here str is reset for every issue.
                    str = moduleIssues[i].Description.Substring(moduleIssues[i].Description.IndexOf("enc"), 5);
                }
                catch (Exception) { }

                // Cuts the description before the word "at" for issues whose action is "green"; a
                // description without it keeps its whole text.
                if (moduleIssues[i].Action.ToString().ToLower() == "green" && moduleIssues[i].Description.Contains(" at "))
                    moduleIssues[i].Description = moduleIssues[i].Description.Substring(0, moduleIssues[i].Description.IndexOf(" at ") + 1);



                found = false;
                for (int j = 0; j < _InterconnectList.Count; j++)
                {
                    if (!string.IsNullOrEmpty(moduleIssues[i].SerialNumber))
                        if (moduleIssues[i].SerialNumber == _InterconnectList[j].SerialNumber)
                        {
                            found = true;
                            // A repeated serial takes the later issue's bay, enclosure, status,
                            // description and action.
                            _InterconnectList[j].MultiEnclosureBay = (MEDNames.Count > 1 ? str : "") + moduleIssues[i].Bay.ToString();
                            _InterconnectList[j].EnclosureName = moduleIssues[i].EnclosureName;
                            _InterconnectList[j].Status = moduleIssues[i].Status.ToString();
                            _InterconnectList[j].IssueDescription = moduleIssues[i].Description.ToString();
                            _InterconnectList[j].Action = moduleIssues[i].Action.ToString();

                            break;
                        }
                }

                if (!found)
                {
                    tempServer = new Server();
                    tempServer.Bay = moduleIssues[i].Bay;
                    tempServer.EnclosureName = moduleIssues[i].EnclosureName;
                    tempServer.SerialNumber = moduleIssues[i].SerialNumber;


                    // Same prefix rule as for servers, so "enc02" and bay 5 give "enc025".
                    if (MEDNames.Count > 1)
                        tempServer.MultiEnclosureBay = str + moduleIssues[i].Bay.ToString();
                    else
                        tempServer.MultiEnclosureBay = moduleIssues[i].Bay.ToString();

                    tempServer.Status = moduleIssues[i].Status.ToString();
                    tempServer.IssueDescription = moduleIssues[i].Description.ToString();
                    tempServer.Action = moduleIssues[i].Action.ToString();
                    _InterconnectList.Add(tempServer);
                }
            }

        }


        /// <summary>
        /// Trimmed enclosure serials, one per enclosure, split by MapPSToEnclosure.
        /// </summary>
        public List<string> Serials { get; set; }
    }


    /// <summary>
    /// None is the default and stays for status text that matches no case.
    /// </summary>
    public enum StatusEnum { None, Critical, Warning, Passed }

    
    /// <summary>
    /// None stays for issues whose source the parser can't place.
    /// </summary>
    public enum SourceTypeEnum { None, EnetModule, FCModule, Server }

   


    public enum CategoryTypeEnum { None, GlobalSettings, ServersAndIOModules, Profiles, Networks }

   


    /// <summary>
    /// Generation6 and none carry no iLO limit in CalculateIssueDetails.
    /// </summary>
    internal enum Generation { none, Generation6, Generation7, Generation8, Generation9 }


}
