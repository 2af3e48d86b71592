/*
 * xUnit tests of ADF rule editing and its memory accounting, all built on Profile, a small
 * in-memory profile whose actions cost 1, 2, 2, 3, 2 and 8. Throughout the traced numbers, a
 * rule's memory is its actions plus its criteria plus 3. A match string costs its length plus 2.5,
 * and each selected barcode costs 1.5. The tests go from one rule's actions and criteria, through
 * position options, cloning and importing a rule from another profile, to rule sets sharing one
 * budget through an ADFParaCat and a Scanner resetting its ADF when the setting changes.
 */
using System.Collections.Generic;
using System.Linq;
using NGSolutionGlobals;
using Xunit;
using Codes = NGSolutionGlobals.GlobalEnumerations.ADFReturnCodes;

namespace NGSolutionGlobals.Tests
{
    public class ADFTests
    {
        /// <summary>
        /// These are the ADF codes of the library actions. Start is the action that a rule made
        /// with true as its second argument begins with, and Big is a CONST that costs 8.
        /// </summary>
        const int Start = 224, Enum = 10, KeyCode = 20, Text = 30, Range = 40, Big = 50;

        /// <summary>
        /// A profile as the program loads it: a small action library, barcode types 1 and 2, one
        /// key-code group and the memory limits.
        /// </summary>
        internal static ADFGlobalData Profile(int positionOptions = 1, double total = 100)
        {
            ADFGlobalData data = new ADFGlobalData();
            List<ADFAction> library = data.ActionLibrary.ActionListUngrouped;
            library.Add(new ADFAction(Start, "NONE", 1));
            ADFAction enumAction = new ADFAction(Enum, "ENUM", 2);
            enumAction.ActionValues.Add(1, "One");
            enumAction.ActionValues.Add(2, "Two");
            library.Add(enumAction);
            library.Add(new ADFAction(KeyCode, "KEYCODE", 2));
            library.Add(new ADFAction(Text, "STRING", 3));
            library.Add(new ADFAction(Range, "RANGE", 2));
            library.Add(new ADFAction(Big, "CONST", 8));
            data.BarcodeTypes.Add(1, new ADFBarcode(1));
            data.BarcodeTypes.Add(2, new ADFBarcode(2));
            ADFKeyCodeGroup control = new ADFKeyCodeGroup();
            control.KeyCodes.Add(13, "Enter");
            data.KeyCodeGroups.Add("Control", control);
            // The number of string-position options; the tests use 1 or 2 to show how a rule's
            // position choice depends on it.
            for (int i = 0; i < positionOptions; i++)
            {
                data.StringAtPositionOptions.Add("Option " + i);
            }
            data.StringToMatchMaxLen = 6;
            data.MaxBarcodeLength = 50;
            // Per-rule limits are 12 for criteria and 10 for actions, against a device total of
            // 100 unless total says otherwise.
            data.CriteriaMemoryPerRuleMax = 12;
            data.ActionMemoryPerRuleMax = 10;
            data.TotalADFMemory = total;
            return data;
        }

        static ADFAction Entry(ADFGlobalData data, int adfValue)
        {
            // Returns the library entry itself, not a copy; First takes the earliest entry with
            // the code and throws when there is none.
            return data.ActionLibrary.ActionListUngrouped.First(a => a.ADFValue == adfValue);
        }

