using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using System.IO;

namespace NGSolutionGlobals
{
    /// <summary> A scanner plug in. </summary>
    /// <remarks> This is mainly a collection of file-system locations.
    ///           A plug-in can have multiple versions of its CAB file
    ///           (each version can contain 1 firmware file, 0+ config BIN/PST files, and help docs).
    ///           Only the most recent build of each version is kept.
    /// </remarks>
    [Serializable]
    public class ScannerPlugIn
    {
        #region Public Members

        #region Constructors

        private string _Name = "";
        private string _Family = "";

        /// <summary> Constructor. </summary>
        ///
        /// <param name="Family">     Name of the family. </param>
        /// <param name="PlugInName"> Name of the plug in. </param>
        public ScannerPlugIn(string Family, string PlugInName)
        {
            this._Family = Family;
            this._Name = PlugInName;
        } 
        #endregion

        #region GetHashCode

        /// <summary> Serves as a hash function for a particular type. </summary>
        ///
        /// <returns> A hash code for the current . </returns>
        public override int GetHashCode()
        {
            // The hash ignores the name's case, as Equals does.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(_Name);
        }
        #endregion


        #region GetString
        /// <summary> Gets the plugin name when ToString is called </summary>
        ///
        /// <returns> A System.String that represents this object. </returns>
        public override string ToString()
        {
            return _Name;
        }
        #endregion

        #region Equals

        /// <summary> Tests if this ScannerPlugIn is considered equal to another. </summary>
        ///
        /// <param name="obj"> The object to compare to this instance. </param>
        ///
        /// <returns> true if the objects are considered equal, false if they are not. </returns>
        public override bool Equals(object obj)
        {

            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            ScannerPlugIn plugIn = (ScannerPlugIn)obj;
            // Plug-ins are equal when both name and family match, ignoring case.
            if (string.Compare(this.Name, plugIn.Name, true) == 0 && string.Compare(this.Family, plugIn.Family, true) == 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Add/Remove

        /// <summary> Only add it if we have a more recent version </summary>
        ///
        /// <param name="PluginVersion"> The plugin version. </param>
        ///
        /// <returns> true if it succeeds, false if it fails. </returns>
        public bool AddPluginVersion(ScannerPlugInVersion PluginVersion)
        {
            // There is one entry per version key. A newer build replaces the held one, while an
            // equal or older build is rejected.
            if (this._ScannerPluginVersionList.Keys.Contains(PluginVersion.Key))
            {
                if (this._ScannerPluginVersionList[PluginVersion.Key].Build < PluginVersion.Build)
                {
                    this._ScannerPluginVersionList.Remove(PluginVersion.Key);
                    this._ScannerPluginVersionList.Add(PluginVersion.Key, PluginVersion);
                    return true;
                }
                return false;
            }
            this._ScannerPluginVersionList.Add(PluginVersion.Key, PluginVersion);

            return true;
        } 
        #endregion

        #region Properties

        private GlobalEnumerations.ScannerPluginStatuses _Status;

        public GlobalEnumerations.ScannerPluginStatuses Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary> List of scanner plugin versions.
        ///           This is done in the spirit of having multiple revisions of firmware/configuration for the same unit </summary>
        private SortedDictionary<string, ScannerPlugInVersion> _ScannerPluginVersionList = new SortedDictionary<string, ScannerPlugInVersion>();

        public SortedDictionary<string, ScannerPlugInVersion> ScannerPlugInVersionList
        {
            get 
            {
                // The null check returns a new, unstored dictionary, so changes made to it are not
                // kept.
                if (this._ScannerPluginVersionList == null)
                    return new SortedDictionary<string, ScannerPlugInVersion>();
                return this._ScannerPluginVersionList; 
            }
            set
            {
                // The list can be replaced only while empty.
                if (this._ScannerPluginVersionList.Count == 0)
                    this._ScannerPluginVersionList = value;
            }
        }

        public ScannerPlugInVersion LatestPlugIn
        {
            // "Latest" is the first entry in ordinal key order of the sorted dictionary.
            get { if (IsAvailable) { return _ScannerPluginVersionList.Values.First(); } return null; }
        }

        public String Name
        {
            get { return _Name; }
            // Name and Family can only be changed when already non-empty, the opposite of the
            // set-once setters elsewhere.
            set { if (this._Name != "") this._Name = value; }
        }
        public String Family
        {
            get { return _Family; }
            set { if (this._Family != "") this._Family = value; }
        }

        /// <summary> The supported models. From the latest plugin ofcourse. </summary>
        public List<String> Models
        {
            // Models, Description and ReleaseNotes return null when no version is held.
            get { if (!IsAvailable) return null;  return this.LatestPlugIn.Models; }
        }

        /// <summary> The description <c>String.</c> </summary>
        public String Description
        {
            get { if (!IsAvailable) return null; return this.LatestPlugIn.Description; }
        }

        public Boolean IsAvailable
        {
            get { return this._ScannerPluginVersionList.Count > 0; }
        }
        private BitmapImage bi;
        private MemoryStream bitmapStream;
        
        public BitmapSource Picture
        {
            get
            {
                BitmapSource wpfBitmap;
                
                if (IsAvailable)
                    wpfBitmap = LatestPlugIn.Picture; //Main image format
                else
                    wpfBitmap = Images.GetImage(GlobalEnumerations.NGImageType.SCANNER, FullName);

                // The image is re-encoded to PNG and re-decoded on each read, so every read
                // returns a new BitmapImage.
                bitmapStream = new MemoryStream();

                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(wpfBitmap));
                encoder.Save(bitmapStream);

                bitmapStream.Seek(0, SeekOrigin.Begin);
                bi = new BitmapImage();
                bi.BeginInit();
                bi.StreamSource = bitmapStream;
                bi.EndInit();

                return bi;
            }
        }

        public string ReleaseNotes
        {
            get
            {
                if (IsAvailable)
                {
                    string text = "";
                    try
                    {
                        // A missing key or an unreadable file falls back to the localized "File
                        // Not Found" text.
                        text = System.IO.File.ReadAllText(this.LatestPlugIn.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.RELEASE_NOTES]);
                    }
                    catch
                    {
                        text = LocaleDictionary.GetLocaleText("File Not Found", 10000000);
                    }
                    return text;
                }
                return null;
            }
        }

