/*
 * Holds one group of parameters for display: a path, a localized title and description with flags
 * to show them, a UI type, an indent flag, style attributes and an ordered list of ParameterItem
 * entries. Name, title text, description text and ID can each be set only once, while still empty,
 * so the first non-empty value assigned sticks. The numeric text IDs and the other properties can
 * be changed at any time. Title, Description and ToString all pass the stored text and its numeric
 * ID to LocaleDictionary.GetLocaleText.
 */
using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    [Serializable]
    public class ParameterGroup
    {
        #region Public Members

        #region Properties
        private string _Path = "";
        public string Path
        {
            get { return _Path; }
            set { this._Path = value; }
        }

        private bool _IsValid = false;
        public bool IsValid
        {
            get { return _IsValid; }
        }

        private string _Name = "";
        public string Name
        {
            get { return _Name; }
            // The value is taken only while _Name is still empty, so later assignments are
            // silently ignored; assigning an empty string leaves it open for the next one.
            set { if (this._Name == "") this._Name = value; }
        }

        private string _Title = "";
        private int _TitleTextID = 0;
        private bool _ShowTitle;

        /// <summary>
        /// Returns the locale-specific title of the parameter.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return LocaleDictionary.GetLocaleText(this._Title, this._TitleTextID); }
            // Same write-once guard as Name, on the raw title text; TitleTextID has no such guard
            // and can be changed later.
            set { if (this._Title == "") this._Title = value; }
        }

        /// <summary>
        /// Gets or sets the locale-neutral title numerical ID of the parameter
        /// </summary>
        /// <value>The title text ID.</value>
        public int TitleTextID
        {
            get { return this._TitleTextID; }
            set { this._TitleTextID = value; }
        }

        public bool ShowTitle
        {
            get { return _ShowTitle; }
            set { _ShowTitle = value; }
        }

        private string _Description = "";
        private int _DescriptionTextID = 0;
        private bool _ShowDescription;

        
        /// <summary>
        /// Returns the locale-specific description of the parameter
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return LocaleDictionary.GetLocaleText(this._Description, this._DescriptionTextID); }
            // Write-once like Title; DescriptionTextID stays freely settable.
            set { if (this._Description == "") this._Description = value; }
        }
        /// <summary>
        /// Gets or sets the locale-neutral description numerical ID of the parameter
        /// </summary>
        /// <value>The description text ID.</value>
        public int DescriptionTextID { get { return this._DescriptionTextID; } set { this._DescriptionTextID = value; } }

        public bool ShowDescription
        {
            get { return _ShowDescription; }
            set { _ShowDescription = value; }
        }

        /// <summary>
        /// Starts as "text" rather than empty, so a group never given a UI type still reports one.
        /// </summary>
        private string _UIType = "text";
        public string UIType
        {
            get { return _UIType; }
            set { _UIType = value; }
        }

        private bool _Indent;

        public bool Indent
        {
            get { return _Indent; }
            set { _Indent = value; }
        }

        /// <summary>
        /// Items returns this list itself, so callers add entries through it; the setter swaps in a
        /// whole new list.
        /// </summary>
        private List<ParameterItem> _Elements = new List<ParameterItem>();
        public List<ParameterItem> Items
        {
            get { return _Elements; }
            set { _Elements = value; }
        }

        private Dictionary<string, string> _StyleDict = new Dictionary<string, string>();
        public Dictionary<string, string> StyleDict { get { return _StyleDict; } set { _StyleDict = value; } }

        private string _ID = "";
        public string ID
        {
            get { return _ID; }
            set
            {
                // Write-once like Name.
                if (_ID == "")
                    _ID = value;
            }
        }

        /// <summary>
        /// Gets the picture.
        /// </summary>
        /// <value>The the image.</value>
        public System.Windows.Media.Imaging.BitmapSource Picture
        {
            // The image key is the upper-cased name, so names differing only in case share one
            // picture; HasPicture uses the same key.
            get { return Images.GetImage(GlobalEnumerations.NGImageType.GROUP, _Name.ToUpper()); }
        }


        public bool HasPicture
        {
            get { return Images.FindImage(GlobalEnumerations.NGImageType.GROUP, _Name.ToUpper()); }
        }
        #endregion
        #endregion

        #region ToString
        /// <summary>
        /// Same text as the Title getter, so the group prints as its localized title.
        /// </summary>
        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(_Title, _TitleTextID);
        } 
        #endregion
    }
}
