using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    [Serializable]
    public class Parameter
    {
        #region Protected Members

        /// <summary> True if this object is changed status. </summary>
        protected bool _ChangedStatus;

        /// <summary> Identifier for the display name text. </summary>
        protected int _DisplayNameTextID;

        /// <summary> Identifier for the short description text. </summary>
        protected int _ShortDescTextID;

        /// <summary> Type of the data. </summary>
        protected string _DataType;

        /// <summary> The permission. </summary>
        protected string _Permission;

        /// <summary> Type of the user interface. </summary>
        protected string _UiType;

        /// <summary> True if this object is valid. </summary>
        protected bool _IsValid;

        /// <summary> True if this object is real parameter. </summary>
        protected bool _IsRealParameter;
        #endregion

        #region Private Members

        /* A parameter can be added to a group or belong to the main root, however, generally the parameter will belong to a group.
         * Keeping track of the absolute path keeps the parameter-group in order
         * EX: Properties/Font */
        private string _AbsolutePath = "";

        /* Individual parameters have names. EX: "Audio Powerup" and can be displayed in different
         * languages depending on the scanner's locale-specific dictionary */
        protected string _Name = "";

        /* Most parameters don't have values typed in directly. EX: "Audio Start"
         * would have an enumeration that would correspond to the text "Beep"
         * which would cause a "beep" value to be place between the scanner's
         *  < and > marks when saved to a print_and_scan file or into a scanner profile */
        protected string _DisplayName = "";
        /// <summary>
        /// Title reads and writes _DisplayName, and Description reads and writes _ShortDesc.
        /// </summary>
        protected string _ShortDesc = "";

        /* Some parameters also have an ID which is a hex string.
         * We're pretty sure the hex is like an address to persistent memory in the device */
        protected string _ID = "";

        /* A group can have a default value if it is first entered
         * before the device is queried for it's values */
        protected ParameterValue _DefaultValue = new ParameterValue();
        /* A parameter's possible values can be placed into a dictionary as Value ID pairs
         * The ID's could be for enumerations (like what we see currently) or ranges of values (even real values) */
        protected Dictionary<string, ParameterValue> _ParaValues = new Dictionary<string, ParameterValue>();

        /* A parameter can have a current value too which is actually read from or from the scanner */
        protected ParameterValue _CurrentValue = new ParameterValue();

        private Dictionary<string, string> _StyleDict = new Dictionary<string, string>();

        /* A parameter can also have a datatype which can differentiate a string enumeration
         * from an integer enumeration if it might matter */
        private string _ValueType = "";
        private string _inlineInfo = "";
        #endregion

        #region ToString
        /// <summary> Queries the display name when you call ToString </summary>
        ///
        /// <returns> A System.String that represents this object. </returns>
        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(_DisplayName, _DisplayNameTextID);
        }
        #endregion

        #region SetCurrentValue

        /// <summary> Sets a current value. </summary>
        ///
        /// <param name="ParameterValue"> The parameter value. </param>
        ///
        /// <returns> true if it succeeds, false if it fails. </returns>
        public bool SetCurrentValue(ParameterValue ParameterValue)
        {
            // ParameterValue.IsValid has no setter in that class, so this overload only accepts
            // values whose valid flag is set by other means.
            if (ParameterValue.IsValid)
            {
                this.CurrentValue = ParameterValue;
                return true;
            }
            return false;
        }
        /// <summary> Sets a current value. </summary>
        ///
        /// <param name="Value"> The value. </param>
        ///
        /// <returns> true if it succeeds, false if it fails. </returns>
        public bool SetCurrentValue(string Value)
        {
            // For "S" value types a trailing quote is removed, then the rest is trimmed. A lone
            // "'" is kept because of the length check.
            if (this.ValueType == "S" && Value.EndsWith("'") && Value.Length > 1)
            {
                Value = Value.Substring(0, Value.Length - 1).Trim();
            }

            // When the default is "-1", a read of 65535 is treated as -1, so an unsigned 16-bit
            // read of all ones counts as the default.
            if (this.DefaultValue.Value == "-1")
            {
                if (Value == UInt16.MaxValue.ToString())
                {
                    Value = "-1";
                }
            }

            // The group's count of values that differ from the default changes only when a value
            // crosses the default boundary. Default to other gives +1, other to default gives -1,
            // and other to other leaves it unchanged.
            if (this.CurrentValue.Value == this.DefaultValue.Value && Value != this.DefaultValue.Value)
            {
                // With no group attached, a new placeholder group is created and incremented, so
                // that count is lost.
                this.ScannerParameterGroup.VariationFromDefault++;
            }
            else if (this.CurrentValue.Value != this.DefaultValue.Value && Value == this.DefaultValue.Value)
            {
                this.ScannerParameterGroup.VariationFromDefault--;
            }

            // Known values take their caption from the permitted-values table. Unknown values keep
            // the previous caption.
            if (this.ParaValues.ContainsKey(Value))
            {
                CurrentValue.Caption = this.ParaValues[Value].Caption;
                CurrentValue.CaptionTextID = this.ParaValues[Value].CaptionTextID;
            }

            // The existing CurrentValue object is changed in place, so anyone holding it sees the
            // change.
            CurrentValue.Value = Value;

            return true;
        }
        #endregion

        #region Public Members
        #region Properties
        public string AbsolutePath
        {
            get { return _AbsolutePath; }
            set { this._AbsolutePath = value; }
        }

        public string GetParentGroupName(int Level)
        {
            if (Level < 1) return "";
            // The path is split on two backslashes. For "A\\B\\C", level 1 gives "A", and a level
            // of 3 or more gives the last part "C".
            string[] components = _AbsolutePath.Split(new string[] { "\\\\" }, StringSplitOptions.RemoveEmptyEntries);
            if (components.Length > Level)
            {
                return components[Level - 1];
            }
            else
            {
                // An empty path leaves no components, and so no group name.
                return components.Length == 0 ? "" : components[components.Length - 1];
            }
        }

        public string Name
        {
            get { return this._Name; }
            set { if (this._Name == "") this._Name = value; }
        }

        public bool ChangedStatus { get { return this._ChangedStatus; } set { this._ChangedStatus = value; } }
        /// <summary>
        /// Returns the locale-specific title of the parameter.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return LocaleDictionary.GetLocaleText(this._DisplayName, this._DisplayNameTextID); }
            set { if (this._DisplayName == "") this._DisplayName = value; }
        }
        /// <summary>
        /// Gets or sets the locale-neutral title numerical ID of the parameter,
        /// which can then be used to get locale-specific text from the LocaleDictionary
        /// </summary>
        /// <value>The title text ID.</value>
        public int TitleTextID { get { return _DisplayNameTextID; } set { _DisplayNameTextID = value; } }
        /// <summary>
        /// Returns the locale-specific description of the parameter
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return LocaleDictionary.GetLocaleText(this._ShortDesc, this._ShortDescTextID); }
            set { if (this._ShortDesc == "") this._ShortDesc = value; }
        }
        /// <summary>
        /// Gets or sets the locale-neutral description numerical ID of the parameter,
        /// which can then be used to get locale-specific text from the LocaleDictionary
        /// </summary>
        /// <value>The description text ID.</value>
        public int DescriptionTextID { get { return _ShortDescTextID; } set { _ShortDescTextID = value; } }
        /// <summary>
        /// Gets or sets the parameter's identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string ID
        {
            get { return _ID; }
            set { if (this._ID == "") { _ID = value; } }
        }

        /// <summary>
        /// Gets the type of the current value. from the datatypes collection
        /// </summary>
        /// <value>The type of the current value.</value>
        public string DataType { get { return _DataType; } set { this._DataType = value; } }

        public string Permission
        {
            get { return _Permission; }
            set { _Permission = value; }
        }
        /// <summary>
        /// Gets or sets the type of the UI, which can be set to Text (for Text box) or Enum (For Radio Select List)
        /// </summary>
        /// <value>The type of the UI.</value>
        public string UIType { get { return _UiType; } set { this._UiType = value; } }
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public ParameterValue DefaultValue { get { return _DefaultValue; } set { if (value != null && value.IsValid) _DefaultValue = value; } }
        /// <summary>
        /// Gets or sets the parameter values (permitted values).
        /// </summary>
        /// <value>The parameter values.</value>
        public Dictionary<string, ParameterValue> ParaValues
        {
            get { return _ParaValues; }
            set
            {
                // The table can be replaced only while it is empty and only by an exact
                // Dictionary<string, ParameterValue>.
                if (_ParaValues.Count == 0 && value != null && value.GetType() == typeof(Dictionary<string, ParameterValue>))
                    _ParaValues = value;
            }
        }

        /// <summary>
        /// Gets or sets the current value.
        /// </summary>
        /// <value>The current value.</value>
        public ParameterValue CurrentValue
        {
            get { return _CurrentValue; }
            set
            {
                // This setter repeats the -1 mapping and counter logic of SetCurrentValue(string),
                // so the two must be kept in step. It changes the incoming object's Value.
                if (this.DefaultValue.Value == "-1")
                {
                    if (value.Value == UInt16.MaxValue.ToString())
                    {
                        value.Value = "-1";
                    }
                }
                if (this._CurrentValue.Value == this.DefaultValue.Value && value.Value != this.DefaultValue.Value)
                {
                    this.ScannerParameterGroup.VariationFromDefault++;
                }
                else if (this._CurrentValue.Value != this.DefaultValue.Value && value.Value == this.DefaultValue.Value)
                {
                    this.ScannerParameterGroup.VariationFromDefault--;
                }

                _CurrentValue = value;
            }
        }
        /// <summary>
        /// Gets the picture.
        /// </summary>
        /// <value>The the image.</value>
        public System.Windows.Media.Imaging.BitmapSource Picture
        {
            get { return Images.GetImage(GlobalEnumerations.NGImageType.PARAMETER, _ID); }
        }

        public bool HasPicture
        {
            get { return Images.FindImage(GlobalEnumerations.NGImageType.PARAMETER, _ID); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid { get { return _IsValid; } }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is a REAL PARAMTER (We use a
        /// hex address to contact the scanner) or whether this is just some header or divider
        /// item that came out the DataTypes collection of the scanner's GO.XML
        /// </summary>
        /// <value><c>true</c> if this instance is real parameter; otherwise, <c>false</c>.</value>
        public bool IsRealParameter { get { return _IsRealParameter; } set { _IsRealParameter = value; } }

        /// <summary>
        /// Some Parameters have a Style attribute such as VALUE.IMAGES. This tells the UI to display
        /// picturebox-images instead of writing the captions adjacent to the check boxes and etc...
        /// This dictonary holds a few attribute's that have anything to do with the Capability parameter definitions that create 16-32 checkboxes
        /// for the same parameter.
        /// </summary>
        /// <value>The style dictionary.</value>
        public Dictionary<string, string> StyleDict { get { return _StyleDict; } set { _StyleDict = value; } }
        public string ValueType
        {
            get { return _ValueType; }
            // ValueType can be set once.
            set { if (_ValueType == "") _ValueType = value; }
        }

        public int SpinnerMin { get; set; }
        public int SpinnerMax { get; set; }
        public int SpinnerStep { get; set; }

        private string _RegExValidatorString;
        public string RegExValidatorString
        {
            get { return _RegExValidatorString; }
            set
            {
                _RegExValidatorString = value;
                // "" and "Not Found" leave the pattern stored but add no entry. Otherwise it is
                // anchored, so "[0-9]+" becomes "^[0-9]+$", and stored under the validation entry
                // key "999".
                if (value != "" && value != "Not Found")
                {
                    ParameterValue pv = new ParameterValue();
                    pv.Value = (value.StartsWith("^") ? "" : "^") + value + (value.EndsWith("$") ? "" : "$");
                    if (!_ParaValues.ContainsKey(GlobalConstants.NGVALIDATIONENTRY.ToString()))
                    {
                        _ParaValues.Add(GlobalConstants.NGVALIDATIONENTRY.ToString(), pv);
                    }
                    else 
                    {
                        // When key "999" already exists, its pattern is replaced, anchored too.
                        _ParaValues[GlobalConstants.NGVALIDATIONENTRY.ToString()].Value = pv.Value;
                    }
                }
            }
        }
        #endregion
        public string InlineInfo
        {
            // ID "45009" always returns this fixed warning, whatever was set.
            get { if (this.ID == "45009") return "Warning: 123Scan2 will not discover" + System.Environment.NewLine + "the scanner if checked";
                return _inlineInfo;
            }

            set { _inlineInfo = value; }
        }
        #endregion

        private RawParameterGroup _ScannerParameterGroup;
        public RawParameterGroup ScannerParameterGroup
        {
            get
            {
                // A missing group yields a new placeholder on every read, so changes made to it
                // are not kept.
                if (_ScannerParameterGroup == null)
                {
                    return new RawParameterGroup("Null", "Null");
                }
                else
                {
                    return _ScannerParameterGroup;
                }
            }
            set { _ScannerParameterGroup = value; }
        }
   
    }
}