        [Fact]
        public void RuleAddsInsertsEditsAndRemovesActionsKeepingItsMemory()
        {
            ADFGlobalData data = Profile();
            // A rule made with true starts with Start at Index 1 and costs 4: its action's 1 plus
            // 3.
            ADFRule rule = new ADFRule(ref data, true);
            Assert.Equal(Start, rule.ADFActions.Single().ADFValue);
            Assert.Equal(1, rule.ADFActions[0].Index);
            Assert.Equal(4, rule.RuleMemoryUtilized);

            Assert.Equal(Codes.SUCCESS, rule.AddAction(Entry(data, Text)));
            Assert.Equal(2, rule.ADFActions[1].Index);
            // Inserting at 0 puts Enum first, giving actions of 2 + 1 + 3 = 6.
            Assert.Equal(Codes.SUCCESS, rule.InsertAction(0, Entry(data, Enum)));
            Assert.Equal(new[] { Enum, Start, Text }, rule.ADFActions.Select(a => a.ADFValue));
            Assert.Equal(6, rule.ActionMemoryUtilized);
            // Replacing Text (3) at position 2 with KeyCode (2) takes the actions from 6 to 5.
            Assert.Equal(Codes.SUCCESS, rule.EditAction(2, Entry(data, KeyCode)));
            Assert.Equal(5, rule.ActionMemoryUtilized);
            Assert.Equal(Codes.SUCCESS, rule.RemoveAction(0));
            Assert.Equal(new[] { Start, KeyCode }, rule.ADFActions.Select(a => a.ADFValue));
            Assert.Equal(3, rule.ActionMemoryUtilized);
            // 3 of the per-rule 10 is 30 percent, and the rule's total adds 3 to give 6.
            Assert.Equal(30, rule.ActionMemoryUtilizedPercentage);
            Assert.Equal(6, rule.RuleMemoryUtilized);
            Assert.True(rule.IsValid);
            // The rule's actions are copies: a value set in the rule leaves the library as it was.
            rule.ADFActions[0].CurrentValue = 13;
            Assert.Equal(0, Entry(data, Start).CurrentValue);
        }

        [Fact]
        public void ActionsPastALimitOrUnknownAreRefusedWithTheirCode()
        {
            ADFGlobalData data = Profile(total: 5);
            ADFRule rule = new ADFRule(ref data, true);

            // Within the rule's 10 but past the 5 the device has.
            Assert.Equal(Codes.TOTAL_MEMORY_EXCEED, rule.AddAction(Entry(data, Big)));
            // Raising the device total lets Big in, bringing the actions to 1 + 8 = 9; adding
            // Enum's 2 would make 11, past the rule's 10.
            data.TotalADFMemory = 100;
            Assert.Equal(Codes.SUCCESS, rule.AddAction(Entry(data, Big)));
            Assert.Equal(Codes.ACTION_MEMORY_EXCEED, rule.AddAction(Entry(data, Enum)));
            // 9 used + 1 reaches the per-rule limit exactly, which is allowed.
            Assert.Equal(Codes.SUCCESS, rule.InsertAction(0, Entry(data, Start)));
            // The actions are now Start, Start, Big; replacing a 1 with an 8 would give 17, so the
            // edit is refused and the memory stays at 10.
            Assert.Equal(Codes.ACTION_MEMORY_EXCEED, rule.EditAction(0, Entry(data, Big)));
            Assert.Equal(10, rule.ActionMemoryUtilized);
            // This leaves Start and Big, 9 in all.
            Assert.Equal(Codes.SUCCESS, rule.RemoveAction(0));

            ADFAction unknown = new ADFAction(99, "NONE", 1);
            // An action whose code is not in the library, or any position past the last action,
            // gives UNKNOWN_ERROR.
            Assert.Equal(Codes.UNKNOWN_ERROR, rule.EditAction(0, unknown));
            Assert.Equal(Codes.UNKNOWN_ERROR, rule.EditAction(2, Entry(data, Start)));
            Assert.Equal(Codes.UNKNOWN_ERROR, rule.RemoveAction(2));
            Assert.Equal(Codes.SUCCESS, rule.RemoveAction(1));
            Assert.Equal(Codes.UNKNOWN_ERROR, rule.AddAction(unknown));
            // With one action left, inserting at position 1 is refused too, because the position
            // has to name an existing action.
            Assert.Equal(Codes.UNKNOWN_ERROR, rule.InsertAction(1, Entry(data, Enum)));
            Assert.Equal(Codes.UNKNOWN_ERROR, rule.InsertAction(0, unknown));
            Assert.Equal(1, rule.ActionMemoryUtilized);
        }

