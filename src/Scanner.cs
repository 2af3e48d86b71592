/*
 * Holds one scanner's configuration model: identity data, capability tables, the raw parameter
 * dictionary with its grouped tree, ADF and parsing rule sets, and config-file naming. Most
 * derived properties scan the CAP_PROGRAMMING protocols or look up raw parameters by ID, so
 * Capabilities and RawParameterDictionary must be filled before they are read. Setters for
 * ConfigName, RebootDefaultCable and the ADF change handler write back into RawParameterDictionary
 * entries. AddADFRules wires the ADF category's change event to a handler that resets the ADF
 * parameters to their defaults.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;

namespace NGSolutionGlobals
{
    public class Scanner
    {
        /// <summary>
        /// Builds an instance that IsValid reports as false, with only the default cable table from
        /// Init.
        /// </summary>
        public Scanner()
        {
            Init();
        }

        /// <summary>
        /// Must run once per instance, because SortedDictionary.Add throws on a duplicate key, so a
        /// second call would fail on key 0.
        /// </summary>
        private void Init()
        {
            _ConfiguredCables.Add(0, "XUA"); //defaults
            _ConfiguredCables.Add(1, "");
            _ConfiguredCables.Add(2, "");
        }
        
        /// <summary>
        /// If any argument is null it returns before Init, leaving _ConfiguredCables empty and
        /// IsValid false; otherwise the model becomes the first supported model.
        /// </summary>
        public Scanner(string Model, string PluginRevision, string Family)
        {
            if (Model == null || PluginRevision == null || Family == null)
            {
                _IsValid = false;
                return;
            }
            _Family = Family;
            _SupportedModels.Add(Model);
            _PluginRevision = PluginRevision;
            Init();
            _IsValid = true;
        }

        private bool _IsValid;

        public bool IsValid
        {
            get { return _IsValid; }
        }

        private int _PluginBuild;
        private int _FirmwareVersion;
        private string _PluginName;

        /// <summary>
        /// Keyed by capability category; the derived properties below index CAP_PROGRAMMING
        /// directly, so that key must exist for them to give a real answer.
        /// </summary>
        private Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> _Capabilities = new Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory>();

        private string _PluginRevision = "";

        public Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> Capabilities
        {
            get { return _Capabilities; }
            set { _Capabilities = value; }
        }

        /// <summary>
        /// Returns false for an instance whose IsValid is false and keeps the previous category;
        /// the argument itself must not be null.
        /// </summary>
        public bool AddADFRules(ADFParaCat ADFParameterCat)
        {
            if (ADFParameterCat.IsValid)
            {
                // The handler is removed from the replaced instance, so only the current category
                // can trigger the ADF reset.
                if (_ADFParameterCat != null)
                {
                    _ADFParameterCat.ADFSettingChanged -= _ADFParameterCat_ADFSettingChanged;
                }
                _ADFParameterCat = ADFParameterCat;
                _ADFParameterCat.ADFSettingChanged += _ADFParameterCat_ADFSettingChanged;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike AddADFRules there is no validity check; any non-null category is accepted.
        /// </summary>
        public bool AddDLParsingRules(DLParsingParaCat DLParsingParameterCat)
        {
            if (DLParsingParameterCat != null)
            {
                _DLParsingParameterCat = DLParsingParameterCat;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the RSM-BATCH-SIZE attribute of the first SCN-PARAM-PROG capability found under
        /// an XUA protocol, or "5" when none is found.
        /// </summary>
        public string RSMBatchSize { get {
            string defaultValue = "5";
            try
            {
                // A missing CAP_PROGRAMMING key throws KeyNotFoundException here, which the catch
                // turns into the "5" default.
                foreach (Protocol Protocol in this.Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                {
                    if (Protocol.ID.StartsWith("XUA"))
                    {
                        foreach (Capability capability in Protocol.CapabilityList)
                        {
                            if (capability.ID == "SCN-PARAM-PROG")
                            {
                                foreach (Attribute attribute in capability.Attributes)
                                {
                                    if (attribute.ID == "RSM-BATCH-SIZE")
                                    {
                                        return attribute.Value;
                                    }
                                }
                                // Once the first matching capability is found the search ends,
                                // even if later protocols carry the attribute.
                                return defaultValue;
                            }
                        }
                    }
                }
                return defaultValue;
            }
            catch (System.Exception)
            {
            }
            return defaultValue;
        }
        }
        /// <summary>
        /// Needs AddADFRules to have run first, since ADFParameterCat is null until then.
        /// </summary>
        public void CleanADF()
        {
            foreach (var rules in ADFParameterCat.RuleSets.Values)
            {
                rules.CleanInvalidRules();
            }
        }
        // when user change ADF setting
        void _ADFParameterCat_ADFSettingChanged(object sender, System.EventArgs e)
        {
            // Any change to an ADF setting empties the ADF buffer parameter, clears all rules and
            // puts the prefix, suffix and data format parameters back to their defaults.
            if (this.RawParameterDictionary.ContainsKey(GlobalConstants.ADF_BUFFER_PARAMETER_ID))
            {
                RawParameterDictionary[GlobalConstants.ADF_BUFFER_PARAMETER_ID].SetCurrentValue(GlobalConstants.ADF_EMPTY_BUFFER);
            }

            this.ADFParameterCat.ClearADFRules();

            // reset all ADF Command
            string[] keys = { GlobalConstants.ADF_PREFIX_KEYCAT_PARAMETER_ID, GlobalConstants.ADF_PREFIX_KEYCODE_PARAMETER_ID,
                GlobalConstants.ADF_SUFFIX1_KEYCAT_PARAMETER_ID, GlobalConstants.ADF_SUFFIX1_KEYCODE_PARAMETER_ID,
                GlobalConstants.ADF_SUFFIX2_KEYCAT_PARAMETER_ID, GlobalConstants.ADF_SUFFIX2_KEYCODE_PARAMETER_ID,
                GlobalConstants.ADF_DATA_FORMAT_PARAMETER_ID };
            // Keys not present for this scanner are skipped, so a model lacking some ADF
            // parameters is still reset without error.
            foreach (string key in keys)
            {
                if (RawParameterDictionary.ContainsKey(key))
                {
                    RawParameterDictionary[key].SetCurrentValue(RawParameterDictionary[key].DefaultValue.Value);
                }
            }
            // Prefix and suffixes are restored only when a default exists; a null default leaves
            // the current value as it is.
            if (this.ADFParameterCat.PrefixDefault != null)
                this.ADFParameterCat.Prefix = this.ADFParameterCat.PrefixDefault;
            if (this.ADFParameterCat.Suffix1Default != null)
                this.ADFParameterCat.Suffix1 = this.ADFParameterCat.Suffix1Default;
            if (this.ADFParameterCat.Suffix2Default != null)
                this.ADFParameterCat.Suffix2 = this.ADFParameterCat.Suffix2Default;
        }

        /// <summary>
        /// Null arguments are stored as empty strings, which makes ConfigFileName fall back to the
        /// generated name.
        /// </summary>
        public void SetFileInfo(string ConfigFilename, string ConfigFileVersion)
        {
            _ConfigFilename = ConfigFilename == null ? "" : ConfigFilename;
            _ConfigFileVersion = ConfigFileVersion == null ? "" : ConfigFileVersion;
        }

        /// <summary>
        /// Every parameter whose UI type is "TICK" is set to "0", whatever group it belongs to.
        /// </summary>
        public void DisableAllBarcodes()
        {
            foreach (Parameter para in RawParameterDictionary.Values)
            {
                if (para.UIType == "TICK")
                {
                    para.SetCurrentValue("0");
                }
            }
        }

        private DLParsingParaCat _DLParsingParameterCat;

        public DLParsingParaCat DLParsingParameterCat
        {
            get { return _DLParsingParameterCat; }
        }
        
        private ADFParaCat _ADFParameterCat;
        
        public ADFParaCat ADFParameterCat
        {
            get { return _ADFParameterCat; }
        }

        private List<ParameterItem> configOptions = new List<ParameterItem>();

        public List<ParameterItem> ConfigOptions
        {
            get { return configOptions; }
            set { configOptions = value; }
        }

        private Dictionary<string, Parameter> configOptionsDictionary = new Dictionary<string, Parameter>();

        public Dictionary<string, Parameter> ConfigOptionsDictionary
        {
            get { return configOptionsDictionary; }
            set { configOptionsDictionary = value; }
        }

        private string _ConfigFilename = "";
        private string _ConfigFileVersion = "001";

        public string ConfigFileName
        {
            get {

                // An empty stored filename means a name is generated on each read, so the date
                // part follows the current day.
                if (_ConfigFilename == "") //not saved config ever before
                {

                    if (_ConfigName == "")  //even no name??
                    {
                        // For Family "F" and an empty config name this yields "Config
                        // File_F_Untitled_" followed by today's date as year.month.day and
                        // ".scncfg".
                        return "Config File_" + _Family + "_" + "Untitled_" + System.DateTime.Now.ToString("yyyy.MM.dd") + ".scncfg";
                    }
                    return "Config File_" + _Family + "_" + _ConfigName + "_" + System.DateTime.Now.ToString("yyyy.MM.dd") + ".scncfg";
                }
                else
                {
                    return _ConfigFilename;
                }
            }
            set { _ConfigFilename = value; }
        }
        public string ConfigFileVersion
        {
            get { return _ConfigFileVersion; }
            set { _ConfigFileVersion = value; }
        }

        private string _Family = "";

        public string Family
        {
            get { return _Family; }
            // Assignments after the first non-empty value are ignored.
            set { if (_Family == "") _Family = value; }//only allow set once - if scanner oject do not destroy on product changing!
        }

        //Parameter groups and parameters --------------------
        List<ParameterItem> _ScannerParameters = new List<ParameterItem>();

        public List<ParameterItem> ScannerParameters
        {
            get { return _ScannerParameters; }
            set { _ScannerParameters = value; }
        }

        private List<string> _SupportedModels = new List<string>();
        private string _Firmware = "";
        private GlobalEnumerations.NGPluginTypes _FirmwareType = GlobalEnumerations.NGPluginTypes.NONE;
        private string _PluginSchemaVersion = "";

        private string _Notes = "";

        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }
        private Dictionary<string, RawParameterGroup> _RawParameterGroups = new Dictionary<string, RawParameterGroup>();
        private Dictionary<string, Parameter> _RawParameterDictionary = new Dictionary<string, Parameter>();

        public Dictionary<string, RawParameterGroup> RawParameterGroups
        {
            get { return _RawParameterGroups; }
            // The new dictionary is accepted only while the current one is empty; later
            // assignments are ignored.
            set { _RawParameterGroups = (_RawParameterGroups.Count == 0) ? value : _RawParameterGroups; }
        }
        /// <summary>
        /// An unknown group name gives false, as does any group whose variation count is not zero.
        /// </summary>
        public bool IsFactoryDefault(string Group)
        {
            return _RawParameterGroups.ContainsKey(Group) && _RawParameterGroups[Group].VariationFromDefault == 0;
        }

        public Dictionary<string, Parameter> RawParameterDictionary
        {
            get { return _RawParameterDictionary; }
            // As with RawParameterGroups, only the first assignment to an empty dictionary takes
            // effect.
            set { _RawParameterDictionary = (_RawParameterDictionary.Count == 0) ? value : _RawParameterDictionary; }
        }

        private GlobalEnumerations.ScannerObjectStates _State = GlobalEnumerations.ScannerObjectStates.UNKNOWN;

        public GlobalEnumerations.ScannerObjectStates State
        {
            get { return _State; }
            set { _State = value; }
        }

        ScannerPlugInVersion _Plugin = new ScannerPlugInVersion();

        public ScannerPlugInVersion Plugin
        {
            get { return _Plugin; }
            set
            {
                _Plugin = value;
                if (!object.ReferenceEquals(null, value))
                {
                    // The setter only raises the state to EXACT_MATCH; an unavailable plugin
                    // leaves PluginState unchanged.
                    if (_Plugin.IsAvailable)
                        _PluginState = GlobalEnumerations.PluginStates.EXACT_MATCH;
                }
            }
        }

        GlobalEnumerations.PluginStates _PluginState = GlobalEnumerations.PluginStates.NOT_FOUND;

        public GlobalEnumerations.PluginStates PluginState
        {
            get { return _PluginState; }
            set { _PluginState = value; }
        }
        string _ConfigName = "";

        public string ConfigName
        {
            get { return _ConfigName; }
            set
            {
                _ConfigName = value;

                if (RawParameterDictionary.ContainsKey(GlobalConstants.CONFIG_NAME_PARAMETER_ID))
                {
                    // The name is padded to 16 characters and followed by an apostrophe, so "Shop"
                    // becomes "Shop", 12 spaces and "'" (17 characters); longer names are not
                    // truncated.
                    RawParameterDictionary[GlobalConstants.CONFIG_NAME_PARAMETER_ID].CurrentValue.Value = ConfigName.PadRight(16, ' ') + '\'';
                }
            }
        }
        /// <summary>
        /// Keys 0 to 2 are seeded by Init, with 0 set to "XUA" and the others empty.
        /// </summary>
        private SortedDictionary<int, string> _ConfiguredCables = new SortedDictionary<int, string>();

        public SortedDictionary<int, string> ConfiguredCables
        {
            get { return _ConfiguredCables; }
            set { _ConfiguredCables = value; }
        }

        string _RebootDefaultCable = "";

        public string RebootDefaultCable
        {
            get { return _RebootDefaultCable; }
            set
            {
                if (RawParameterDictionary.ContainsKey(GlobalConstants.HOSTTYPE_PARAMETER_ID))//for QT25/28 FMM6, no 383 for USB default cable
                {
                    Dictionary<int, string> HostType_Value_Mapping = GlobalEnumerations.HostTypeMapping();//for change cable combo in toolbar
                    // The cable name is looked up by value in the host-type mapping and the first
                    // matching integer key is written as the host-type parameter's value.
                    if(HostType_Value_Mapping.ContainsValue(value))
                    {
                        foreach(int key in HostType_Value_Mapping.Keys)
                        {
                            if(HostType_Value_Mapping[key] == value)
                            {
                                RawParameterDictionary[GlobalConstants.HOSTTYPE_PARAMETER_ID].CurrentValue.Value = key.ToString();
                                break;
                            }
                        }
                    }
                    else//for change cable to not support USB cable: RSM=>RS232
                    {
                        // An unmapped cable name puts the host-type parameter back to its default
                        // value.
                        RawParameterDictionary[GlobalConstants.HOSTTYPE_PARAMETER_ID].CurrentValue.Value = RawParameterDictionary[GlobalConstants.HOSTTYPE_PARAMETER_ID].DefaultValue.Value;
                    }
                }
                // The cable name is stored even when no host-type parameter exists.
                _RebootDefaultCable = value; 
            }
        }


        private bool _IsCableSettingChanged = false;

        public bool IsCableSettingChanged
        {
            get { return _IsCableSettingChanged; }
            set { _IsCableSettingChanged = value; }
        }

        /// <summary>
        /// Only the presence of the ADF data format parameter decides support.
        /// </summary>
        public bool IsSuffixPrefixSupported
        {
            get { return RawParameterDictionary.ContainsKey(GlobalConstants.ADF_DATA_FORMAT_PARAMETER_ID); }
        }

        public bool IsCableProgrammable
        {
            get
            {
                try
                {
                    bool isSynapseProgrammable = false;//Synapse
                    bool isAttributeProgrammable = false;//Attribute
                    // A protocol starting with "XUA" that has the SCN-SYNP-PROG-1.0 capability
                    // returns true at once, regardless of other protocols.
                    foreach (Protocol Protocol in this.Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                    {
                        if (Protocol.ID.StartsWith("XSA"))
                        {
                            isSynapseProgrammable = true;
                        }

                        if (Protocol.ID.StartsWith("XUA"))
                        {
                            isAttributeProgrammable = true;
                            foreach (Capability capability in Protocol.CapabilityList)
                            {
                                if (capability.ID == "SCN-SYNP-PROG-1.0")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    // Otherwise programmable only when some "XSA" protocol exists and no "XUA"
                    // protocol does; for example XSA-45078-0 together with a plain XUA-45001-1
                    // gives false.
                    return isSynapseProgrammable && !isAttributeProgrammable;
                }
                catch (System.Exception)
                {
                }
                return false;
            }
        }

        public string SynapseVersion
        {
            get
            {
                try
                {
                    foreach (Protocol Protocol in this.Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                    {
                        foreach (Capability capability in Protocol.CapabilityList)
                        {
                            // The last three characters of the matched ID give "1.0", the same
                            // value returned when nothing matches or an exception occurs.
                            if (capability.ID == "SCN-SYNP-PROG-1.0")
                            {
                                //id is "SCN-SYNP-PROG-1.0"
                                return capability.ID.Substring(capability.ID.Length - 3);
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                return "1.0";
            }
        }
        /// <summary>
        /// Returns false when no group of that name exists anywhere in the ScannerParameters tree.
        /// </summary>
        public bool SetGroupSettingsToDefault(string GroupName)
        {
            ParameterGroup GroupNode = this.SearchScannerParaGroup(this.ScannerParameters, GroupName);
            if (GroupNode == null) return false;

            this.SetGroupToDefault(GroupNode);
            return true;
        }

        /// <summary>
        /// Walks the group recursively, so parameters in nested subgroups are reset too.
        /// </summary>
        private void SetGroupToDefault(ParameterGroup selectedNode)
        {
            foreach (ParameterItem para in selectedNode.Items)
            {
                if (para.ItemType == GlobalEnumerations.NGItemTypes.PARAMETER)
                {
                    Parameter p = (Parameter)para.Item;
                    // Caption, text ID and value are copied field by field rather than through
                    // SetCurrentValue.
                    p.CurrentValue.Caption = p.DefaultValue.Caption;
                    p.CurrentValue.CaptionTextID = p.DefaultValue.CaptionTextID;
                    p.CurrentValue.Value = p.DefaultValue.Value;
                }


                if (para.ItemType == GlobalEnumerations.NGItemTypes.GROUP)
                {
                    ParameterGroup p = (ParameterGroup)para.Item;
                    SetGroupToDefault(p);
                }

            }

            return;
        }

        /// <summary>
        /// A null parent gives null instead of starting the search.
        /// </summary>
        public ParameterGroup SearchScannerParaGroup(
            ParameterGroup ParentGroup, 
            string GroupName)
        {
            if (ParentGroup == null) 
                return null;

            return this.SearchScannerParaGroup(ParentGroup.Items, GroupName);
        }

        /// <summary>
        /// Depth-first search that checks each group's name before descending into it, so the first
        /// match in tree order is returned and the top level is not preferred over earlier
        /// subgroups.
        /// </summary>
        public ParameterGroup SearchScannerParaGroup(List<ParameterItem> ScannerParameterList, string GroupName)
        {
            foreach (ParameterItem item in ScannerParameterList)
            {
                if (item.ItemType == GlobalEnumerations.NGItemTypes.GROUP)
                {

                    ParameterGroup ScannerParaGroup = (ParameterGroup)item.Item;
                    if (ScannerParaGroup.Name == GroupName)
                    {
                        return ScannerParaGroup;
                    }

                    ParameterGroup result = this.SearchScannerParaGroup(
                        ScannerParaGroup.Items,
                        GroupName);

                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// No exception is caught, so a missing CAP_PROGRAMMING entry propagates to the caller.
        /// </summary>
        public List<ProgrammingBarcodeType> SupportedProgrammingBarcodeTypes {
            get {
                List<ProgrammingBarcodeType> PBCPList =new List<ProgrammingBarcodeType>();
                foreach (Protocol p in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                {
                    if (p.ID.StartsWith("PBC"))
                    {
                        ProgrammingBarcodeType model = new ProgrammingBarcodeType(p);
                        // Protocols whose barcode type resolves to "Invalid" are left out.
                        if (model.BarcodeID != "Invalid")
                            PBCPList.Add(model);
                    }
                }
                return PBCPList;
            }
            
        }

        public List<GlobalEnumerations.EConfigurationProtocols> SupportedEProgrammingProtocols
        {
            get
            {
                List<GlobalEnumerations.EConfigurationProtocols> ProtocolsList = new List<GlobalEnumerations.EConfigurationProtocols>();
                foreach (Protocol p in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                {
                    if (p.ID.StartsWith("PBC"))
                    {
                        continue;
                    }
                    // Only protocols that advertise SCN-PARAM-PROG are mapped; "PBC" protocols are
                    // skipped before this check.
                    int count = p.CapabilityList.Count(cap => cap.ID == "SCN-PARAM-PROG");
                    if (count > 0)
                    {
                        // IDs not listed fall through and add nothing; two listed IDs with the
                        // same mode, such as XUA-45001-9 and XUA-45001-10, add that mode twice.
                        switch(p.ID)
                        {
                            case "XUA-45001-1":
                                ProtocolsList.Add(GlobalEnumerations.EConfigurationProtocols.USB_IBM_OPOS);
                                break;
                            case "XUA-45001-9":
                            case "XUA-45001-10":
                                ProtocolsList.Add(GlobalEnumerations.EConfigurationProtocols.USB_SNAPI);
                                break;
                            case "SSI-383-9":
                                ProtocolsList.Add(GlobalEnumerations.EConfigurationProtocols.RS232_SSI);
                                break;
                            case "XSA-45078-0":
                            case "XSA-45078-1":
                                ProtocolsList.Add(GlobalEnumerations.EConfigurationProtocols.RS232_SPCI);
                                break;
                        }
                    }
                }
                return ProtocolsList;
            }

        }
        public List<GlobalEnumerations.ScannerCommunicationMode> SupportedCommunicationModes
        {
            //USB OPOS	  = 0x01, (RST)tmin_plug_id_usb_opos
            //USB HID	  = 0x03, (RST)dcp_tmin_plug_id_coe_usb_HID's followings
            //USB SNAPI Dat	  = 0x09, (RST)tmin_standard_product_id_snapi_data
            //USB SNAPI Image = 0x0A, (RST)tmin_standard_product_id_snapi_imaging
            /* for MP6*， only usb OPOS supported, no mater what communication mode set 
           <USB Communication>
            <ConfigurableProtocol id=”XUA-45001-1”>
              <Capability id=”SCN-PARAM-PROG”/>
              <Capability id=”SCN-SYNP-PROG-1.0”/>
            </ConfigurableProtocol>
        */
            get
            {
                List<GlobalEnumerations.ScannerCommunicationMode> CommunicationModes = new List<GlobalEnumerations.ScannerCommunicationMode>();
                // Stays empty unless the plugin's RSM version is at least 2 and parameter "45001"
                // exists; each allowed value of that parameter adds its modes, for example values
                // "1", "9" and "10" give OPOS, image SNAPI and a single data SNAPI.
                if (IsRSM2 && this.RawParameterDictionary.ContainsKey("45001"))
                {
                    Parameter comMode = this.RawParameterDictionary["45001"];
                    foreach (ParameterValue sValue in comMode.ParaValues.Values)
                    {
                        switch (sValue.Value)
                        {
                            case "1":
                                CommunicationModes.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_OPOS);
                                break;
                            case "3":
                                CommunicationModes.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_HID);
                                break;
                            case "9":
                                CommunicationModes.Add(GlobalEnumerations.ScannerCommunicationMode.IMAGE_USB_SNAPI);
                                if(!CommunicationModes.Contains(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI))
                                    CommunicationModes.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI);
                                break;
                            case "10":
                                if(!CommunicationModes.Contains(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI))
                                    CommunicationModes.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI);
                                break;
                        }
                    }
                    // When the plugin's first model name begins with "MP6", the list built above
                    // is replaced by OPOS alone.
                    if(Plugin!=null && Plugin.Models.Count>0 && Plugin.Models[0].StartsWith("MP6"))
                    {
                        CommunicationModes.Clear();
                        CommunicationModes.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_OPOS);
                    }
                }
                return CommunicationModes;
            }
        }

        public bool SupportDisableScanningParameterBarcodes
        {
            get
            {
                return this.RawParameterDictionary.ContainsKey(GlobalConstants.PARAMETER_SCANNING_ALLOWED);
            }
        }

        /// <summary>
        /// Reads Plugin without a null check, so a null Plugin makes this throw.
        /// </summary>
        public bool IsRSM2
        {
            get { return Plugin.RSMVersion >= 2; }
        }

        /// <summary>
        /// Starts at the time the instance is created until assigned.
        /// </summary>
        private System.DateTime _ConfigFileModifiedDate = System.DateTime.Now;
        public System.DateTime ConfigFileModifiedDate
        {
            get { return _ConfigFileModifiedDate; }
            set { _ConfigFileModifiedDate = value; }
        }
    }
}
