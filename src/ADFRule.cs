using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Stores one rule.
    /// </summary>
    public class ADFRule : IComparable
    {
        /// <summary>
        /// Shared with every rule of the same profile; it supplies the limits and the total memory
        /// still left.
        /// </summary>
        private ADFGlobalData _Globaldata;
        private bool _IsSavedToLibrary;

        private int _StringAtPositionOption;
        private int _BarcodeLength;
        private int _CodeLengthCondition;
        private int _StringToMatchPosition;
        private double _ActionMemoryUtilized;
        private double _ActionMemoryUtilizedPercentage;
        private double _CriteriaMemoryUtilized;
        private double _CriteriaMemoryUtilizedPercentage;
        private int _CodeLengthSelection;
        private List<ADFAction> _ADFActions = new List<ADFAction>();
        private String _StringToMatch = "";
        private List<ADFBarcode> _SelectedBarcodes = new List<ADFBarcode>();

        /// <summary>
        /// Constructs a blank rule without a starting rule.
        /// </summary>
        public ADFRule(ref ADFGlobalData GlobalData)
        {
            this._Globaldata = GlobalData;
            this.SelectedBarcodes = new List<ADFBarcode>();
        }

        /// <summary>
        /// Constructs a rule. Adds a starting Rule Aperture if True.
        /// </summary>
        /// <param name="GlobalData"></param>
        public ADFRule(ref ADFGlobalData GlobalData, bool WithFirstRule)
        {
            _Globaldata = GlobalData;
            SelectedBarcodes = new List<ADFBarcode>();

            if (WithFirstRule == true)
            {
                foreach (ADFAction action in this.GlobalData.ActionLibrary.ActionListUngrouped)
                {
                    // The default action is the one added as the starting action; if the library
                    // lacks it the rule starts empty.
                    if (action.ADFValue == GlobalConstants.ADF_ACTION_DEFAULT)
                    {
                        AddAction(action.Clone());
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Replace entire action at Index with UpdatedRule (this is for editing entire actions, not just the value)
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="UpdatedRule"></param>
        /// <returns></returns>
        public GlobalEnumerations.ADFReturnCodes EditAction(int Index, ADFAction UpdatedRule)
        {
            if (Index < 0 || this._ADFActions.Count <= Index)
            {
                return (GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR);
            }

            // The replacement must exist in the action library, checked before any memory is
            // reserved.
            if (this.GlobalData.ActionLibrary.GetIndexOf(UpdatedRule, 0) < 0)
            {
                return GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR;
            }

            ADFAction tempAction = this._ADFActions[Index];
            // Only the size difference is checked, so swapping for a same-size or smaller action
            // passes the per-rule limit. Example: 6 replacing 4 needs 2 more units.
            double temp = UpdatedRule.MemoryUsed - tempAction.MemoryUsed;
            if (this.exceedActionMemory(temp) != GlobalEnumerations.ADFReturnCodes.SUCCESS)
            {
                return this.exceedActionMemory(temp);
            }
            // The replacement is stored as given, not cloned, unlike AddAction and InsertAction.
            this._ADFActions[Index] = UpdatedRule;
            this.ActionMemoryUtilized = this.ActionMemoryUtilized + temp;
            return (GlobalEnumerations.ADFReturnCodes.SUCCESS);
        }


        private String _Version = "";
        public String Version
        {
            get { return (this._Version); }
            set
            {
                if (value == null)
                {
                    this._Version = "";
                }
                else
                {
                    this._Version = value;
                }
            }
        }

        #region IsSavedToLibrary

        public bool IsSavedToLibrary
        {
            get { return this._IsSavedToLibrary; }
            set { this._IsSavedToLibrary = value; }
        }

        #endregion IsSavedToLibrary

        /// <summary>
        /// Adds a new action to the rule
        /// </summary>
        /// <param name="Action"></param>
        /// <returns></returns>
        public GlobalEnumerations.ADFReturnCodes AddAction(ADFAction Action)
        {
            // Checked before the library lookup, so a full rule reports the memory error even for
            // an unknown action.
            if (this.exceedActionMemory(Action.MemoryUsed) != GlobalEnumerations.ADFReturnCodes.SUCCESS)
            {
                return this.exceedActionMemory(Action.MemoryUsed);
            }

            if (this.GlobalData.ActionLibrary.GetIndexOf(Action, 0) < 0)
            {
                return (GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR);
            }

            ADFAction newAction = Action.Clone();
            // Index is 1-based and set only here; removal and insertion do not renumber the
            // others.
            newAction.Index = _ADFActions.Count + 1;
            this._ADFActions.Add(newAction);
            this.ActionMemoryUtilized = this.ActionMemoryUtilized + (newAction.MemoryUsed);

            return (GlobalEnumerations.ADFReturnCodes.SUCCESS);
        }

        private GlobalEnumerations.ADFReturnCodes exceedActionMemory(double memoryRequired)
        {
            // An action may bring usage up to exactly the per-rule limit. Example: limit 50, used
            // 46, a 4-unit action is accepted and a 5-unit one refused.
            if (this.ActionMemoryUtilized + memoryRequired > this.ActionMemory)
            {
                return (GlobalEnumerations.ADFReturnCodes.ACTION_MEMORY_EXCEED);
            }
            else if (this._ADFActions.Count + 1 > 255 || this.GlobalData.TotalADFMemoryLeft < memoryRequired)
            {
                return (GlobalEnumerations.ADFReturnCodes.TOTAL_MEMORY_EXCEED);
            }
            return (GlobalEnumerations.ADFReturnCodes.SUCCESS);
        }

        /// <summary>
        /// Removes an action
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public GlobalEnumerations.ADFReturnCodes RemoveAction(int Index)
        {
            if (Index >= 0 && Index < _ADFActions.Count)
            {
                // Always true once the range check has passed.
                if (this._ADFActions.Count > 0)
                {
                    this.ActionMemoryUtilized = this.ActionMemoryUtilized - (this._ADFActions[Index].MemoryUsed);
                    this._ADFActions.RemoveAt(Index);
                    return (GlobalEnumerations.ADFReturnCodes.SUCCESS);
                }
                else
                {
                    return (GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR);
                }
            }
            else
            {
                return (GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR); ;
            }
        }

        /// <summary>
        /// Add an action at a spacific index in the rule
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="actionToInsert"></param>
        /// <returns></returns>
        public GlobalEnumerations.ADFReturnCodes InsertAction(int Index, ADFAction actionToInsert)
        {
            if (this.exceedActionMemory(actionToInsert.MemoryUsed) != GlobalEnumerations.ADFReturnCodes.SUCCESS)
            {
                return this.exceedActionMemory(actionToInsert.MemoryUsed);
            }

            // Already covered by exceedActionMemory, which reports the same case as
            // TOTAL_MEMORY_EXCEED first.
            if (this._ADFActions.Count + 1 > 255)
            {
                return (GlobalEnumerations.ADFReturnCodes.ACTION_MEMORY_EXCEED);
            }
            else if (Index >= 0 && Index < _ADFActions.Count)
            {
                if (this.GlobalData.ActionLibrary.GetIndexOf(actionToInsert, 0) < 0)
                {
                    return (GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR);
                }
                this._ADFActions.Insert(Index, actionToInsert.Clone());
                this.ActionMemoryUtilized = this.ActionMemoryUtilized + (actionToInsert.MemoryUsed);
                return (GlobalEnumerations.ADFReturnCodes.SUCCESS);
            }
            else
            {
                return (GlobalEnumerations.ADFReturnCodes.UNKNOWN_ERROR);
            }
        }

        public ADFGlobalData GlobalData
        {
            get { return this._Globaldata; }
            set { this._Globaldata = value; }
        }

        /// <summary>
        /// Returns the user defined name in string form
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            return (this._Name);
        }

        //ruleset memory and memory editors
        #region memory

        /// <summary>
        /// Set string to match.
        /// </summary>
        /// <param name="MatchString">Must be in Upper,Lower,and string length limits</param>
        public GlobalEnumerations.ADFReturnCodes SetStringToMatch(String MatchString)
        {
            if (MatchString == this._StringToMatch)
            {
                // Re-assigning the same value only re-raises the memory events without changing
                // anything.
                this.CriteriaMemoryUtilized = this.CriteriaMemoryUtilized;//event handlers for memory chnages
                return GlobalEnumerations.ADFReturnCodes.SUCCESS;
            }

            // Too-long strings are cut to the maximum length instead of being rejected.
            if (MatchString.Length > this._Globaldata.StringToMatchMaxLen)
            {
                MatchString = MatchString.Substring(0, this._Globaldata.StringToMatchMaxLen);
            }

            //New string is nothing, so just remove amnount of old string * 1.
            //No string is 2.5 Memory, String is one per character
            if (MatchString == "")
            {
                this.CriteriaMemoryUtilized -= _StringToMatch.Length + 2.5;
                this._StringToMatch = MatchString;
                return GlobalEnumerations.ADFReturnCodes.SUCCESS;
            }
            else
            {
                // The 2.5 overhead is charged only on the change from empty to non-empty.
                double tempMemory = MatchString.Length - _StringToMatch.Length + ((_StringToMatch == "") ? 2.5 : 0);
                if (this.CriteriaMemoryUtilized + tempMemory > this.CriteriaMemory)
                {
                    return GlobalEnumerations.ADFReturnCodes.CRITERIA_MEMORY_EXCEED;
                }
                else if (this.GlobalData.TotalADFMemoryLeft < (tempMemory))
                {
                    return GlobalEnumerations.ADFReturnCodes.TOTAL_MEMORY_EXCEED;
                }
                else
                {
                    this.CriteriaMemoryUtilized = this.CriteriaMemoryUtilized + (MatchString.Length - _StringToMatch.Length + ((_StringToMatch == "") ? 2.5 : 0));
                    this._StringToMatch = MatchString;
                    return GlobalEnumerations.ADFReturnCodes.SUCCESS;
                }
            }

        }

        /// <summary>
        /// Gets string to match.
        /// </summary>
        public String StringToMatch
        {
            get
            {
                return (this._StringToMatch);
            }
            set
            {
                // A rejected value is ignored silently, but StringToMatchChanged is still raised.
                SetStringToMatch(value);
                if (StringToMatchChanged != null)
                {
                    StringToMatchChanged(this, new EventArgs());
                }
            }//only place where the String to match is set
        }

        /// <summary>
        /// Gets string-to-match position from which to begin searching
        /// in data string.
        /// 0=beginning of next data string following the previous rule's
        /// data string. -1 means begin searching at end of string. 
        /// </summary>  
        public int StringToMatchPosition
        {
            get
            {
                //this should always return 0 from the class; actions will store position info
                if (this._Globaldata.StringAtPositionOptions.Count > 1 && this.StringToMatchPositionOption == 0)
                {
                    return (0);
                }
                else
                {
                    return (this._StringToMatchPosition);
                }
            }
            // Negative values are ignored and keep the old position.
            set { if (value >= 0) this._StringToMatchPosition = value; }
        }

        /// <summary>
        /// Gets/sets search position to match from beginning of sting.
        /// </summary>        
        public int StringToMatchPositionDisplay
        {
            get
            {
                if (this._Globaldata.StringAtPositionOptions.Count > 1 && this.StringToMatchPositionOption == 0)
                {
                    return (1);
                }
                else
                {
                    // An unset position shows as 1, the first character, because the display is
                    // 1-based.
                    if (this._StringAtPositionOption == 0 && this._StringToMatchPosition == 0)
                    {
                        return (1);
                    }
                    return (this._StringToMatchPosition);
                }
            }
            set
            {
                if (value >= 0)
                {
                    this.StringToMatchPosition = value;
                }
                if (StringToMatchPositionDisplayChanged != null)
                {
                    StringToMatchPositionDisplayChanged(this, new EventArgs());
                }
            }
        }

        private String _Name = "Undefined";
        public String Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        /// <summary>
        /// Gets/sets explicit barcode length to match (0 = length not checked).
        /// </summary>
        public int BarcodeLength
        {
            get { return this._BarcodeLength; }
            set
            {
                // Values over the profile maximum become 0, meaning length not checked.
                if (value <= this._Globaldata.MaxBarcodeLength)
                {
                    this._BarcodeLength = value;
                }
                else
                {
                    this._BarcodeLength = 0;
                }
            }
        }

        public int BarcodeLengthDisplay
        {
            get
            {
                if (this._BarcodeLength == 0)
                {
                    return (1);
                }
                else
                {
                    return (_BarcodeLength);
                }
            }
            set
            {
                // Assigned again on the next line, so CodeLengthSelection does not affect the
                // stored value here.
                if (this.CodeLengthSelection == 0)
                {
                    //if not checked we don't care what the value is
                    this._BarcodeLength = 0;
                }
                this._BarcodeLength = value;
                if (BarcodeLengthDisplayChanged != null)
                {
                    BarcodeLengthDisplayChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets the list of actions.
        /// </summary>
        public List<ADFAction> ADFActions
        {
            get { return (_ADFActions); }
        }

        public double RuleMemory
        {
            get { return (this.GlobalData.CriteriaMemoryPerRuleMax + this.GlobalData.ActionMemoryPerRuleMax); }
            set { }
        }

        /// <summary>
        /// Starts at 2.5, the fixed rule overhead that the setters below add back each time.
        /// </summary>
        private double _RuleMemoryUtilized = 2.5;//Two bytes plus the one in Action
        public double RuleMemoryUtilized
        {
            get
            {
                // Rounded up because the device reserves whole units. Example: 7.5 counts as 8.
                return Math.Ceiling(this._RuleMemoryUtilized);
            }
            set
            {
                this._RuleMemoryUtilized = value;
                if (RuleMemoryChanged != null)
                {
                    RuleMemoryChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets the maximum total size of action strings in this rule.
        /// </summary>        
        public double ActionMemory
        {
            get
            {
                return (this.GlobalData.ActionMemoryPerRuleMax);
            }
            // The value is ignored; setting only raises change events.
            set
            {
                if (ActionMemoryChanged != null)
                {
                    ActionMemoryChanged(this, new EventArgs());
                }
                GlobalData.MemoryChangedEventRaiser();
            }
        }

        /// <summary>
        /// Returns the current memory in use in the action
        /// </summary>
        public double ActionMemoryUtilized
        {
            get { return _ActionMemoryUtilized; }
            set
            {
                _ActionMemoryUtilized = value;
                if (ActionMemoryUtilizedChanged != null)
                {
                    ActionMemoryUtilizedChanged(this, new EventArgs());
                }
                if (ActionMemory > 0 && ActionMemoryUtilized >= 0)
                {
                    ActionMemoryUtilizedPercentage = ActionMemoryUtilized / ActionMemory * 100;
                }
                else
                {
                    ActionMemoryUtilizedPercentage = 0;
                }
                // Rule total = criteria + actions + 2.5 overhead, recomputed on every action
                // change.
                this.RuleMemoryUtilized = this._CriteriaMemoryUtilized + this.ActionMemoryUtilized + 2.5;//2.5 for actoin-needed, too much criteria bug
                this.GlobalData.MemoryChangedEventRaiser();
            }
        }

        /// <summary>
        /// Returns the percentage total of possible actions
        /// </summary>
        public double ActionMemoryUtilizedPercentage
        {
            get { return this._ActionMemoryUtilizedPercentage; }
            set
            {
                this._ActionMemoryUtilizedPercentage = value;
                if (ActionMemoryUtilizedPercentageChanged != null)
                {
                    ActionMemoryUtilizedPercentageChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Returns the total possible amount of memory usable in criteria.
        /// </summary>
        public double CriteriaMemory
        {
            get { return (this.GlobalData.CriteriaMemoryPerRuleMax); }
        }

        /// <summary>
        /// Get the current amount of criteria utilized
        /// </summary>
        public double CriteriaMemoryUtilized
        {
            get { return this._CriteriaMemoryUtilized; }
            set
            {
                this._CriteriaMemoryUtilized = value;
                if (CriteriaMemoryUtilizedChanged != null)
                {
                    CriteriaMemoryUtilizedChanged(this, new EventArgs());
                }
                if (CriteriaMemoryChanged != null)
                {
                    CriteriaMemoryChanged(this, new EventArgs());
                }
                this.RuleMemoryUtilized = this.CriteriaMemoryUtilized + this.ActionMemoryUtilized + 2.5;//2.5 is for action-needed, fixed too much criteria bug.
                if (CriteriaMemory > 0 && CriteriaMemoryUtilized >= 0)
                {
                    CriteriaMemoryUtilizedPercentage = CriteriaMemoryUtilized / CriteriaMemory * 100;
                }
                else
                {
                    CriteriaMemoryUtilizedPercentage = 0;
                }
                GlobalData.MemoryChangedEventRaiser();
            }
        }

        /// <summary>
        /// Returns if a rule is valid, only considering 1 action valid
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this._ADFActions.Count > 0)
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
        }

        /// <summary>
        /// Returns the percentage of utilized possible memory in this rule.
        /// </summary>
        public double CriteriaMemoryUtilizedPercentage
        {
            get { return this._CriteriaMemoryUtilizedPercentage; }
            set
            {
                this._CriteriaMemoryUtilizedPercentage = value;
                if (CriteriaMemoryUtilizedPercentageChanged != null)
                {
                    CriteriaMemoryUtilizedPercentageChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets/sets list of selected barcodes to match.  Also
        /// updates usage counts of used and remaining memory.
        /// This method does NOT preserve calling function's object
        /// reference.
        /// </summary>
        public List<ADFBarcode> SelectedBarcodes
        {
            get
            {
                return (this._SelectedBarcodes);
            }
            set
            {
                // Each selected barcode costs 1.5. Unlike SetSelectedBarcodes this setter skips
                // the limit checks and keeps the given list object.
                double tempMemory = value.Count * 1.5 - this._SelectedBarcodes.Count * 1.5;
                this._SelectedBarcodes = value;
                this.CriteriaMemoryUtilized = this.CriteriaMemoryUtilized + (tempMemory);
            }
        }

        /// <summary>
        /// Set Selected barcodes
        /// </summary>
        /// <param name="BarcodeList"></param>
        /// <returns></returns>
        public GlobalEnumerations.ADFReturnCodes SetSelectedBarcodes(List<ADFBarcode> BarcodeList)
        {
            // Example: going from 2 to 5 barcodes needs 4.5 more units, checked against both the
            // per-rule and the total limits.
            double tempMemory = BarcodeList.Count * 1.5 - this._SelectedBarcodes.Count * 1.5;
            if (this.CriteriaMemoryUtilized + tempMemory > this.CriteriaMemory)
            {
                return GlobalEnumerations.ADFReturnCodes.CRITERIA_MEMORY_EXCEED;
            }
            else if (tempMemory > this.GlobalData.TotalADFMemoryLeft)
            {
                return GlobalEnumerations.ADFReturnCodes.TOTAL_MEMORY_EXCEED;
            }
            else
            {
                // The existing list is refilled rather than replaced, so others holding it see the
                // change. The new barcodes are copied first, as BarcodeList may be that list.
                ADFBarcode[] barcodes = BarcodeList.ToArray();
                this._SelectedBarcodes.Clear();
                foreach (ADFBarcode temp in barcodes)
                {
                    this._SelectedBarcodes.Add(temp);
                }
                this.CriteriaMemoryUtilized = this.CriteriaMemoryUtilized + (tempMemory);
                return GlobalEnumerations.ADFReturnCodes.SUCCESS;
            }
        }

        /// <summary>
        /// Gets/sets rule's special condition, if any (not all go together, some go separately).
        /// </summary>
        public int CodeLengthSelection
        {
            get { return (this._CodeLengthSelection); }
            set
            {
                // Turning the length check on costs 1.5, off gives 1.5 back; only a real change
                // alters memory.
                if (this._CodeLengthSelection != value)
                {
                    if (value == 0)
                    {
                        this.CriteriaMemoryUtilized -= 1.5;
                    }
                    else
                    {
                        this.CriteriaMemoryUtilized += 1.5;
                    }
                }
                this._CodeLengthSelection = value;
                if (value == 0)
                {
                    // Switching the check off also clears the length.
                    this.BarcodeLength = 0;
                }
            }
        }

        #endregion memory


        //ADFObjects
        #region Object Events

        public event EventHandler RuleMemoryChanged;

        public event EventHandler ActionMemoryChanged;

        public event EventHandler ActionMemoryUtilizedChanged;

        public event EventHandler ActionMemoryUtilizedPercentageChanged;

        public event EventHandler CriteriaMemoryChanged;

        public event EventHandler CriteriaMemoryUtilizedChanged;

        public event EventHandler CriteriaMemoryUtilizedPercentageChanged;

        public event EventHandler BarcodeLengthDisplayChanged;

        public event EventHandler StringToMatchPositionDisplayChanged;

        public event EventHandler StringToMatchChanged;

        #endregion Object Events

        // accessor readin string-at-position option
        public int StringToMatchPositionOption
        {
            get
            {
                if (this._Globaldata.StringAtPositionOptions.Count == 1)
                {
                    return (0);
                }
                else
                {
                    return (this._StringAtPositionOption);
                }
            }

            set
            {
                // With a single position option the option is forced to 0 whatever is assigned.
                if (this._Globaldata.StringAtPositionOptions.Count == 1)
                {
                    this._StringAtPositionOption = 0;
                }
                else
                {
                    // Switching to option 1 with no position set fills in the display default 1,
                    // so a fixed position is never left at 0.
                    if (value == 1 && this._StringToMatchPosition == 0)
                    {
                        this._StringToMatchPosition = this.StringToMatchPositionDisplay;
                    }
                    this._StringAtPositionOption = value;
                }
            }
        }

        ///<summary>
        /// Performs a deep clone of this ADFRule object.
        /// It returns a copy of the object that can independently
        /// modify itself, without modifying the original object.
        ///</summary>
        // accesssor to clone rule
        public ADFRule Clone()
        {
            // The clone shares GlobalData and barcode objects; actions are cloned. The counters
            // are copied directly, so no events fire.
            ADFGlobalData gdata = this.GlobalData;
            ADFRule clone
            = new ADFRule(ref gdata);
            foreach (ADFAction aa in this._ADFActions)
            {
                clone._ADFActions.Add(aa.Clone());
            }
            // copy primitive data types. Cannot use shallow copy
            // because calling function has a handle on original object.
            clone._ActionMemoryUtilized = this._ActionMemoryUtilized;
            clone._ActionMemoryUtilizedPercentage = this._ActionMemoryUtilizedPercentage;
            clone._RuleMemoryUtilized = this._RuleMemoryUtilized;
            clone._BarcodeLength = this._BarcodeLength;
            clone._CodeLengthCondition = this._CodeLengthCondition;
            clone._CodeLengthSelection = this._CodeLengthSelection;
            clone._CriteriaMemoryUtilized = this._CriteriaMemoryUtilized;
            clone._CriteriaMemoryUtilizedPercentage = this._CriteriaMemoryUtilizedPercentage;
            clone._Name = _Name.Clone() as string;
            clone._IsSavedToLibrary = this._IsSavedToLibrary;
            foreach (ADFBarcode temp in this._SelectedBarcodes)
            {
                clone._SelectedBarcodes.Add(temp);
            }
            clone._StringAtPositionOption = this._StringAtPositionOption;
            clone._StringToMatch = _StringToMatch.Clone() as string;
            clone._StringToMatchPosition = this._StringToMatchPosition;
            clone._Version = this.Version;
            return (clone);
        }

        /// <summary>
        /// Refreshes memory block for the entire ADFRule
        /// </summary>
        internal void RefreshMemory()
        {
            // Rebuilds criteria from the contents: 1.5 per barcode, length + 2.5 for a match
            // string, 1.5 for the length check. Example: 2 barcodes and "AB" give 3 + 4.5 = 7.5.
            this.CriteriaMemoryUtilized = this._SelectedBarcodes.Count * 1.5;

            if (this.StringToMatch != "")
            {
                this.CriteriaMemoryUtilized = this.CriteriaMemoryUtilized + (this.StringToMatch.Length + 2.5);
            }

            if (this.CodeLengthSelection == 1)
            {
                this.CriteriaMemoryUtilized = this.CriteriaMemoryUtilized + (1.5);
            }

            double tempActionUsed = 0;
            foreach (ADFAction action in this.ADFActions)
            {
                tempActionUsed = tempActionUsed + action.MemoryUsed;
            }
            // Set last so the rule total is recomputed once criteria are final.
            this.ActionMemoryUtilized = tempActionUsed;
        }


        #region IComparable Members

        /// <summary>
        /// Compares one rule to another by name.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is ADFRule)
            {
                return (this.Name.CompareTo(((ADFRule)obj).Name));
            }
            // Any non-rule argument, including null, throws.
            throw new ArgumentException("object is not a Temperature");
        }

        #endregion
    }
}