        [Fact]
        public void CriteriaChargeTheirMemoryAndAreRefusedPastTheLimit()
        {
            ADFGlobalData data = Profile();
            ADFRule rule = new ADFRule(ref data, true);

            // A string longer than the profile allows is cut; it costs its length plus 2.5.
            Assert.Equal(Codes.SUCCESS, rule.SetStringToMatch("ABCDEFGH"));
            Assert.Equal("ABCDEF", rule.StringToMatch);
            // 8.5 is 6 + 2.5, and "AB" then costs 4.5.
            Assert.Equal(8.5, rule.CriteriaMemoryUtilized);
            Assert.Equal(Codes.SUCCESS, rule.SetStringToMatch("AB"));
            Assert.Equal(4.5, rule.CriteriaMemoryUtilized);

            List<ADFBarcode> barcodes = data.BarcodeTypes.Values.ToList();
            // Two barcodes at 1.5 each bring the criteria to 4.5 + 3 = 7.5.
            Assert.Equal(Codes.SUCCESS, rule.SetSelectedBarcodes(barcodes));
            Assert.Equal(7.5, rule.CriteriaMemoryUtilized);
            // The rule's own list given back keeps its barcodes.
            Assert.Equal(Codes.SUCCESS, rule.SetSelectedBarcodes(rule.SelectedBarcodes));
            Assert.Equal(2, rule.SelectedBarcodes.Count);
            // Switching the length check on with length 12 takes the criteria from 7.5 to 9, so
            // the rule totals 9 + 1 for Start + 3 = 13.
            rule.CodeLengthSelection = 1;
            rule.BarcodeLength = 12;
            Assert.Equal(9, rule.CriteriaMemoryUtilized);
            Assert.Equal(13, rule.RuleMemoryUtilized);

            // A six-character string would make 9 - 4.5 + 8.5 = 13, past the criteria limit of 12,
            // so the old string stays.
            Assert.Equal(Codes.CRITERIA_MEMORY_EXCEED, rule.SetStringToMatch("ABCDEF"));
            Assert.Equal("AB", rule.StringToMatch);
            // Five barcodes would cost 7.5, making 9 - 3 + 7.5 = 13.5, which is over 12, so the
            // rule keeps its two.
            barcodes.Add(new ADFBarcode(3));
            barcodes.Add(new ADFBarcode(4));
            barcodes.Add(new ADFBarcode(5));
            Assert.Equal(Codes.CRITERIA_MEMORY_EXCEED, rule.SetSelectedBarcodes(barcodes));
            Assert.Equal(2, rule.SelectedBarcodes.Count);

            // With the device total cut to 1, growing by 3 for "ABCDE" or by 1.5 for a third
            // barcode is refused on the total, although each stays within the criteria limit of
            // 12.
            data.TotalADFMemory = 1;
            Assert.Equal(Codes.TOTAL_MEMORY_EXCEED, rule.SetStringToMatch("ABCDE"));
            Assert.Equal(Codes.TOTAL_MEMORY_EXCEED, rule.SetSelectedBarcodes(barcodes.Take(3).ToList()));

            // Switching the length check off gives its memory back and clears the length; an
            // over-long length means none.
            rule.CodeLengthSelection = 0;
            Assert.Equal(0, rule.BarcodeLength);
            rule.BarcodeLength = 51;
            Assert.Equal(0, rule.BarcodeLength);
            // Shrinking is still accepted, and with no string the two barcodes alone cost 3.
            Assert.Equal(Codes.SUCCESS, rule.SetStringToMatch(""));
            Assert.Equal(3, rule.CriteriaMemoryUtilized);
        }

