/*
 * Holds DLParsingField entries, each a named value with a group, a description and a field type,
 * and DLParsingGlobalData, which keeps such fields in observable collections and in two
 * dictionaries keyed by each field's Value. AddToDataMap and AddToSettingMap keep the first field
 * seen for a given Value, and MemoryChangedEventRaiser lets callers notify subscribers of a
 * change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.IsolatedStorage;
using System.Windows;
namespace NGSolutionGlobals
{
    /// <summary>
    /// Immutable once built: every value is passed to the constructor and exposed through get-only
    /// properties.
    /// </summary>
    public class DLParsingField
    {
        private GlobalEnumerations.DLFieldTypes fieldType;
        private string name;
        private string dlValue;
        private string description;
        private string group;

        /// <summary>
        /// Arguments come in the order Name, Value, Group, Description, FieldType; Group precedes
        /// Description, and since both are strings, swapping them still compiles.
        /// </summary>
        public DLParsingField(string Name, string Value, string Group, string Description, GlobalEnumerations.DLFieldTypes FieldType)
        {
            name = Name;
            dlValue = Value;
            description = Description;
            group = Group;
            fieldType = FieldType;
        }

        /// <summary>
        /// Returning Name makes anything that displays items through ToString show the field's name
        /// rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public GlobalEnumerations.DLFieldTypes FieldType
        {
            get { return fieldType; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Value
        {
            get { return dlValue; }
        }

        public string Description
        {
            get { return description; }
        }

        public string Group
        {
            get { return group; }
        }
    }

    /// <summary>
    /// Container for the parsing options: observable option lists, two lookup maps and support
    /// flags, with setters that replace whole collections.
    /// </summary>
    public class DLParsingGlobalData
    {
        /// <summary>
        /// Text returned by DefaultDemoBuffer until it is set.
        /// </summary>
        private string defaultDemoBuffer="0x00 0x00";
        private System.Collections.ObjectModel.ObservableCollection<DLParsingField> dataFields = new ObservableCollection<DLParsingField>();

        private Dictionary<string, DLParsingField> dataMap = new Dictionary<string,DLParsingField>();
        private Dictionary<string, DLParsingField> settingMap = new Dictionary<string,DLParsingField>();

        private System.Collections.ObjectModel.ObservableCollection<DLParsingField> seperators = new System.Collections.ObjectModel.ObservableCollection<DLParsingField>();
        private System.Collections.ObjectModel.ObservableCollection<DLParsingField> dateSeperators = new System.Collections.ObjectModel.ObservableCollection<DLParsingField>();
        private System.Collections.ObjectModel.ObservableCollection<DLParsingField> simpleDateFormats = new System.Collections.ObjectModel.ObservableCollection<DLParsingField>();
        private System.Collections.ObjectModel.ObservableCollection<DLParsingField> genderOptions = new System.Collections.ObjectModel.ObservableCollection<DLParsingField>();
        private System.Collections.ObjectModel.ObservableCollection<DLParsingField> dateFormats = new System.Collections.ObjectModel.ObservableCollection<DLParsingField>();

        private bool supportDateFormats;
        private bool supportDateSeperators;
        private bool supportGenderOptions;
        private string version;

        /// <summary>
        /// Raised only when MemoryChangedEventRaiser is called; nothing in this class calls that
        /// method itself.
        /// </summary>
        public event EventHandler MemoryChangedEvent;
        /// <summary>
        /// Sends empty EventArgs, and does nothing when no handler is attached.
        /// </summary>
        public void MemoryChangedEventRaiser()
        {
            if (MemoryChangedEvent != null)
                MemoryChangedEvent(this, new System.EventArgs());
        }

        public string DefaultDemoBuffer
        {
            get { return defaultDemoBuffer; }
            set { defaultDemoBuffer = value; }
        }
        public System.Collections.ObjectModel.ObservableCollection<DLParsingField> DataFields
        {
            get { return dataFields; }
            set { dataFields = value; }
        }

        public bool SupportDateFormats
        {
            get { return supportDateFormats; }
            set { supportDateFormats = value; }
        }
        public bool SupportDateSeperators
        {
            get { return supportDateSeperators; }
            set { supportDateSeperators = value; }
        }
        public bool SupportGenderOptions
        {
            get { return supportGenderOptions; }
            set { supportGenderOptions = value; }
        }
        /// <summary>
        /// Keyed by the field's Value, not its Name: a later field with the same Value is ignored
        /// and the first one stays. A null Value makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public void AddToDataMap(DLParsingField DataField) 
        {
            if (!dataMap.ContainsKey(DataField.Value))
                dataMap.Add(DataField.Value, DataField);
        }
        /// <summary>
        /// Same rule as AddToDataMap, applied to the separate settings map; one field can be in
        /// both maps.
        /// </summary>
        public void AddToSettingMap(DLParsingField DataField) 
        {
            if (!settingMap.ContainsKey(DataField.Value))
                settingMap.Add(DataField.Value, DataField);
        }
        
        /// <summary>
        /// Replacing the map through the setter drops the entries added so far; later AddToDataMap
        /// calls go into the new dictionary.
        /// </summary>
        public Dictionary<string, DLParsingField> DataMap
        {
            get { return dataMap; }
            set { dataMap = value; }
        }
        public Dictionary<string, DLParsingField> SettingMap
        {
            get { return settingMap; }
            set { settingMap = value; }
        }
        public string Version 
        {
            get { return version; }
            set { version = value; }
        }
        /// <summary>
        /// Setting one of these lists swaps the whole collection, so handlers attached to the old
        /// collection do not see items added to the new one.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DLParsingField> Seperators
        {
            get { return seperators; }
            set { seperators = value; }
        }
        public System.Collections.ObjectModel.ObservableCollection<DLParsingField> DateSeperators
        {
            get { return dateSeperators; }
            set { dateSeperators = value; }
        }
        public System.Collections.ObjectModel.ObservableCollection<DLParsingField> SimpleDateFormats
        {
            get { return simpleDateFormats; }
            set { simpleDateFormats = value; }
        }
        public System.Collections.ObjectModel.ObservableCollection<DLParsingField> GenderOptions
        {
            get { return genderOptions; }
            set { genderOptions = value; }
        }
        public System.Collections.ObjectModel.ObservableCollection<DLParsingField> DateFormats
        {
            get { return dateFormats; }
            set { dateFormats = value; }
        }
    }
}
