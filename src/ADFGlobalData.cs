using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Shared ADF data of one profile: the action library, barcode types and key codes, the limits
    /// of a rule, and the device's ADF memory that all rules draw from.
    /// </summary>
    public class ADFGlobalData
    {
        private ADFActionLibrary _ActionLibrary = new ADFActionLibrary();
        private Dictionary<int, ADFBarcode> _BarcodeTypes = new Dictionary<int, ADFBarcode>();
        private Dictionary<string, ADFKeyCodeGroup> _KeyCodeGroups = new Dictionary<string, ADFKeyCodeGroup>();
        private List<string> _StringAtPositionOptions = new List<string>();
        private int _StringToMatchMaxLen;
        private int _MaxBarcodeLength;
        private double _CriteriaMemoryPerRuleMax;
        private double _ActionMemoryPerRuleMax;
        private double _TotalADFMemory;
        private double _TotalADFMemoryUtilized;

        /// <summary>
        /// Raised only when MemoryChangedEventRaiser is called; the rules call it whenever their
        /// memory changes.
        /// </summary>
        public event EventHandler MemoryChangedEvent;
        public void MemoryChangedEventRaiser()
        {
            if (MemoryChangedEvent != null)
                MemoryChangedEvent(this, new System.EventArgs());
        }

        public ADFActionLibrary ActionLibrary
        {
            get { return _ActionLibrary; }
        }

        /// <summary>
        /// Keyed by the barcode's ADFValue.
        /// </summary>
        public Dictionary<int, ADFBarcode> BarcodeTypes
        {
            get { return _BarcodeTypes; }
        }

        public Dictionary<string, ADFKeyCodeGroup> KeyCodeGroups
        {
            get { return _KeyCodeGroups; }
        }

        public List<string> StringAtPositionOptions
        {
            get { return _StringAtPositionOptions; }
        }

        public int StringToMatchMaxLen
        {
            get { return _StringToMatchMaxLen; }
            set { _StringToMatchMaxLen = value; }
        }

        public int MaxBarcodeLength
        {
            get { return _MaxBarcodeLength; }
            set { _MaxBarcodeLength = value; }
        }

        public double CriteriaMemoryPerRuleMax
        {
            get { return _CriteriaMemoryPerRuleMax; }
            set { _CriteriaMemoryPerRuleMax = value; }
        }

        public double ActionMemoryPerRuleMax
        {
            get { return _ActionMemoryPerRuleMax; }
            set { _ActionMemoryPerRuleMax = value; }
        }

        /// <summary>
        /// The device's whole ADF memory.
        /// </summary>
        public double TotalADFMemory
        {
            get { return _TotalADFMemory; }
            set { _TotalADFMemory = value; }
        }

        /// <summary>
        /// The memory all rules use, kept by the ADFParaCat that holds them.
        /// </summary>
        public double TotalADFMemoryUtilized
        {
            get { return _TotalADFMemoryUtilized; }
            set { _TotalADFMemoryUtilized = value; }
        }

        public double TotalADFMemoryLeft
        {
            get { return _TotalADFMemory - _TotalADFMemoryUtilized; }
        }
    }
}
