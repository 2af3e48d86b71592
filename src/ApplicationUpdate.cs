using System;
using System.Windows.Forms;
using System.IO;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Describes one update file and resolves its source and target locations from a prefix token
    /// plus a relative path.
    /// </summary>
    public class ApplicationUpdate
    {
        /// <summary>
        /// Prefix tokens are matched case-insensitively and after trimming in getAbsolutePath.
        /// </summary>
        public const String URL_PREFIX_APP_ROOT = "%AppRoot%";
        public const String URL_PREFIX_APP_DATA = "%AppData%";
        public const String URL_PREFIX_DRIVER_ROOT = "%DrvRoot%";

        private String _Name = "";
        private String _Version = "";
        private String _Type = "";
        private String _FileType = "Common";
        private String _SourceURI = "";
        private String _SourceURIPrefix = "";
        private String _TargetURI = "";
        private String _TargetURIPrefix = "";
        private long _SizeInBytes = 0;
        private String _FileAttributes = "R-W-X";
        private String _CheckSum = "";
        private bool _RebootRequired = false;

        //Get the update file name.
        public String Name
        {
            get { return this._Name; }
            set
            {
                this._Name = value;
            }
        }

        //Get the update file version.
        public String Version
        {
            get { return this._Version; }
            set
            {
                this._Version = value;
            }
        }

        //Get the update file type.
        public String Type
        {
            get { return this._Type; }
            set
            {
                this._Type = value;
            }
        }

        //Get the update file category.
        public String FileType
        {
            get { return this._FileType; }
            set
            {
                this._FileType = value;
            }
        }

        //Get the update file absolute source path.
        public String AbsoluteSourcePath
        {
            get
            {
                return getAbsolutePath(this.SourceURIPrefix, this.SourceURI);
            }
        } //End AbsoluteSourcePath

        //Get or set the update file source path.
        public String SourceURI
        {
            get { return this._SourceURI; }
            set
            {
                this._SourceURI = value;
            }
        }

        //Get or set the update file source path prefix.
        public String SourceURIPrefix
        {
            get { return this._SourceURIPrefix; }
            set
            {
                this._SourceURIPrefix = value;
            }
        }

        //Get the update file absolute target path.
        public String AbsoluteTargetPath
        {
            get
            {
                return getAbsolutePath(this.TargetURIPrefix, this.TargetURI);
            }
        } //End AbsoluteTargetPath

        //Get or set the update file target path.
        public String TargetURI
        {
            get { return this._TargetURI; }
            set
            {
                this._TargetURI = value;
            }
        }

        //Get or set the update file target path prefix.
        public String TargetURIPrefix
        {
            get { return this._TargetURIPrefix; }
            set
            {
                this._TargetURIPrefix = value;
            }
        }

        //Get the size of the download file.
        public long SizeInBytes
        {
            get { return this._SizeInBytes; }
            set
            {
                this._SizeInBytes = value;
            }
        }

        //Get the file attributes to be applied on the car file.
        public String FileAttributes
        {
            get { return this._FileAttributes; }
            set
            {
                this._FileAttributes = value;
            }
        }

        //Get the checksum of the update file.
        public String CheckSum
        {
            get { return this._CheckSum; }
            set
            {
                this._CheckSum = value;
            }
        }

        //Get reboot device or not.
        public bool RebootRequired
        {
            get { return this._RebootRequired; }
            set
            {
                this._RebootRequired = value;
            }
        }

        //Get the file absolute path using base url and path.
        private String getAbsolutePath(String uriPrefix, String relativePath)
        {
            Uri absoluteUri;
            String fileName;

            // Leading backslashes, then slashes, are removed so the name is resolved relative to
            // the base rather than as a rooted path. Only one kind is stripped per pass, so "/\x"
            // keeps its backslash.
            fileName = relativePath.Trim().TrimStart(new char[] { '\\' }).TrimStart(new char[] { '/' });

            //Check for prefixes.
            if (uriPrefix.ToLower().Trim() == URL_PREFIX_APP_ROOT.ToLower())
            {

                // The trailing separator makes Uri treat the base as a folder; without it the last
                // folder name would be replaced by fileName.
                absoluteUri = new Uri(new Uri(Application.StartupPath + System.IO.Path.DirectorySeparatorChar), fileName);
            }
            else if (uriPrefix.ToLower().Trim() == URL_PREFIX_APP_DATA.ToLower())
            {

                absoluteUri = new Uri(new Uri(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + System.IO.Path.DirectorySeparatorChar + Application.ProductName + System.IO.Path.DirectorySeparatorChar), fileName);

            }
            else if (uriPrefix.ToLower().Trim() == URL_PREFIX_DRIVER_ROOT.ToLower())
            {

                absoluteUri = new Uri(new Uri(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + System.IO.Path.DirectorySeparatorChar + @"Pritatro Scanner\Common" + System.IO.Path.DirectorySeparatorChar), fileName);

            }
            else
            {
                if (uriPrefix.Trim() != String.Empty)
                {
                    // Trailing backslashes are trimmed before one separator is appended, so
                    // "C:\dir\\" and "C:\dir" resolve alike.
                    absoluteUri = new Uri(new Uri(uriPrefix.Trim().TrimEnd(new char[] { '\\' }) + System.IO.Path.DirectorySeparatorChar), fileName);
                }
                else
                {
                    // With no prefix the path must already be absolute, or the Uri constructor
                    // throws UriFormatException.
                    absoluteUri = new Uri(fileName);
                }
            }

            // Local files come back as plain Windows paths; anything else, such as http, comes
            // back as a full URI string.
            if (absoluteUri.IsFile)
            {
                return (absoluteUri.LocalPath);
            }
            return (absoluteUri.AbsoluteUri);
        }
    }

}
