/*
 * Exercises the scanner model against a parsed device definition read through CapabilityTests,
 * covering capability answers, programming barcode limits and the fallbacks used when the
 * definition lacks an entry. Param registers each test parameter in both its RawParameterGroup and
 * the scanner's dictionary. Scanner-level operations such as disabling barcodes, naming the
 * config, choosing the reboot cable and resetting groups are then checked through the values they
 * write into those parameters. ScannerFromDefinition supplies a scanner with the definition's
 * capabilities and one empty General group. The last test covers Parameter on its own:
 * parent-group names taken from its path and how a validator pattern becomes a value entry.
 */
using System.Collections.Generic;
using System.Linq;
using NGSolutionGlobals;
using Xunit;
using Caps = NGSolutionGlobals.GlobalEnumerations.NGScannerCapabilities;

namespace NGSolutionGlobals.Tests
{
    public class ScannerTests
    {
        /// <summary>
        /// A parameter as the program loads it: in the scanner's RawParameterDictionary and in its
        /// RawParameterGroup, at its default value.
        /// </summary>
        internal static Parameter Param(Scanner scanner, RawParameterGroup group, string id, string defaultValue, params string[] values)
        {
            Parameter parameter = new Parameter();
            parameter.ID = id;
            // Default and current start equal, so a fresh parameter counts as unchanged; tests
            // then move it away with SetCurrentValue.
            parameter.DefaultValue.Value = defaultValue;
            parameter.CurrentValue.Value = defaultValue;
            foreach (string value in values)
            {
                // Each allowed value is keyed by itself and gets a caption built from it, so
                // SetCurrentValue("1") later shows "Caption 1".
                parameter.ParaValues.Add(value, new ParameterValue("Caption " + value, value, value));
            }
            parameter.ScannerParameterGroup = group;
            // The same object goes into the group and into the scanner's dictionary, so a change
            // made through either one is seen by both.
            group.Parameters.Add(parameter);
            scanner.RawParameterDictionary.Add(id, parameter);
            return parameter;
        }

        static Scanner ScannerFromDefinition()
        {
            // A null second argument makes IsValid false (see the fallback test), and the third
            // argument reappears in the generated config file name.
            Scanner scanner = new Scanner("DS1", "7", "Family");
            scanner.Capabilities = CapabilityTests.ReadDefinition();
            // Tests that need parameters add them to this group through Param.
            scanner.RawParameterGroups.Add("General", new RawParameterGroup("General", "General"));
            return scanner;
        }

        [Fact]
        public void ProgrammingBarcodeTypesReadTheirLimitsFromPBCProtocols()
        {
            // The definition lists two PBC protocols, and each becomes one ProgrammingBarcodeType
            // in definition order.
            List<ProgrammingBarcodeType> types = ScannerFromDefinition().SupportedProgrammingBarcodeTypes;

            Assert.Equal(new[] { "PBC-1", "PBC-2" }, types.Select(t => t.BarcodeID));
            ProgrammingBarcodeType limits = types[0];
            Assert.Equal(("Programming barcodes", 15, 520, 4, true, 2335), (limits.BarcodeTitle, limits.MILSize, limits.BarcodeHeight, limits.MaxBarcodesPerPage, limits.SupportConcat, limits.MaxCharLength));
            Assert.Equal("A4", limits.OtherCapabilities["BC-PAPER"]);
            Assert.Equal((11, 6, false), (types[1].MILSize, types[1].MaxBarcodesPerPage, types[1].SupportConcat));

            // A protocol from the programming capability that is not a PBC protocol gives a type
            // whose BarcodeID is "Invalid" instead of throwing.
            Protocol xua = (Protocol)CapabilityTests.ReadDefinition()[Caps.CAP_PROGRAMMING].Protocols[0];
            Assert.Equal("Invalid", new ProgrammingBarcodeType(xua).BarcodeID);
        }

        [Fact]
        public void ScannerAnswersWhatItsModelCanDo()
        {
            Scanner scanner = ScannerFromDefinition();
            // The RSM 2 and communication-mode answers depend on the plug-in as well as the
            // capabilities, so both plug-in values are set before asserting.
            scanner.Plugin.RSMVersion = 2;
            scanner.Plugin.Models.Add("DS1");
            Param(scanner, scanner.RawParameterGroups["General"], "45001", "9", "1", "3", "9", "10");

            Assert.True(scanner.IsValid);
            Assert.True(scanner.IsRSM2);
            Assert.Equal("12", scanner.RSMBatchSize);
            Assert.True(scanner.IsCableProgrammable);
            Assert.Equal("1.0", scanner.SynapseVersion);
            // Protocols come back in a fixed order, and the assertion compares them as a sequence.
            Assert.Equal(new[] { GlobalEnumerations.EConfigurationProtocols.USB_SNAPI, GlobalEnumerations.EConfigurationProtocols.USB_IBM_OPOS, GlobalEnumerations.EConfigurationProtocols.RS232_SSI },
                scanner.SupportedEProgrammingProtocols);
            Assert.Equal(new[] { GlobalEnumerations.ScannerCommunicationMode.DATA_USB_OPOS, GlobalEnumerations.ScannerCommunicationMode.DATA_USB_HID, GlobalEnumerations.ScannerCommunicationMode.IMAGE_USB_SNAPI, GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI },
                scanner.SupportedCommunicationModes);

            // An MP6 model is USB OPOS only; a plug-in before RSM 2 offers no modes.
            scanner.Plugin.Models[0] = "MP6000";
            Assert.Equal(new[] { GlobalEnumerations.ScannerCommunicationMode.DATA_USB_OPOS }, scanner.SupportedCommunicationModes);
            scanner.Plugin.RSMVersion = 1;
            Assert.Empty(scanner.SupportedCommunicationModes);
        }

