/*
 * Loads choice lists and limits from a data-dictionary XmlDocument into one object that the rest
 * of the program reads instead of querying the XML again. Populate must run first: until then the
 * five ParameterValue collections are empty, the size and rule limits are 0, and the folder, path
 * and version strings are null. Populate appends to the collections held in the backing fields and
 * fills the read-only values by XPath. It then builds VariableXPaths from every variable element.
 * The remaining boolean flags are plain settable state with their own defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Xml;
using System.Collections.ObjectModel;

namespace NGSolutionGlobals
{
    public class SMSGlobalData
    {
        /// <summary>
        /// Flag bits that can be OR-combined; for example OnPackage | OnDateTime gives 0x0005, and
        /// (value &amp; OnScannerAttach) != 0 tests a single event.
        /// </summary>
        [Flags]
        public enum DeviceEvents
        {
            OnPackage      = 0x0001,
            OnScannerAttach = 0x0002,
            OnDateTime      = 0x0004,
            OnServiceStart = 0x0008
        };
        /// <summary>
        /// Maps each variable's name attribute to its xpath attribute; filled only by Populate,
        /// where the first variable with a given name wins.
        /// </summary>
        public Dictionary<string, string> VariableXPaths = new Dictionary<string, string>();
        /// <summary>
        /// Expects the variable, template, sms and folders elements to exist with the attributes
        /// read below. SelectSingleNode returns null for a missing node and the attribute indexer
        /// returns null for a missing attribute, so either ends in a NullReferenceException partway
        /// through and leaves the object partly filled. Calling Populate twice appends every list
        /// entry again, while VariableXPaths keeps its first entries.
        /// </summary>
        public void Populate(XmlDocument dataDictionary)
        {
            ParameterValue textValue;
            // Each value element becomes one ParameterValue, built from its text, textid and name
            // attributes in document order; the same pattern repeats for the next four variables.
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='ExecutionMode']/values/value"))
            {
                textValue = new ParameterValue(node.Attributes["text"].Value,
                      node.Attributes["textid"].Value,
                      node.Attributes["name"].Value);
                executionModes.Add(textValue);
            }
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='LogMethod']/values/value"))
            {
                textValue = new ParameterValue(node.Attributes["text"].Value,
                    node.Attributes["textid"].Value,
                    node.Attributes["name"].Value);
                logMethods.Add(textValue);
            }
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='BestManagementModeOrder']/values/value"))
            {
                textValue = new ParameterValue(node.Attributes["text"].Value,
                      node.Attributes["textid"].Value,
                      node.Attributes["name"].Value);
                bestManagementModeOrders.Add(textValue);
            }
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='Recurrent']/values/value"))
            {
                textValue = new ParameterValue(node.Attributes["text"].Value,
                      node.Attributes["textid"].Value,
                      node.Attributes["name"].Value);
                recurrentIntervals.Add(textValue);
            }
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='ManagementProtocol']/values/value"))
            {
                textValue = new ParameterValue(node.Attributes["text"].Value,
                      node.Attributes["textid"].Value,
                      node.Attributes["name"].Value);
                managementProtocols.Add(textValue);
            }
            // TryParse leaves 0 in the field when the text is not an integer, so a malformed limit
            // reads as 0 rather than throwing; nothing here checks that min, default and max are
            // in order.
            int.TryParse(dataDictionary.SelectSingleNode("//templates/template[@name='rules']").Attributes["maxOccurence"].Value, out maxRuleCount);
            int.TryParse(dataDictionary.SelectSingleNode("//variables/variable[@name='LogFileSize']/min").InnerText, out minLogSize);
            int.TryParse(dataDictionary.SelectSingleNode("//variables/variable[@name='LogFileSize']/value").InnerText, out defaultLogSize);
            int.TryParse(dataDictionary.SelectSingleNode("//variables/variable[@name='LogFileSize']/max").InnerText, out maxLogSize);
            defaultLogPath = dataDictionary.SelectSingleNode("//variables/variable[@name='LogPath']").Attributes["default"].Value;

            //Created to eliminate constant traves back to xml file
            ldfVersion = dataDictionary.SelectSingleNode("//sms").Attributes["version"].Value;
            configFolder = dataDictionary.SelectSingleNode("//folders/scncfg").InnerText;
            pluginFolder = dataDictionary.SelectSingleNode("//folders/scnplg").InnerText;

            //populate XPath Dictionary
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable"))
            {
                var name = node.Attributes["name"].Value;
                // Skipping repeated names keeps Add from throwing when two variables share a name.
                if (!(VariableXPaths.ContainsKey(name)))
                {
                    VariableXPaths.Add(name, node.Attributes["xpath"].Value);
                }
            }
        }

        private string defaultLogPath;
        public string DefaultLogPath
        {
            get { return defaultLogPath; }
        }

        private ObservableCollection<ParameterValue> managementProtocols = new ObservableCollection<ParameterValue>();
        /// <summary>
        /// ManagementProtocols and RecurrentIntervals can be replaced through their setters;
        /// Populate adds to whichever collection the field holds at the time it runs.
        /// </summary>
        public ObservableCollection<ParameterValue> ManagementProtocols
        {
            get { return managementProtocols; }
            set { managementProtocols = value;}
        }

        private ObservableCollection<ParameterValue> recurrentIntervals = new ObservableCollection<ParameterValue>();
        public ObservableCollection<ParameterValue> RecurrentIntervals
        {
            get { return recurrentIntervals; }
            set { recurrentIntervals = value; }
        }

        private ObservableCollection<ParameterValue> bestManagementModeOrders = new ObservableCollection<ParameterValue>();
        public ObservableCollection<ParameterValue> BestManagementModeOrders
        {
            get { return bestManagementModeOrders; }
        }

        private int maxRuleCount;
        public int MaxRuleCount
        {
            get { return maxRuleCount; }
        }

        private ObservableCollection<ParameterValue> logMethods = new ObservableCollection<ParameterValue>();
        public ObservableCollection<ParameterValue> LogMethods
        {
            get { return logMethods; }
        }

        private ObservableCollection<ParameterValue> executionModes = new ObservableCollection<ParameterValue>();
        public ObservableCollection<ParameterValue> ExecutionModes
        {
            get { return executionModes; }
        }

        private string ldfVersion;
        public string LDFVersion
        {
            get { return ldfVersion; }
        }

        /// <summary>
        /// Starts true; Populate does not touch this flag, EventOnPackageDownload (also true) or
        /// IsSaved (false), so only their setters change them.
        /// </summary>
        private bool isRunAsService = true;
        public bool IsRunAsService
        {
            get { return isRunAsService; }
            set { isRunAsService = value; }
        }

        private int minLogSize;
        public int MinLogSize
        {
            get { return minLogSize; }
        }

        private int maxLogSize;
        public int MaxLogSize
        {
            get { return maxLogSize; }
        }

        private int defaultLogSize;
        public int DefaultLogSize
        {
            get { return defaultLogSize; }
        }

        // Created to eliminate constant travels back to xml file
        private string pluginFolder;
        public string PluginFolder
        {
            get { return pluginFolder; }
        }

        private string configFolder;
        public string ConfigFolder
        {
            get { return configFolder; }
        }

        private bool eventOnPackageDownload = true;
        public bool EventOnPackageDownload
        {
            get { return eventOnPackageDownload; }
            set { eventOnPackageDownload = value;}
        }

        private bool isSaved = false;
        public bool IsSaved
        {
            get { return isSaved; }
            set { isSaved = value; }
        }

    }
}
