/*
 * Runs in two stages and turns them into an exit code. The first stage parses the scanner
 * definition named by the first argument into categories keyed by capability. For each category it
 * prints the protocols with their capabilities, and for PBC protocols the print limits derived
 * from them, then the category's own capabilities. The second stage runs only after the first has
 * printed everything, and it round-trips an update manifest through a temporary file. The result
 * is 1 for a missing argument, an unreadable definition or a manifest refused on load, and 0
 * otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NGSolutionGlobals;

namespace Example
{
    /// <summary>
    /// Reads a scanner definition file and prints its capabilities and the print limits of its PBC
    /// protocols, then writes an update manifest with one file per PREFIX=PATH argument, loads it
    /// back and prints where each file goes.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Only the definition path is required; every later argument is a PREFIX=PATH pair for
            // the manifest.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Example.exe <scanner-definition.xml> [PREFIX=PATH ...]");
                return 1;
            }

            Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> categories;
            // Any exception while reading, whatever its type, is reported with the path and its
            // message and ends the run with 1 before anything else is printed.
            try
            {
                categories = new CapabilityList().ReadScandef(args[0]);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Cannot read the scanner definition " + args[0] + ": " + ex.Message);
                return 1;
            }

            foreach (CapabilityCategory category in categories.Values)
            {
                Console.WriteLine(category.Name);
                foreach (Protocol protocol in category.Protocols)
                {
                    Console.WriteLine("  protocol " + protocol.ID + " \"" + protocol.Title + "\"");
                    PrintCapabilities(protocol.CapabilityList, "    ");
                    // Only protocols whose ID begins with "PBC" are turned into print limits; the
                    // others print just their capabilities.
                    if (protocol.ID.StartsWith("PBC"))
                    {
                        ProgrammingBarcodeType limits = new ProgrammingBarcodeType(protocol);
                        Console.WriteLine("    print limits: MIL size " + limits.MILSize + ", height " + limits.BarcodeHeight
                            + ", barcodes per page " + limits.MaxBarcodesPerPage + ", concatenation " + (limits.SupportConcat ? "yes" : "no")
                            + ", max characters " + limits.MaxCharLength);
                    }
                }
                // A category's own capabilities follow its protocols at two spaces, while protocol
                // capabilities sit at four.
                PrintCapabilities(category.Capabilities, "  ");
            }

            return PrintUpdateTargets(args) ? 0 : 1;
        }

        /// <summary>
        /// The sequence is non-generic, so the foreach casts each element to Capability, and an
        /// element of any other type throws InvalidCastException.
        /// </summary>
        private static void PrintCapabilities(IEnumerable capabilities, string indent)
        {
            foreach (Capability capability in capabilities)
            {
                List<string> attributes = new List<string>();
                foreach (NGSolutionGlobals.Attribute attribute in capability.Attributes)
                {
                    attributes.Add(attribute.ID + "=" + attribute.Value);
                }
                // Example: ID 5, title Beep and attributes A=1 and B=2 print as: cap 5 "Beep":
                // A=1, B=2. With no attributes the colon part is left off.
                Console.WriteLine(indent + "cap " + capability.ID + " \"" + capability.Title + "\"" + (attributes.Count > 0 ? ": " + string.Join(", ", attributes) : ""));
            }
        }

        /// <summary>
        /// Saves a manifest of the PREFIX=PATH arguments (which adds its hash), loads it back (which
        /// checks the hash) and prints each file's absolute target path.
        /// </summary>
        private static bool PrintUpdateTargets(string[] args)
        {
            NGAppUpdateManifest manifest = new NGAppUpdateManifest();
            manifest.Version = "1.0";
            // Index 0 is the definition path, so the pairs start at 1.
            for (int i = 1; i < args.Length; i++)
            {
                // The split is at the first '=', so "APP=C:\a=b.dll" gives prefix "APP" and path
                // "C:\a=b.dll". An argument without '=' gives -1 here, and Substring(0, -1) throws
                // ArgumentOutOfRangeException.
                int split = args[i].IndexOf('=');
                ApplicationUpdate update = new ApplicationUpdate();
                update.TargetURIPrefix = args[i].Substring(0, split);
                update.TargetURI = args[i].Substring(split + 1);
                // The name is the last path segment, so "C:\app\x.dll" gives "x.dll".
                update.Name = Path.GetFileName(update.TargetURI);
                manifest.FileUpdates.Add(update);
            }
            // With no pairs, no manifest is written and the run counts as a success.
            if (manifest.FileUpdates.Count == 0)
            {
                return true;
            }

            // GetTempFileName creates an empty file and returns its path; the finally deletes that
            // file whether the save or load returns or throws.
            string manifestPath = Path.GetTempFileName();
            try
            {
                manifest.SaveManifest(manifestPath);
                // This is a fresh instance, so everything printed below comes from what
                // LoadManifest read back from disk.
                NGAppUpdateManifest loaded = new NGAppUpdateManifest();
                if (!loaded.LoadManifest(manifestPath))
                {
                    Console.Error.WriteLine("The saved update manifest was refused on load.");
                    return false;
                }
                Console.WriteLine("update files (manifest version " + loaded.Version + "):");
                foreach (ApplicationUpdate update in loaded.FileUpdates)
                {
                    Console.WriteLine("  " + update.Name + " -> " + update.AbsoluteTargetPath);
                }
                return true;
            }
            finally
            {
                File.Delete(manifestPath);
            }
        }
    }
}
