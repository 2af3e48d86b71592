using System.Collections.Generic;

namespace NGSolutionGlobals
{
    /// <summary>
    /// One data-formatting action: an entry of the action library, or a copy of one placed in a
    /// rule with its own current value. The value is an int for ENUM, KEYCODE and RANGE actions, a
    /// string for STRING and CHAR actions, and a key code with its name for STRING-PAIR actions.
    /// </summary>
    public class ADFAction
    {
        private int _ADFValue;
        private string _DataType;
        private double _MemoryUsed;
        private int _Index;
        private int _CurrentValue;
        private string _CurrentString = "";
        private string _CurrentName = "";
        private Dictionary<int, string> _ActionValues = new Dictionary<int, string>();

        /// <summary>
        /// The action code, its data type ("ENUM", "KEYCODE", "STRING", "CHAR", "STRING-PAIR",
        /// "RANGE", "CONST" or "NONE") and the memory it takes in a rule are fixed with the library
        /// entry.
        /// </summary>
        public ADFAction(int ADFValue, string DataType, double MemoryUsed)
        {
            _ADFValue = ADFValue;
            _DataType = DataType;
            _MemoryUsed = MemoryUsed;
        }

        public int ADFValue
        {
            get { return _ADFValue; }
        }

        public string DataType
        {
            get { return _DataType; }
        }

        public double MemoryUsed
        {
            get { return _MemoryUsed; }
        }

        /// <summary>
        /// 1-based position given by ADFRule.AddAction.
        /// </summary>
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public int CurrentValue
        {
            get { return _CurrentValue; }
            set { _CurrentValue = value; }
        }

        /// <summary>
        /// The values an ENUM action offers, with their captions. Library data, so a clone shares
        /// it.
        /// </summary>
        public Dictionary<int, string> ActionValues
        {
            get { return _ActionValues; }
        }

        public ADFAction Clone()
        {
            return (ADFAction)MemberwiseClone();
        }

        public void SetCurrentValue(string Value)
        {
            _CurrentString = Value;
        }

        public void SetCurrentValue(string KeyCode, string Name)
        {
            _CurrentString = KeyCode;
            _CurrentName = Name;
        }

        public void SetCurrentValue(int Value)
        {
            _CurrentValue = Value;
        }

        public void GetCurrentValueAsObject(out string Value)
        {
            Value = _CurrentString;
        }

        public void GetCurrentValueAsObject(out string KeyCode, out string Name)
        {
            KeyCode = _CurrentString;
            Name = _CurrentName;
        }

        public void GetCurrentValueAsObject(out int Value)
        {
            Value = _CurrentValue;
        }
    }
}
