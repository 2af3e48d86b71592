/*
 * Holds a value with a caption that is looked up through LocaleDictionary using a text ID. The
 * constructors are protected, so instances come only from derived classes. The public setters fill
 * each field only while it still holds its empty or zero default.
 */
namespace NGSolutionGlobals
{
    public class ParaValue
    {
        protected bool _IsValid = false;
        protected string _Caption = "";
        protected int _CaptionTextID = 0;
        protected string _Value = "";

        protected ParaValue()
        { }

        protected ParaValue(string Value, string Caption)
        {
            _Caption = Caption;
            _Value = Value;
        }

        protected ParaValue(string Value, string Caption, int TextID)
        {
            _Caption = Caption;
            _Value = Value;
            _CaptionTextID = TextID;
        }

        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(_Caption, _CaptionTextID).ToString();
        }
        public string Caption
        {
            set
            {
                // Set once: a caption already given, by a constructor or an earlier set, is kept,
                // and the new value is silently ignored.
                if (_Caption == "")
                    _Caption = value;
            }
            get
            {
                return LocaleDictionary.GetLocaleText(_Caption, _CaptionTextID);
            }
        }

        public bool IsValid
        {
            get
            {
                return _IsValid;
            }
        }

        public string Value
        {
            set
            {
                if (_Value == "")
                    _Value = value;
            }
            get
            {
                return _Value;
            }
        }

        public int CaptionTextID
        {
            set
            {
                // Zero counts as unset, so an ID of 0 can be replaced once, but any nonzero ID is
                // final.
                if (_CaptionTextID == 0)
                    _CaptionTextID = value;
            }
            get
            {
                return _CaptionTextID;
            }
        }
    }
}
