using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using System.IO;

namespace NGSolutionGlobals
{
    /// <summary> A scanner family class. </summary>
    ///
    /// <seealso cref="T:System.IComparable"/>
    [Serializable]
    public class ScannerFamily : IComparable
    {
        #region Equals
        /// <summary> Tests if this ScannerFamily is considered equal to another. </summary>
        ///
        /// <param name="obj"> The object to compare to this instance. </param>
        ///
        /// <returns> true if the objects are considered equal, false if they are not. </returns>
        public override bool Equals(object obj)
        {
            // Two families are equal when their names match exactly, including case.
            return obj is ScannerFamily && this.Name == ((ScannerFamily)obj).Name;
        }
        #endregion

        #region GetHashCode
        /// <summary> Returns the hash code for this instance. </summary>
        ///
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures
        /// such as a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Equal families have equal names, so the name gives the hash.
            return (_Name == null) ? 0 : _Name.GetHashCode();
        }
        #endregion

        #region Public Members

        /* A scanner family is just a collection of ScannerPlugIns */

        private List<ScannerPlugIn> _ScannerPlugInList = new List<ScannerPlugIn>();

        #region Constructors

        private string _Name = string.Empty;
        private string _Description = string.Empty;

        /// <summary> Constructor. </summary>
        ///
        /// <param name="Family">      Name of the family. </param>
        /// <param name="Description"> The description. </param>
        public ScannerFamily(string Family, string Description)
        {
            // Family is stored as the name, which Name exposes read-only, so it is fixed once the
            // family is built.
            _Name = Family;
            _Description = Description;
        }

        /// <summary> Constructor. </summary>
        ///
        /// <param name="Family"> Name of the family. </param>
        public ScannerFamily(string Family)
        {
            _Name = Family;
            _Description = "Undefined";
        }
        #endregion

        #region ToString
        /// <summary> Queries the family name when you call ToString </summary>
        ///
        /// <returns> A System.String that represents this object. </returns>
        public override string ToString()
        {
            return _Name;
        }
        #endregion

        #region Add/Remove

        /// <summary> Adds a plugin version. </summary>
        ///
        /// <param name="PluginVersion"> The plugin version. </param>
        ///
        /// <returns> true if it succeeds, false if it fails. </returns>
        public bool AddPluginVersion(ScannerPlugInVersion PluginVersion)
        {
            // The probe plug-in matches an existing entry by family and name, ignoring case, so
            // versions of the same plug-in collect under one entry.
            ScannerPlugIn tempPlugIn = new ScannerPlugIn(PluginVersion.Family, PluginVersion.Name);
            if (_ScannerPlugInList.Contains(tempPlugIn))
            {
                // The stored instance is reused so the version is added to the plug-in already
                // held in the list, not to the throwaway probe.
                tempPlugIn = _ScannerPlugInList[_ScannerPlugInList.IndexOf(tempPlugIn)];
            }
            else
            {
                // The Family and Name setters only act when the field is already non-empty, so
                // these calls keep the values passed to the constructor.
                tempPlugIn.Family = PluginVersion.Family;
                tempPlugIn.Name = PluginVersion.Name;
                _ScannerPlugInList.Add(tempPlugIn);
            }
            // The result is the plug-in's answer, false when a version with the same key and an
            // equal or newer build is already held.
            return tempPlugIn.AddPluginVersion(PluginVersion);
        }
        #endregion

        #region Properties

        public List<ScannerPlugIn> ScannerPlugInList
        {
            get { return _ScannerPlugInList; }
            // The value is taken only when its runtime type is exactly List<ScannerPlugIn>, so a
            // derived list type is ignored. A null value throws.
            set { if (value.GetType() == _ScannerPlugInList.GetType()) _ScannerPlugInList = value; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        private BitmapImage bi;
        private MemoryStream bitmapStream;

        public BitmapSource Picture
        {
            get 
            { 
                // Each read re-encodes the image to PNG and builds a new BitmapImage, so callers
                // get a fresh object every time.
                BitmapSource wpfBitmap = Images.GetImage(GlobalEnumerations.NGImageType.SCANNER, _Name); //Main image format
                bitmapStream = new MemoryStream();

                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(wpfBitmap));
                encoder.Save(bitmapStream);

                // The stream must be rewound after encoding, or the decoder would start reading at
                // its end.
                bitmapStream.Seek(0, SeekOrigin.Begin);
                bi = new BitmapImage();
                bi.BeginInit();
                bi.StreamSource = bitmapStream;
                bi.EndInit();

                return bi;
            }
        }
        #endregion
        #endregion

        #region CompareTo
        /// <summary> Compare to. </summary>
        ///
        /// <param name="obj"> The object. </param>
        ///
        /// <returns> An int. </returns>
        public int CompareTo(object obj)
        {
            // Families are ordered by name with the current culture's string comparison. Any other
            // object compares as equal, giving 0.
            if (obj is ScannerFamily)
            {
                return this.Name.CompareTo(((ScannerFamily)obj).Name);
            }
            return 0;
        }
        #endregion
    }
}
