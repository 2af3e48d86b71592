/*
 * Tracks one parameter category's parsing settings and estimates how much of a fixed buffer they
 * use. The settings are an enable switch backed by a Parameter, the chosen date format, separator,
 * simple date format and gender option, and a list of parsing rules. The constructor takes the
 * first entry of each supported option list as the starting selection, subscribes to the shared
 * global data's memory-changed event and runs the size computation once. Every setter of a
 * selection or of the rule list reruns that computation. The computation raises IsDefaultChanged
 * and then stores the size through MemoryUtilized, whose setter derives the available amount and
 * percentage and raises their events.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace NGSolutionGlobals
{
    public class DLParsingParaCat : IDisposable
    {
        /// <summary>
        /// Buffer capacity passed to the constructor. It stays 0 when the constructor returns
        /// early, which sends MemoryUtilized to its zero-capacity branch.
        /// </summary>
        double memory;
        double memoryUtilized;
        double memoryAvailable;
        /// <summary>
        /// Starts true, so custom date format mode is used unless the global data offers at least
        /// one simple date format.
        /// </summary>
        bool isCustomDateFormat=true;
        string defaultBuffer;

        /// <summary>
        /// Rule list summed by the size computation. Its first rule is the one renamed from
        /// "Factory Defaults".
        /// </summary>
        ObservableCollection<DLParsingRule> rules = new ObservableCollection<DLParsingRule>();

        public event EventHandler IsDefaultChanged;
        public event EventHandler MemoryAvailableChanged;
        public event EventHandler MemoryUtilizedChanged;
        public event EventHandler MemoryUtilizedPercentageChanged;

        double _MemoryUtilizedPercentage;
        Parameter enableDisablePara;
        
        DLParsingGlobalData globalData;
        DLParsingField genderOption;
        DLParsingField dateFormat;
        DLParsingField dateSeperator;
        DLParsingField simpleDateFormat;

        bool isEnabled;
        bool isSupported;
        /// <summary>
        /// With a null EnableDisable the category is marked unsupported and the constructor returns
        /// before storing GlobalData, so globalData, the selections and the event subscription all
        /// stay unset. Members such as IsDefault and DataFormatDisplay dereference globalData and
        /// are only usable when IsSupported is true.
        /// </summary>
        public DLParsingParaCat(Parameter EnableDisable, DLParsingGlobalData GlobalData, double BufferSize)
        {
            if (EnableDisable == null)
            {
                isSupported = false;
                isEnabled = false;
                return;
            }
            enableDisablePara = EnableDisable;

            globalData = GlobalData;

            isSupported = true;

            memory = BufferSize;

            // Any current value other than "0" counts as enabled. The IsEnabled setter writes back
            // "1" or "0".
            isEnabled = (EnableDisable.CurrentValue.Value == "0") ? false : true;
            if (globalData.SupportDateFormats)
            {
                // Each supported list's first entry is treated as its default here, in IsDefault
                // and in the size computation, so a list must be non-empty whenever its Support
                // flag is set.
                dateFormat = globalData.DateFormats[0];
            }

            if (globalData.SupportDateSeperators)
            {
                dateSeperator = globalData.DateSeperators[0];
            }

            if (globalData.SupportGenderOptions)
            {
                genderOption = globalData.GenderOptions[0];
            }

            // A non-empty simple format list switches to simple mode and selects its first entry.
            if (globalData.SimpleDateFormats.Count>0)
            {
                isCustomDateFormat = false;
                simpleDateFormat = globalData.SimpleDateFormats[0];
            }

            // The handler reads the selections assigned above, so it is attached and called only
            // after they are set. The direct call fills the memory properties right away instead
            // of waiting for the first change.
            globalData.MemoryChangedEvent += new EventHandler(globalData_MemoryChangedEvent);
            globalData_MemoryChangedEvent(this, new EventArgs());
        }

        /// <summary>
        /// Recomputes the used size from scratch. Each output field of every rule adds half its
        /// value's length with integer division, so values of 8 and 5 characters add 4 and 2. The
        /// date choice and gender option add only when they differ from the first list entry.
        /// </summary>
        void globalData_MemoryChangedEvent(object sender, EventArgs e)
        {
            int Size = 0;
            foreach (DLParsingRule rule in rules)
            {
                foreach (DLParsingField field in rule.OutputFields)
                {
                    Size+= field.Value.Length/2;
                }
            }

            // In custom mode the format and separator values are joined before halving, so lengths
            // 6 and 1 give 7/2 = 3. The pair adds nothing while both still equal the first
            // entries. In simple mode only the simple format's value counts.
            if (globalData.SupportDateFormats)
            {
                if (IsCustomDateFormat)
                {
                    if (dateFormat != null && dateSeperator != null)
                    {
                        if (!(dateFormat.Value == globalData.DateFormats[0].Value && dateSeperator.Value == globalData.DateSeperators[0].Value))
                        {
                            Size += (dateFormat.Value + dateSeperator.Value).Length / 2;
                        }
                    }
                }
                else
                {
                    if (simpleDateFormat != null && simpleDateFormat.Value != globalData.SimpleDateFormats[0].Value)
                    {
                        Size += simpleDateFormat.Value.Length / 2;
                    }
                }
            }

            // Gender counts whenever an option is selected, without checking SupportGenderOptions.
            // The constructor selects one only when that flag is set.
            if (genderOption != null)
            {
                if (genderOption.Value != globalData.GenderOptions[0].Value)
                {
                    Size += genderOption.Value.Length / 2;
                }
            }

            //rename the factory defaults rule once something changed
            if (rules.Count > 0 && rules[0].RuleName=="Factory Defaults")
            {
                // IsDefault checks the first rule's name for some versions, so after this rename
                // those versions report non-default even if every setting is later restored.
                if (!IsDefault )
                {
                    rules[0].RuleName = "Untitled";
                }
            }

            // Raised on every recomputation, whether or not IsDefault actually changed. It fires
            // before MemoryUtilized is updated, so its handlers still see the previous memory
            // figures.
            if (IsDefaultChanged != null)
            {
                IsDefaultChanged(this, EventArgs.Empty);
            }
            // Setting MemoryUtilized last raises MemoryUtilizedChanged, then
            // MemoryAvailableChanged and MemoryUtilizedPercentageChanged through its setter.
            MemoryUtilized = Size;

        }

        #region PROPERTIES
        public string DefaultBuffer
        {
            get { return defaultBuffer; }
            set { defaultBuffer = value; }
        }

        #region Memory calculation
        public double Memory
        {
            get
            {
                return memory;
            }
        }

        public double MemoryUtilized
        {
            get
            {
                return memoryUtilized;
            }
            // With a capacity of 1000 and 250 used, available becomes 750 and the percentage 25. A
            // zero capacity or a negative usage gives 0 percent and the whole capacity as
            // available. Nothing caps usage, so usage above capacity gives a negative available
            // amount and a percentage above 100.
            set
            {
                memoryUtilized = value;
                
                // MemoryUtilizedChanged fires before the available amount and percentage are
                // updated.
                if (MemoryUtilizedChanged != null)
                {
                    MemoryUtilizedChanged(this, EventArgs.Empty);
                }
                
                //calculating memory available percentage
                if (Memory > 0 && memoryUtilized >= 0)
                {
                    MemoryAvailable = Memory - memoryUtilized;
                    MemoryUtilizedPercentage = ((memoryUtilized / Memory) * 100);
                }
                else
                {
                    MemoryUtilizedPercentage = 0;
                    MemoryAvailable = Memory;
                }
            }
        }

        public double MemoryAvailable
        {
            // The getter derives the value from Memory and memoryUtilized on each read. The setter
            // stores its argument and raises MemoryAvailableChanged.
            get
            {
                return Memory - memoryUtilized;
            }
            set
            {
                memoryAvailable = value;
                if (MemoryAvailableChanged != null)
                {
                    MemoryAvailableChanged(this, EventArgs.Empty);
                }
            }
        }

        public double MemoryUtilizedPercentage
        {
            get
            {
                return _MemoryUtilizedPercentage;
            }
            set
            {
                _MemoryUtilizedPercentage = value;
                if (MemoryUtilizedPercentageChanged != null)
                {
                    MemoryUtilizedPercentageChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        public Parameter EnableDisableParameter
        {
            get
            {
                return enableDisablePara;
            }
        }

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
                // Writing the flag also pushes "1" or "0" into the enable parameter, which is null
                // for an unsupported category.
                EnableDisableParameter.SetCurrentValue((isEnabled == true) ? "1" : "0");
            }
        }

        public bool IsSupported
        {
            get
            {
                return isSupported;
            }
        }

        public DLParsingGlobalData GlobalData
        {
            get
            {
                return globalData;
            }
            set
            {
                // Replacing the global data neither moves the memory-changed subscription nor
                // reruns the size computation.
                globalData = value;
            }
        }

        public DLParsingField GenderOption
        {
            get
            {
                return genderOption;
            }
            set
            {
                genderOption = value;

                // Each selection setter reruns the size computation, so MemoryUtilized and
                // IsDefaultChanged follow immediately. No setter checks the new value against the
                // option lists.
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
        }

        public DLParsingField DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds display text from the format and separator Names. With name "MMDDYY" and
        /// separator "/", each MM, DD and YY gets "/" appended, giving "MM/DD/YY/", and the last
        /// character is cut to give "MM/DD/YY". A separator named "Space" is used as " ". Names
        /// starting with "No " return the format name unchanged, and any other longer name is
        /// appended after "  Seperator : ". Both selections must be non-null when date formats are
        /// supported.
        /// </summary>
        public string DataFormatDisplay
        {
            get
            {
                if (globalData.SupportDateFormats)
                {
                    string value = dateFormat.Name;
                    string sep = dateSeperator.Name;
                    if (sep == "Space")
                    {
                        sep = " ";
                    }
                    if (sep.Length == 1)
                    {
                        value = value.Replace("MM", "MM" + sep).Replace("DD", "DD" + sep).Replace("YY", "YY" + sep);
                        //remove the final seperator
                        return value.Substring(0, value.Length - 1);
                    }
                    else if(sep.StartsWith("No "))
                    {
                        return value;
                    }

                    return value + "  Seperator : " + sep;
                }
                return "";
            }
        }

        public DLParsingField DateSeperator
        {
            get
            {
                return dateSeperator;
            }
            set
            {
                dateSeperator = value;
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
        }

        public bool IsCustomDateFormat
        {
            get
            {
                return isCustomDateFormat;
            }
            set
            {
                isCustomDateFormat = value;

                // Switching to simple mode picks the first simple format if none is selected yet.
                // Switching back to custom keeps the simple selection.
                if (!value)
                {
                    if (simpleDateFormat == null && globalData.SimpleDateFormats.Count > 0)
                    {
                        simpleDateFormat = globalData.SimpleDateFormats[0];
                    }
                }
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
        }

        public DLParsingField SimpleDateFormat
        {
            get
            {
                return simpleDateFormat;
            }
            set
            {
                simpleDateFormat = value;
                if (value == null)
                {
                    // Clearing the simple format forces custom mode through the field, without
                    // running IsCustomDateFormat's setter.
                    isCustomDateFormat = true;
                }
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
        }

        public ObservableCollection<DLParsingRule> Rules
        {
            get
            {
                return rules;
            }
            set
            {
                // The new list replaces the old one outright. A null list makes the size
                // computation throw in its foreach.
                rules = value;
                globalData_MemoryChangedEvent(this, new EventArgs());
            }
        }

        public bool IsDefault
        {
            get
            {
                // An empty or null rule list counts as default before any other setting is
                // checked, so the enable value and selections are ignored in that case.
                if (rules == null || rules.Count == 0)
                {
                    return true;
                }

                //these versions check for factory defaults
                if (GlobalData.Version == "1.9")
                {
                    // Only the version strings "1.9", "1.8" and "1.3" require the first rule to
                    // keep the name "Factory Defaults". Other versions skip this check.
                    if (rules[0].RuleName != "Factory Defaults")
                    {
                        return false;
                    }
                }
                if (GlobalData.Version == "1.8")
                {
                    if (rules[0].RuleName != "Factory Defaults")
                    {
                        return false;
                    }
                }
                if (GlobalData.Version == "1.3")
                {
                    if (rules[0].RuleName != "Factory Defaults")
                    {
                        return false;
                    }
                }

                // Current and default parameter values are compared as strings.
                if (EnableDisableParameter.CurrentValue.Value != EnableDisableParameter.DefaultValue.Value)
                {
                    return false;
                }

                // Selections are compared with their list's first entry as objects, while the size
                // computation compares their Value strings.
                if (globalData.SupportDateFormats)
                {
                    if (dateFormat != globalData.DateFormats[0])
                    {
                        return false;
                    }
                }
                if (globalData.SupportDateSeperators)
                {
                    if (dateSeperator != globalData.DateSeperators[0])
                    {
                        return false;
                    }
                }
                if (globalData.SupportGenderOptions)
                {
                    if (genderOption != globalData.GenderOptions[0])
                    {
                        return false;
                    }
                }

                // Each rule must have as many output fields as default fields, with Values
                // matching in the same order. A reordered but otherwise equal list is not default.
                foreach (DLParsingRule rule in Rules)
                {
                    if (rule.DefaultOutputFields.Count != rule.OutputFields.Count)
                    {
                        return false;
                    }
                    for (int i = 0; i < rule.OutputFields.Count; i++)
                    {
                        if (rule.DefaultOutputFields[i].Value != rule.OutputFields[i].Value)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unsubscribing with a fresh delegate works because delegates for the same method and
        /// target compare equal. Any exception is swallowed, including the one from a null
        /// globalData after the constructor returned early.
        /// </summary>
        public void Dispose()
        {
            try
            {
                globalData.MemoryChangedEvent -= new EventHandler(globalData_MemoryChangedEvent);
            }
            catch (Exception )
            {
            }
        }

        #endregion
    }
}
