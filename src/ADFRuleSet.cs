/*
 * Keeps an ordered list of rules that share one global data object, and lets callers swap, add,
 * remove and prune them. AddRule with a rule on the same global data stores that very instance. A
 * rule from other global data is rebuilt field by field against this set's barcode types, position
 * options, action library and key code groups, and the result is INCOMPATIBLE when a needed piece
 * cannot be mapped. Before any rule joins the list, its memory is recomputed and checked against
 * the total memory left.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NGSolutionGlobals
{
    public class ADFRuleSet
    {
        private int _Index;
        private string _Name;

        private ADFGlobalData _GlobalData;
        private List<ADFRule> _Rules = new List<ADFRule>();

        public ADFRuleSet(int Index, string Name, ref ADFGlobalData GlobalData)
        {
            _Index = Index;
            _GlobalData = GlobalData;
            _Name = Name;
        }
        //Swaps the positions of two rules
        public bool SwitchRule(int FirstRuleIndex, int SecondRuleIndex)
        {
            // Both indexes must be in range; swapping an index with itself succeeds and leaves the
            // order as it was.
            if (FirstRuleIndex < this._Rules.Count && SecondRuleIndex < this._Rules.Count && FirstRuleIndex >= 0 && SecondRuleIndex >= 0)
            {
                ADFRule ruleTemp = this._Rules[FirstRuleIndex];
                this._Rules[FirstRuleIndex] = this._Rules[SecondRuleIndex];
                this._Rules[SecondRuleIndex] = ruleTemp;
                return (true);
            }
            return (false);
        }

        //Adds a rule from a different ADFRuleSet as a new rule
        public GlobalEnumerations.ADFReturnCodes AddRule(ref ADFRule ADFRuleIn)
        {
            ADFRule newRule;
            // Same global data means the incoming object itself goes into the list, so later edits
            // through either reference change the stored rule.
            if (object.ReferenceEquals(this._GlobalData, ADFRuleIn.GlobalData) == true)
            {
                newRule = ADFRuleIn;
            }
            else
            {
                newRule = new ADFRule(ref this._GlobalData);
                // Barcodes are matched by ADFValue in this set's BarcodeTypes, and those with no
                // match are left out without an error. Adding through the getter does not update
                // memory; RefreshMemory recomputes it later.
                foreach (ADFBarcode selectedBarcode in ADFRuleIn.SelectedBarcodes)
                {
                    if (this._GlobalData.BarcodeTypes.ContainsKey(selectedBarcode.ADFValue))
                    {
                        newRule.SelectedBarcodes.Add(this._GlobalData.BarcodeTypes[selectedBarcode.ADFValue]);
                    }
                }

                if (ADFRuleIn.StringToMatch.Trim() != "")
                {
                    // A source with several position options whose rule uses option 0 cannot be
                    // carried into a set that has a single option.
                    if (ADFRuleIn.GlobalData.StringAtPositionOptions.Count > 1 && newRule.GlobalData.StringAtPositionOptions.Count == 1 && ADFRuleIn.StringToMatchPositionOption == 0)
                    {
                        return GlobalEnumerations.ADFReturnCodes.INCOMPATIBLE;
                    }
                    // SetStringToMatch cuts the string to this set's maximum length and can refuse
                    // it for memory; its return code is not checked here.
                    newRule.SetStringToMatch(ADFRuleIn.StringToMatch);
                    if (ADFRuleIn.GlobalData.StringAtPositionOptions.Count == 1)
                    {
                        if (newRule.GlobalData.StringAtPositionOptions.Count == 1)
                        {
                            newRule.StringToMatchPositionOption = 0;
                        }
                        else
                        {
                            // A single-option source always reports option 0, and this is mapped
                            // to option 1 in a target that offers several.
                            newRule.StringToMatchPositionOption = 1;
                        }
                    }
                    else
                    {
                        if (newRule.GlobalData.StringAtPositionOptions.Count > 1)
                        {
                            newRule.StringToMatchPositionOption = ADFRuleIn.StringToMatchPositionOption;
                        }
                        else
                        {
                            newRule.StringToMatchPositionOption = 0;
                        }
                    }

                    // The position setter ignores negative values.
                    newRule.StringToMatchPosition = ADFRuleIn.StringToMatchPosition;
                }

                newRule.Name = ADFRuleIn.Name;

                newRule.CodeLengthSelection = ADFRuleIn.CodeLengthSelection;
                // This is set after CodeLengthSelection, because setting the selection to 0 resets
                // the length to 0; a length above this set's MaxBarcodeLength becomes 0.
                newRule.BarcodeLength = ADFRuleIn.BarcodeLength;

                foreach (ADFAction action in ADFRuleIn.ADFActions)
                {
                    int index = 0;
                    bool found = false;
                    ADFAction tempAction = null;
                    do
                    {
                        // The search resumes after the last candidate, so several library entries
                        // can be tried for one action until one accepts its value.
                        index = newRule.GlobalData.ActionLibrary.GetIndexOf(action, index);
                        if (index >= 0)
                        {
                            // The index is valid here because newRule was built on
                            // this._GlobalData, so both lookups use the same library.
                            tempAction = this._GlobalData.ActionLibrary.ActionListUngrouped[index].Clone();

                            String tempKeyCode = String.Empty;
                            String tempName = String.Empty;
                            int tempCharRange = 0;
                            bool tempFoundKeyCode = false;

                            switch(action.DataType){
                                case "STRING-PAIR":
                                    action.GetCurrentValueAsObject(out tempKeyCode, out tempName);
                                    tempAction.SetCurrentValue(tempKeyCode, tempName);
                                    found = true;
                                    break;
                                case "STRING":
                                case "CHAR":
                                    action.GetCurrentValueAsObject(out tempKeyCode);
                                    tempAction.SetCurrentValue(tempKeyCode);
                                    found = true;
                                    break;
                                case "RANGE":
                                    action.GetCurrentValueAsObject(out tempCharRange);
                                    tempAction.SetCurrentValue(tempCharRange);
                                    found = true;
                                    break;
                                case "ENUM":
                                    // An ENUM value is accepted only if the candidate's value
                                    // table has the key; otherwise the next matching library entry
                                    // is tried.
                                    if (tempAction.ActionValues.ContainsKey(action.CurrentValue) == true)
                                    {
                                        tempAction.CurrentValue = action.CurrentValue;
                                        found = true;
                                    }
                                    break;
                                case "KEYCODE":
                                    // A KEYCODE is accepted only if the code exists in one of this
                                    // set's key code groups; the flag stops the outer loop once it
                                    // is found.
                                    foreach (ADFKeyCodeGroup keyCodeGroups in newRule.GlobalData.KeyCodeGroups.Values)
                                    {
                                        foreach (int keyCode in keyCodeGroups.KeyCodes.Keys)
                                        {
                                            if (action.CurrentValue == keyCode)
                                            {
                                                tempFoundKeyCode = true;
                                                tempAction.CurrentValue = keyCode;
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (tempFoundKeyCode == true)
                                        {
                                            break;
                                        }
                                    }
                                    break;
                                case "CONST"://fallthrough NONE
                                case "NONE":
                                // CONST, NONE and unknown types take the library action with its
                                // own default value.
                                default:
                                    found = true;
                                    break;
                            }
                        }
                        index = index + 1;
                    } while (index > 0 && found == false);
                    if (found == true && tempAction != null)
                    {
                        // AddAction checks memory and may refuse the action; its return code is
                        // not checked here.
                        newRule.AddAction(tempAction);
                    }
                    else
                    {
                        // One unmappable action rejects the whole rule, and nothing is added to
                        // the list.
                        return (GlobalEnumerations.ADFReturnCodes.INCOMPATIBLE);
                    }
                }
            }
            // Usage is recomputed from the rule's contents, not taken from stored totals. The +1
            // needs one unit beyond the rule's own use: usage 20 with 20 left is refused.
            newRule.RefreshMemory();
            if (newRule.RuleMemoryUtilized + 1 > this._GlobalData.TotalADFMemoryLeft)
            {
                return (GlobalEnumerations.ADFReturnCodes.TOTAL_MEMORY_EXCEED);
            }
            else
            {
                this._Rules.Add(newRule);
                // Recomputing again once the rule is in the list makes the memory changed events
                // fire after it is stored.
                newRule.RefreshMemory();
                // Through the ref parameter the caller now holds the stored rule, which is the
                // rebuilt copy when the global data differed.
                ADFRuleIn = newRule;
                return (GlobalEnumerations.ADFReturnCodes.SUCCESS);
            }
        }


        //Creates new rule with existing GlobalData
        public GlobalEnumerations.ADFReturnCodes AddRule()
        {
            // The new rule shares this set's global data, so AddRule stores it directly and only
            // the memory check applies.
            ADFRule rule = new ADFRule(ref this._GlobalData);
            return (AddRule(ref rule));
        }


        public bool RemoveRule(int RuleIndex)
        {
            if (this._Rules.Count > RuleIndex && RuleIndex >= 0)
            {
                this._Rules.RemoveAt(RuleIndex);
                this._GlobalData.MemoryChangedEventRaiser();
                return (true);
            }
            return (false);
        }

        //Removes all invalid rules from the ruleset.
        public void CleanInvalidRules()
        {
            int i = 0;
            // i moves on only when a rule is kept, because a removal shifts the next rule into
            // slot i. Example: for [invalid, invalid, valid] slot 0 is removed twice, then the
            // valid rule is kept.
            while (this._Rules.Count > i)
            {
                if (this._Rules[i].IsValid == false)
                {
                    RemoveRule(i);
                }
                else
                {
                    i = i + 1;
                }
            }
        }

        public override string ToString()
        {
            return (this._Name);
        }

        public string Name
        {
            get { return (this._Name); }
        }

        // accessor readin all rules
        public List<ADFRule> Rules
        {
            get { return this._Rules; }
            // The setter swaps in the list as given, without refreshing memory or raising an
            // event.
            set { this._Rules = value; }
        }

        // accessor readin rules index
        public int Index
        {
            get { return _Index; }
        }


    }

}
