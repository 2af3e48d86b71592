/*
 * Holds one package's editable settings (name, file locations, logging, execution mode, rule
 * limit) and its ordered list of device rules, plus a separate allDeviceRule that carries the
 * triggers when every rule shares them. Nearly every setter compares the new value with the
 * current one and clears the shared SMSGlobalData.IsSaved flag on a real change, so the
 * constructor assigns its defaults first and only then marks the package saved. Completeness
 * checks read either each rule's own RuleState or, in global-trigger mode, each rule's plugin and
 * action settings together with allDeviceRule's triggers. The finalizer deletes the temporary
 * extraction folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Class that contains all the information for an SMS Package file
    /// </summary>
    public class SMSPackage
    {
        #region SMS Package Properties

        #region SMS Package Algorithm Properties

        private GlobalEnumerations.SMSPackageStates status = GlobalEnumerations.SMSPackageStates.NORMAL;

        /// <summary>
        /// The current package state
        /// </summary>
        public GlobalEnumerations.SMSPackageStates Status
        {
            get
            {
                return status;
            }

            set
            {
                // Only a real change marks the package unsaved; assigning the current state again
                // leaves IsSaved as it is.
                if (value != status)
                    globalData.IsSaved = false;

                status = value;
            }
        }

        /// <summary>
        /// True if logging is enabled on every rule
        /// </summary>
        public bool IsLogAllDevices()
        {
            // Compares the rule count with the number of rules that log, so an empty list gives 0
            // == 0 and returns true, while three rules of which two log give 3 != 2 and return
            // false.
            return rules.Count == rules.Count(s => s.EnableLogging);
        }

        /// <summary>
        /// If all rules have firmware download or configure scanner enabled and a valid config file, this will be true.
        /// </summary>
        public bool IsComplete
        {
            get
            {
                // In global-trigger mode the triggers come from allDeviceRule, so each rule is
                // checked only for a plugin, at least one action and, when configuring the
                // scanner, a config file; the rules' own trigger flags are not consulted.
                if (IsGlobalTriggersSelected)
                {
                    foreach (SMSRule r in rules)
                    {
                        if (object.ReferenceEquals(r.Plugin, null))
                            return false;

                        if (!r.EnableFirmwareDownload && !r.EnableConfigureScanner)
                            return false;

                        if (r.EnableConfigureScanner && string.IsNullOrEmpty(r.ConfigFileSource))
                            return false;
                    }

                    // With no rules the result depends only on these three allDeviceRule triggers;
                    // EventOnPackageDownload alone does not make the package complete.
                    if (allDeviceRule.EventOnDateTime || allDeviceRule.EventOnScannerConnect || allDeviceRule.EventOnServiceStart)
                        return true;
                    else
                        return false;
                }
                else
                {
                    // Outside global mode each rule's RuleState decides, which also requires a
                    // trigger on that rule itself; an empty rule list returns true here.
                    foreach (SMSRule r in rules)
                    {
                        if (r.RuleState == GlobalEnumerations.SMSRuleStates.INCOMPLETE)
                            return false;
                    }

                    return true;
                }
            }
        }
        /// <summary>
        /// If all rules have a plugin selected and a trigger is set, this will be true.
        /// </summary>
        public bool IsStagingPackageComplete
        {
            get
            {
                // Same shape as IsComplete, but in global mode only a plugin is required on each
                // rule, so a rule with a plugin and no action or config file still passes.
                if (IsGlobalTriggersSelected)
                {
                    foreach (SMSRule r in rules)
                    {
                        if (object.ReferenceEquals(r.Plugin, null))
                            return false;
                    }

                    if (allDeviceRule.EventOnDateTime || allDeviceRule.EventOnScannerConnect || allDeviceRule.EventOnServiceStart)
                        return true;
                    else
                        return false;
                }
                else
                {
                    // Outside global mode this still uses RuleState, which does check actions and
                    // config files, so in this mode it gives the same answer as IsComplete.
                    foreach (SMSRule r in rules)
                    {
                        if (r.RuleState == GlobalEnumerations.SMSRuleStates.INCOMPLETE)
                            return false;
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// Checks whether every rule has the same trigger settings as the first rule; a list with
        /// zero or one rule always counts as uniform. Each rule is compared with rules[0] rather
        /// than with its neighbour, and rules[0] itself is skipped by reference.
        /// </summary>
        public bool IsGlobalTriggers()
        {
            if (rules.Count < 2)
                return true;

            SMSRule preRule = rules[0];

            foreach (SMSRule r in rules)
            {
                if (!object.ReferenceEquals(preRule, r))
                {
                    // The date/time is compared only while both rules have EventOnDateTime on, so
                    // two rules with the flag off but different times still count as the same.
                    if (
                        preRule.EventOnPackageDownload != r.EventOnPackageDownload ||
                        preRule.EventOnScannerConnect != r.EventOnScannerConnect ||
                        preRule.EventOnServiceStart != r.EventOnServiceStart ||
                        preRule.EventOnDateTime != r.EventOnDateTime ||
                        (preRule.EventOnDateTime && preRule.OnDateTimeComplete != r.OnDateTimeComplete))
                    {
                        // A mismatch also clears isGlobalTriggers, which IsGlobalTriggersSelected
                        // reports; a uniform result returns true and leaves the field as it is.
                        isGlobalTriggers = false;
                        return false;
                    }
                }
            }


            return true;
        }

        #endregion

        #region SMS Package Save Settings Properties

        private string filename = "";

        /// <summary>
        /// The filename of the package currently (this may differ from the one currently set).
        /// </summary>
        public string DisplayFilename
        {
            get
            {
                // Before the first save there is no path, so a name is built from Name and today's
                // date: Name "Depot" gives "SMS Package_Depot_", the date in yyyy.MM.dd form, then
                // ".smspkg". Once a path is set only its file-name part is shown.
                if (filename == "")
                    return "SMS Package_" + Name + "_" + DateTime.Now.ToString("yyyy.MM.dd") + ".smspkg";
                else
                    return Path.GetFileName(filename);
            }
        }

        /// <summary>
        /// The filename and path in which the SMS Package file was last saved
        /// </summary>
        public string Filename
        {
            get
            {
                return filename;
            }

            set
            {
                // Null is ignored entirely, neither replacing the stored path nor marking the
                // package unsaved; ExtractedFilePath, Name, Version and LogPath follow the same
                // pattern.
                if (value != null && value != filename)
                    globalData.IsSaved = false;

                if (value != null)
                    filename = value;
            }
        }

        private string extractedFilePath = "";

        /// <summary>
        /// If the SMS Package was opened from a file, this is the location of the temporary file
        /// </summary>
        public string ExtractedFilePath
        {
            get
            {
                return extractedFilePath;
            }

            set
            {
                if (value != null && value != extractedFilePath)
                    globalData.IsSaved = false;

                if (value != null)
                    extractedFilePath = value;
            }
        }

        private string name = "";

        /// <summary>
        /// The user readable name of the package
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (value != null && value != name)
                    globalData.IsSaved = false;

                if (value != null)
                    name = value;
            }
        }

        private string notes = "";

        /// <summary>
        /// SMS Package notes
        /// </summary>
        public string Notes
        {
            get
            {
                return notes;
            }

            set
            {
                if (value != notes)
                    globalData.IsSaved = false;

                if (value != null)
                    notes = value;
            }
        }

        private string version = "001";

        /// <summary>
        /// The version of the SMS Package
        /// </summary>
        public string Version
        {
            get
            {
                return version;
            }

            set
            {
                if (value != null && value != version)
                    globalData.IsSaved = false;

                if (value != null)
                    version = value;
            }
        }

        /// <summary>
        /// List position gives each rule its "Device Group n" name; AddNewRule and RemoveRule
        /// renumber those names after each change, whereas items added to the collection directly
        /// through Rules bypass both the rule limit and the renaming.
        /// </summary>
        ObservableCollection<SMSRule> rules = new ObservableCollection<SMSRule>();

        /// <summary>
        /// The rules that drive the package
        /// </summary>
        public ObservableCollection<SMSRule> Rules
        {
            get
            {
                return rules;
            }
        }

        #endregion

        #region SMS Package Logging Settings Properties

        private bool enableLogging = true;

        /// <summary>
        /// Enable logging the process to a file
        /// </summary>
        public bool EnableLogging
        {
            get
            {
                return enableLogging;
            }

            set
            {
                if (value != enableLogging)
                    globalData.IsSaved = false;

                enableLogging = value;
            }
        }

        private string logPath = "";

        /// <summary>
        /// The path to keep a log file, if using a logging method that requires it
        /// </summary>
        public string LogPath
        {
            get
            {
                return logPath;
            }

            set
            {
                if (value != null && value != logPath)
                    globalData.IsSaved = false;

                if (value != null)
                    logPath = value;
            }
        }

        private ParameterValue logMethod;

        /// <summary>
        /// The logging method as requested by the user.
        /// </summary>
        public ParameterValue LogMethod
        {
            get
            {
                return logMethod;
            }

            set
            {
                if (value != null)
                {
                    // A ParameterValue counts as changed only when its Value text differs, so a
                    // different object with the same Value leaves IsSaved alone; the first
                    // assignment, made while the field is null, always marks the package unsaved.
                    if (logMethod == null || value.Value != logMethod.Value)
                        globalData.IsSaved = false;

                    logMethod = value;
                }
            }
        }

        private int logFileSize;

        /// <summary>
        /// The size a log file can grow before erasing parts of the file
        /// </summary>
        public int LogFileSize
        {
            get
            {
                return logFileSize;
            }

            set
            {
                if (value != logFileSize)
                    globalData.IsSaved = false;

                logFileSize = value;
            }
        }

        #endregion

        #region SMS Package Rule Parameters

        private ParameterValue bestManagementModeOrder;

        /// <summary>
        /// The best management mode order for enforcing the ordering sequence
        /// </summary>
        public ParameterValue BestManagementModeOrder
        {
            get
            {
                return bestManagementModeOrder;
            }

            set
            {
                if (value != null)
                {
                    if (bestManagementModeOrder == null || value.Value != bestManagementModeOrder.Value)
                        globalData.IsSaved = false;

                    bestManagementModeOrder = value;
                }
            }
        }

        private SMSGlobalData.DeviceEvents allDeviceHistory = SMSGlobalData.DeviceEvents.OnPackage | SMSGlobalData.DeviceEvents.OnScannerAttach | SMSGlobalData.DeviceEvents.OnServiceStart;

        /// <summary>
        /// Starts true, so a new package is in global-trigger mode until IsGlobalTriggers finds a
        /// mismatch or a caller sets IsGlobalTriggersSelected.
        /// </summary>
        private bool isGlobalTriggers = true;

        /// <summary>
        /// True if the global triggers are all set the same way on all device rules
        /// </summary>
        public bool IsGlobalTriggersSelected
        {
            get
            {
                return isGlobalTriggers;
            }

            set
            {
                // This setter does not touch IsSaved, so switching the trigger mode alone leaves
                // the package marked as saved.
                isGlobalTriggers = value;
            }
        }

        private ParameterValue executionMode;

        /// <summary>
        /// The execution mode of the user request file, service or console.
        /// </summary>
        public ParameterValue ExecutionMode
        {
            get
            {
                return executionMode;
            }

            set
            {
                if (value != null)
                {
                    if (executionMode == null || value.Value != executionMode.Value)
                        globalData.IsSaved = false;

                    executionMode = value;

                    // Only the exact text "service" selects service mode; any other Value,
                    // including a different casing, sets the shared IsRunAsService flag to false.
                    globalData.IsRunAsService = value.Value == "service";

                    if (globalData.IsRunAsService)
                    {
                        // Setting EventOnPackageDownload on a rule writes
                        // SMSGlobalData.EventOnPackageDownload, which every rule's getter reads
                        // back, so this choice reaches all rules, not only allDeviceRule.
                        AllDeviceRule.EventOnPackageDownload = true;
                        AllDeviceRule.EventOnScannerConnect = true;
                        AllDeviceRule.EventOnServiceStart = true;
                        AllDeviceRule.EventOnDateTime = false;
                    }
                    else
                    {
                        // Outside service mode only the service-start trigger stays on, which is
                        // enough for IsComplete's global-mode trigger check to pass.
                        allDeviceRule.EventOnServiceStart = true;
                        allDeviceRule.EventOnDateTime = false;
                        allDeviceRule.EventOnPackageDownload = false;
                        allDeviceRule.EventOnScannerConnect = false;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the triggers used while IsGlobalTriggersSelected is true; it is built with Id 0,
        /// outside the numbering that AddNewRule gives to rules starting at 1.
        /// </summary>
        private SMSRule allDeviceRule;

        /// <summary>
        /// Compared with the rule count in AddNewRule; with a value of 0 no rule can be added.
        /// </summary>
        private int maxRuleCount;

        /// <summary>
        /// The maximum number of rules allowed in an SMS Package
        /// </summary>
        public int MaxRuleCount
        {
            get
            {
                return maxRuleCount;
            }

            set
            {
                if (value != maxRuleCount)
                    globalData.IsSaved = false;

                maxRuleCount = value;
            }
        }

        /// <summary>
        /// The same object is handed to every SMSRule this package creates; the saved flag and the
        /// package-download trigger live here rather than in the package.
        /// </summary>
        SMSGlobalData globalData;

        public SMSGlobalData GlobalData
        {
            get
            {
                return globalData;
            }
        }
        
        #endregion

        #endregion

        #region SMS Package Constructors

        public SMSPackage(SMSGlobalData GlobalData)
        {
            globalData = GlobalData;

            // allDeviceRule must exist before ExecutionMode is assigned, because that setter
            // writes its trigger flags; swapping these steps would throw a NullReferenceException.
            allDeviceRule = new SMSRule(0, ref globalData);

            // Each list is read at index 0, so ExecutionModes, LogMethods and
            // BestManagementModeOrders must each hold at least one entry; these property
            // assignments mark the package unsaved as they run.
            ExecutionMode = globalData.ExecutionModes[0];
            LogFileSize = globalData.DefaultLogSize;
            LogMethod = globalData.LogMethods[0];
            LogPath = globalData.DefaultLogPath;
            BestManagementModeOrder = globalData.BestManagementModeOrders[0];
            MaxRuleCount = globalData.MaxRuleCount;

            Status = GlobalEnumerations.SMSPackageStates.NORMAL;

            // Set last so a newly built package reports as saved despite the setter calls above.
            globalData.IsSaved = true;
        }
        #endregion

        #region New different device rule properties

        public SMSRule AllDeviceRule
        {
            get
            {
                return allDeviceRule;
            }
            set
            {
                allDeviceRule = value;
            }
        }

        #endregion

        #region SMS Package Methods

        /// <summary>
        /// Returns false with a null NewRule once the count reaches maxRuleCount. The first rule
        /// gets Id 1 and later ones take the last rule's Id plus one, so after Id 2 is removed from
        /// Ids 1, 2 and 3 the next rule gets Id 4.
        /// </summary>
        public bool AddNewRule(out SMSRule NewRule)
        {
            NewRule = null;
            if (rules.Count >= maxRuleCount)
                return false;

            // Adding the first rule leaves the saved flag as it was; only the branch for later
            // rules clears it.
            if (rules.Count == 0)
            {
                rules.Add(new SMSRule(1, ref globalData));
                NewRule = rules[0];
            }
            else
            {
                rules.Add(new SMSRule(rules.Last().Id + 1, ref globalData));
                globalData.IsSaved = false;
                NewRule = rules.Last();
            }

            // Names follow list position, not Id: rules with Ids 1, 3 and 4 are named Device Group
            // 1, 2 and 3.
            for (int i = 0; i < rules.Count; i++)
            {
                rules[i].DeviceName = "Device Group " + (i + 1);
            }

            return true;
        }

        /// <summary>
        /// Refuses while only one rule is left, so removal never empties the list; an Id that
        /// matches no rule also returns false and changes nothing.
        /// </summary>
        public bool RemoveRule(int Id)
        {
            int i;

            if (rules.Count <= 1)
                return false;

            if (rules.FirstOrDefault(s => s.Id == Id) != null)
            {
                rules.Remove(rules.First(s => s.Id == Id));

                // After removal the remaining names are renumbered by position, while the Ids keep
                // their gaps.
                for (i = 0; (i < rules.Count); i++)
                {
                    rules[i].DeviceName = "Device Group " + (i + 1);
                }

                globalData.IsSaved = false;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the package; every exception is swallowed, so
        /// a cleanup failure never escapes the finalizer.
        /// </summary>
        ~SMSPackage()
        {
            try
            {
                if (Directory.Exists(extractedFilePath))
                {
                    // Also removes a file whose path is ExtractedFilePath minus its last four
                    // characters, so a folder path ending in "pkg_tmp" maps to one ending in
                    // "pkg". A failure here is ignored so the folder delete still runs.
                    if (File.Exists(extractedFilePath.Substring(0, extractedFilePath.Length - 4)))
                    {
                        try
                        {
                            File.Delete(extractedFilePath.Substring(0, extractedFilePath.Length - 4));
                        }
                        catch (Exception)
                        { }

                    }
                    // Deletes the folder recursively, along with everything extracted into it.
                    Directory.Delete(extractedFilePath, true);
                }
            }
            catch (Exception)
            { }
        }

        #endregion
    }
}