        private ScannerPlugInVersion _CompatiblePluginVersion;
        private GlobalEnumerations.CompatiblePluginVersionStates _CompatiblePluginVersionState;

        /// <summary> Gets or sets the compatible plugin version. </summary>
        /// <value> The compatible plugin version. </value>
        public ScannerPlugInVersion CompatiblePluginVersion
        {
            get { return _CompatiblePluginVersion; }
            set { _CompatiblePluginVersion = value; }
        }

        public GlobalEnumerations.CompatiblePluginVersionStates CompatiblePluginVersionState
        {
            get {
                // With no compatible version set, NOT_FOUND is returned whatever state was stored.
                if (_CompatiblePluginVersion == null)
                {
                    return GlobalEnumerations.CompatiblePluginVersionStates.NOT_FOUND;
                }
                return _CompatiblePluginVersionState;
            }
            set { _CompatiblePluginVersionState = value; }
        }

        /// <summary> Gets the full name. </summary>
        /// <value> The full name. </value>
        public String FullName
        {
            get 
            {
                if (IsAvailable)
                {
                    // Full name is "Family-Name" plus a type suffix, for example "F-P (BETA)".
                    // STANDARD and NONE add nothing.
                    string ret = this._Family + "-" + this._Name;
                    switch (this.LatestPlugIn.Type)
                    {
                        case GlobalEnumerations.NGPluginTypes.UNKNOWN:
                            ret += " (UNKNOWN)";
                            break;
                        case GlobalEnumerations.NGPluginTypes.CUSTOM:
                            ret += " (CUSTOM)";
                            break;
                        case GlobalEnumerations.NGPluginTypes.BETA:
                            ret += " (BETA)";
                            break;
                        case GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA:
                            ret += " (BETA CUSTOM)";
                            break;
                        case GlobalEnumerations.NGPluginTypes.NONE:
                            break;
                        default:
                            break;
                    }
                    return ret;
                }
                return this._Family + "-" + this._Name;

            }
        }

        public string Key
        {
            get
            {
                if (IsAvailable)
                {
                    string ret = "";
                    switch (this.LatestPlugIn.Type)
                    {
                        case GlobalEnumerations.NGPluginTypes.STANDARD:
                            // The rank prefix orders keys so that STANDARD "5-" sorts above CUSTOM
                            // "4-" and lower ranks.
                            ret = "5-";
                            break;
                        case GlobalEnumerations.NGPluginTypes.CUSTOM:
                            ret = "4-";
                            break;
                        case GlobalEnumerations.NGPluginTypes.BETA:
                            ret = "3-";
                            break;
                        case GlobalEnumerations.NGPluginTypes.X_CUSTOM_BETA:
                            ret = "2-";
                            break;
                        case GlobalEnumerations.NGPluginTypes.UNKNOWN:
                        case GlobalEnumerations.NGPluginTypes.NONE:
                        default:
                            ret = "1-";
                            break;
                    }
                    return ret + this.FullName;
                }
                // A plug-in with no versions gets a new GUID on every read, so its key never
                // matches across calls.
                return Guid.NewGuid().ToString();
            }
        }

        public GlobalEnumerations.NGPluginTypes Type
        {
            get { if (IsAvailable) return this.LatestPlugIn.Type; return GlobalEnumerations.NGPluginTypes.UNKNOWN; }
        }
        #endregion
        #endregion
    }
}