        [Fact]
        public void CapabilityAnswersFallBackWhenTheDefinitionLacksThem()
        {
            // A null second constructor argument on its own makes the scanner invalid.
            Assert.False(new Scanner("DS1", null, "Family").IsValid);

            Scanner empty = new Scanner("DS1", "7", "Family");
            // With no Capabilities assigned, every answer is a default: batch size "5", not cable
            // programmable and not RSM 2.
            Assert.Equal("5", empty.RSMBatchSize);
            Assert.False(empty.IsCableProgrammable);
            Assert.False(empty.IsRSM2);

            Scanner synapseOnly = new Scanner("DS1", "7", "Family");
            // One protocol carrying only parameter programming is enough for cable programming,
            // and it maps to the RS232 SPCI protocol.
            synapseOnly.Capabilities = CapabilityTests.ReadProgramming("<protocol id=\"XSA-45078-1\"><cap id=\"SCN-PARAM-PROG\"/></protocol>");
            Assert.True(synapseOnly.IsCableProgrammable);
            Assert.Equal(new[] { GlobalEnumerations.EConfigurationProtocols.RS232_SPCI }, synapseOnly.SupportedEProgrammingProtocols);

            Scanner attributeOnly = new Scanner("DS1", "7", "Family");
            attributeOnly.Capabilities = CapabilityTests.ReadProgramming(
                "<protocol id=\"XSA-45078-1\"/><protocol id=\"XUA-45001-10\"><cap id=\"SCN-PARAM-PROG\"/></protocol><protocol id=\"XUA-45001-1\"><cap id=\"SCN-PARAM-PROG\"><attribute id=\"RSM-BATCH-SIZE\" value=\"9\"/></cap></protocol>");
            // The XSA protocol is present but empty, so the cable answer stays false even though
            // the XUA protocols carry parameter programming.
            Assert.False(attributeOnly.IsCableProgrammable);
            // The first XUA protocol with parameter programming answers, even without the size.
            Assert.Equal("5", attributeOnly.RSMBatchSize);
        }

        [Fact]
        public void ParametersTrackTheirDefaultsAndTheScannerWritesItsSettingsIntoThem()
        {
            Scanner scanner = ScannerFromDefinition();
            RawParameterGroup general = scanner.RawParameterGroups["General"];
            // volume allows the values 0, 1 and 2 and has a TICK UI type, while name, cable and
            // level have no listed values.
            Parameter volume = Param(scanner, general, "140", "0", "0", "1", "2");
            volume.UIType = "TICK";
            Parameter name = Param(scanner, general, "616", "");
            Parameter cable = Param(scanner, general, "383", "2");
            Parameter level = Param(scanner, general, "150", "3");

            // Setting a listed value also selects its ParameterValue, so the caption follows the
            // value.
            volume.SetCurrentValue("1");
            Assert.Equal("Caption 1", volume.CurrentValue.Caption);
            // One changed parameter is enough for the group to stop counting as factory default.
            Assert.False(scanner.IsFactoryDefault("General"));
            volume.SetCurrentValue("2");
            // VariationFromDefault counts changed parameters, which is 1 here, and CaptionTextID 2
            // comes from the third ParameterValue argument, "2".
            Assert.Equal(1, general.VariationFromDefault);
            Assert.Equal(2, volume.CurrentValue.CaptionTextID);
            // DisableAllBarcodes returns the TICK parameter volume to "0", its default, which
            // makes the group default again.
            scanner.DisableAllBarcodes();
            Assert.Equal("0", volume.CurrentValue.Value);
            Assert.True(scanner.IsFactoryDefault("General"));
            // An unknown group name answers false, not true.
            Assert.False(scanner.IsFactoryDefault("Unknown"));
            // level has no UI type set, and it keeps "4" through DisableAllBarcodes.
            level.SetCurrentValue("4");
            scanner.DisableAllBarcodes();
            Assert.Equal("4", level.CurrentValue.Value);

            string today = System.DateTime.Now.ToString("yyyy.MM.dd");
            // The generated name joins the third constructor argument, the config name ("Untitled"
            // while unset) and today's date as yyyy.MM.dd.
            Assert.Equal("Config File_Family_Untitled_" + today + ".scncfg", scanner.ConfigFileName);
            scanner.ConfigName = "Shop";
            // ConfigName is written into parameter 616: "Shop" (4 characters) plus 12 spaces makes
            // 16, followed by a single quote.
            Assert.Equal("Shop" + new string(' ', 12) + "'", name.CurrentValue.Value);
            Assert.Equal("Config File_Family_Shop_" + today + ".scncfg", scanner.ConfigFileName);
            // SetFileInfo replaces the generated name, and a null version reads back as an empty
            // string.
            scanner.SetFileInfo("Saved.scncfg", null);
            Assert.Equal(("Saved.scncfg", ""), (scanner.ConfigFileName, scanner.ConfigFileVersion));

            // The cable name "XSA" is stored as "6" in parameter 383, and "RS485" as "2"; the
            // getter reads the name back from that value.
            scanner.RebootDefaultCable = "XSA";
            Assert.Equal("6", cable.CurrentValue.Value);
            scanner.RebootDefaultCable = "RS485";
            Assert.Equal(("2", "RS485"), (cable.CurrentValue.Value, scanner.RebootDefaultCable));
        }

