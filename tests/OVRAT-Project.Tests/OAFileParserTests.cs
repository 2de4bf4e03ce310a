/*
 * Tests that OAFileParser turns an OA show-all text dump from the test Data folder into an
 * enclosure model with a serial number, an OA version, and per-bay server and interconnect lists.
 * Empty bays still yield entries that keep their bay number and a marker name, while their other
 * fields stay null. Two tests write altered copies of the dump to temporary files by string
 * replacement, to check that a bad row or extra blank lines do not lose the data read around them.
 * The last test also runs OAFileManager on the same kind of input.
 */
using System.IO;
using System.Linq;
using OVRAT_Project.Managers;
using Xunit;

namespace OVRAT_Project.Tests
{
    public class OAFileParserTests
    {
        /// <summary>
        /// The test output folder must contain Data/oa-show-all.txt, and other test classes can
        /// reach it through this shared path.
        /// </summary>
        internal static readonly string DumpPath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "oa-show-all.txt");

        [Fact]
        public void ProcessReadsEnclosureServersAndInterconnects()
        {
            var oa = new OAFileParser().Process(DumpPath);

            Assert.Equal("CZ1234ABCD", oa.SerialNumber);
            Assert.Equal("4.85 Apr 13 2019", oa.OAVersion);
            Assert.Equal(new[] { 1, 2, 3, 4 }, oa.Servers.Select(s => s.Bay));
            // The empty bay 2 keeps its bay number and the "[Absent]" name, and the asserts that
            // follow expect null in every other field for it.
            Assert.Equal(new[] { "srv-one", "[Absent]", "srv-three", "srv-five" }, oa.Servers.Select(s => s.ServerName));
            Assert.Equal(new[] { "CZ3001AAAA", null, "cz3003cccc", "CZ3004EEEE" }, oa.Servers.Select(s => s.SerialNumber));
            Assert.Equal(new[] { "OK", null, "Degraded", "OK" }, oa.Servers.Select(s => s.Status));
            Assert.Equal(new[] { "On", null, "On", "Off" }, oa.Servers.Select(s => s.Power));
            Assert.Equal(new[] { "ProLiant BL460c G6", null, "ProLiant BL460c Gen8", "ProLiant BL460c Gen8" }, oa.Servers.Select(s => s.OAProductName));
            Assert.Equal(new[] { "iLO2", null, "iLO4", "iLO4" }, oa.Servers.Select(s => s.MGIType));
            Assert.Equal(new[] { "2.25", null, "1.20", "1.30" }, oa.Servers.Select(s => s.ILOVersion));

            Assert.Equal(new[] { 1, 2, 3 }, oa.Interconnects.Select(i => i.Bay));
            Assert.Equal(new[] { "Ethernet", "[absent]", "Ethernet" }, oa.Interconnects.Select(i => i.Type));
            Assert.Equal(new[] { "HP VC Flex-10/10D Module", null, "HP 1/10Gb VC-Enet Module" }, oa.Interconnects.Select(i => i.ProductName));
            Assert.Equal(new[] { "IC1111", null, "IC3333" }, oa.Interconnects.Select(i => i.SerialNumber));
            Assert.Equal(new[] { "4.50", null, "3.60" }, oa.Interconnects.Select(i => i.Firmware));
        }

        [Fact]
        public void ServerTableWithBadBayKeepsWhatWasRead()
        {
            var path = Path.GetTempFileName();
            // Replacing bay number 3 with "x" makes that server row unreadable; the test expects
            // bays 1 and 2 to be kept, and the OA version and all three interconnects after it to
            // still be read.
            File.WriteAllText(path, File.ReadAllText(DumpPath).Replace("  3 srv-three", "  x srv-three"));

            var oa = new OAFileParser().Process(path);

            Assert.Equal("CZ1234ABCD", oa.SerialNumber);
            Assert.Equal(new[] { "srv-one", "[Absent]" }, oa.Servers.Select(s => s.ServerName));
            Assert.Equal("4.85 Apr 13 2019", oa.OAVersion);
            Assert.Equal(3, oa.Interconnects.Count);
        }

        [Fact]
        public void BlankRowsAndTheLastSectionAreReadRight()
        {
            var path = Path.GetTempFileName();
            // Doubling the newline before "Totals" adds a blank row, and cutting the text at
            // ">SHOW LANGUAGES" makes end of file close the section before it.
            var text = File.ReadAllText(DumpPath).Replace("\nTotals", "\n\nTotals");
            File.WriteAllText(path, text.Substring(0, text.IndexOf(">SHOW LANGUAGES")));

            var oa = new OAFileParser().Process(path);

            Assert.Equal(new[] { 1, 2, 3, 4 }, oa.Servers.Select(s => s.Bay));
            Assert.Equal(new[] { 1, 2, 3 }, oa.Interconnects.Select(i => i.Bay));

            // A leading "console" line is added and the text goes through OAFileManager, which
            // must still find all four server bays.
            File.WriteAllText(path, "console\n" + text);
            Assert.Equal(new[] { 1, 2, 3, 4 }, new OAFileManager().Process(path).Servers.Select(s => s.Bay));
        }
    }
}
