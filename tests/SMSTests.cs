/*
 * Tests the package model built from a data dictionary file. SMSGlobalData.Populate loads the
 * option lists, limits, folders and XPath variables. SMSPackage takes its defaults from these and
 * manages numbered rules up to a limit, and SMSRule works out its own completeness. The package
 * and its rules share one global data object whose IsSaved flag some edits clear, so the tests
 * check it after each step. Package completeness depends on whether the triggers come from the
 * all-device rule or from the rules themselves.
 */
using System.Linq;
using System.Xml;
using NGSolutionGlobals;
using Xunit;
using RuleStates = NGSolutionGlobals.GlobalEnumerations.SMSRuleStates;

namespace NGSolutionGlobals.Tests
{
    public class SMSTests
    {
        static SMSGlobalData GlobalData()
        {
            XmlDocument dictionary = new XmlDocument();
            dictionary.Load(CapabilityTests.DataFile("SMSDataDictionary.xml"));
            SMSGlobalData data = new SMSGlobalData();
            // Populate takes an already-loaded XmlDocument, not a file path.
            data.Populate(dictionary);
            return data;
        }

        [Fact]
        public void PopulateReadsTheDataDictionary()
        {
            SMSGlobalData data = GlobalData();

            Assert.Equal(new[] { "service", "console" }, data.ExecutionModes.Select(v => v.Value));
            Assert.Equal(("Service", 101), (data.ExecutionModes[0].Caption, data.ExecutionModes[0].CaptionTextID));
            Assert.Equal(new[] { "file", "eventlog" }, data.LogMethods.Select(v => v.Value));
            Assert.Equal("snapi-first", data.BestManagementModeOrders.Single().Value);
            Assert.Equal(new[] { "once", "daily" }, data.RecurrentIntervals.Select(v => v.Value));
            Assert.Equal(new[] { "SNAPI", "OPOS" }, data.ManagementProtocols.Select(v => v.Value));
            // A MaxRuleCount of 3 limits how many rules a package can hold in the tests below.
            Assert.Equal((3, 10, 100, 1000), (data.MaxRuleCount, data.MinLogSize, data.DefaultLogSize, data.MaxLogSize));
            Assert.Equal((@"C:\SMS\Logs", "2.1", "Configs", "Plug-ins"), (data.DefaultLogPath, data.LDFVersion, data.ConfigFolder, data.PluginFolder));
            Assert.Equal(7, data.VariableXPaths.Count);
            Assert.Equal("/sms/settings/log/path", data.VariableXPaths["LogPath"]);
        }

        [Fact]
        public void NewPackageTakesItsDefaultsAndHoldsUpToMaxRuleCountRules()
        {
            SMSGlobalData data = GlobalData();
            SMSPackage package = new SMSPackage(data);
            // Building a package from the defaults does not mark the data as unsaved.
            Assert.True(data.IsSaved);
            // Each option list's first entry becomes the package default, and the log size and
            // path are the dictionary's defaults.
            Assert.Equal(("service", "file", 100, @"C:\SMS\Logs", 3), (package.ExecutionMode.Value, package.LogMethod.Value, package.LogFileSize, package.LogPath, package.MaxRuleCount));
            // IsRunAsService follows the package's "service" execution mode.
            Assert.True(data.IsRunAsService);
            Assert.True(package.AllDeviceRule.EventOnScannerConnect);

            SMSRule rule;
            Assert.True(package.AddNewRule(out rule));
            // The first added rule leaves IsSaved set, and only the second clears it.
            Assert.True(data.IsSaved);
            Assert.True(package.AddNewRule(out rule));
            Assert.False(data.IsSaved);
            Assert.True(package.AddNewRule(out rule));
            // The fourth add fails at the limit of 3 and sets the out rule to null.
            Assert.False(package.AddNewRule(out rule));
            Assert.Null(rule);
            Assert.Equal(new[] { 1, 2, 3 }, package.Rules.Select(r => r.Id));

            Assert.True(package.RemoveRule(2));
            Assert.False(package.RemoveRule(2));
            Assert.True(package.AddNewRule(out rule));
            // Ids keep counting up after a removal, so the new rule gets 4 rather than reusing 2.
            Assert.Equal(new[] { 1, 3, 4 }, package.Rules.Select(r => r.Id));
            // DeviceName follows each rule's position in the list and so reads 1 to 3, while the
            // ids are 1, 3 and 4.
            Assert.Equal(new[] { "Device Group 1", "Device Group 2", "Device Group 3" }, package.Rules.Select(r => r.DeviceName));
            Assert.True(package.RemoveRule(1));
            Assert.True(package.RemoveRule(3));
            // The last remaining rule cannot be removed.
            Assert.False(package.RemoveRule(4));
            Assert.Equal(4, package.Rules.Single().Id);

            data.IsSaved = true;
            package.Status = GlobalEnumerations.SMSPackageStates.NORMAL;
            Assert.True(data.IsSaved);
            package.Status = GlobalEnumerations.SMSPackageStates.VALIDATED;
            // Setting the NORMAL status leaves IsSaved alone, while VALIDATED clears it.
            Assert.False(data.IsSaved);
        }

