/*
 * Records a data file loaded into an application. Its full path, file type, plug-in version,
 * device model and serial number come from the constructor, while config name, firmware names and
 * timestamp are filled in later through setters. Availability is checked against the disk on every
 * read rather than cached, and the short file-name properties depend on that check.
 */
using System;
using System.IO;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Stores information about a data file that was loaded into one of the applications.
    /// Could be a config, vl, firmware or something else.
    /// </summary>
    public class ScannerFileItem
    {
        /// <summary>
        /// The constructor does not set it, so it holds default(DateTime), which is
        /// DateTime.MinValue, until TimeStamp is assigned.
        /// </summary>
        private DateTime timeStamp;
        private string configName;
        private string firmwareDisplayName;
        private string firmware;
        private string filenameWithPath;
        private GlobalEnumerations.FileTypes fileType;
        private ScannerPlugInVersion plugin;
        private string model;
        private string serialNumber;

        #region Constructors
        public ScannerFileItem(string FilenameWithPath, GlobalEnumerations.FileTypes FileType, ScannerPlugInVersion Plugin, string Model, string SerialNumber)
        {
            this.filenameWithPath = FilenameWithPath;
            this.fileType = FileType;
            this.plugin = Plugin;
            this.model = Model;
            this.serialNumber = SerialNumber;
        }
        #endregion

        #region Properties
        public DateTime TimeStamp { get { return this.timeStamp; } set { this.timeStamp = value; } }
        public Boolean FileAvailable {
            get {
                // File.Exists runs on every read, and any exception is turned into false, so
                // reading this property does not throw.
                try
                {
                    return File.Exists(filenameWithPath);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Both name properties return "" when the file is missing, even though the path is still
        /// stored; FilenameWithPath always returns the stored path.
        /// </summary>
        public string Filename { get { if (this.FileAvailable) return Path.GetFileName(filenameWithPath); return "";}  }
        public string FilenameWithoutExtension { get { if (this.FileAvailable) return Path.GetFileNameWithoutExtension(filenameWithPath); return ""; } }
        public string ConfigName { get { return this.configName; } set { this.configName = value; } }
        public string FirmwareDisplayName { get { return this.firmwareDisplayName; } set { this.firmwareDisplayName = value; } }
        public string Firmware { get { return this.firmware; } set { this.firmware = value; } }
        public string FilenameWithPath { get { return this.filenameWithPath; } set { this.filenameWithPath = value; } }
        public GlobalEnumerations.FileTypes FileTypes { get { return this.fileType; } set { this.fileType = value; } }
        public ScannerPlugInVersion Plugin { get { return this.plugin; } set { this.plugin = value; } }
        public string Model { get { return this.model; } set { this.model = value; } }
        public string SerialNumber { get { return this.serialNumber; } set { this.serialNumber = value; } }
        #endregion
    }
}
