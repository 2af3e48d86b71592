/*
 * Covers plug-in version records: how they are named, compared, hashed and sorted, and how
 * plug-ins and families collect them. A version's identity is its family, its name (compared
 * without regard to case), its type and its revision. Build and firmware play no part in equality,
 * and the build only decides whether a re-added version replaces the stored one. A family creates
 * one plug-in per name and passes versions down to it, and a plug-in picks its latest standard
 * version. Release notes are read from a file path recorded on the version.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NGSolutionGlobals;
using Xunit;
using Types = NGSolutionGlobals.GlobalEnumerations.NGPluginTypes;

namespace NGSolutionGlobals.Tests
{
    public class PlugInTests
    {
        /// <summary>
        /// Every version built here belongs to family FAM and defaults to build 1 and a fixed
        /// firmware string.
        /// </summary>
        static ScannerPlugInVersion Version(string name, Types type, string revision, int build = 1, string firmware = "CAACFS0B")
        {
            ScannerPlugInVersion version = new ScannerPlugInVersion();
            version.Family = "FAM";
            version.Name = name;
            version.Type = type;
            version.Revision = revision;
            version.Build = build;
            version.Firmware = firmware;
            return version;
        }

        [Fact]
        public void PlugInVersionsAreNamedAndOrderedByKey()
        {
            ScannerPlugInVersion standard = Version("DS1", Types.STANDARD, "7");
            ScannerPlugInVersion beta = Version("DS1", Types.BETA, "9", firmware: "CAACFSBA");
            // In FullName the revision is zero-padded to three digits (7 gives 007), and STANDARD
            // adds no suffix to either name.
            Assert.Equal(("FAM-DS1-007", "FAM-DS1", "B"), (standard.FullName, standard.PluginName, standard.FirmwareVersion));
            // A beta version adds " (BETA)" to FullName and "-B" to PluginName, and its firmware
            // string gives a two-character FirmwareVersion.
            Assert.Equal(("FAM-DS1-009 (BETA)", "FAM-DS1-B", "BA"), (beta.FullName, beta.PluginName, beta.FirmwareVersion));
            // A firmware string of another shape still produces a value, "A", rather than an
            // error.
            Assert.Equal("A", Version("DS1", Types.STANDARD, "7", firmware: "SHORT").FirmwareVersion);
            ScannerPlugInVersion style2 = Version("DS1", Types.STANDARD, "7", firmware: "CAACFS00-002-R05");
            style2.FirmwareNameStyleVersion = 2;
            // Name style 2 reads the dashed firmware string differently and gives "00205".
            Assert.Equal("00205", style2.FirmwareVersion);

            ScannerPlugInVersion newer = Version("DS1", Types.STANDARD, "8");
            ScannerPlugInVersion custom = Version("DS1", Types.CUSTOM, "9");
            // Sorting by Key with ordinal comparison puts standard versions before custom before
            // beta. Within one type, the higher revision comes first.
            string[] ordered = new[] { beta, standard, custom, newer }.OrderBy(v => v.Key, System.StringComparer.Ordinal).Select(v => v.FullName).ToArray();
            Assert.Equal(new[] { "FAM-DS1-008", "FAM-DS1-007", "FAM-DS1-009 (CUSTOM)", "FAM-DS1-009 (BETA)" }, ordered);
        }

        [Fact]
        public void PlugInVersionsCompareByFamilyNameTypeAndRevision()
        {
            ScannerPlugInVersion version = Version("DS1", Types.STANDARD, "7");
            ScannerPlugInVersion otherBuild = Version("ds1", Types.STANDARD, "7", build: 5, firmware: "OTHER");
            // Name case, build and firmware all differ here, yet both Equals and == treat the two
            // versions as equal.
            Assert.True(version.Equals(otherBuild));
            Assert.True(version == otherBuild);
            Assert.False(version.Equals(Version("DS1", Types.BETA, "7")));
            Assert.True(Version("DS1", Types.STANDARD, "8") > version);
            // Type outranks revision: custom revision 1 is greater than standard revision 7.
            Assert.True(Version("DS1", Types.CUSTOM, "1") > version);
            // The name outranks revision too, so DS2 revision 1 is above DS1 revision 7.
            Assert.True(Version("DS2", Types.STANDARD, "1") > version);
            // Equal versions also hash alike, so the set keeps only one of them.
            Assert.Single(new HashSet<ScannerPlugInVersion> { version, otherBuild });
            ScannerPlugInVersion none = null;
            // A null operand is less than any version and never greater, so these comparisons do
            // not throw.
            Assert.True(none < version && !(none > version));
        }

        [Fact]
        public void PlugInKeepsTheNewestBuildOfEachVersion()
        {
            ScannerPlugIn plugIn = new ScannerPlugIn("FAM", "DS1");
            // A plug-in with no versions is unavailable, has no latest version and reports
            // NOT_FOUND.
            Assert.False(plugIn.IsAvailable);
            Assert.Null(plugIn.LatestPlugIn);
            Assert.Equal(GlobalEnumerations.CompatiblePluginVersionStates.NOT_FOUND, plugIn.CompatiblePluginVersionState);

            Assert.True(plugIn.AddPluginVersion(Version("DS1", Types.STANDARD, "7", build: 2)));
            // Re-adding a version with the same build is rejected, and a lower build is rejected
            // as well.
            Assert.False(plugIn.AddPluginVersion(Version("DS1", Types.STANDARD, "7", build: 2)));
            Assert.False(plugIn.AddPluginVersion(Version("DS1", Types.STANDARD, "7", build: 1)));
            ScannerPlugInVersion rebuilt = Version("DS1", Types.STANDARD, "7", build: 3);
            // A higher build of the same version replaces the stored one, so the list still holds
            // a single entry.
            Assert.True(plugIn.AddPluginVersion(rebuilt));
            Assert.Same(rebuilt, plugIn.ScannerPlugInVersionList.Values.Single());

            ScannerPlugInVersion newer = Version("DS1", Types.STANDARD, "8");
            Assert.True(plugIn.AddPluginVersion(newer));
            Assert.True(plugIn.AddPluginVersion(Version("DS1", Types.BETA, "9")));
            // LatestPlugIn picks standard revision 8 over the higher beta revision 9.
            Assert.Same(newer, plugIn.LatestPlugIn);
            Assert.Equal(("FAM-DS1", "5-FAM-DS1", Types.STANDARD), (plugIn.FullName, plugIn.Key, plugIn.Type));
            newer.Models.Add("DS1");
            // Once the latest version lists DS1 among its models, a DS1 model accepts the plug-in.
            Assert.True(new ScannerModel("FAM", "DS1").Add(plugIn));
        }

        [Fact]
        public void FamilyGathersTheVersionsOfOnePlugIn()
        {
            ScannerFamily family = new ScannerFamily("FAM");
            Assert.True(family.AddPluginVersion(Version("DS1", Types.STANDARD, "7")));
            Assert.True(family.AddPluginVersion(Version("ds1", Types.STANDARD, "8")));
            Assert.True(family.AddPluginVersion(Version("DS2", Types.STANDARD, "1")));
            // This version repeats family, name (ignoring case), type and revision, so it is
            // rejected.
            Assert.False(family.AddPluginVersion(Version("ds1", Types.STANDARD, "8")));

            // Plug-ins stay in order of first arrival and keep the spelling of their first
            // version, so the name is "DS1" even though "ds1" versions came later.
            Assert.Equal(new[] { "DS1", "DS2" }, family.ScannerPlugInList.Select(p => p.Name));
            Assert.Equal(2, family.ScannerPlugInList[0].ScannerPlugInVersionList.Count);
            // Plug-ins and families hash and compare their names without regard to case.
            Assert.Single(new HashSet<ScannerPlugIn> { new ScannerPlugIn("FAM", "DS1"), new ScannerPlugIn("fam", "ds1") });
            Assert.Single(new HashSet<ScannerFamily> { family, new ScannerFamily("FAM") });
        }

        [Fact]
        public void ReleaseNotesAreReadFromTheirFile()
        {
            string notes = Path.GetTempFileName();
            File.WriteAllText(notes, "Fixed the beeper.");
            ScannerPlugInVersion version = Version("DS1", Types.STANDARD, "7");
            version.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES, notes);
            ScannerPlugInVersion missing = Version("DS1", Types.STANDARD, "8");
            missing.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES, notes + ".missing");
            try
            {
                Assert.Equal("Fixed the beeper.", version.ReleaseNotes);
                // A missing notes file gives an empty string rather than an exception, and so does
                // a version with no notes entry at all.
                Assert.Equal("", missing.ReleaseNotes);
                Assert.Equal("", Version("DS1", Types.STANDARD, "9").ReleaseNotes);
            }
            finally
            {
                File.Delete(notes);
            }
        }
    }
}
