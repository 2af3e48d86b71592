/*
 * Checks that a scanner-definition XML file is read into capability categories. A category holds
 * either protocols, each with its own capability list, or capabilities directly, and attributes
 * carry an ID, a value and a data type. The helpers find data files beside the test binaries and
 * build throwaway definitions, and the SMS tests reuse the file locator.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NGSolutionGlobals;
using Xunit;

namespace NGSolutionGlobals.Tests
{
    public class CapabilityTests
    {
        /// <summary>
        /// Data files are looked up in a Data folder next to the running test assembly, so they
        /// must be copied to the build output.
        /// </summary>
        internal static string DataFile(string name)
        {
            return Path.Combine(System.AppContext.BaseDirectory, "Data", name);
        }

        internal static Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> ReadDefinition()
        {
            return new CapabilityList().ReadScandef(DataFile("ScannerDefinition.xml"));
        }

        /// <summary>
        /// Reads a definition whose cap-programming category holds the given protocols.
        /// </summary>
        internal static Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> ReadProgramming(string protocols)
        {
            // The definition goes into a fresh temporary file. The finally block deletes it
            // whether ReadScandef returns or throws, so a parse error leaves no file behind.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<scanner-definition><capabilities><cap-programming>" + protocols + "</cap-programming></capabilities></scanner-definition>");
            try
            {
                return new CapabilityList().ReadScandef(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ReadScandefGivesCategoriesProtocolsCapabilitiesAndAttributes()
        {
            var categories = ReadDefinition();

            // The sample file holds two categories, and the dictionary is keyed by the capability
            // enum rather than by the element name.
            Assert.Equal(2, categories.Count);
            CapabilityCategory programming = categories[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING];
            Assert.Equal("cap-programming", programming.Name);
            Protocol[] protocols = programming.Protocols.Cast<Protocol>().ToArray();
            // Protocols keep the order in which they appear in the file, so the first and last
            // entries can be indexed directly below.
            Assert.Equal(new[] { "XUA-45001-9", "XUA-45001-1", "SSI-383-9", "XSA-45078-0", "PBC-1", "PBC-2" }, protocols.Select(p => p.ID));
            Assert.Equal("USB SNAPI", protocols[0].Title);
            Assert.Equal(new[] { "SCN-PARAM-PROG", "SCN-SYNP-PROG-1.0" }, protocols[0].CapabilityList.Select(c => c.ID));
            Attribute batch = protocols[0].CapabilityList[0].Attributes.Cast<Attribute>().Single();
            Assert.Equal(("RSM-BATCH-SIZE", "12", "int"), (batch.ID, batch.Value, batch.DataType));
            Assert.Empty(protocols[0].CapabilityList[1].Attributes);
            // A protocol with no capabilities gives an empty list rather than null. A category
            // that holds only protocols likewise has no direct capabilities.
            Assert.Empty(protocols[5].CapabilityList);
            Assert.Empty(programming.Capabilities);

            CapabilityCategory imaging = categories[GlobalEnumerations.NGScannerCapabilities.CAP_IMAGERING];
            Assert.Empty(imaging.Protocols);
            Capability jpeg = imaging.Capabilities.Cast<Capability>().Single();
            Assert.Equal(("IMG-JPEG", "JPEG images"), (jpeg.ID, jpeg.Title));
            Assert.Equal("1280", jpeg.Attributes.Cast<Attribute>().Single().Value);

            // The file is closed once read, so it can be opened for this process alone.
            string copy = Path.GetTempFileName();
            File.Copy(DataFile("ScannerDefinition.xml"), copy, true);
            new CapabilityList().ReadScandef(copy);
            // Opening with FileShare.None throws if any handle to the file is still open, so this
            // line catches a ReadScandef that leaves the file open.
            File.Open(copy, FileMode.Open, FileAccess.Read, FileShare.None).Dispose();
            File.Delete(copy);
        }
    }
}
