using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Holds a scanner's ADF settings: the rule sets on one ADFGlobalData, the ADF setting and the
    /// prefix and suffixes. It keeps the memory used by all its rules in the global data, so every
    /// rule's check of TotalADFMemoryLeft sees the others.
    /// </summary>
    public class ADFParaCat
    {
        private ADFGlobalData _GlobalData;
        private Dictionary<int, ADFRuleSet> _RuleSets = new Dictionary<int, ADFRuleSet>();
        private GlobalEnumerations.ADFSettings _ADFSetting;

        private string _Prefix;
        private string _PrefixDefault;
        private string _Suffix1;
        private string _Suffix1Default;
        private string _Suffix2;
        private string _Suffix2Default;

        /// <summary>
        /// Raised only when ADFSetting changes to another value.
        /// </summary>
        public event EventHandler ADFSettingChanged;

        /// <summary>
        /// A null GlobalData makes an invalid category, which Scanner.AddADFRules refuses.
        /// </summary>
        public ADFParaCat(ADFGlobalData GlobalData)
        {
            _GlobalData = GlobalData;
            if (_GlobalData != null)
            {
                _GlobalData.MemoryChangedEvent += new EventHandler(globalData_MemoryChangedEvent);
            }
        }

        /// <summary>
        /// Recounts the memory used as the sum of every rule of every rule set.
        /// </summary>
        void globalData_MemoryChangedEvent(object sender, EventArgs e)
        {
            double used = 0;
            foreach (ADFRuleSet ruleSet in _RuleSets.Values)
            {
                foreach (ADFRule rule in ruleSet.Rules)
                {
                    used += rule.RuleMemoryUtilized;
                }
            }
            _GlobalData.TotalADFMemoryUtilized = used;
        }

        public bool IsValid
        {
            get { return _GlobalData != null; }
        }

        /// <summary>
        /// Keyed by ADFRuleSet.Index.
        /// </summary>
        public Dictionary<int, ADFRuleSet> RuleSets
        {
            get { return _RuleSets; }
        }

        public GlobalEnumerations.ADFSettings ADFSetting
        {
            get { return _ADFSetting; }
            set
            {
                if (_ADFSetting != value)
                {
                    _ADFSetting = value;
                    if (ADFSettingChanged != null)
                    {
                        ADFSettingChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Empties every rule set, then has the memory recounted.
        /// </summary>
        public void ClearADFRules()
        {
            foreach (ADFRuleSet ruleSet in _RuleSets.Values)
            {
                ruleSet.Rules.Clear();
            }
            _GlobalData.MemoryChangedEventRaiser();
        }

        public string Prefix
        {
            get { return _Prefix; }
            set { _Prefix = value; }
        }

        public string PrefixDefault
        {
            get { return _PrefixDefault; }
            set { _PrefixDefault = value; }
        }

        public string Suffix1
        {
            get { return _Suffix1; }
            set { _Suffix1 = value; }
        }

        public string Suffix1Default
        {
            get { return _Suffix1Default; }
            set { _Suffix1Default = value; }
        }

        public string Suffix2
        {
            get { return _Suffix2; }
            set { _Suffix2 = value; }
        }

        public string Suffix2Default
        {
            get { return _Suffix2Default; }
            set { _Suffix2Default = value; }
        }
    }
}