        [Fact]
        public void StringPositionFollowsThePositionOptions()
        {
            ADFGlobalData single = Profile();
            // With one position option, choosing option 1 is ignored and the option stays 0, while
            // a fixed position of 4 is kept.
            ADFRule fixedOnly = new ADFRule(ref single);
            fixedOnly.StringToMatchPositionOption = 1;
            fixedOnly.StringToMatchPosition = 4;
            Assert.Equal(0, fixedOnly.StringToMatchPositionOption);
            Assert.Equal(4, fixedOnly.StringToMatchPosition);

            ADFGlobalData several = Profile(positionOptions: 2);
            // With two options, a new rule has position 0, shown as 1. Choosing option 1 sets the
            // position to 1, and a negative position is then ignored.
            ADFRule rule = new ADFRule(ref several);
            Assert.Equal(0, rule.StringToMatchPosition);
            Assert.Equal(1, rule.StringToMatchPositionDisplay);
            rule.StringToMatchPositionOption = 1;
            Assert.Equal(1, rule.StringToMatchPosition);
            rule.StringToMatchPosition = -3;
            Assert.Equal(1, rule.StringToMatchPosition);
        }

        [Fact]
        public void CloneIsIndependentOfItsSource()
        {
            ADFGlobalData data = Profile();
            ADFRule rule = new ADFRule(ref data, true);
            rule.Name = "Rule";
            rule.SetStringToMatch("AB");
            rule.SetSelectedBarcodes(data.BarcodeTypes.Values.Take(1).ToList());

            // The clone carries the name, the string, one barcode, action memory 1 and criteria of
            // 4.5 + 1.5 = 6.
            ADFRule clone = rule.Clone();
            Assert.Equal(("Rule", "AB", 1, 1.0, 6.0), (clone.Name, clone.StringToMatch, clone.SelectedBarcodes.Count, clone.ActionMemoryUtilized, clone.CriteriaMemoryUtilized));
            // Changes to the clone's actions, their values and its barcode list all leave the
            // source rule as it was.
            clone.AddAction(Entry(data, Text));
            clone.ADFActions[0].CurrentValue = 5;
            clone.SelectedBarcodes.Clear();
            Assert.Single(rule.ADFActions);
            Assert.Equal(0, rule.ADFActions[0].CurrentValue);
            Assert.Single(rule.SelectedBarcodes);
            Assert.Equal(1, rule.ActionMemoryUtilized);
        }

        /// <summary>
        /// A rule of another profile, with barcodes 1 and 2 and one action of each value type.
        /// </summary>
        static ADFRule ForeignRule(ADFGlobalData source, int enumValue, int keyCode)
        {
            // Made with true, the rule has Start at 0, so the loop's actions land at 1 to 4, where
            // the value setters below find Enum, KeyCode, Text and Range. The actions cost 1 + 2 +
            // 2 + 3 + 2 = 10.
            ADFRule rule = new ADFRule(ref source, true);
            rule.Name = "Foreign";
            rule.SetSelectedBarcodes(source.BarcodeTypes.Values.ToList());
            rule.SetStringToMatch("AB");
            foreach (int adfValue in new[] { Enum, KeyCode, Text, Range })
            {
                rule.AddAction(Entry(source, adfValue));
            }
            rule.ADFActions[1].CurrentValue = enumValue;
            rule.ADFActions[2].CurrentValue = keyCode;
            rule.ADFActions[3].SetCurrentValue("xyz");
            rule.ADFActions[4].SetCurrentValue(7);
            return rule;
        }

