/*
 * Exercises the parsing parameter category, which adds up the memory its settings take, reports
 * what is left of its budget and decides whether the setup still matches factory defaults. The
 * global data supplies the option lists, whose first entries are the defaults. The category
 * follows its rules and their output fields, so a change to a field, an option or the enable
 * parameter shows at once in its computed properties. The display text for the date format is
 * built from the chosen format and separator.
 */
using NGSolutionGlobals;
using Xunit;
using FieldTypes = NGSolutionGlobals.GlobalEnumerations.DLFieldTypes;

namespace NGSolutionGlobals.Tests
{
    public class DLParsingTests
    {
        static DLParsingField Field(string name, string value)
        {
            // The name also serves as the title. The value is a hex string, and the memory figures
            // below track half its length.
            return new DLParsingField(name, value, "Group", name, FieldTypes.DATA_FIELD);
        }

        /// <summary>
        /// Global data as the program reads it: each option list's first entry is its default.
        /// </summary>
        static DLParsingGlobalData GlobalData()
        {
            DLParsingGlobalData data = new DLParsingGlobalData();
            data.Version = "1.9";
            data.SupportDateFormats = true;
            data.SupportDateSeperators = true;
            data.SupportGenderOptions = true;
            data.DateFormats.Add(Field("MMDDYY", "0x01"));
            data.DateFormats.Add(Field("YYMMDD", "0x0203"));
            data.DateSeperators.Add(Field("No Seperator", "0x00"));
            data.DateSeperators.Add(Field("/", "0x2F"));
            data.DateSeperators.Add(Field("Space", "0x20"));
            data.DateSeperators.Add(Field("Dash", "0x2D"));
            data.SimpleDateFormats.Add(Field("MM/DD/YY", "0x10"));
            data.SimpleDateFormats.Add(Field("YYYY-MM-DD", "0x1122"));
            data.GenderOptions.Add(Field("M/F", "0x30"));
            data.GenderOptions.Add(Field("1/2", "0x313233"));
            return data;
        }

        static Parameter EnableParameter()
        {
            Parameter enable = new Parameter();
            enable.DefaultValue.Value = "1";
            enable.CurrentValue.Value = "1";
            return enable;
        }

        [Fact]
        public void ParsingSettingsCountTheirMemoryAndLeaveTheFactoryDefaults()
        {
            DLParsingGlobalData data = GlobalData();
            Parameter enable = EnableParameter();
            // The last argument is the memory budget, 200 here, from which MemoryAvailable and the
            // percentage are worked out.
            DLParsingParaCat paraCat = new DLParsingParaCat(enable, data, 200);
            DLParsingRule rule = new DLParsingRule("Factory Defaults", data);
            DLParsingField name = Field("Name", "0xAABB");
            // The same field instance sits in both the default and the current output lists, so
            // the rule starts out matching its defaults.
            rule.DefaultOutputFields.Add(name);
            paraCat.Rules.Add(rule);
            rule.OutputFields.Add(name);

            Assert.False(paraCat.IsCustomDateFormat);
            // 3 is half the six characters of "0xAABB". Options still at their first entries add
            // nothing.
            Assert.Equal(3, paraCat.MemoryUtilized);
            Assert.True(paraCat.IsDefault);
            Assert.Equal("Factory Defaults", rule.RuleName);

            // A simple date format other than the first costs half its length.
            paraCat.SimpleDateFormat = data.SimpleDateFormats[1];
            // "0x1122" has six characters and adds 3, so 3 + 3 = 6.
            Assert.Equal(6, paraCat.MemoryUtilized);
            paraCat.GenderOption = data.GenderOptions[1];
            // "0x313233" has eight characters and adds 4, so 6 + 4 = 10.
            Assert.Equal(10, paraCat.MemoryUtilized);
            // 200 - 10 = 190 bytes are left, and 10 / 200 = 5 percent is used.
            Assert.Equal((190.0, 5.0), (paraCat.MemoryAvailable, paraCat.MemoryUtilizedPercentage));
            Assert.False(paraCat.IsDefault);
            // Once the setup no longer matches the defaults, the rule's name reads Untitled
            // instead of the name it was given.
            Assert.Equal("Untitled", rule.RuleName);

            // In custom mode the simple format no longer counts; the date format counts with its
            // separator once either differs from the first.
            paraCat.IsCustomDateFormat = true;
            // The simple format's 3 drops out: 10 - 3 = 7.
            Assert.Equal(7, paraCat.MemoryUtilized);
            paraCat.DateSeperator = data.DateSeperators[1];
            // The separator "0x2F" and the date format "0x01" now count 2 each: 7 + 2 + 2 = 11.
            Assert.Equal(11, paraCat.MemoryUtilized);
            paraCat.SimpleDateFormat = null;
            // Clearing the simple format does not switch custom mode back off.
            Assert.True(paraCat.IsCustomDateFormat);

            // A new list of output fields is followed like the first one.
            rule.OutputFields = new System.Collections.ObjectModel.ObservableCollection<DLParsingField>();
            rule.OutputFields.Add(Field("Date", "0x01"));
            // The old field's 3 drops out and "0x01" adds 2: 11 - 3 + 2 = 10. The category has
            // therefore attached to the replacement collection.
            Assert.Equal(10, paraCat.MemoryUtilized);
        }

        [Fact]
        public void ChangingOnlyTheEnableValueIsNotDefault()
        {
            Parameter enable = EnableParameter();
            DLParsingGlobalData data = GlobalData();
            data.Version = "2.0";
            DLParsingParaCat paraCat = new DLParsingParaCat(enable, data, 0);
            paraCat.Rules.Add(new DLParsingRule("Custom", data));
            // With version 2.0 and a rule named Custom, the setup still counts as default.
            Assert.True(paraCat.IsDefault);
            // A budget of zero gives zero for both figures, not a division error.
            Assert.Equal((0.0, 0.0), (paraCat.MemoryAvailable, paraCat.MemoryUtilizedPercentage));

            paraCat.IsEnabled = false;
            // IsEnabled writes "0" or "1" into the enable parameter's current value, and IsDefault
            // compares that with the default value "1".
            Assert.Equal("0", enable.CurrentValue.Value);
            Assert.False(paraCat.IsDefault);
            paraCat.IsEnabled = true;
            Assert.Equal("1", enable.CurrentValue.Value);
            Assert.True(paraCat.IsDefault);

            // Without an enable parameter, the category reports itself as unsupported.
            Assert.False(new DLParsingParaCat(null, data, 200).IsSupported);
        }

        [Fact]
        public void DateFormatIsShownWithItsSeparator()
        {
            DLParsingGlobalData data = GlobalData();
            DLParsingParaCat paraCat = new DLParsingParaCat(EnableParameter(), data, 200);
            // The first separator entry leaves the format text unchanged.
            Assert.Equal("MMDDYY", paraCat.DataFormatDisplay);
            paraCat.DateSeperator = data.DateSeperators[1];
            // The slash goes between each pair of letters, and the space below does the same.
            Assert.Equal("MM/DD/YY", paraCat.DataFormatDisplay);
            paraCat.DateSeperator = data.DateSeperators[2];
            paraCat.DateFormat = data.DateFormats[1];
            Assert.Equal("YY MM DD", paraCat.DataFormatDisplay);
            paraCat.DateSeperator = data.DateSeperators[3];
            // With the dash entry, the format stays unsplit and the separator's name is appended
            // after it instead.
            Assert.Equal("YYMMDD  Seperator : Dash", paraCat.DataFormatDisplay);
        }
    }
}
