/*
 * Round-trips an update manifest through a temp file: Saved writes one common update plus one for
 * the other processor architecture, and the tests load it back. Loading keeps only the updates
 * that suit this system. A file changed after saving, missing its trailing hash comment or absent
 * altogether is refused, and the manifest keeps its earlier list. Each test gets its own temp
 * file, which Dispose deletes.
 */
using System;
using System.IO;
using NGSolutionGlobals;
using Xunit;

namespace NGSolutionGlobals.Tests
{
    public class UpdateManifestTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the file at once, and xUnit builds a new instance for each test,
        /// so tests never share a path.
        /// </summary>
        private readonly string _Path = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(_Path);
        }

        static ApplicationUpdate Update(string name, string fileType)
        {
            ApplicationUpdate update = new ApplicationUpdate();
            update.Name = name;
            update.Version = "3";
            update.Type = "plugin";
            update.FileType = fileType;
            update.SourceURIPrefix = "https://updates.example";
            update.SourceURI = "files/" + name;
            // The app-root constant is saved and reads back as "%AppRoot%".
            update.TargetURIPrefix = ApplicationUpdate.URL_PREFIX_APP_ROOT;
            update.TargetURI = "Plug-ins/" + name;
            update.SizeInBytes = 1234567;
            update.CheckSum = "c0ffee";
            return update;
        }

        NGAppUpdateManifest Saved()
        {
            NGAppUpdateManifest manifest = new NGAppUpdateManifest();
            manifest.Version = "2.5";
            manifest.FileUpdates.Add(Update("common.cab", "Common"));
            // Picks the architecture this system does not have, so loading must drop this update.
            manifest.FileUpdates.Add(Update("other.cab", GlobalUtilities.Is64BitOperatingSystem() ? "x86" : "x64"));
            Assert.True(manifest.SaveManifest(_Path));
            return manifest;
        }

        [Fact]
        public void SavedManifestLoadsBackFilteredForThisSystem()
        {
            Saved();
            NGAppUpdateManifest loaded = new NGAppUpdateManifest();

            Assert.True(loaded.LoadManifest(_Path));
            Assert.Equal("2.5", loaded.Version);
            // Assert.Single confirms that the other-architecture update was filtered out on load.
            ApplicationUpdate update = Assert.Single(loaded.FileUpdates);
            Assert.Equal(("common.cab", "3", "plugin", "Common"), (update.Name, update.Version, update.Type, update.FileType));
            Assert.Equal(("https://updates.example", "files/common.cab", "%AppRoot%", "Plug-ins/common.cab"), (update.SourceURIPrefix, update.SourceURI, update.TargetURIPrefix, update.TargetURI));
            // FileAttributes is never set by Update, yet it loads as "R-W-X".
            Assert.Equal((1234567L, "R-W-X", "c0ffee"), (update.SizeInBytes, update.FileAttributes, update.CheckSum));
        }

        [Fact]
        public void ManifestChangedAfterSavingOrWithoutItsHashIsRefused()
        {
            NGAppUpdateManifest manifest = Saved();
            string text = File.ReadAllText(_Path);
            // Changing one digit of the size without updating the hash makes the load fail.
            File.WriteAllText(_Path, text.Replace("1234567", "1234568"));

            Assert.False(manifest.LoadManifest(_Path));
            // A refused load leaves the two updates already held in memory.
            Assert.Equal(2, manifest.FileUpdates.Count);

            // Cuts the file at its last XML comment, which drops the hash section.
            File.WriteAllText(_Path, text.Substring(0, text.LastIndexOf("<!--", StringComparison.Ordinal)));
            Assert.False(manifest.LoadManifest(_Path));
            // A missing file also returns false rather than throwing.
            Assert.False(manifest.LoadManifest(_Path + ".missing"));
            Assert.Equal(2, manifest.FileUpdates.Count);
        }
    }
}