        [Fact]
        public void RuleFromAnotherProfileKeepsWhatTheTargetKnows()
        {
            ADFGlobalData source = Profile();
            source.ActionMemoryPerRuleMax = 20;
            ADFGlobalData target = Profile();
            target.ActionMemoryPerRuleMax = 20;
            // The target lacks barcode 2, so the imported rule keeps only barcode 1.
            target.BarcodeTypes.Remove(2);
            // A second ENUM entry with the same code offers value 3: the search goes on to it.
            ADFAction moreValues = new ADFAction(Enum, "ENUM", 2);
            moreValues.ActionValues.Add(3, "Three");
            target.ActionLibrary.ActionListUngrouped.Add(moreValues);
            // The source's Enum entry also gets value 3, so the foreign rule's value 3 is one that
            // its own profile offers.
            source.ActionLibrary.ActionListUngrouped.First(a => a.ADFValue == Enum).ActionValues.Add(3, "Three");
            ADFRuleSet ruleSet = new ADFRuleSet(1, "Set", ref target);

            ADFRule copy = ForeignRule(source, 3, 13);
            ADFRule original = copy;
            // AddRule replaces the reference with a new rule bound to the target profile, and that
            // new rule is the one stored in the set.
            Assert.Equal(Codes.SUCCESS, ruleSet.AddRule(ref copy));
            Assert.NotSame(original, copy);
            Assert.Same(copy, ruleSet.Rules.Single());
            Assert.Same(target, copy.GlobalData);
            Assert.Equal("Foreign", copy.Name);
            Assert.Equal(1, copy.SelectedBarcodes.Single().ADFValue);
            Assert.Equal("AB", copy.StringToMatch);
            Assert.Equal(new[] { Start, Enum, KeyCode, Text, Range }, copy.ADFActions.Select(a => a.ADFValue));
            Assert.Equal(3, copy.ADFActions[1].CurrentValue);
            Assert.Equal(13, copy.ADFActions[2].CurrentValue);
            string text;
            copy.ADFActions[3].GetCurrentValueAsObject(out text);
            Assert.Equal("xyz", text);
            int range;
            copy.ADFActions[4].GetCurrentValueAsObject(out range);
            Assert.Equal(7, range);
            // The actions stay at 10 as in the source, and the criteria are 4.5 for "AB" plus 1.5
            // for the one barcode left, giving 6.
            Assert.Equal(10, copy.ActionMemoryUtilized);
            Assert.Equal(6, copy.CriteriaMemoryUtilized);
        }

        [Fact]
        public void RuleFromAnotherProfileIsIncompatibleWhenAValueCannotBeCarried()
        {
            ADFGlobalData source = Profile(positionOptions: 2);
            source.ActionMemoryPerRuleMax = 20;
            source.ActionLibrary.ActionListUngrouped.First(a => a.ADFValue == Enum).ActionValues.Add(3, "Three");
            ADFGlobalData target = Profile();
            target.ActionMemoryPerRuleMax = 20;
            ADFRuleSet ruleSet = new ADFRuleSet(1, "Set", ref target);

            // Enum value 3 is not among the target's 1 and 2; option 1 is set so that the enum
            // value is the only thing the target cannot carry.
            ADFRule unknownEnum = ForeignRule(source, 3, 13);
            unknownEnum.StringToMatchPositionOption = 1;
            Assert.Equal(Codes.INCOMPATIBLE, ruleSet.AddRule(ref unknownEnum));
            // Key code 99 is not in the target's Control group, which holds only 13.
            ADFRule unknownKey = ForeignRule(source, 1, 99);
            unknownKey.StringToMatchPositionOption = 1;
            Assert.Equal(Codes.INCOMPATIBLE, ruleSet.AddRule(ref unknownKey));
            // "From the previous match" has no equal on a profile with one position option.
            ADFRule fromPrevious = ForeignRule(source, 1, 13);
            Assert.Equal(Codes.INCOMPATIBLE, ruleSet.AddRule(ref fromPrevious));
            // Refused rules are not added to the set.
            Assert.Empty(ruleSet.Rules);

            // Option 1 with position 3 is carried, and atPosition now refers to the stored copy,
            // whose position is 3.
            ADFRule atPosition = ForeignRule(source, 1, 13);
            atPosition.StringToMatchPositionOption = 1;
            atPosition.StringToMatchPosition = 3;
            Assert.Equal(Codes.SUCCESS, ruleSet.AddRule(ref atPosition));
            Assert.Equal(3, atPosition.StringToMatchPosition);
        }

