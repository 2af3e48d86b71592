/*
 * Builds object models from two sources: ReadScandef parses a scanner definition XML file into
 * capability categories, and CreateCascadedModel turns a flat scanner list into a tree of display
 * rows. The XML is walked with nested subtree readers, from the capabilities element to category
 * elements, then protocol or cap elements, then attribute elements, creating one object per
 * element and appending it to its owner's list. CreateCascadedModel links scanners to parents by
 * ParentScannerID in a first pass and one retry pass, and shares each top-level row's alternating
 * background with its descendants. The update-check and progress argument classes raise
 * PropertyChanged from each property setter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Media;
using System.Collections.ObjectModel;

namespace NGSolutionGlobals
{

    /// <summary>
    /// Plain holder for one attribute element of a cap element; ReadAttribute fills ID, Value and
    /// DataType from the XML attributes id, value and data-type, and any that are missing stay
    /// null.
    /// </summary>
    public class Attribute
    {

        private string id;
        private string attributeValue;
        private string datatype;

        /// <summary>
        /// Internal, so instances come only from code in this assembly, such as ReadAttribute
        /// below.
        /// </summary>
        internal Attribute()
        {
        }

        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string Value
        {
            get
            {
                return this.attributeValue;
            }
            set
            {
                this.attributeValue = value;
            }
        }

        public string DataType
        {
            get
            {
                return this.datatype;
            }
            set
            {
                this.datatype = value;
            }
        }
    }


    /// <summary>
    /// Carries the final state of an auto-update run in a public field; assigning it raises no
    /// notification, unlike the check and progress argument classes.
    /// </summary>
    public class AutoUpdateCompleteEventArgs : System.EventArgs
    {
        public GlobalEnumerations.AutoUpdateState UpdateState;
    }


    /// <summary>
    /// Result of an update check; the counts and the flag are set through properties whose setters
    /// raise PropertyChanged, so a subscriber hears about each value as the check fills it in.
    /// </summary>
    public class AutoUpdateCheckEventArgs : EventArgs
    {
        /// <summary>
        /// Raised only through NotifyPropertyChanges, which each property setter calls with its own
        /// property name.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Plain field: assigning it raises no PropertyChanged.
        /// </summary>
        public GlobalEnumerations.AutoUpdateState UpdateState;

        private int _NewPluginCount;
        private int _UpdatedPluginCount;
        private long _PendingPlugInDownloadSize;
        private bool _UtilityUpdateFound;

        public int NewPluginCount
        {
            get
            {
                return _NewPluginCount;
            }
            set
            {
                // The field is stored before the event is raised, so a handler reading
                // NewPluginCount sees the new value; the event fires on every assignment, even
                // when the value is unchanged.
                _NewPluginCount = value;
                NotifyPropertyChanges("NewPluginCount");
            }
        }
        public int UpdatedPluginCount
        {
            get
            {
                return _UpdatedPluginCount;
            }
            set
            {
                _UpdatedPluginCount = value;
                NotifyPropertyChanges("UpdatedPluginCount");
            }
        }
        public long PendingPlugInDownloadSize
        {
            get
            {
                return _PendingPlugInDownloadSize;
            }
            set
            {
                _PendingPlugInDownloadSize = value;
                NotifyPropertyChanges("PendingPlugInDownloadSize");
            }
        }
        public bool UtilityUpdateFound
        {
            get
            {
                return _UtilityUpdateFound;
            }
            set
            {
                _UtilityUpdateFound = value;
                NotifyPropertyChanges("UtilityUpdateFound");
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the given name only when at least one handler is attached;
        /// with none, the call does nothing. It is public, so callers can also raise it for a name
        /// of their choice.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyName));
            }
        }
    }


    /// <summary>
    /// Progress state for the plug-in and utility downloads, kept as separate percentage, status
    /// and message pairs; each setter raises PropertyChanged with its property name through
    /// NotifyPropertyChanges.
    /// </summary>
    public class AutoUpdateProgressEventArgs : EventArgs
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private int _PlugInPercentageComplete;
        private int _UtilityPercentageComplete;
        /// <summary>
        /// Initial status texts returned before the first progress update; the two progress
        /// messages start as empty strings, so readers get an empty string rather than null.
        /// </summary>
        private string _PlugInPercentageCompleteStatus = "Pending plug-in download";
        private string _UtilityPercentageCompleteStatus = "Downloading Utility Update";
        private string _PlugInPercentageCompleteProgMsg = "";
        private string _UtilityPercentageCompleteProgMsg = "";

        public int PlugInPercentageComplete
        {
            get
            {
                return _PlugInPercentageComplete;
            }
            set
            {
                // As in the other setters, the value is stored first and the event then fires on
                // each assignment, including repeats of the same percentage.
                _PlugInPercentageComplete = value;
                NotifyPropertyChanges("PlugInPercentageComplete");
            }
        }
        public int UtilityPercentageComplete
        {
            get
            {
                return _UtilityPercentageComplete;
            }
            set
            {
                _UtilityPercentageComplete = value;
                NotifyPropertyChanges("UtilityPercentageComplete");
            }
        }
        public string PlugInPercentageCompleteStatus
        {
            get
            {
                return _PlugInPercentageCompleteStatus;
            }
            set
            {
                _PlugInPercentageCompleteStatus = value;
                NotifyPropertyChanges("PlugInPercentageCompleteStatus");
            }
        }
        public string UtilityPercentageCompleteStatus
        {
            get
            {
                return _UtilityPercentageCompleteStatus;
            }
            set
            {
                _UtilityPercentageCompleteStatus = value;
                NotifyPropertyChanges("UtilityPercentageCompleteStatus");
            }
        }
        public string PlugInPercentageCompleteProgMsg
        {
            get
            {
                return _PlugInPercentageCompleteProgMsg;
            }
            set
            {
                _PlugInPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("PlugInPercentageCompleteProgMsg");
            }
        }
        public string UtilityPercentageCompleteProgMsg
        {
            get
            {
                return _UtilityPercentageCompleteProgMsg;
            }
            set
            {
                _UtilityPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("UtilityPercentageCompleteProgMsg");
            }
        }
        /// <summary>
        /// Same rule as in the check arguments: the event is raised only when a handler is
        /// attached.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyName));
            }
        }
    }

    public class CableParaCat
    {

    }
    /// <summary>
    /// One cap element from the definition file: ID and Title come from its id and title XML
    /// attributes, and Attributes holds one Attribute per nested attribute element, in document
    /// order.
    /// </summary>
    public class Capability
    {

        private string idcap;
        private string titlecap;

        internal Capability()
        {
        }

        public string ID
        {
            get
            {
                return this.idcap;
            }
            set
            {
                idcap = value;
            }
        }

        public string Title
        {
            get
            {
                return this.titlecap;
            }
            set
            {
                titlecap = value;
            }
        }

        /// <summary>
        /// Returns the list itself, not a copy, so changes made by callers show up in this
        /// capability; the ArrayList is untyped, and Add puts only Attribute objects in it.
        /// </summary>
        public System.Collections.ArrayList Attributes
        {
            get
            {
                return this.attributes;
            }
        }

        System.Collections.ArrayList attributes = new System.Collections.ArrayList();

        /// <summary>
        /// Internal, so outside this assembly the list can be filled only through the returned
        /// Attributes list.
        /// </summary>
        internal void Add(Attribute attribute)
        {
            attributes.Add(attribute);
        }
    }

    /// <summary>
    /// One category element under capabilities, named after that element; the cap-programming
    /// category fills Protocols, while the other categories parsed by ReadScandef fill Capabilities
    /// directly.
    /// </summary>
    public class CapabilityCategory
    {

        private string name;
        System.Collections.ArrayList protocollist = new System.Collections.ArrayList();
        System.Collections.ArrayList capabilitylist = new System.Collections.ArrayList();

        /// <summary>
        /// The name is fixed here and has no setter; ReadScandef passes the element name, such as
        /// "cap-imaging".
        /// </summary>
        internal CapabilityCategory(string categoryname)
        {
            this.name = categoryname;
        }

        /// <summary>
        /// Both lists are returned as the live instances, so items added by callers become part of
        /// the category.
        /// </summary>
        public System.Collections.ArrayList Protocols
        {
            get
            {
                return this.protocollist;
            }
        }

        public System.Collections.ArrayList Capabilities
        {
            get
            {
                return this.capabilitylist;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public void AddProtocol(Protocol protocol)
        {
            protocollist.Add(protocol);
        }

        public void AddCapability(Capability capability)
        {
            capabilitylist.Add(capability);
        }

    }

    /// <summary>
    /// Holds categories added through Add; ReadScandef builds and returns its own dictionary and
    /// does not add to this list.
    /// </summary>
    public class CapabilityList
    {

        System.Collections.ArrayList capabilitylist = new System.Collections.ArrayList();

        public System.Collections.ArrayList Capabilitylist
        {
            get
            {
                return this.capabilitylist;
            }
        }

        public void Add(CapabilityCategory capabilitycategory)
        {
            capabilitylist.Add(capabilitycategory);
        }

        /// <summary>
        /// Opens the XML file at scannerdefpath, finds the first capabilities element, and returns
        /// one CapabilityCategory per recognised child element, keyed by its NGScannerCapabilities
        /// value; child elements with other names are skipped. For example, a capabilities element
        /// holding cap-imaging with two cap elements, each with three attribute children, gives a
        /// one-entry dictionary whose category lists 2 Capability objects with 3 Attributes each.
        /// </summary>
        public Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> ReadScandef(string scannerdefpath)
        {
            // Both readers are disposed when the method returns; a missing file makes the
            // StreamReader constructor throw before any parsing.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(scannerdefpath))
            using (XmlTextReader xmlreader = new XmlTextReader(reader))
            {
                // With no resolver, external resources such as DTDs or entities referenced by the
                // file are not fetched.
                xmlreader.XmlResolver = null;
                bool ret;
                Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> capabilitydictionary = new Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory>();
                string nodename;
                CapabilityCategory capabilityCategory;
                XmlReader subtreereader;
                XmlReader categoryreader;
                // Read returns false at the end of input, after which NodeType is None, so the
                // last pass adds nothing and the loop ends.
                do
                {
                    ret = xmlreader.Read();
                    if (xmlreader.NodeType == XmlNodeType.Element)
                    {
                        nodename = xmlreader.Name;
                        switch (nodename)
                        {
                            case "capabilities":
                                // The subtree reader covers only the capabilities element and its
                                // content, so the loop below stops at its end tag rather than
                                // reading the rest of the file.
                                subtreereader = xmlreader.ReadSubtree();
                                while (subtreereader.Read())
                                {
                                    if (subtreereader.NodeType == XmlNodeType.Element)
                                    {
                                        nodename = subtreereader.Name;
                                        switch (nodename)
                                        {
                                            // Only this category holds protocols; its cap elements
                                            // are read per protocol by ReadProtocol.
                                            case "cap-programming":
                                                categoryreader = subtreereader.ReadSubtree();
                                                capabilityCategory = new CapabilityCategory("cap-programming");
                                                ReadProtocol(categoryreader, capabilityCategory);
                                                // Dictionary.Add throws ArgumentException if the
                                                // same category element appears twice under
                                                // capabilities.
                                                capabilitydictionary.Add(GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING, capabilityCategory);
                                                break;
                                            // The remaining four categories hold cap elements
                                            // directly and use the CapabilityCategory overload of
                                            // ReadCapability.
                                            case "cap-barcode-decoding":
                                                categoryreader = subtreereader.ReadSubtree();
                                                capabilityCategory = new CapabilityCategory("cap-barcode-decoding");
                                                ReadCapability(categoryreader, capabilityCategory);
                                                capabilitydictionary.Add(GlobalEnumerations.NGScannerCapabilities.CAP_BARCODE_DECODING, capabilityCategory);
                                                break;
                                            case "cap-formatting":
                                                categoryreader = subtreereader.ReadSubtree();
                                                capabilityCategory = new CapabilityCategory("cap-formatting");
                                                ReadCapability(categoryreader, capabilityCategory);
                                                capabilitydictionary.Add(GlobalEnumerations.NGScannerCapabilities.CAP_FORMATING, capabilityCategory);
                                                break;
                                            case "cap-imaging":
                                                categoryreader = subtreereader.ReadSubtree();
                                                capabilityCategory = new CapabilityCategory("cap-imaging");
                                                ReadCapability(categoryreader, capabilityCategory);
                                                capabilitydictionary.Add(GlobalEnumerations.NGScannerCapabilities.CAP_IMAGERING, capabilityCategory);
                                                break;
                                            case "cap-statistics":
                                                categoryreader = subtreereader.ReadSubtree();
                                                capabilityCategory = new CapabilityCategory("cap-statistics");
                                                ReadCapability(categoryreader, capabilityCategory);
                                                capabilitydictionary.Add(GlobalEnumerations.NGScannerCapabilities.CAP_STATISTICS, capabilityCategory);
                                                break;
                                        }
                                    }
                                }
                                // Returns as soon as the first capabilities element has been read,
                                // so any later capabilities element in the file is ignored.
                                return capabilitydictionary;

                        }
                    }
                }
                while (ret);
                // Reached only when the file has no capabilities element; the dictionary is then
                // empty.
                return capabilitydictionary;
            }
        }

		/// <summary>
		/// Reads a cap-programming subtree and adds one Protocol per protocol element, built from
		/// its id and title attributes and filled with its cap elements by ReadCapability.
		/// </summary>
		private void ReadProtocol(XmlReader protocolreader, CapabilityCategory capabilitycategory)
		{
			bool ret;
            string nodename;
            string id = "", title = "";
            do
            {
                ret = protocolreader.Read();
                if (protocolreader.NodeType == XmlNodeType.Element)
                {
                    nodename = protocolreader.Name;
                    // GetAttribute returns null for a missing attribute. Both values are read on
                    // every element, including the cap-programming element the subtree reader
                    // starts on, but are used only when the element is a protocol.
                    id = protocolreader.GetAttribute("id");
                    title = protocolreader.GetAttribute("title");
                    switch (nodename)
                    {
                        case "protocol":
                            {
                                // ReadCapability reads this subtree through protocolreader, so
                                // afterwards protocolreader is at the end of the protocol element
                                // and its cap elements are not visited again here.
                                XmlReader capabilityreader = protocolreader.ReadSubtree();
                                Protocol protocol = new Protocol(id, title);
                                ReadCapability(capabilityreader, protocol);
                                capabilitycategory.AddProtocol(protocol);
                            }
                            break;
                    }
                }
            }while(ret);
		}

		/// <summary>
		/// Protocol overload: for each cap element in the given subtree, builds one Capability from
		/// the cap's id and title and from its attribute children, and adds it to the protocol.
		/// </summary>
		private void ReadCapability(XmlReader Capabilitiesreader, Protocol protocol)
		{
			bool ret;
			string nodename;
			
			do
			{
				ret = Capabilitiesreader.Read();
				if( Capabilitiesreader.NodeType == XmlNodeType.Element )
				{
					nodename = Capabilitiesreader.Name;
					switch (nodename)
					{
						case "cap" :
                            {
                                string cnodename = Capabilitiesreader.Name;
                                if (cnodename == "cap")
                                {
                                    // The subtree reader starts before the cap element, so its
                                    // first Read lands on the cap start tag, where the id and
                                    // title attributes are taken.
                                    XmlReader attributereader = Capabilitiesreader.ReadSubtree();
                                    bool readmore = true;
                                    Capability capability = new Capability();
                                    do
                                    {
                                        readmore = attributereader.Read();
                                        // The cap end tag has the same name but no attributes, so
                                        // it falls through; XML attributes other than id and title
                                        // are ignored.
                                        if (attributereader.Name == "cap" && attributereader.HasAttributes)
                                        {
                                            // The reader has to move onto the attributes to read
                                            // their names; the next Read from an attribute
                                            // continues with the node after the element.
                                            attributereader.MoveToFirstAttribute();
                                            do
                                            {
                                                switch (attributereader.Name)
                                                {
                                                    case "id":
                                                        capability.ID = attributereader.Value;
                                                        break;
                                                    case "title":
                                                        capability.Title = attributereader.Value;
                                                        break;
                                                }
                                            }
                                            while (attributereader.MoveToNextAttribute());
                                        }
                                        else if (attributereader.NodeType == XmlNodeType.Element)
                                        {
                                            cnodename = attributereader.Name;
                                            // Each attribute child is handed to ReadAttribute
                                            // through its own subtree reader, so its content is
                                            // consumed before this loop continues.
                                            if (cnodename == "attribute")
                                            {
                                                XmlReader subtreeAttributeReader = attributereader.ReadSubtree();
                                                ReadAttribute(subtreeAttributeReader, capability);
                                            }
                                        }
                                    }
                                    while (readmore);
                                    // Added once the cap subtree is exhausted; a cap without id or
                                    // title still yields a Capability whose missing values are
                                    // null.
                                    protocol.Add(capability);
                                }
                            }
                            break;
					}
				}
			}while(ret);
		}

        /// <summary>
        /// CapabilityCategory overload with the same walk as the Protocol one, except that each
        /// finished Capability goes into the category's Capabilities list.
        /// </summary>
        private void ReadCapability(XmlReader Capabilitiesreader, CapabilityCategory capabilitycategory)
        {
            bool ret;
            string nodename;

            do
            {
                ret = Capabilitiesreader.Read();
                if (Capabilitiesreader.NodeType == XmlNodeType.Element)
                {
                    nodename = Capabilitiesreader.Name;
                    switch (nodename)
                    {
                        case "cap":
                            {
                                string cnodename = Capabilitiesreader.Name;
                                if (cnodename == "cap")
                                {
                                    // As above, the first Read of this subtree lands on the cap
                                    // start tag and the last one on its end tag.
                                    XmlReader attributereader = Capabilitiesreader.ReadSubtree();
                                    bool readmore = false;
                                    Capability capability = new Capability();
                                    do
                                    {
                                        readmore = attributereader.Read();
                                        if (attributereader.Name == "cap" && attributereader.HasAttributes)
                                        {
                                            attributereader.MoveToFirstAttribute();
                                            do
                                            {
                                                switch (attributereader.Name)
                                                {
                                                    case "id":
                                                        capability.ID = attributereader.Value;
                                                        break;
                                                    case "title":
                                                        capability.Title = attributereader.Value;
                                                        break;
                                                }
                                            }
                                            while (attributereader.MoveToNextAttribute());
                                        }
                                        else if (attributereader.NodeType == XmlNodeType.Element)
                                        {
                                            cnodename = attributereader.Name;
                                            if (cnodename == "attribute")
                                            {
                                                XmlReader subtreeAttributeReader = attributereader.ReadSubtree();
                                                ReadAttribute(subtreeAttributeReader, capability);
                                            }
                                        }
                                    }
                                    while (readmore);
                                    // One Capability per cap element, in document order.
                                    capabilitycategory.AddCapability(capability);
                                }
                            }
                            break;
                    }
                }
            } while (ret);
        }

		/// <summary>
		/// Fills a single Attribute from the id, value and data-type XML attributes of the
		/// attribute element and adds it to cap; other XML attributes are skipped.
		/// </summary>
		private void ReadAttribute(XmlReader attributeReader, Capability cap)
		{
			bool ret;
			// Only one object is made per call, so exactly one Attribute is added for each
			// attribute element.
			Attribute newattribute = new Attribute();
			
            do
            {
                ret = attributeReader.Read();
                if (attributeReader.Name == "attribute" && attributeReader.HasAttributes)
                {
                    attributeReader.MoveToFirstAttribute();
                    do
                    {
                        switch (attributeReader.Name)
                        {
                            case "id":
                                newattribute.ID = attributeReader.Value;
                                break;
                            case "value":
                                newattribute.Value = attributeReader.Value;
                                break;
                            case "data-type" :
								newattribute.DataType = attributeReader.Value;
								break;
                        }
                    } while (attributeReader.MoveToNextAttribute());
                }
            }while(ret);
            // Added even when none of the three XML attributes is present, leaving ID, Value and
            // DataType null.
            cap.Add(newattribute);
		}
	}

    /// <summary>
    /// One display row in a scanner tree: Item is the row's object (a ScannerEx, or the scanner's
    /// scale for a scale row), Children holds the rows below it, and the brushes and IsRowEnabled
    /// hold its colours and enabled state.
    /// </summary>
    public class CascadedModel
    {
        /// <summary>
        /// Defaults for a fresh row: a placeholder object, no children, default brushes and a
        /// disabled row; CreateCascadedModel replaces Item, both brushes and IsRowEnabled for every
        /// row it builds.
        /// </summary>
        public CascadedModel()
        {
            this.Item = new object();
            this.Children = new List<CascadedModel>();
            RowBackground = new System.Windows.Media.SolidColorBrush();
            RowForeground = new System.Windows.Media.SolidColorBrush();
            IsRowEnabled = false;
        }
        /// <summary>
        /// Setters are private, so only this class can set row data; Children can still be changed
        /// through the returned list.
        /// </summary>
        public object Item { get; private set; }

        public List<CascadedModel> Children { get; private set; }

        public SolidColorBrush RowBackground { get; private set; }

        public SolidColorBrush RowForeground { get; private set; }
        public bool IsRowEnabled { get; private set; }

        /// <summary>
        /// Builds the row tree from List and returns only the top-level rows; deeper rows are
        /// reached through Children. A scanner whose ParentScannerID is zero or negative becomes a
        /// top-level row, and any other scanner is attached under the first row whose scanner Id
        /// equals that ParentScannerID. Trace for [C(Id 3, parent 2), A(Id 1, parent 0), B(Id 2,
        /// parent 1)]: C is deferred because no rows exist yet, A becomes a top-level row, B goes
        /// under A, and the retry pass puts C under B.
        /// </summary>
        public static List<CascadedModel> CreateCascadedModel(ObservableCollection<ScannerEx> List, ObservableCollection<RSMScale> ScaleList)
        {
            List<CascadedModel> parents = new List<CascadedModel>();
            // allModel holds only scanner rows, never scale rows, so the ScannerEx casts in both
            // searches below hold and a scale row never becomes a parent.
            List<CascadedModel> allModel = new List<CascadedModel>();
            // Scanners whose parent row was not found in the first pass, kept in list order for
            // one retry.
            ObservableCollection<ScannerEx> NotAddedList = new ObservableCollection<ScannerEx>();
            CreateLocalScaleList(ScaleList);
            bool Added = false;
            // Toggled once per top-level row to alternate the band colour.
            bool Flag = true;
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].Scanner.ParentScannerID <= 0)
                {
                    CascadedModel row = new CascadedModel();
                    row.Item = List[i];
                    parents.Add(row);
                    allModel.Add(row);
                    // Every row gets this same foreground brush; only the background varies.
                    row.RowForeground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF090000");
                    // Case-sensitive substring test: any action message containing "Unavailable",
                    // such as "Temporarily Unavailable", disables the row.
                    if (List[i].ActionMessage.Contains("Unavailable")) 
                    {
                        row.IsRowEnabled = false;
                    }
                    else 
                    {
                        row.IsRowEnabled = true;
                    }
                    // Backgrounds alternate per top-level row only: top-level rows 1, 2 and 3 get
                    // the first, second and first brush, and each child takes its parent's brush,
                    // so a whole group shares one band.
                    if (Flag)
                    {
                        row.RowBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                        Flag = false;
                    }
                    else
                    {
                        row.RowBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF5F3F3");
                        Flag = true;
                    }
                    // Only top-level scanners get a scale row; it is added before any child
                    // scanners attached later, and scales of child scanners are not turned into
                    // rows.
                    if (List[i].Scanner.Scale != null)
                    {
                        CascadedModel scaleRow = new CascadedModel();
                        scaleRow.Item = List[i].Scanner.Scale;
                        scaleRow.RowBackground = row.RowBackground;
                        scaleRow.RowForeground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF090000");
                        // Compares the trimmed scanner message against busy states: exactly
                        // "Updating firmware:", "Temporarily Unavailable", "Uploading config:" or
                        // "Cancelling:", any text starting with "Reboot", or any text containing
                        // "Resetting".
                        if (List[i].ActionMessage.Trim() == "Updating firmware:" || List[i].ActionMessage.Trim() == "Temporarily Unavailable" || List[i].ActionMessage.Trim() == "Uploading config:" || List[i].ActionMessage.Trim().StartsWith("Reboot") || List[i].ActionMessage.Trim().Contains("Resetting") || List[i].ActionMessage.Trim() == "Cancelling:")
                        {
                            // While the scanner is busy the scale row is disabled, and the scale
                            // object's own ActionMessage is overwritten, so the change is seen by
                            // anything else holding that scale.
                            scaleRow.IsRowEnabled = false;
                            (scaleRow.Item as RSMScale).ActionMessage = "Temporarily Unavailable";
                        }
                        else
                        {
                            // Otherwise the scale row is enabled and the scale's message is set to
                            // "Available", whatever it held before.
                            scaleRow.IsRowEnabled = true;
                            (scaleRow.Item as RSMScale).ActionMessage = "Available"; 
                        }
                        row.Children.Add(scaleRow);
                    }
                }
                else if (allModel.Count > 0)
                {
                    Added = false;
                    // Linear search over every scanner row built so far; the first matching Id
                    // wins, so with duplicate Ids the earliest row receives the child.
                    for (int j = 0; j < allModel.Count; j++)
                    {
                        ScannerEx rowScanner = (ScannerEx)allModel[j].Item;
                        if (rowScanner.Scanner.Id == List[i].Scanner.ParentScannerID)
                        {
                            CascadedModel parent = allModel[j]; 
                            
                                CascadedModel row = new CascadedModel();
                                row.Item = List[i];
                                // Child rows take their parent's background so the group keeps one
                                // band colour.
                                row.RowBackground = parent.RowBackground;
                                row.RowForeground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF090000");
                                if (List[i].ActionMessage.Contains("Unavailable"))
                                {
                                    row.IsRowEnabled = false;
                                }
                                else
                                {
                                    row.IsRowEnabled = true;
                                }
                                parent.Children.Add(row);
                                // Adding the child to allModel lets its own children, listed
                                // later, find it as a parent.
                                allModel.Add(row);
                                Added = true;
                                break;
                        }
                    }
                    // The parent is not built yet, so this scanner waits for the retry pass below.
                    if (!Added)
                    {
                        NotAddedList.Add(List[i]);

                    }
                }
                else
                {
                    // No rows exist yet, which happens while List starts with scanners that are
                    // not top-level.
                    NotAddedList.Add(List[i]);
                }
            }
            // Single retry pass in NotAddedList order; a deferred scanner attaches only if its
            // parent row exists when its turn comes. Example: for [D(Id 4, parent 3), E(Id 3,
            // parent 2), F(Id 2, parent 0)], E attaches under F here, but D is checked before E
            // has a row and is left out of the returned tree.
            for (int i = 0; i < NotAddedList.Count; i++)
            {
                for (int j = 0; j < allModel.Count; j++)
                {
                    ScannerEx rowScanner = (ScannerEx)allModel[j].Item;
                    if (rowScanner.Scanner.Id == NotAddedList[i].Scanner.ParentScannerID)
                    {
                        CascadedModel parent = allModel[j];

                        CascadedModel row = new CascadedModel();
                        row.Item = NotAddedList[i];
                        row.RowBackground = parent.RowBackground;
                        row.RowForeground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF090000");
                        if (NotAddedList[i].ActionMessage.Contains("Unavailable"))
                        {
                            row.IsRowEnabled = false;
                        }
                        else
                        {
                            row.IsRowEnabled = true;
                        }
                        parent.Children.Add(row);
                        allModel.Add(row);
                        break;

                    }
                }
            }
            
            // Only top-level rows are returned; scanners that were never attached appear in no
            // row.
            return parents;
        }

        /// <summary>
        /// Copies ScaleList into a new collection holding the same RSMScale references in the same
        /// order; a null ScaleList throws when enumerated.
        /// </summary>
        static ObservableCollection<RSMScale> CreateLocalScaleList(ObservableCollection<RSMScale> ScaleList)
        {
            ObservableCollection<RSMScale> localScaleList = new ObservableCollection<RSMScale>();

            foreach (RSMScale scale in ScaleList)
            {
                localScaleList.Add(scale);
            }

            return localScaleList;
        }
    }
}