        /// <summary>
        /// Wraps a parameter or group for ScannerParameters, tagging anything that is not a
        /// Parameter as GROUP.
        /// </summary>
        static ParameterItem Item(object item)
        {
            ParameterItem parameterItem = new ParameterItem();
            parameterItem.Item = item;
            parameterItem.ItemType = item is Parameter ? GlobalEnumerations.NGItemTypes.PARAMETER : GlobalEnumerations.NGItemTypes.GROUP;
            return parameterItem;
        }

        [Fact]
        public void GroupSettingsGoBackToDefaultByGroupName()
        {
            Scanner scanner = ScannerFromDefinition();
            RawParameterGroup general = scanner.RawParameterGroups["General"];
            Parameter outer = Param(scanner, general, "1", "0", "0", "1");
            Parameter inner = Param(scanner, general, "2", "0", "0", "1");
            Parameter deepest = Param(scanner, general, "3", "0", "0", "1");
            // Builds Root > Nested > Deeper with one parameter at each level and adds only Root to
            // the scanner, so reaching Nested requires searching below the top level.
            ParameterGroup root = new ParameterGroup { Name = "Root" };
            ParameterGroup nested = new ParameterGroup { Name = "Nested" };
            ParameterGroup deeper = new ParameterGroup { Name = "Deeper" };
            root.Items.Add(Item(outer));
            root.Items.Add(Item(nested));
            nested.Items.Add(Item(inner));
            nested.Items.Add(Item(deeper));
            deeper.Items.Add(Item(deepest));
            scanner.ScannerParameters.Add(Item(root));
            foreach (Parameter parameter in new[] { outer, inner, deepest })
            {
                parameter.SetCurrentValue("1");
            }

            // Resetting Nested resets the parameters in Nested and in Deeper and leaves Root's own
            // parameter at "1".
            Assert.True(scanner.SetGroupSettingsToDefault("Nested"));
            Assert.Equal(new[] { "1", "0", "0" }, new[] { outer, inner, deepest }.Select(p => p.CurrentValue.Value));
            // An unknown group name returns false.
            Assert.False(scanner.SetGroupSettingsToDefault("Missing"));
            // The search returns the very Deeper object found two levels below root.
            Assert.Same(deeper, scanner.SearchScannerParaGroup(root, "Deeper"));
        }

        [Fact]
        public void ParameterNamesItsParentGroupsAndAnchorsItsPattern()
        {
            Parameter parameter = new Parameter();
            // The verbatim literal keeps both backslashes, so every separator in the path is
            // doubled.
            parameter.AbsolutePath = @"Barcodes\\UPC\\UPC-A";
            // Index 0 gives an empty name, 1 gives "Barcodes" and 2 gives "UPC", while index 5
            // gives "UPC-A".
            Assert.Equal(new[] { "", "Barcodes", "UPC", "UPC-A" }, new[] { 0, 1, 2, 5 }.Select(parameter.GetParentGroupName));
            // A parameter with no path answers with an empty name.
            Assert.Equal("", new Parameter().GetParentGroupName(1));

            // The string "Not Found" adds no value entry.
            parameter.RegExValidatorString = "Not Found";
            Assert.Empty(parameter.ParaValues);
            // A pattern is stored under the key "999", anchored with ^ and $.
            parameter.RegExValidatorString = "[0-9]+";
            Assert.Equal("^[0-9]+$", parameter.ParaValues["999"].Value);
            // A second pattern replaces the first, anchored too.
            parameter.RegExValidatorString = "[A-Z]";
            Assert.Equal("^[A-Z]$", parameter.ParaValues["999"].Value);
        }
    }
}