        [Fact]
        public void RuleSetsShareTheMemoryBudgetOfTheirParaCat()
        {
            // Both rule sets sit in one ADFParaCat on a device total of 20, so every rule in
            // either set is counted against that 20.
            ADFGlobalData data = Profile(total: 20);
            ADFParaCat paraCat = new ADFParaCat(data);
            ADFRuleSet first = new ADFRuleSet(1, "First", ref data);
            ADFRuleSet second = new ADFRuleSet(2, "Second", ref data);
            paraCat.RuleSets.Add(first.Index, first);
            paraCat.RuleSets.Add(second.Index, second);

            // A rule from AddRule() starts with no action; with Big it costs 8 + 3 = 11, leaving
            // 9.
            Assert.Equal(Codes.SUCCESS, first.AddRule());
            ADFRule rule = first.Rules[0];
            Assert.Equal(Codes.SUCCESS, rule.AddAction(Entry(data, Big)));
            Assert.Equal(11, rule.RuleMemoryUtilized);
            Assert.Equal(9, data.TotalADFMemoryLeft);

            // The second set's empty rule costs 3 and each Text costs 3 more, so 9 - 3 - 3 - 3 =
            // 0.
            Assert.Equal(Codes.SUCCESS, second.AddRule());
            ADFRule other = second.Rules[0];
            Assert.Equal(6, data.TotalADFMemoryLeft);
            Assert.Equal(Codes.SUCCESS, other.AddAction(Entry(data, Text)));
            Assert.Equal(3, data.TotalADFMemoryLeft);
            // Using up exactly what is left is allowed; nothing more is.
            Assert.Equal(Codes.SUCCESS, other.AddAction(Entry(data, Text)));
            Assert.Equal(0, data.TotalADFMemoryLeft);
            Assert.Equal(Codes.TOTAL_MEMORY_EXCEED, other.AddAction(Entry(data, Start)));
            // A new empty rule needs 3 and is refused just as the action was.
            Assert.Equal(Codes.TOTAL_MEMORY_EXCEED, second.AddRule());

            // Removing the first set's rule frees its 11, which the other set's rule can then use.
            Assert.True(first.RemoveRule(0));
            Assert.Equal(11, data.TotalADFMemoryLeft);
            Assert.Equal(Codes.SUCCESS, other.AddAction(Entry(data, Start)));
            Assert.Equal(10, data.TotalADFMemoryLeft);
        }

        [Fact]
        public void RuleSetReordersRemovesAndCleansRules()
        {
            ADFGlobalData data = Profile();
            ADFRuleSet ruleSet = new ADFRuleSet(1, "Set", ref data);
            ADFRule valid = new ADFRule(ref data, true);
            ADFRule kept = valid;
            // A rule already on the set's own profile is stored as it is, with no copy made.
            Assert.Equal(Codes.SUCCESS, ruleSet.AddRule(ref valid));
            Assert.Same(kept, valid);
            Assert.Equal(Codes.SUCCESS, ruleSet.AddRule());
            ADFRule empty = ruleSet.Rules[1];

            // Swapping 0 and 1 puts the empty rule first; an index past the end makes both
            // SwitchRule and RemoveRule return false.
            Assert.True(ruleSet.SwitchRule(0, 1));
            Assert.Equal(new[] { empty, valid }, ruleSet.Rules);
            Assert.False(ruleSet.SwitchRule(0, 2));
            Assert.False(ruleSet.RemoveRule(2));

            Assert.Equal(Codes.SUCCESS, ruleSet.AddRule());
            // Both action-less rules from AddRule() are removed, and the rule holding Start is
            // kept.
            ruleSet.CleanInvalidRules();
            Assert.Equal(new[] { valid }, ruleSet.Rules);
        }

