using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace NGSolutionGlobals
{
    /// <summary> It's a scanner! </summary>
    [Serializable]
    public class ScannerModel
    {
        #region Public Members

        #region Constructors

        /// <summary>
        /// The constructors that take a plug-in never set the model, so it stays empty for those
        /// instances.
        /// </summary>
        private string _Model = string.Empty;
        private string _Family = string.Empty;
        private string _Description = string.Empty;

        /// <summary> Constructor. </summary>
        ///
        /// <param name="Family">      Name of the family. </param>
        /// <param name="Model">       The model. </param>
        /// <param name="Description"> The description. </param>
        public ScannerModel(string Family, string Model, string Description)
        {
            _Family = Family;
            _Model = Model;
            _Description = Description;
        }

        /// <summary> Constructor. </summary>
        ///
        /// <param name="Family"> Name of the family. </param>
        /// <param name="Model">  The model. </param>
        public ScannerModel(string Family, string Model)
        {
            _Family = Family;
            _Model = Model;
            _Description = "Undefined";
        }
        /// <summary> Constructor. </summary>
        ///
        /// <param name="PlugIn">      The plug in. </param>
        /// <param name="Description"> The description. </param>
        public ScannerModel(ScannerPlugIn PlugIn, string Description)
        {
            // Add only compares; it stores nothing, so the plug-in is not kept by this model.
            _Family = PlugIn.Family;
            _Description = Description;
            this.Add(PlugIn);
        }

        /// <summary> Constructor. </summary>
        ///
        /// <param name="PlugIn"> The plug in. </param>
        public ScannerModel(ScannerPlugIn PlugIn)
        {
            _Family = PlugIn.Family;
            _Description = "Undefined";
            this.Add(PlugIn);
        }
        #endregion

        #region Add/Remove

        /// <summary> Adds a PlugIn. </summary>
        ///
        /// <param name="PlugIn"> The plug in. </param>
        ///
        /// <returns> true if it succeeds, false if it fails. </returns>
        public bool Add(ScannerPlugIn PlugIn)
        {
            // A plug-in with no versions has null Models and throws.
            if (PlugIn.Models.Contains(_Model))
            {
                return true;
            }

            return false;
        }

        /// <summary> Removes the given PlugIn. </summary>
        ///
        /// <param name="PlugIn"> The plug in. </param>
        ///
        /// <returns> Always false. </returns>
        public bool Remove(ScannerPlugIn PlugIn)
        {
            // Nothing is removed; the result is always false.
            return false;
        }
        #endregion

        #region ToString
        /// <summary> Queries the model name when you call ToString </summary>
        ///
        /// <returns> A System.String that represents this object. </returns>
        public override string ToString()
        {
            return _Model;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Name and Model return the same field.
        /// </summary>
        public string Name
        {
            get { return _Model; }
        }

        public string Model
        {
            get { return _Model; }
        }

        public string Description
        {
            get { return _Description; }
        }

        public BitmapSource Picture
        {
            // The picture is looked up by model name with no re-encoding, unlike ScannerFamily and
            // ScannerPlugIn.
            get { return Images.GetImage(GlobalEnumerations.NGImageType.SCANNER, _Model); }
        }

        public string Family
        {
            get { return _Family; }
        }
        #endregion

        #endregion

        #region Private Members

        /* A scanner model can be presented in more than one scanner plug-in.
         * Each plugin interfaces a different revision
         * of firmware/one or more configurations */
        public Dictionary<double, ScannerPlugIn> ScannerPlugIns = new Dictionary<double, ScannerPlugIn>();
        #endregion
    }
}