        static ScannerPlugInVersion Plugin()
        {
            ScannerPlugInVersion plugin = new ScannerPlugInVersion();
            // The scanner definition path names a file that does not exist, and rules still accept
            // the plug-in.
            plugin.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.SCANNER_DEFINITION, "missing-definition.xml");
            return plugin;
        }

        [Fact]
        public void RuleIsCompleteWithAPluginAnActionAConfigFileAndATrigger()
        {
            SMSGlobalData data = GlobalData();
            // The global data is passed by ref so that the rule's edits can clear the shared
            // IsSaved flag.
            SMSRule rule = new SMSRule(1, ref data);
            Assert.Equal(RuleStates.INCOMPLETE, rule.RuleState);
            rule.Plugin = Plugin();
            // A plug-in alone is not enough, because no action has been chosen yet.
            Assert.Equal(RuleStates.INCOMPLETE, rule.RuleState);
            data.IsSaved = true;
            ScannerPlugInVersion other = Plugin();
            other.Name = "DS2";
            rule.Plugin = other;
            // Replacing the plug-in with a different one clears IsSaved.
            Assert.False(data.IsSaved);
            rule.EnableConfigureScanner = true;
            // Configuring the scanner also needs a config file source.
            Assert.Equal(RuleStates.INCOMPLETE, rule.RuleState);
            rule.ConfigFileSource = System.IO.Path.Combine("Configs", "shop.scncfg");
            Assert.Equal(RuleStates.COMPLETE, rule.RuleState);
            // The target config name is the file name part of the source path.
            Assert.Equal("shop.scncfg", rule.TargetConfigFilename);

            // Package download alone is no trigger.
            rule.EventOnScannerConnect = false;
            rule.EventOnServiceStart = false;
            Assert.True(rule.EventOnPackageDownload);
            Assert.Equal(RuleStates.INCOMPLETE, rule.RuleState);
            rule.EventOnDateTime = true;
            // A date/time event counts as a trigger, so the rule is complete again.
            Assert.Equal(RuleStates.COMPLETE, rule.RuleState);

            rule.ResetPlugin();
            Assert.Equal(RuleStates.INCOMPLETE, rule.RuleState);
            // ResetPlugin clears the plug-in and puts the rule back to incomplete.
            Assert.Null(rule.Plugin);
        }

        [Fact]
        public void PackageCompletenessFollowsItsRulesOrItsGlobalTriggers()
        {
            SMSGlobalData data = GlobalData();
            SMSPackage package = new SMSPackage(data);
            SMSRule first, second;
            package.AddNewRule(out first);
            package.AddNewRule(out second);
            // The first rule's action is a firmware download, which needs no config file, while
            // the second rule has only a plug-in so far.
            first.Plugin = Plugin();
            first.EnableFirmwareDownload = true;
            second.Plugin = Plugin();

            // Global triggers: each rule needs a plugin and an action, the triggers come from the
            // all-device rule; staging needs only the plugins.
            Assert.True(package.IsGlobalTriggersSelected);
            // The package is incomplete because the second rule has no action yet.
            Assert.False(package.IsComplete);
            // Staging checks only for plug-ins, so it already passes.
            Assert.True(package.IsStagingPackageComplete);
            second.EnableConfigureScanner = true;
            Assert.False(package.IsComplete);
            second.ConfigFileSource = "shop.scncfg";
            // With a config file source added, both rules are complete under the global triggers.
            Assert.True(package.IsComplete);
            package.ExecutionMode = data.ExecutionModes[1];
            package.AllDeviceRule.EventOnServiceStart = false;
            // Switching to the second execution mode and turning off the all-device rule's
            // service-start event makes both checks fail.
            Assert.False(package.IsComplete);
            Assert.False(package.IsStagingPackageComplete);

            Assert.True(package.IsGlobalTriggers());
            second.EventOnDateTime = true;
            // Giving one rule its own date/time trigger ends global-trigger mode.
            Assert.False(package.IsGlobalTriggers());
            Assert.False(package.IsGlobalTriggersSelected);

            // Each rule's own state decides now.
            Assert.True(package.IsComplete);
            first.EventOnScannerConnect = false;
            first.EventOnServiceStart = false;
            // The first rule is now left with only the package-download event, which is no
            // trigger, so the package is incomplete.
            Assert.False(package.IsComplete);
            Assert.False(package.IsStagingPackageComplete);

            Assert.True(package.IsLogAllDevices());
            second.EnableLogging = false;
            // Turning logging off on a single rule makes IsLogAllDevices false.
            Assert.False(package.IsLogAllDevices());
        }
    }
}
