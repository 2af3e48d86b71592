/*
 * Describes one device rule: which scanner plugin it uses, whether it downloads firmware and/or
 * configures the scanner, which events trigger it and when a date/time trigger fires. Setters
 * clear the shared SMSGlobalData.IsSaved flag on a real change and then raise a per-property
 * event, and the plugin, action and config-file setters also raise RuleStateChanged so listeners
 * can reread RuleState. The package-download trigger is kept in the shared global data, so all
 * rules built on the same SMSGlobalData report one value. The date/time trigger is held both as
 * separate date, hour and minute fields and as one combined DateTime, and each setter updates the
 * other form.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Contains all data and information of an SMSRule
    /// </summary>
    public class SMSRule
    {
        #region Rule State

        /// <summary>
        /// Returns the numeric Id, so anything that shows the rule through ToString displays only
        /// its number.
        /// </summary>
        public override string ToString()
        {
            return id.ToString();
        }

        /// <summary>
        /// A notification that the EnableLogging property has changed
        /// </summary>
        public event EventHandler EnableLoggingChanged;

        /// <summary>
        /// A notification that a parameter affecting the rule state has changed
        /// </summary>
        public event EventHandler RuleStateChanged;

        /// <summary>
        /// Gets the current state of the Rule, used in coloring of object tree rules
        /// </summary>
        public GlobalEnumerations.SMSRuleStates RuleState
        {
            // Checks run in order: a plugin, at least one action, a config file when configuring
            // the scanner, then at least one of the date/time, scanner-connect or service-start
            // triggers. A rule with a plugin, firmware download on and only EventOnPackageDownload
            // set is still INCOMPLETE, since that trigger is not counted.
            get
            {
                if (object.ReferenceEquals(plugin, null))
                    return GlobalEnumerations.SMSRuleStates.INCOMPLETE;

                if (enableFirmwareDownload == false && enableConfigureScanner == false)
                    return GlobalEnumerations.SMSRuleStates.INCOMPLETE;

                if (enableConfigureScanner && string.IsNullOrEmpty(configFileSource))
                    return GlobalEnumerations.SMSRuleStates.INCOMPLETE;

                if (eventOnDateTime || eventOnScannerConnect || eventOnServiceStart)
                    return GlobalEnumerations.SMSRuleStates.COMPLETE;

                return GlobalEnumerations.SMSRuleStates.INCOMPLETE;
            }
        }

        /// <summary>
        /// Will disable any enabled rules and clear the selected plugin
        /// </summary>
        public void ResetPlugin()
        {
            // The action flags are cleared through their properties so RuleStateChanged fires,
            // while the config path is cleared on the field directly and raises nothing itself;
            // Plugin = null then raises PluginNameChanged and RuleStateChanged.
            EnableConfigureScanner = false;
            EnableFirmwareDownload = false;

            configFileSource = "";

            Plugin = null;

            PluginFilename = "";
            TargetConfigFilename = "";
        }

        #endregion

        #region SMS Rule Variables

        public event EventHandler EventOnPackageDownloadChanged;
        private bool eventOnPackageDownload = true;

        /// <summary>
        /// If true, the rule will trigger on the downloading of the SMS Package
        /// </summary>
        public bool EventOnPackageDownload
        {
            get
            {
                // Every read overwrites the field with the global value, so setting this on one
                // rule changes what every other rule sharing the same global data returns.
                eventOnPackageDownload = globalData.EventOnPackageDownload;
                return eventOnPackageDownload;
            }

            set
            {
                // Compares against the global value rather than the field, since that is the value
                // all rules report.
                if (value != globalData.EventOnPackageDownload)
                    globalData.IsSaved = false;

                eventOnPackageDownload = value;
                globalData.EventOnPackageDownload = value;

                if (EventOnPackageDownloadChanged != null)
                    EventOnPackageDownloadChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Set only by the constructor, where AddNewRule supplies it; there is no setter.
        /// </summary>
        private int id;

        /// <summary>
        /// The numbers order this rule will be proccessed may or may not be the same as this ID number
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }

        private bool enableConfigureScanner;

        /// <summary>
        /// If true, the configure scanner plugin will be executed
        /// </summary>
        public bool EnableConfigureScanner
        {
            get
            {
                return enableConfigureScanner;
            }

            set
            {
                if (value != enableConfigureScanner)
                    globalData.IsSaved = false;

                enableConfigureScanner = value;

                if (this.RuleStateChanged != null)
                    RuleStateChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler PluginNameChanged;

        private string pluginFullname = "";

        /// <summary>
        /// The filename (PPIf)of a staged plugin package
        /// </summary>
        public string PluginFullname
        {
            get
            {
                // With a plugin attached the name comes from the plugin object; the stored text is
                // only the fallback for when no plugin is set, and the setter changes only that
                // fallback.
                if (object.ReferenceEquals(this.plugin, null))
                    return pluginFullname;
                else
                    return plugin.FullName;
            }

            set
            {
                if (value != null && value != pluginFullname)
                    globalData.IsSaved = false;

                if (value != null)
                    pluginFullname = value;

                // Raised on every assignment, including null or an unchanged value.
                if (PluginNameChanged != null)
                    PluginNameChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The filename of the plugin
        /// </summary>
        public string PluginName
        {
            get
            {
                if (object.ReferenceEquals(this.plugin, null))
                {
                    // Without a plugin, drops the last four characters of the stored full name, so
                    // "Scanner_A.abc" becomes "Scanner_A"; names shorter than five characters give
                    // null, so at least one character always remains.
                    if (pluginFullname.Length < 5)
                        return null;
                    return pluginFullname.Substring(0, pluginFullname.Length - 4);
                }
                else
                    return plugin.PluginName;
            }
        }

        private string pluginFilename;

        /// <summary>
        /// The Filename of the plugin
        /// </summary>
        public string PluginFilename
        {
            get
            {
                // With a plugin, the name is taken from the plugin's SCANNER_PLUGIN file path and
                // the stored value is ignored; the setter never touches IsSaved.
                if (object.ReferenceEquals(this.plugin, null))
                    return pluginFilename;
                else
                    return Path.GetFileName(
                        plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.SCANNER_PLUGIN]);
            }

            set
            {
                pluginFilename = value;
            }
        }

        private string configFileSource;

        /// <summary>
        /// The path to the configuration file
        /// </summary>
        public string ConfigFileSource
        {
            get
            {
                return configFileSource;
            }
            set
            {
                if (value != null && value != configFileSource)
                    globalData.IsSaved = false;

                // A null value keeps the old path, yet RuleStateChanged is still raised below.
                if(value != null)
                    configFileSource = value;


                if (this.RuleStateChanged != null)
                    RuleStateChanged(this, EventArgs.Empty);

            }
        }

        private bool enableFirmwareDownload;

        /// <summary>
        /// If true, the firmware download will execute.
        /// Ignored if using the seperate configure scanner rule
        /// </summary>
        public bool EnableFirmwareDownload
        {
            get
            {
                return enableFirmwareDownload;
            }

            set
            {
                if (value != enableFirmwareDownload)
                    globalData.IsSaved = false;

                enableFirmwareDownload = value;

                if (this.RuleStateChanged != null)
                    RuleStateChanged(this, EventArgs.Empty);
            }
        }

        private string targetConfigFilename = "";

        /// <summary>
        /// If non-blank, the config file will be renamed to this filename after downloading to the scanner
        /// </summary>
        public string TargetConfigFilename
        {
            get
            {
                // An empty target falls back to the file-name part of the config source, so a
                // source of "folder\a.cfg" gives "a.cfg"; an exception from an invalid path gives
                // "".
                if (targetConfigFilename == "")
                {
                    try
                    {
                        return Path.GetFileName(configFileSource);
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }
                else
                    return targetConfigFilename;
            }
            set
            {
                targetConfigFilename = value;
            }
        }

        private ScannerPlugInVersion plugin;

        /// <summary>
        /// The plugin object
        /// </summary>
        public ScannerPlugInVersion Plugin
        {
            get
            {
                return plugin;
            }

            set
            {
                // Marks the package unsaved when no plugin was set before or when a non-null new
                // plugin has a different FullNameEx.
                if (object.ReferenceEquals(null, plugin) || value != null && value.FullNameEx != plugin.FullNameEx)
                    globalData.IsSaved = false;

                plugin = value;

                if (object.ReferenceEquals(null, plugin) == false)
                {
                    // The protocol list is rebuilt only when the plugin's definition file exists;
                    // otherwise managementProtocols keeps whatever an earlier plugin left.
                    if (File.Exists(plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.SCANNER_DEFINITION]))
                    {
                        string definition = File.ReadAllText(plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.SCANNER_DEFINITION]);
                        // A definition mentioning "SNAPI", or a first model starting with "MP6" or
                        // "MX1", keeps the full global protocol list; this reads Models[0], so the
                        // plugin needs at least one model here. This branch leaves the selected
                        // managementProtocol as it was.
                        if (definition.Contains("SNAPI") == true || plugin.Models[0].StartsWith("MP6") || plugin.Models[0].StartsWith("MX1"))
                            managementProtocols = globalData.ManagementProtocols;
                        else
                        {
                            // Otherwise the rule gets a one-entry list holding the first global
                            // protocol whose Value is not "SNAPI", and that entry becomes the
                            // selected protocol; First throws if every global protocol is SNAPI.
                            managementProtocols = new ObservableCollection<ParameterValue>();
                            managementProtocols.Add(globalData.ManagementProtocols.First(s => s.Value != "SNAPI"));
                            managementProtocol = managementProtocols[0];
                        }
                    }
                }

                if (PluginNameChanged != null)
                    this.PluginNameChanged(this, EventArgs.Empty);

                if (this.RuleStateChanged != null)
                    RuleStateChanged(this, EventArgs.Empty);
            }
        }

        private ObservableCollection<ParameterValue> managementProtocols;

        /// <summary>
        /// The management protocols supported by the plugin in the rule, not in the global data
        /// </summary>
        public ObservableCollection<ParameterValue> ManagementProtocols
        {
            get
            {
                // Falls back to the global list while no plugin is attached or no per-rule list
                // has been built, so the getter returns the global list whenever no per-rule list
                // applies.
                if (object.ReferenceEquals(null, plugin) || object.ReferenceEquals(null, managementProtocols))
                    return globalData.ManagementProtocols;
                else
                    return this.managementProtocols;
            }
        }

        public event EventHandler DeviceNameChanged;

        private string deviceName = "";

        /// <summary>
        /// The friendly name of rule used on the portal page
        /// </summary>
        public string DeviceName
        {
            get
            {
                return deviceName;
            }

            set
            {
                // Null is ignored; names set here, such as AddNewRule's "Device Group n", never
                // mark the package unsaved.
                if (value != null)
                {
                    deviceName = value;
                    if (DeviceNameChanged != null)
                        DeviceNameChanged(this, EventArgs.Empty);
                }
            }
        }

        private bool enableLogging = true;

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

                if(EnableLoggingChanged != null)
                    EnableLoggingChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region SMS Rule On Date/Time Tigger variablers
        
        public event EventHandler OnDateTimeDateChanged;

        /// <summary>
        /// The date portion of the on date/time event
        /// </summary>
        public DateTime OnDateTimeDate
        {
            get
            {
                return onDateTimeDate;
            }

            set
            {
                // Only the calendar day counts as a change. The full value is stored, and the
                // combined value keeps its own hour and minute: 14:30 on one day with a new date
                // of the next day gives 14:30 on the next day.
                if (value.Date != onDateTimeDate.Date)
                    globalData.IsSaved = false;

                onDateTimeDate = value;
                onDateTime = value.Date.AddHours(onDateTime.Hour).AddMinutes(onDateTime.Minute);

                if (OnDateTimeDateChanged != null)
                    OnDateTimeDateChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler OnDateTimeHoursChanged;

        private int onDateTimeHours;

        /// <summary>
        /// The hours portion of the On Date/Time event
        /// </summary>
        public int OnDateTimeHours
        {
            get
            {
                return onDateTimeHours;
            }

            set
            {
                // Values outside 0 to 23, such as 24 or -1, are ignored with no error and no
                // event.
                if (value < 24 && value >= 0)
                {
                    if (value != onDateTimeHours)
                        globalData.IsSaved = false;

                    onDateTimeHours = value;

                    // Rebuilds the combined value from its day, the new hour and its current
                    // minute, so 14:30 with hours set to 9 becomes 09:30 on the same day.
                    onDateTime = onDateTime.Date.AddHours(value).AddMinutes(onDateTime.Minute);

                    if (OnDateTimeHoursChanged != null)
                        OnDateTimeHoursChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler OnDateTimeMinutesChanged;

        private int onDateTimeMinutes;

        /// <summary>
        /// The Minutes portion of the On Date/Time event
        /// </summary>
        public int OnDateTimeMinutes
        {
            get
            {
                return onDateTimeMinutes;
            }

            set
            {
                // Values outside 0 to 59 are ignored silently, and a valid value keeps the
                // combined value's day and hour.
                if (value < 60 && value >= 0)
                {
                    if (value != onDateTimeMinutes)
                        globalData.IsSaved = false;

                    onDateTimeMinutes = value;

                    onDateTime = onDateTime.Date.AddHours(onDateTime.Hour).AddMinutes(value);

                    if (OnDateTimeMinutesChanged != null)
                        OnDateTimeMinutesChanged(this, EventArgs.Empty);
                }
            }
        }
        
        /// <summary>
        /// Starts at midnight today, matching the hour and minute fields, which start at 0.
        /// </summary>
        private DateTime onDateTime = DateTime.Now.Date;

        /// <summary>
        /// The full date/time of the On Date/Time event
        /// </summary>
        public DateTime OnDateTimeComplete
        {
            get
            {
                return onDateTime;
            }

            // Always marks the package unsaved, even for an equal value, and writes the date, hour
            // and minute fields directly, so none of their change events fire.
            set
            {
                onDateTime = value;
                globalData.IsSaved = false;

                onDateTimeMinutes = value.Minute;
                onDateTimeHours = value.Hour;
                onDateTimeDate = value.Date;
            }
        }
        
        /// <summary>
        /// Holds the value last given to OnDateTimeDate, or the day of the last OnDateTimeComplete.
        /// </summary>
        private DateTime onDateTimeDate = DateTime.Now.Date;

        #endregion

        #region SMS Rule Management Protocol variables

        private bool eventOnScannerConnect = true;

        /// <summary>
        /// The Rule is triggered when a compatible device is connected to the host computer
        /// </summary>
        public event EventHandler EventOnScannerConnectChanged;

        public bool EventOnScannerConnect
        {
            get
            {
                return eventOnScannerConnect;
            }

            set
            {
                if (value != eventOnScannerConnect)
                    globalData.IsSaved = false;

                eventOnScannerConnect = value;

                if(EventOnScannerConnectChanged != null)
                    EventOnScannerConnectChanged(this, EventArgs.Empty);
            }
        }

        private bool eventOnServiceStart = true;

        public event EventHandler EventOnServiceStartChanged;

        public bool EventOnServiceStart
        {
            get
            {
                return eventOnServiceStart;
            }

            set
            {
                if (value != eventOnServiceStart)
                    globalData.IsSaved = false;

                eventOnServiceStart = value;

                if (EventOnServiceStartChanged != null)
                    EventOnServiceStartChanged(this, EventArgs.Empty);
            }
        }

        ParameterValue managementProtocol;

        /// <summary>
        /// The management protocol to use when trigger on scanner connect is true
        /// </summary>
        public ParameterValue ManagementProtocol
        {
            get
            {
                return managementProtocol;
            }

            set
            {
                // Null is ignored, and only a different Value text counts as a change.
                if (value != null)
                {
                    if (managementProtocol == null || value.Value != managementProtocol.Value)
                        globalData.IsSaved = false;

                    managementProtocol = value;
                }
            }
        }

        /// <summary>
        /// A notification that the EventOnDateTime property has changed
        /// </summary>
        public event EventHandler EventOnDateTimeChanged;

        /// <summary>
        /// This event should trigger on the specified date/time
        /// </summary>
        private bool eventOnDateTime = false;

        /// <summary>
        /// This event should trigger on the specified date/time
        /// </summary>
        public bool EventOnDateTime
        {
            get
            {
                return eventOnDateTime;
            }

            set
            {
                if (value != eventOnDateTime)
                    globalData.IsSaved = false;

                eventOnDateTime = value;
                if (EventOnDateTimeChanged != null)
                    EventOnDateTimeChanged(this, EventArgs.Empty);
            }
        }        
        
        /// <summary>
        /// A notification that the OnRecurrentPattern property has changed
        /// </summary>
        public event EventHandler RecurrentPatternChanged;

        ParameterValue recurrentPattern;

        /// <summary>
        /// The ParameterValue object that contains how often to recurrent the package
        /// </summary>
        public ParameterValue RecurrentPattern
        {
            get
            {
                return recurrentPattern;
            }

            set
            {
                if (value != null)
                {
                    // The change event fires for every non-null assignment, including one with an
                    // unchanged Value.
                    if (recurrentPattern == null || value.Value != recurrentPattern.Value)
                        globalData.IsSaved = false;

                    recurrentPattern = value;

                    if (RecurrentPatternChanged != null)
                        RecurrentPatternChanged(this, EventArgs.Empty);
                }
            }
        }
        
        #endregion

        #region SMS Rule Constructors
        /// <summary>
        /// Defaults come from index 0 of the global RecurrentIntervals and ManagementProtocols
        /// lists, which must therefore be non-empty; they are written to the fields directly, so
        /// building a rule never touches IsSaved.
        /// </summary>
        public SMSRule(int id, ref SMSGlobalData GlobalDataReference)
        {
            globalData = GlobalDataReference;

            this.id = id;
            this.recurrentPattern = globalData.RecurrentIntervals[0];
            this.managementProtocol = globalData.ManagementProtocols[0];
        }
        #endregion

        #region Error Information
        /// <summary>
        /// Starts as ERROR until a caller stores another state.
        /// </summary>
        GlobalEnumerations.PluginStates pluginState = GlobalEnumerations.PluginStates.ERROR;

        SMSGlobalData globalData;

        /// <summary>
        /// The global data shared by the rules
        /// </summary>
        public SMSGlobalData GlobalData
        {
            get
            {
                return globalData;
            }
        }

        /// <summary>
        /// Gets and sets current class specific plugin error
        /// </summary>
        public GlobalEnumerations.PluginStates PluginState
        {
            get
            {
                // Without a plugin this reports ERROR whatever was last stored, so a stored state
                // is only visible once a plugin is attached.
                if (object.ReferenceEquals(null, plugin))
                    return GlobalEnumerations.PluginStates.ERROR;
                else
                    return pluginState;
            }

            set
            {
                if (value != pluginState)
                    globalData.IsSaved = false;

                pluginState = value;
            }
        }

        #endregion
    }
}
