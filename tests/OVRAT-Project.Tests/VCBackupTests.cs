/*
 * Tests the offline assessment of a Virtual Connect backup. PackBackup builds a gzip-compressed
 * tar of chosen .cfg files from Data/vc, placed under config/. PowerShellManager.AssessVCBackup
 * reads that archive into an enclosure with a domain name, enclosure names, serials, an overall
 * status and a list of issues. The named file sets let each test choose which domain, enclosure,
 * server, interconnect and profile files the backup holds, and further tests cover input that is
 * not gzip and a backup with no domain file. The last test calls
 * MapPSToEnclosure.MapPSObjectToMainObject directly with a hand-built hashtable.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using OVRAT_Project.Managers;
using OVRAT_Project.Model;
using Xunit;

namespace OVRAT_Project.Tests
{
    public class VCBackupTests
    {
        /// <summary>
        /// These are base names of files in Data/vc. TwoEnclosures adds a second enclosure's files
        /// to the single-enclosure set.
        /// </summary>
        internal static readonly string[] SingleEnclosure = { "domain", "enc0", "server1", "server3", "server4", "ic1", "profile-web" };
        internal static readonly string[] TwoEnclosures = SingleEnclosure.Concat(new[] { "enc1", "server12", "ic2", "profile-spare" }).ToArray();

        /// <summary>Packs the named .cfg files of Data/vc as a VC backup: a gzip of a tar.</summary>
        internal static string PackBackup(params string[] names)
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".bak");
            // The nested usings dispose the tar stream first, so the tar's closing data is written
            // into the gzip stream before that stream is finished.
            using (var gzip = new GZipOutputStream(File.Create(path)))
            using (var tar = new TarOutputStream(gzip, System.Text.Encoding.UTF8))
            {
                foreach (var name in names)
                {
                    var bytes = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "vc", name + ".cfg"));
                    var entry = TarEntry.CreateTarEntry("config/" + name + ".cfg");
                    // The tar header records the size, so it is set before PutNextEntry, and the
                    // bytes written after it must match it.
                    entry.Size = bytes.Length;
                    tar.PutNextEntry(entry);
                    tar.Write(bytes, 0, bytes.Length);
                    tar.CloseEntry();
                }
            }
            return path;
        }

        [Fact]
        public void AssessVCBackupMapsTheScriptsReport()
        {
            var enc = new PowerShellManager().AssessVCBackup(PackBackup(TwoEnclosures));

            Assert.Equal("DomainA", enc.DomainName);
            Assert.Equal(new[] { "EncA", "EncB" }, enc.MEDNames);
            Assert.Equal(new[] { "CZ1234ABCD", "CZ5678EFGH" }, enc.Serials);
            Assert.Equal(StatusEnum.Critical, enc.Status);

            // Issues are flattened and sorted, so the check does not depend on their output order;
            // in the expected strings, issues that are not about a server or module have bay 0,
            // and interconnect issues have an empty serial.
            var issues = enc.Issues.Select(i => string.Join("|", i.Status, i.Type, i.SourceType, i.Bay, i.SerialNumber)).OrderBy(s => s);
            Assert.Equal(new[]
            {
                "Critical|ServersAndIOModules|EnetModule|2|",
                "Critical|ServersAndIOModules|Server|1|CZ3001AAAA",
                "Passed|Profiles|None|0|",
                "Passed|ServersAndIOModules|EnetModule|1|",
                "Passed|ServersAndIOModules|Server|12|CZ3112DDDD",
                "Passed|ServersAndIOModules|Server|3|CZ3003CCCC",
                "Passed|ServersAndIOModules|Server|4|CZ3004EEEE",
                "Warning|GlobalSettings|None|0|",
                "Warning|Profiles|None|0|",
            }, issues);
        }

        [Fact]
        public void SingleEnclosureDomainIsReadyWithoutItsWarnings()
        {
            // Only one enclosure, server, interconnect and profile are packed; the domain is
            // expected to pass, and its one server issue has bay 3 and keeps only the trailing
            // part of its description.
            var enc = new PowerShellManager().AssessVCBackup(PackBackup("domain", "enc0", "server3", "ic1", "profile-web"));

            Assert.Equal(StatusEnum.Passed, enc.Status);
            Assert.Equal("in bay 3 is not a supported model", enc.Issues.Single(i => i.SourceType == SourceTypeEnum.Server).Description);
            Assert.Equal(3, enc.Issues.Single(i => i.SourceType == SourceTypeEnum.Server).Bay);
        }

        [Fact]
        public void BadBackupsThrow()
        {
            var notGzip = Path.GetTempFileName();
            File.WriteAllText(notGzip, "not a backup");
            // A plain text file is not gzip data, so any exception type is accepted here.
            Assert.ThrowsAny<Exception>(() => new PowerShellManager().AssessVCBackup(notGzip));

            var noDomain = PackBackup("enc0", "server1");
            var ex = Assert.ThrowsAny<Exception>(() => new PowerShellManager().AssessVCBackup(noDomain));
            // With no domain.cfg the message starts with "Exception: " and later contains "| No
            // domain configuration found"; (?s:.*) lets the match span line breaks between the
            // two.
            Assert.Matches(@"^Exception: (?s:.*)\| No domain configuration found", ex.Message);
        }

        [Fact]
        public void MapperReadsStatusBayAndDropsEntriesWithoutSource()
        {
            // Each issue is a string shaped like a PowerShell object, "@{Key=Value; ...}", and the
            // enclosure names and serials end with " ; ".
            var table = new Hashtable
            {
                { "Name", "D" }, { "EnclosureName", "E ; " }, { "EnclosureSerials", "S1 ; " }, { "Status", "Warning" },
                { "Issues", new object[]
                    {
                        "@{Status=Green; Description=Flex at enc0:iobay3 is not a supported module; Action=Green; Type=Servers and IO modules; Source=Flex; SourceType=EnetModule}",
                        "@{Status=Warning; Description=No source here; Action=Fix; Type=Networks}",
                        "@{Status=Other; Description=Odd; Action=Look; Type=Unknown; Source=X; SourceType=FCModule}",
                        "@{Status=Critical; Description=ProLiant BL460c G6,BL460c G6,srv-one,CZ1,in bay 1 is not supported, replace it, then assess again; Action=Replace; Type=Servers and IO modules; Source=BL460c G6; SourceType=Server}",
                    } },
            };

            var enc = MapPSToEnclosure.MapPSObjectToMainObject(table);

            Assert.Equal(StatusEnum.Warning, enc.Status);
            // The entry with no Source key is dropped, so four entries give three issues.
            Assert.Equal(3, enc.Issues.Count);
            Assert.Equal(StatusEnum.Passed, enc.Issues[0].Status);
            // Status Green becomes Passed, and the bay number 3 comes from "iobay3" in the
            // description.
            Assert.Equal(3, enc.Issues[0].Bay);
            Assert.Equal(SourceTypeEnum.EnetModule, enc.Issues[0].SourceType);
            // The unrecognised Status "Other" and Type "Unknown" both map to None, while the
            // SourceType is still read.
            Assert.Equal(StatusEnum.None, enc.Issues[1].Status);
            Assert.Equal(CategoryTypeEnum.None, enc.Issues[1].Type);
            Assert.Equal(SourceTypeEnum.FCModule, enc.Issues[1].SourceType);
            // For a server, the description is split on commas: the fourth field becomes the
            // serial, and everything after it, commas included, stays as the description, with bay
            // 1.
            Assert.Equal(new object[] { 1, "CZ1", "in bay 1 is not supported, replace it, then assess again" }, new object[] { enc.Issues[2].Bay, enc.Issues[2].SerialNumber, enc.Issues[2].Description });
        }
    }
}
