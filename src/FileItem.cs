/*
 * Holds one file's descriptive data (type, name, version, model, full path and modification date)
 * and turns it into display text. The full constructor replaces null strings with empty strings.
 * The read-only display properties work their values out again on every read: a shortened file
 * name, a type label, a formatted date and a zero-padded version. FileExist checks the stored path
 * against the file system at the moment it is called.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Threading;
using NGVendor;

namespace NGSolutionGlobals
{
    public class FileItem
    {
        /// <summary>
        /// Full path as given; Filename, FilenameFormatted and FileExist all derive from it, and an
        /// empty path yields an empty file name.
        /// </summary>
        private string _FilenameWithPath = string.Empty;
        private GlobalEnumerations.FileTypes _FileType = GlobalEnumerations.FileTypes.UNKNOWN;
        private DateTime _ModifiedDate = new DateTime();  
        /// <summary>
        /// The default "0" means a default-constructed item reports version "000" through the
        /// Version getter.
        /// </summary>
        private string _Version = "0";
        private string _Model = string.Empty;
        private string _Name = string.Empty;
        /// <summary>
        /// Display limit that already includes the three-character ellipsis added by
        /// FilenameFormatted.
        /// </summary>
        private const Int16 MAX_DISPLAY_FILENAME_LENGTH = 35;

        /// <summary>
        /// Null string arguments become empty strings so the getters can call string methods on
        /// them; the date is stored unchanged.
        /// </summary>
        public FileItem(GlobalEnumerations.FileTypes FileType, String Name, String Version, string FilenameWithPath, String Model, DateTime ModifiedDate)
        {
            this._FileType = FileType;
            this._Name = Name == null ? "" : Name;
            this._Version = Version == null ? "" : Version;
            this._FilenameWithPath = FilenameWithPath == null ? "" : FilenameWithPath;
            this._ModifiedDate = ModifiedDate;
            this._Model = Model == null ? "" : Model;
        }

        public FileItem()
        {
            // DateTime.MinValue is the "no date" marker that makes ModifiedDateDisplay return an
            // empty string.
            this._ModifiedDate = DateTime.MinValue;
        }

        public override string ToString()
        {
            // Returns the display name, so list controls that call ToString show Name.
            return _Name.ToString();
        }

        public bool FileExist()
        {
            return System.IO.File.Exists(_FilenameWithPath);
        }

        public string Filename
        {
            get
            {
                return System.IO.Path.GetFileName(_FilenameWithPath);
            }
        }

        public string FilenameFormatted
        {
            get
            {
                string Filename = this.Filename;
                // Names longer than 35 characters are cut to 32 and given "...", keeping the
                // result at exactly 35; a 40-character name becomes its first 32 characters plus
                // the ellipsis, while a 35-character name is returned whole.
                if (Filename.Length > MAX_DISPLAY_FILENAME_LENGTH)
                {
                    return Filename.Substring(0, MAX_DISPLAY_FILENAME_LENGTH - 3) + "...";
                }
                return Filename;

            }

        }

        public string FilenameWithPath
        {
            get
            {
                return _FilenameWithPath;
            }
            set
            {
                _FilenameWithPath = value;
            }
        }

        public string FileType
        {
            get
            {
                // Maps the known types to user-facing labels; UNKNOWN gives an empty label and any
                // other value falls back to the enum member's name.
                switch (_FileType)
                {
                    case GlobalEnumerations.FileTypes.CONFIG:
                        return "Config File";
                    case GlobalEnumerations.FileTypes.SMS:
                        return "SMS Package";
                    case GlobalEnumerations.FileTypes.STATISTICS:
                        return "Statistics File";
                    case GlobalEnumerations.FileTypes.STAGING_CONFIG:
                        return "Staging Config File";
                    case GlobalEnumerations.FileTypes.UNKNOWN:
                        return "";
                    default:
                        return _FileType.ToString();
                }
            }
        }

        public GlobalEnumerations.FileTypes FileTypeCode
        {
            get
            {
                return this._FileType;
            }
        }

        public DateTime ModifiedDate
        {
            get
            {
                return this._ModifiedDate;
            }
            set
            {
                this._ModifiedDate = value;
            }
        }

        public string ModifiedDateDisplay
        {
            get
            {
                if (_ModifiedDate != DateTime.MinValue)
                {
                    return _ModifiedDate.ToString("dd-MMM-yyy");
                }
                else
                {
                    return "";
                }
            }
        }

        public string Version
        {
            get
            {
                // An empty version stays blank instead of becoming "000"; anything else is
                // left-padded with zeros to at least three characters, so "7" reads "007", "12"
                // reads "012" and "1234" is unchanged.
                if (this._Version == "")
                {
                    return "";
                }
                else
                {
                    return this._Version.PadLeft(3, '0');
                }
            }
            set
            {
                this._Version = value;
            }
        }

        public string Model
        {
            get
            {
                return _Model;
            }
            set
            {
                _Model = value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

    }
}
