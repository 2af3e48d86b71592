using System;
using System.Collections.Generic;
namespace NGSolutionGlobals
{
    [Serializable]
    public class ParameterValue
    {
        #region Public Members

        #region Constructors
        ParameterGroup _DependentGroup = null;
        private string _Caption = "";
        int _CaptionTextID = 0;
        string _Value = "";

        public ParameterValue()
        {
        }
        /// <summary>
        /// Constructor used if you were making a ParameterValue with a Caption, which can be
        /// pulled from the Locale Dictionary where the Value should match the raw decimal typed in
        /// between the &lt; &gt; marks in the config
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="value">The value.</param>
        public ParameterValue(string caption, string value)
        {
            this._Caption = caption;
            this._CaptionTextID = 0;
            this._Value = value;
        }

        public ParameterValue(string caption, int captionTextID, string value)
        {
            this._Caption = caption;
            this._CaptionTextID = captionTextID;
            this._Value = value;
        }
        /// <summary>
        /// Constructor, where the captionTextID string is parsed into the numerical caption text ID.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="captionTextID">The caption text ID.</param>
        /// <param name="value">The value.</param>
        public ParameterValue(string caption, string captionTextID, string value)
        {
            this._Caption = caption;
            // A caption ID that does not parse leaves the ID at 0.
            int.TryParse(captionTextID, out this._CaptionTextID);
            this._Value = value;
        }
        public override String ToString()
        {
            return this.Caption;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Returns true if the Parameter value points predefined sub group of parameters
        /// that can be either accessed by the more button or by a multi-line box split
        /// </summary>
        /// <value><c>true</c> if [has dependent group]; otherwise, <c>false</c>.</value>
        public bool HasDependentGroup
        {
            get { return _DependentGroup != null; }
        }

        public ParameterGroup DependentGroup
        {
            get { return _DependentGroup; }
            // The dependent group can be set once. A null value throws.
            set { if (_DependentGroup == null && value.GetType() == typeof(ParameterGroup)) _DependentGroup = value; }
        }

        /// <summary>
        /// Gets the caption.
        /// </summary>
        /// <value>The string of text to be displayed on the UI.</value>
        public string Caption
        {
            get { return LocaleDictionary.GetLocaleText(_Caption, _CaptionTextID); }
            set { _Caption = value; }
        }
        /// <summary>
        /// Gets or sets the text ID.
        /// </summary>
        /// <value>The text ID.</value>
        public int CaptionTextID
        {
            get { return _CaptionTextID; }
            set { _CaptionTextID = value; }
        }

        private bool _IsValid;
        public bool IsValid
        {
            get { return _IsValid; }
        }
        /// <summary>
        /// The value to be used in the config between the &lt; and &gt; marks.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion
        #endregion
    }
}
