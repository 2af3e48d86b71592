/*
 * Describes one scanner plug-in release: its identity (Family, Name, Type, Revision), its firmware
 * strings, its capability tree and the files on disk that FilePaths points to. Several properties
 * are worked out on demand. ReleaseNotes reads and caches a file, while FirmwareDownloadCapability
 * and RSMAttributeBatchSize search the XUA protocols under CAP_PROGRAMMING. Picture re-encodes an
 * image, and Key builds a string whose ordinal order ranks plug-ins by type, newest revision and
 * firmware. Equals, GetHashCode, CompareTo and the comparison operators judge identity by family,
 * name, type and revision and ignore all other fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;


namespace NGSolutionGlobals
{
    public class ScannerPlugInVersion : IComparable
    {
        /// <summary>
        /// Keyed by capability group; the batch-size and firmware-download lookups below read only
        /// the CAP_PROGRAMMING entry, and a missing entry makes the dictionary indexer throw, which
        /// both of them catch.
        /// </summary>
        private Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> _Capabilities = new Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory>();
        public Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> Capabilities
        {
            get
            {
                return _Capabilities;
            }

            set
            {
                _Capabilities = value;
            }
        }
        private bool _IsConnected = false;

        public bool IsConnected
        {
            get
            {
                return this._IsConnected;
            }

            set
            {
                this._IsConnected = value;
            }
        }
        /// <summary>
        /// "empty" marks notes not yet loaded, not content: the first read replaces it with the
        /// file text or with "", so later reads never touch the disk again, even if the file
        /// appears afterwards.
        /// </summary>
        private String _ReleaseNotes = "empty";
        public String ReleaseNotes
        {
            get
            {
                if (this._ReleaseNotes != "empty") return this._ReleaseNotes;

                if (FilePaths.ContainsKey(GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES) && File.Exists(FilePaths[GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES]))
                    this._ReleaseNotes = File.ReadAllText(FilePaths[GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES]);
                else
                    this._ReleaseNotes = "";
                return this._ReleaseNotes;
            }

        }

        /// <summary>
        /// DateTime.MinValue until set; FirmwareDisplayName prints it only when IsAvailable is
        /// true.
        /// </summary>
        private DateTime _ReleaseDate = DateTime.MinValue;
        public DateTime ReleaseDate
        {
            get
            {
                return this._ReleaseDate;
            }

            set
            {
                this._ReleaseDate = value;
            }
        }

        private GlobalEnumerations.CompatiblePluginVersionStates _CompatiblePluginState = GlobalEnumerations.CompatiblePluginVersionStates.SAME;
        public GlobalEnumerations.CompatiblePluginVersionStates CompatiblePluginState
        {
            get
            {
                return _CompatiblePluginState;
            }

            set
            {
                _CompatiblePluginState = value;
            }
        }

        private bool _IsLatest = false;
        public bool IsLatest
        {
            get
            {
                return _IsLatest;
            }

            set
            {
                _IsLatest = value;
            }
        }


        /// <summary>
        /// Walks the CAP_PROGRAMMING protocols whose ID starts with "XUA" to the first
        /// SCN-PARAM-PROG capability and parses its RSM-BATCH-SIZE attribute. That first matching
        /// capability ends the search even when it lacks the attribute, and text that is not an
        /// integer gives 0 from TryParse. Any exception, such as a missing CAP_PROGRAMMING key,
        /// also gives 0, so 0 covers every unknown case.
        /// </summary>
        public int RSMAttributeBatchSize
        {
            get
            {
                int batchSize = 0;
                try
                {
                    foreach (Protocol prot in this.Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                    {
                        if (prot.ID.StartsWith("XUA"))
                        {
                            foreach (Capability capability in prot.CapabilityList)
                            {
                                if (capability.ID == "SCN-PARAM-PROG")
                                {
                                    foreach (NGSolutionGlobals.Attribute attribute in capability.Attributes)
                                    {
                                        if (attribute.ID == "RSM-BATCH-SIZE")
                                        {
                                            int.TryParse(attribute.Value, out batchSize);
                                            return batchSize;
                                        }
                                    }
                                    return batchSize; // attribute not found
                                }
                            }
                        }
                    }
                    return batchSize; //XUA protocol not found
                }
                catch (Exception)
                {
                    return 0;
                }

            }
        }

        /// <summary>
        /// -1.0 keeps RSMVersion below 2.0, so Firmware returns the plain firmware string until a
        /// version of at least 2.0 is set.
        /// </summary>
        private double _RSMVersion = -1.0;
        public double RSMVersion
        {
            get
            {
                return _RSMVersion;
            }

            set
            {
                _RSMVersion = value;
            }
        }

        /// <summary>
        /// With IsAvailable true, revision 5 and firmware F, this gives "Release 005 - ", then
        /// ReleaseDate as yyyy.MM.dd, then " (F)"; otherwise the revision and date are placeholder
        /// text and only the firmware is real.
        /// </summary>
        public string FirmwareDisplayName
        {
            get
            {
                if (this.IsAvailable == true)
                    return "Release " + this.Revision + " - " + this.ReleaseDate.ToString("yyyy.MM.dd") + " (" + this.Firmware + ")";
                else // from the web
                    return "Release XXX - YYYY.MM.DD (" + this.Firmware + ")";

            }

        }


        System.Version _FirmwareDownloadDriverVersion = new System.Version("2.0.0.1");
        public System.Version FirmwareDownloadDriverVersion
        {
            get
            {
                if (this.Capabilities == null)
                    return this._FirmwareDownloadDriverVersion;

                return this._FirmwareDownloadDriverVersion;
            }
            set
            {
                this._FirmwareDownloadDriverVersion = value;
            }
        }
        /// <summary>
        /// NO_FIRMWARE also means "not yet worked out": the getter recomputes while the field holds
        /// it and returns any other value as cached.
        /// </summary>
        private GlobalEnumerations.FirmwareDownloadCapabilities _FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
        public GlobalEnumerations.FirmwareDownloadCapabilities FirmwareDownloadCapability
        {
            get
            {

                // Recomputed on each read while the field is still NO_FIRMWARE. A null
                // Capabilities returns without caching, and a missing FIRMWARE file path stores
                // NO_FIRMWARE, which the next read checks again.
                if (this._FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE)
                {
                    {
                        if (this.Capabilities == null)
                            return GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;

                        else if (!this.FilePaths.ContainsKey(GlobalEnumerations.ScannerPluginFileTypes.FIRMWARE))
                        {
                            this._FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
                            return GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
                        }
                        else if (this.Capabilities != null)
                        {
                            try
                            {
                                foreach (Protocol prot in this.Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                                {
                                    if (prot.ID.StartsWith("XUA"))
                                    {


                                        // Scanning goes on after SCN-FW-DWLD, so a
                                        // SCN-FW-DWLD-SAFE later in the same protocol overrides
                                        // UNSAFE_DOWNLOAD with SAFE_DOWNLOAD; finding the safe
                                        // capability ends this loop at once.
                                        foreach (Capability capability in prot.CapabilityList)
                                        {
                                            if (capability.ID == "SCN-FW-DWLD")
                                            {
                                                this._FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.UNSAFE_DOWNLOAD; // found old FORT method

                                            }
                                            if (capability.ID == "SCN-FW-DWLD-SAFE")
                                            {
                                                this._FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.SAFE_DOWNLOAD;
                                                break;
                                            }

                                        }

                                        // The first XUA protocol that yields either capability
                                        // ends the search, so later protocols cannot change the
                                        // result; if none does, the field stays NO_FIRMWARE and
                                        // the next read scans again.
                                        if (_FirmwareDownloadCapability != GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE)
                                            break;

                                    }


                                }

                            }
                            catch (Exception)
                            {
                                // A failed lookup (for example no CAP_PROGRAMMING entry) caches
                                // and returns AUTO.
                                this._FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.AUTO;
                                return GlobalEnumerations.FirmwareDownloadCapabilities.AUTO;
                            }

                        }
                    }
                }
                if (this._FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE)
                {
                    this._FirmwareDownloadCapability = GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE;
                }
                return this._FirmwareDownloadCapability;
            }


            // Storing AUTO, SAFE_DOWNLOAD or UNSAFE_DOWNLOAD here makes the getter return it
            // directly without any scan.
            set
            {
                this._FirmwareDownloadCapability = value;
            }



        }



        public override string ToString()
        {
            return FullName;
        }

        /// <summary>
        /// Compares Name, Family and Revision text case-insensitively with the current culture, and
        /// Type exactly. Firmware, build, files and all other fields are ignored, so two entries
        /// for the same release with different firmware strings are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // default, if no object to compare to, they are not equal
            if (obj == null || this.GetType() != obj.GetType())
                return false;


            ScannerPlugInVersion otherVersion = (ScannerPlugInVersion)obj;
            if (string.Compare(this.Name, otherVersion.Name, true) == 0 &&
                string.Compare(this.Family, otherVersion.Family, true) == 0 &&
                string.Compare(this.Revision, otherVersion.Revision, true) == 0 &&
                this.Type == otherVersion.Type)
                return true;

            return false;

        }

        /// <summary>
        /// Built from what Equals compares, so equal versions give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Name ?? "") ^
                StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.Family ?? "") ^ _Revision ^ (int)this.Type;
        }

        private long _Size;
        public long Size
        {
            get
            {
                return _Size;
            }

            set
            {
                _Size = value;
            }
        }

        private string _Description = "";
        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                _Description = value;
            }


        }



        private string _Family = "";
        public string Family
        {
            get
            {
                return _Family;
            }

            set
            {
                _Family = value;
            }
        }

        private string _Name = "";
        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Backing delegate for the PictureChanged event; it is raised only from the Picture
        /// setter.
        /// </summary>
        EventHandler PictureChangeHandler;

        /// <summary>
        /// Picks the image key from FilePaths: with an IMAGE entry it asks Images for PluginName,
        /// such as "FAM-NAME-C" for a custom plug-in, and otherwise for Family. Each read encodes
        /// the image to PNG in a new MemoryStream, stores it in bitmapStream and returns a new
        /// BitmapImage read from it, so callers get a different instance on every read.
        /// </summary>
        public BitmapSource Picture
        {
            get
            {
                String familyName;
                if (this._FilePaths.ContainsKey(GlobalEnumerations.ScannerPluginFileTypes.IMAGE))
                     familyName = this.PluginName;//Resource ID should resolve to family pic file when no image file available
                else
                    familyName = this.Family;

                BitmapSource deviceImage = Images.GetImage(GlobalEnumerations.NGImageType.SCANNER, familyName);

                this.bitmapStream = new System.IO.MemoryStream();

                // generate the .png for the flyout information screen such that it has a transparent background
                var encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(deviceImage));
                encoder.Save(this.bitmapStream);
                // Save leaves the stream positioned at its end; rewinding lets the BitmapImage
                // read the PNG from the first byte.
                bitmapStream.Seek(0, System.IO.SeekOrigin.Begin);

                this.bi = new System.Windows.Media.Imaging.BitmapImage();
                this.bi.BeginInit();
                this.bi.StreamSource = this.bitmapStream;
                this.bi.EndInit();

                return bi;
            }


            // The assigned image is not stored: any non-null assignment only raises
            // PictureChanged, and assigning null does nothing.
            set
            {
                if (value != null)
                    if (PictureChangeHandler != null)
                        PictureChangeHandler(this, EventArgs.Empty);
            }
        }

        private BitmapImage bi;
        /// <summary>
        /// Holds the stream behind the latest BitmapImage built by Picture, so the object keeps a
        /// reference to it.
        /// </summary>
        private MemoryStream bitmapStream;

        public event EventHandler PictureChanged
        {
            add { PictureChangeHandler += value; }
            remove { PictureChangeHandler -= value; }
        }

        private int _Revision = -1;
        /// <summary>
        /// Reads as at least three digits, zero-padded: 5 gives "005", 123 gives "123", and 1234
        /// stays "1234". The setter converts with Convert.ToInt32, so non-numeric text throws
        /// FormatException, while null, "0" and negative numbers leave the revision unchanged.
        /// </summary>
        public String Revision
        {
            get
            {
                return _Revision.ToString().Trim().PadLeft(3, '0');
            }
            set
            {
                if (Convert.ToInt32(value) > 0)
                    _Revision = Convert.ToInt32(value);
            }
        }
        /// <summary>
        /// For Family "FAM", Name "NAME", revision 7 and type BETA this gives "FAM-NAME-007
        /// (BETA)". STANDARD, like any type not listed, gets no suffix, and ToString returns this
        /// text.
        /// </summary>
        public String FullName
        {
            get
            {
                String returnStr = _Family + "-" + _Name + "-" + Revision;
                switch (_PluginType)
                {
                    case GlobalEnumerations.NGPluginTypes.UNKNOWN:
                        returnStr += " (UNKNOWN)";
                        break;
                    case GlobalEnumerations.NGPluginTypes.CUSTOM:
                        returnStr += " (CUSTOM)";
                        break;
                    case GlobalEnumerations.NGPluginTypes.BETA:
                        returnStr += " (BETA)";
                        break;
                    case GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA:
                        returnStr += " (BETA CUSTOM)";
                        break;
                }

                return returnStr;
            }
        }


        /// <summary>
        /// Uses the first letter of the type's enum name, so STANDARD gives "FAM-NAME-S-007" and
        /// X_CUSTOM_BETA gives "FAM-NAME-X-007"; Key ends with this text.
        /// </summary>
        public String FullNameEx  //extended name to include standard
        {
            get
            {
                return _Family + "-" + _Name + "-" + _PluginType.ToString().Substring(0, 1) + "-" + Revision;
            }
        }

        /// <summary>
        /// A name without the revision in which only STANDARD drops the type letter: for example
        /// "FAM-NAME" for STANDARD but "FAM-NAME-B" for BETA. PluginNameEx always drops the letter.
        /// </summary>
        public String PluginName //need to remove the revision and do eliminate unnecessary -s but include standard
        {
            get
            {
                if (_PluginType != GlobalEnumerations.NGPluginTypes.STANDARD)
                    return _Family + "-" + _Name + "-" + _PluginType.ToString().Substring(0, 1);
                else
                    return _Family + "-" + _Name;
            }
        }

        public String PluginNameEx //need to remove the revision and do eliminate unnecessary -s
        {
            get
            {
                return _Family + "-" + _Name;
            }
        }

        private List<string> _Models = new List<string>();
        public List<string> Models
        {
            get
            {
                return _Models;
            }
            set
            {
                _Models = value;
            }
        }

        /// <summary>
        /// Selects how FirmwareVersion cuts the firmware string: 1 or 2, with any other value
        /// giving "U". The setter ignores values below 1.
        /// </summary>
        private int _FirmwareNameStyleVersion = 1;

        public int FirmwareNameStyleVersion
        {
            get
            {
                return this._FirmwareNameStyleVersion;
            }
            set
            {
                if (value > 0)
                {
                    this._FirmwareNameStyleVersion = value;


                    this.Firmware = this._Firmware;

                }

            }

        }



        private string _Firmware = "";
        public string Firmware
        {
            get
            {
                // An RSMVersion below 2.0, including the default -1.0, returns the plain firmware;
                // from 2.0 up, CombinedFirmware wins whenever it holds anything but whitespace.
                if (this.RSMVersion < 2.0)
                    return this._Firmware;

                else if (this._CombinedFirmware.Trim() == "")
                    return this._Firmware;

                else
                    return this._CombinedFirmware;
            }
            set
            {
                this._Firmware = value;
            }
        }

        private string _CombinedFirmware = "";
        public string FirmwareEx //combines all parts of the firmware to be a display string
        {
            get
            {
                return Firmware;

            }

        }

        public string CombinedFirmware
        {
            get
            {
                return this._CombinedFirmware;
            }

            set
            {
                this._CombinedFirmware = value;
            }
        }

        ///Dictionary containing all the individual firmware components with Key - Value being (ID - Version String)
        private Dictionary<string, string> _FirmwareComponents = new Dictionary<string, string>();

        public Dictionary<string, string> FirmwareComponents
        {
            get
            {
                return _FirmwareComponents;
            }
            set
            {
                _FirmwareComponents = value;
            }
        }

        /// <summary>
        /// Style 1 expects exactly 8 characters. BETA and X_CUSTOM_BETA take the last two, so
        /// "ABCDEFGH" gives "GH", and other types take the last one, "H"; any other length gives
        /// "AA" or "A". Style 2 needs at least 16 characters and joins zero-based characters 9 to
        /// 11 with 14 to 15, so "ABCDEFGHI123JK45" gives "12345"; shorter strings give "0100". It
        /// reads the plain firmware field, not the combined one.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if (this._FirmwareNameStyleVersion == 1)
                {
                    if (this.Type == NGSolutionGlobals.GlobalEnumerations.NGPluginTypes.BETA || this.Type == NGSolutionGlobals.GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA)
                    {
                        if (this._Firmware.Length != 8)
                            return "AA";
                        return this._Firmware.Substring(6, 2);
                    }
                    else
                    {
                        if (this._Firmware.Length != 8)
                            return "A";
                        return this._Firmware.Substring(7, 1);
                    }
                }
                else if (this._FirmwareNameStyleVersion == 2)
                {
                    if (this._Firmware.Length < 16)
                        return "0100";

                    return this._Firmware.Substring(9, 3) + this._Firmware.Substring(14, 2); //the 3 number firmware version plus the firmware revision
                }
                else
                    return "U";
            }
        }

        private int _Build;
        public int Build
        {
            get
            {
                return _Build;
            }

            set
            {
                _Build = value;
            }
        }
        private GlobalEnumerations.NGPluginTypes _PluginType = GlobalEnumerations.NGPluginTypes.STANDARD;

        public GlobalEnumerations.NGPluginTypes Type
        {
            get
            {
                return _PluginType;
            }

            set
            {
                _PluginType = value;
            }
        }

        private Double _SchemaVersion = 1.0;

        public Double SchemaVersion
        {
            get
            {
                return _SchemaVersion;
            }

            set
            {
                _SchemaVersion = value;
            }
        }

        /// <summary>
        /// Builds a string meant for ordinal sorting. It starts with a type digit (1 for STANDARD
        /// up to 4 for X_CUSTOM_BETA, 5 otherwise), then 999 minus the revision in three digits so
        /// that newer revisions come first. A five-digit firmware rank follows, then "-" and
        /// FullNameEx. Example: STANDARD, revision 5, style 1 and FirmwareVersion "H" (code 72)
        /// give a rank of 128 - 72 = 56, plus 100 - 1 = 155, so the key is
        /// "1-99400155-FAM-NAME-S-005".
        /// </summary>
        public string Key
        {
            get
            {
                String keyString = "";

                switch (_PluginType)
                {
                    case GlobalEnumerations.NGPluginTypes.STANDARD:
                        keyString = "1-";
                        break;
                    case GlobalEnumerations.NGPluginTypes.CUSTOM:
                        keyString = "2-";
                        break;
                    case GlobalEnumerations.NGPluginTypes.BETA:
                        keyString = "3-";
                        break;
                    case GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA:
                        keyString = "4-";
                        break;
                    default:
                        keyString = "5-";
                        break;
                }




                int FirmwareOrderNumber = 0;
                if (this.FirmwareNameStyleVersion == 1)
                {
                    if (this.Type == NGSolutionGlobals.GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA || this.Type == NGSolutionGlobals.GlobalEnumerations.NGPluginTypes.BETA)
                    {
                        // Two-letter beta versions combine both characters. For "AB", the first
                        // step gives 128 - (65 - 1) = 64, adding 128 - 66 gives 126, and 256 ^ 126
                        // (bitwise XOR, not a power) gives 382. Later letters lower the sum, and
                        // for sums below 256 the XOR just adds 256, so the order holds.
                        if (this.FirmwareVersion.Length == 2)
                        {
                            char[] fvc = this.FirmwareVersion.Substring(0, 1).ToCharArray();//spit the string into an array of chars, pick the first

                            char[] revChar = this.FirmwareVersion.Substring(1, 1).ToCharArray();//spit the string into an array of chars, pick the second
                            FirmwareOrderNumber = 128 - (fvc[0] - 1); // numerically subtract the ASCII value for the version
                            FirmwareOrderNumber = FirmwareOrderNumber + (128 - revChar[0]);
                            FirmwareOrderNumber = 256 ^ FirmwareOrderNumber;
                        }
                        else
                        {
                            FirmwareOrderNumber = this.FirmwareVersion.Length > 0 ? 128 - this.FirmwareVersion.Substring(0, 1).ToCharArray()[0] : 0;
                        }
                    }
                    else
                    {
                        // A single character ranks as 128 minus its code, so "B" gives 62 and "C"
                        // gives 61, and later letters sort earlier.
                        FirmwareOrderNumber = (this.FirmwareVersion.Length > 0) ? 128 - this.FirmwareVersion.Substring(0, 1).ToCharArray()[0] : 0;
                    }
                }
                else if (this.FirmwareNameStyleVersion == 2)
                {
                    FirmwareOrderNumber = 101; //FIRMWARE-PN4CC-V1-000-1-0-100-00000.ffm
                    // The five digits from FirmwareVersion, such as "12345", become 12345; the
                    // beta types then subtract 100, giving 12245.
                    Int32.TryParse(this.FirmwareVersion, out FirmwareOrderNumber);
                    if ((this.Type == GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA) || (_PluginType == GlobalEnumerations.NGPluginTypes.BETA))
                    {
                        FirmwareOrderNumber = FirmwareOrderNumber - 100;
                    }
                    // Subtracting from 99999 gives higher firmware numbers smaller ranks: 12345
                    // becomes 87654, and adding 100 - 2 for style 2 makes the key field "87752".
                    FirmwareOrderNumber = 99999 - FirmwareOrderNumber;
                }
                //round decending revision number, sum it with the firmware version , convert it to a decimal string with padded 0s and concatinate to it the string indicating the type of plugin and lastly the concatinated plugin name
                return keyString + (999 - _Revision).ToString().PadLeft(3, '0') + (100 - FirmwareNameStyleVersion + FirmwareOrderNumber).ToString("00000") + "-" + FullNameEx;
            }
        }

        private bool _IsAvailable = false;
        /// <summary>
        /// Chooses between the real and the placeholder text in FirmwareDisplayName; false until
        /// set.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return _IsAvailable;
            }

            set
            {
                _IsAvailable = value;
            }
        }

        private Dictionary<GlobalEnumerations.ScannerPluginFileTypes, String> _FilePaths = new Dictionary<GlobalEnumerations.ScannerPluginFileTypes, String>();
        /// <summary>
        /// Maps each file type to a path. ReleaseNotes reads RELEASE_NOTES,
        /// FirmwareDownloadCapability requires a FIRMWARE entry, and Picture picks its image key by
        /// whether IMAGE is present.
        /// </summary>
        public Dictionary<GlobalEnumerations.ScannerPluginFileTypes, String> FilePaths
        {
            get
            {
                return _FilePaths;
            }

            set
            {
                _FilePaths = value;
            }
        }

        private String _DownloadURL = "";
        public String DownloadURL
        {
            get
            {
                return _DownloadURL;
            }

            set
            {
                _DownloadURL = value;
            }
        }

        /// <summary>
        /// Returns 0 for the same instance or when Equals holds, and same family, name and type
        /// compare by revision number. Otherwise the first differing field decides, with the
        /// string.Compare or enum result multiplied by 1000 for family, 100 for name and 10 for
        /// type. A null argument gives 1 from Int32.CompareTo, placing every instance after null,
        /// and any other type throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {

            // all children must implement the obj type and do an internal cast to make it comparable

            //If the result does not return prior to the switch, return -1 for null object is obj, e.g. the this instance alwasys greater
            if (object.ReferenceEquals(this, obj))
                return 0;

            if (obj is ScannerPlugInVersion)
            {
                //cast the object to this type for comparison
                ScannerPlugInVersion otherVersion = (ScannerPlugInVersion)obj;

                //test for equality first
                if (this.Equals(obj))
                    return 0;
                else if (string.Equals(this.Name, otherVersion.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    string.Equals(this.Family, otherVersion.Family, StringComparison.InvariantCultureIgnoreCase) &&
                    this.Type == otherVersion.Type)
                    return this._Revision.CompareTo(otherVersion._Revision);
                else
                {
                    // Reached when the invariant-culture checks above find a difference; testing
                    // Family first makes it the major sort field, followed by name, type and
                    // revision.
                    if (string.Compare(this.Family, otherVersion.Family, true) == 0)
                    {
                        if (string.Compare(this.Name, otherVersion.Name, true) == 0)
                        {
                            if (this.Type == otherVersion.Type)
                            {
                                return this._Revision.CompareTo(otherVersion._Revision);
                            }
                            else
                                return Type.CompareTo(otherVersion.Type) * 10;
                        }
                        else
                            return string.Compare(this.Name, otherVersion.Name, true) * 100;
                    }
                    else
                        return string.Compare(this.Family, otherVersion.Family, true) * 1000;
                }

            }
            else if (obj == null)
                return _Revision.CompareTo(null);
            else
                throw new ArgumentException("Not a ScannerPluginVersion Object");

        }

        /// <summary>
        /// A null left side equals only null and is less than any version; otherwise CompareTo is
        /// called on the left operand.
        /// </summary>
        public static bool operator ==(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV)
        {
            if (object.ReferenceEquals(leftSPV, null))
                return object.ReferenceEquals(rightSPV, null);
            return leftSPV.CompareTo(rightSPV) == 0;
        }
        /// <summary>
        /// The other operators treat a null left side the same way: null &lt; x is true for
        /// non-null x, null &gt; x is always false, null &lt;= x is always true, and null &gt;= x
        /// holds only when x is null. A non-null left side defers to CompareTo.
        /// </summary>
        public static bool operator !=(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV)
        {
            if (object.ReferenceEquals(leftSPV, null))
                return !object.ReferenceEquals(rightSPV, null);
            return leftSPV.CompareTo(rightSPV) != 0;
        }
        public static bool operator <(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV)
        {
            if (object.ReferenceEquals(leftSPV, null))
                return !object.ReferenceEquals(rightSPV, null);
            return leftSPV.CompareTo(rightSPV) < 0;
        }
        public static bool operator >(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV)
        {
            if (object.ReferenceEquals(leftSPV, null))
                return false;
            return leftSPV.CompareTo(rightSPV) > 0;
        }
        public static bool operator <=(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV)
        {
            if (object.ReferenceEquals(leftSPV, null))
                return true;
            return leftSPV.CompareTo(rightSPV) <= 0;
        }
        public static bool operator >=(ScannerPlugInVersion leftSPV, ScannerPlugInVersion rightSPV)
        {
            if (object.ReferenceEquals(leftSPV, null))
                return object.ReferenceEquals(rightSPV, null);
            return leftSPV.CompareTo(rightSPV) >= 0;
        }
    }
}