        static Parameter Param(Scanner scanner, string id, string defaultValue, string current)
        {
            // Default and current both start at defaultValue, and the parameter is registered with
            // the scanner before SetCurrentValue moves it to current.
            Parameter parameter = new Parameter();
            parameter.ID = id;
            parameter.DefaultValue.Value = defaultValue;
            parameter.CurrentValue.Value = defaultValue;
            scanner.RawParameterDictionary.Add(id, parameter);
            parameter.SetCurrentValue(current);
            return parameter;
        }

        [Fact]
        public void ChangingTheADFSettingResetsTheScannersADF()
        {
            Scanner scanner = new Scanner("DS1", "1", "Family");
            // Parameter 392 and the seven command keys are set off their defaults so that the
            // reset can be seen.
            Param(scanner, "392", "0x00 0x00", "0x01 0x02");
            string[] commandKeys = { "99", "105", "98", "104", "100", "106", "235" };
            foreach (string key in commandKeys)
            {
                Param(scanner, key, "0", "7");
            }
            ADFGlobalData data = Profile();
            ADFParaCat paraCat = new ADFParaCat(data);
            ADFRuleSet ruleSet = new ADFRuleSet(1, "Set", ref data);
            paraCat.RuleSets.Add(ruleSet.Index, ruleSet);
            ADFRule rule = new ADFRule(ref data, true);
            ruleSet.AddRule(ref rule);
            paraCat.Prefix = "P";
            paraCat.PrefixDefault = "P0";
            paraCat.Suffix1 = "S";
            paraCat.Suffix1Default = "S0";
            paraCat.Suffix2 = "kept";
            // One rule holding Start costs 1 + 3, leaving 96 of 100.
            Assert.True(scanner.AddADFRules(paraCat));
            Assert.Equal(96, data.TotalADFMemoryLeft);

            // The change empties the rules and returns their 4. It sets 392 to "0x00 " rather than
            // its full default, returns each command key to "0", and puts Prefix and Suffix1 back
            // to their defaults. Suffix2, which has no default set, keeps "kept".
            paraCat.ADFSetting = GlobalEnumerations.ADFSettings.ADF;

            Assert.Empty(ruleSet.Rules);
            Assert.Equal(100, data.TotalADFMemoryLeft);
            Assert.Equal("0x00 ", scanner.RawParameterDictionary["392"].CurrentValue.Value);
            Assert.All(commandKeys, key => Assert.Equal("0", scanner.RawParameterDictionary[key].CurrentValue.Value));
            Assert.Equal(("P0", "S0", "kept"), (paraCat.Prefix, paraCat.Suffix1, paraCat.Suffix2));

            // The same value again is no change.
            scanner.RawParameterDictionary["392"].SetCurrentValue("0x05 ");
            // The setter raises ADFSettingChanged only for a different value, so the 392 value set
            // by hand survives.
            paraCat.ADFSetting = GlobalEnumerations.ADFSettings.ADF;
            Assert.Equal("0x05 ", scanner.RawParameterDictionary["392"].CurrentValue.Value);
        }

        [Fact]
        public void ScannerCleansItsADFAndRefusesAnInvalidCategory()
        {
            Scanner scanner = new Scanner("DS1", "1", "Family");
            ADFGlobalData data = Profile();
            ADFParaCat paraCat = new ADFParaCat(data);
            ADFRuleSet ruleSet = new ADFRuleSet(1, "Set", ref data);
            paraCat.RuleSets.Add(ruleSet.Index, ruleSet);
            // One empty rule from AddRule() and one rule holding Start.
            ruleSet.AddRule();
            ADFRule rule = new ADFRule(ref data, true);
            ruleSet.AddRule(ref rule);
            Assert.True(scanner.AddADFRules(paraCat));

            // CleanADF drops the empty rule and keeps the other.
            scanner.CleanADF();
            Assert.Equal(new[] { rule }, ruleSet.Rules);

            // A category made with null data is invalid, so AddADFRules refuses it and the scanner
            // keeps the category it already had.
            Assert.False(scanner.AddADFRules(new ADFParaCat(null)));
            Assert.Same(paraCat, scanner.ADFParameterCat);
        }
    }
}
