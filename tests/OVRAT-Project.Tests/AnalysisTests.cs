/*
 * Checks the enclosure analysis end to end. Analyze packs a backup fixture, assesses it through
 * PowerShellManager, adds extra findings, joins the OA dump when asked and the serials agree, and
 * then runs the four Calculate steps. Each test inspects the issue details, the per-serial server
 * and interconnect lists, the asset labels, or the DetailVM and EnclosureDetailsMV view models
 * over that result. The serials, bays and counts expected here follow from the VCBackupTests and
 * OAFileParserTests fixtures.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using OVRAT_Project.Managers;
using OVRAT_Project.Model;
using OVRAT_Project.ViewModel;
using Xunit;

namespace OVRAT_Project.Tests
{
    /// <summary>The merge and analysis of MainVM.AnalyzeFiles, and the detail windows' view models over its result.</summary>
    public class AnalysisTests
    {
        /// <summary>Reads the backup and, when asked, the OA dump, and joins them as AnalyzeFiles does.</summary>
        internal static Enclosure Analyze(string[] backup, bool withOA, params Issue[] extraIssues)
        {
            var enc = new PowerShellManager().AssessVCBackup(VCBackupTests.PackBackup(backup));
            // Extra findings are added before any Calculate step runs, so they are merged exactly
            // like the assessed ones.
            enc.Issues.AddRange(extraIssues);
            if (withOA)
            {
                var oa = new OAFileParser().Process(OAFileParserTests.DumpPath);
                // Both serials are trimmed before they are compared, so padding on either side
                // still lets them join; on a mismatch this method leaves oaEnclosure as the
                // assessment set it.
                if (enc.SerialNumber.Trim() == oa.SerialNumber.Trim())
                    enc.oaEnclosure = oa;
            }
            enc.CalculateIssueDetails();
            enc.CalculateServers();
            enc.CalculateInterConnect();
            enc.CalculateAssetData();
            return enc;
        }

        [Fact]
        public void MergeTakesOADataAndAppliesTheILORule()
        {
            var enc = Analyze(VCBackupTests.SingleEnclosure, true);

            Assert.NotNull(enc.oaEnclosure);
            var g6 = enc.IssuesDetails.Single(d => d.SerialNumber == "CZ3001AAAA");
            // The blade with serial CZ3001AAAA takes bay, iLO version, power and OA firmware from
            // the dump and keeps the status Critical.
            Assert.Equal(new[] { "1", "2.25", "On", "4.85 Apr 13 2019", "Critical" }, new[] { g6.Blade, g6.ILOfirmwareversion, g6.Power, g6.OA1firmware, g6.Status.ToString() });

            var old = enc.IssuesDetails.Single(d => d.SerialNumber == "CZ3003CCCC");
            Assert.Equal(StatusEnum.Warning, old.Status);
            // An iLO version below the minimum turns the finding into a Warning whose fixed texts
            // name 1.3 as the lowest accepted level.
            Assert.Equal("iLO FW is not the minimum supported level", old.Description);
            Assert.Equal("Update to the iLO FW to 1.3 or later", old.Action);
            Assert.Equal("cz3003cccc", old.Serial);

            var current = enc.IssuesDetails.Single(d => d.SerialNumber == "CZ3004EEEE");
            Assert.Equal(StatusEnum.Passed, current.Status);
            Assert.Equal(new[] { "4", "1.30", "Off" }, new[] { current.Blade, current.ILOfirmwareversion, current.Power });
            // 83 agrees with five passed findings out of the six counted in AssetData below: 5 / 6
            // = 83.3%, shown without decimals.
            Assert.Equal("83% ready to migrate.", enc.Description);

            // A G7 blade exactly at iLO 1.60 is below the minimum, in a comma-decimal culture too.
            var g7 = new Enclosure { Issues = new List<Issue> { new Issue { SerialNumber = "CZ7", ModelName = "BL460c G7", SourceType = SourceTypeEnum.Server, Status = StatusEnum.Passed } }, oaEnclosure = new OAEnclosure() };
            g7.oaEnclosure.Servers.Add(new Server { SerialNumber = "CZ7", ILOVersion = "1.60", Power = "On" });
            // The culture is saved here and restored in finally, so a failing calculation cannot
            // leave later tests on this thread in de-DE.
            var culture = Thread.CurrentThread.CurrentCulture;
            // In de-DE the dot is a group separator, so a culture-sensitive parse of "1.60" would
            // give 160 and clear the minimum; expecting Warning checks that the version is read
            // without regard to culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { g7.CalculateIssueDetails(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(StatusEnum.Warning, g7.IssuesDetails.Single().Status);

            // One critical, no warning, five passed: right-padded, empty, left-padded.
            Assert.Equal(new[] { "1   ", "", "  5" }, enc.AssetData.Select(a => a.Label));
            // Two-digit counts keep the same widths: critical and warning pad right to four
            // characters and passed pads left to three, so 42 gives "42  " and " 42".
            var category = new Category { Critical = 42, Warning = 7, Passed = 42 };
            category.CalculateAssetData();
            Assert.Equal(new[] { "42  ", "7   ", " 42" }, category.AssetData.Select(a => a.Label));
        }

        [Fact]
        public void ServersAreOnePerSerialAndPassedOnesShowNone()
        {
            // This is a second, Warning finding for the first blade's serial and bay. Servers must
            // still list that serial once, taking status, description and action from this
            // finding.
            var second = new Issue { SerialNumber = "CZ3001AAAA", SourceType = SourceTypeEnum.Server, Bay = 1, Status = StatusEnum.Warning, Description = "in bay 1 has a second finding", Action = "Look at it", EnclosureName = "EncA" };
            var enc = Analyze(VCBackupTests.SingleEnclosure, true, second);

            Assert.Equal(new[] { "CZ3001AAAA", "CZ3003CCCC", "CZ3004EEEE" }, enc.Servers.Select(s => s.SerialNumber));
            Assert.Equal(new[] { "1", "3", "4" }, enc.Servers.Select(s => s.MultiEnclosureBay));
            Assert.Equal(new[] { "Warning", "in bay 1 has a second finding", "Look at it" }, new[] { enc.Servers[0].Status, enc.Servers[0].IssueDescription, enc.Servers[0].Action });
            Assert.Equal(new[] { "Passed", "None", "None", "1.30" }, new[] { enc.Servers[2].Status, enc.Servers[2].IssueDescription, enc.Servers[2].Action, enc.Servers[2].ILOVersion });

            // Without OA data the second finding has no firmware to copy.
            var withoutOA = Analyze(VCBackupTests.SingleEnclosure, false, second);
            Assert.Equal(new[] { "Warning", null, null }, new[] { withoutOA.Servers[0].Status, withoutOA.Servers[0].OA1firmware, withoutOA.Servers[0].ILOVersion });
        }

        [Fact]
        public void SeveralEnclosuresPrefixTheBaysAndPassedInterconnectsAreCut()
        {
            var enc = Analyze(VCBackupTests.TwoEnclosures, false);

            // With two enclosures, each bay is prefixed by its enclosure name and a colon. The
            // list is not sorted by enclosure, so enc1:12 comes before enc0:3.
            Assert.Equal(new[] { "enc0:1", "enc1:12", "enc0:3", "enc0:4" }, enc.Servers.Select(s => s.MultiEnclosureBay));
            Assert.Equal(new[] { "enc0:1", "enc1:2" }, enc.InterconnectList.Select(s => s.MultiEnclosureBay));
            // The first interconnect's text is expected to end in "Module " with a trailing space.
            // The unsupported one keeps its full text, including its location after " at ".
            Assert.Equal("HP VC Flex-10/10D Module ", enc.InterconnectList[0].IssueDescription);
            Assert.Equal("HP 1/10Gb VC-Enet Module at enc1:iobay2 is not a supported module", enc.InterconnectList[1].IssueDescription);

            // Findings of one module merge by serial; a passed one without " at " keeps its whole text.
            var failed = new Issue { SourceType = SourceTypeEnum.EnetModule, SerialNumber = "IC3333", Bay = 3, Status = StatusEnum.Critical, Action = "Replace it", Description = "Module at enc1:iobay3 is not supported", EnclosureName = "EncB" };
            var fixedLater = new Issue { SourceType = SourceTypeEnum.EnetModule, SerialNumber = "IC3333", Bay = 3, Status = StatusEnum.Passed, Action = "Green", Description = "Module in iobay3 is supported", EnclosureName = "EncB" };
            var flat = new Issue { SourceType = SourceTypeEnum.EnetModule, SerialNumber = "IC4444", Bay = 4, Status = StatusEnum.Passed, Action = "Green", Description = "Flatpack module is supported", EnclosureName = "EncB" };
            var merged = Analyze(VCBackupTests.TwoEnclosures, false, failed, fixedLater, flat);
            // The two assessed interconnects carry no SerialNumber. Both IC3333 findings merge
            // into a single third entry, and IC4444 adds a fourth.
            Assert.Equal(new[] { null, null, "IC3333", "IC4444" }, merged.InterconnectList.Select(s => s.SerialNumber));
            Assert.Equal(new[] { "Passed", "Module in iobay3 is supported" }, new[] { merged.InterconnectList[2].Status, merged.InterconnectList[2].IssueDescription });
            Assert.Equal("Flatpack module is supported", merged.InterconnectList[3].IssueDescription);
        }

        [Fact]
        public void DetailViewReportsNonPassedFindings()
        {
            var several = Analyze(VCBackupTests.TwoEnclosures, false);
            var merged = Analyze(VCBackupTests.SingleEnclosure, true);
            var list = new ObservableCollection<Enclosure> { several, merged };

            var detail = new DetailVM(list, "Servers And IO Modules");
            detail.GenerateReport(several);
            // For "Servers And IO Modules", the report over the two-enclosure result holds only
            // its two Critical findings, each typed ServersAndIOModules.
            Assert.Equal(new[] { StatusEnum.Critical, StatusEnum.Critical }, detail.DetailsViewItems.Select(d => d.Status).ToArray());
            Assert.All(detail.DetailsViewItems, d => Assert.Equal(CategoryTypeEnum.ServersAndIOModules, d.Type));

            // ShowCurrentEnclosures is expected to widen the list to four items, and
            // ShowAllEnclosures, over both listed enclosures, to six, none of them Passed.
            detail.ShowCurrentEnclosures.Execute(null);
            Assert.Equal(4, detail.DetailsViewItems.Count);

            detail.ShowAllEnclosures.Execute(null);
            Assert.Equal(6, detail.DetailsViewItems.Count);
            Assert.DoesNotContain(detail.DetailsViewItems, d => d.Status == StatusEnum.Passed);

            var all = new DetailVM(list, "Profiles");
            all.GenerateReport(list.ToList());
            Assert.Equal(6, all.DetailsViewItems.Count);
            Assert.Contains(all.DetailsViewItems, d => d.Type == CategoryTypeEnum.GlobalSettings);

            var unknown = new DetailVM(list, "Nothing");
            unknown.GenerateReport(several);
            Assert.Empty(unknown.DetailsViewItems);
        }

        [Fact]
        public void EnclosureDetailsListByBayAndKeepOpenFindings()
        {
            var several = Analyze(VCBackupTests.TwoEnclosures, false);
            // A bare server with only Bay 2 set is added after analysis. ServerList is expected to
            // leave it out and to follow numeric bay order, with 12 after 4.
            several.Servers.Add(new Server { Bay = 2 });
            var details = new EnclosureDetailsMV(several);

            Assert.Equal(new[] { 1, 3, 4, 12 }, details.ServerList.Select(s => s.Bay));
            Assert.Equal(new[] { 1, 2 }, details.InterconnectList.Select(s => s.Bay));
            Assert.Equal(4, details.OtherIssueList.Count);
            Assert.DoesNotContain(details.OtherIssueList, d => d.Status == StatusEnum.Passed);
            // Open findings give "[With Errors]". Version is null for this result, which was
            // analysed without the OA dump, but is the dump's firmware text in the merged case
            // below.
            Assert.Equal("[With Errors]", details.EnclosureStatus);
            Assert.Null(details.Version);

            var clean = new EnclosureDetailsMV(Analyze(new[] { "domain", "enc0", "server3", "ic1", "profile-web" }, true));
            Assert.Equal("[Without Errors]", clean.EnclosureStatus);
            Assert.Equal("4.85 Apr 13 2019", clean.Version);
            Assert.Single(clean.OtherIssueList);
        }
    }
}
