using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.Globalization;
using System.Text;


namespace NGSolutionGlobals
{
    /// <summary>
    /// Holds an update manifest: a package version and the list of files, which can be loaded from
    /// XML or saved back to it.
    /// </summary>
    public class NGAppUpdateManifest
    {
        private XmlTextWriter writer;

        /// <summary>
        /// Constructor
        /// </summary>
        public NGAppUpdateManifest()
        {
        }

        /// <summary>
        /// Version property.
        /// Holds the versioning for 123Scan2 Package.
        /// 123Scan2 package consists of updates for 123Scan2 and its plug-ins.
        /// This property holds versioning of the whole 123Scan2 package and its plug-in updates.
        /// </summary>
        public string Version
        {
            get;
            set;
        }

        List<ApplicationUpdate> _FileUpdates = new List<ApplicationUpdate>();
        /// <summary>
        /// FileUpdates property.
        /// FileUpdates hold the list of the ApplciationUpdate objects.
        /// </summary>
        public List<ApplicationUpdate> FileUpdates
        {
            get
            {
                return _FileUpdates;
            }
            set
            {
                _FileUpdates = value;
            }
        }

        /// <summary>
        /// LoadManifest method.
        /// This method loads the manifest xml.
        /// </summary>
        /// <param name="filePath">filepath is the manifest xml location.</param>
        /// <returns>true if the manifest xml is valid, false otherwise.</returns>
        public bool LoadManifest(string filePath)
        {
            // The file must first pass the validator's check; otherwise nothing is loaded and
            // FileUpdates is kept as it was.
            if (NGValidator.Validator.CheckValidity(filePath))
            {
                // The list is cleared before parsing, so a parse that fails part way leaves it
                // partly filled and the method returns false.
                FileUpdates.Clear();
                try
                {
                    XDocument doc = XDocument.Load(filePath);
                    XElement data = doc.Root;
                    Version = data.Attribute("version").Value;
                    IEnumerable<XElement> files = data.Elements("File");
                        foreach (var file in files)
                        {
                            XElement source, target, size, attributes, checkSum;
                            ApplicationUpdate appUpdate = new ApplicationUpdate();
                            appUpdate.Name = file.Attribute("name").Value;
                            appUpdate.Version = file.Attribute("version").Value;
                            appUpdate.Type = file.Attribute("type").Value;
                            // fileType is read only when it is the last attribute of the element;
                            // otherwise the file counts as "Common".
                            appUpdate.FileType = (file.LastAttribute.Name == "fileType") ? file.Attribute("fileType").Value : "Common";
                            source = file.Element("SourceURI");
                            target = file.Element("TargetURI");
                            size = file.Element("FileSize");
                            attributes = file.Element("FileAttributes");
                            checkSum = file.Element("CheckSum");
                            appUpdate.SourceURI = source.Value;
                            appUpdate.SourceURIPrefix = source.Attribute("prefix").Value;
                            appUpdate.TargetURI = target.Value;
                            appUpdate.TargetURIPrefix = target.Attribute("prefix").Value;
                            // The size is parsed with a fixed en-US culture so the result does not
                            // depend on the user's regional settings.
                            appUpdate.SizeInBytes = long.Parse(size.Value, new CultureInfo("en-us", false));
                            appUpdate.FileAttributes = attributes.Value;
                            appUpdate.CheckSum = checkSum.Value;
                            FileUpdates.Add(appUpdate);
                        }
                        // Replaces the list with a new one, so references to the old list obtained
                        // earlier no longer match FileUpdates.
                        filterFilesForOS();
                }
                catch
                {

                    return false;
                }
                return true;
            }
            return false;
        }

        private void filterFilesForOS()
        {
            string osType = GlobalUtilities.Is64BitOperatingSystem() ? "x64" : "x86";
            // The match uses Contains, so a value such as "Common,x64" matches both sets.
            FileUpdates = FileUpdates.FindAll(s => s.FileType.Contains("Common") || s.FileType.Contains(osType));
        }

        /// <summary>
        /// SaveManifest method.
        /// This method saves the manifest xml using the XmlTextWritter.
        /// </summary>
        /// <param name="filePath">filepath is the manifest xml path where it should be saved.</param>
        /// <returns>true</returns>
        public bool SaveManifest(string filePath)
        {
            // The root element is "NGUpdateMeta"; each File element is written in the same shape
            // that LoadManifest reads.
            writer = new XmlTextWriter(filePath, Encoding.UTF8);
            writer.WriteStartDocument();
            writer.Formatting = Formatting.Indented;
            writer.WriteStartElement("NGUpdateMeta");
            writer.WriteAttributeString("version", Version);
            fileTagWrite(FileUpdates);
            writer.WriteEndElement();
            // The writer has to be closed before the hash is added, so the file is complete and
            // not locked.
            writer.Close();
            // After this the file carries its own hash, which is presumably what CheckValidity
            // verifies on load.
            NGValidator.Validator.AddSelfHash(filePath);
            return true;
        }

        /// <summary> 
        /// fileTagWrite method.
        /// This method saves the FileUpdates list information.
        /// </summary>
        /// <param name="FileUpdates">holds list of ApplciationUpdate objects.</param>
        private void fileTagWrite(List<ApplicationUpdate> FileUpdates)
        {
            foreach (ApplicationUpdate appUpdate in FileUpdates)
            {
                writer.WriteStartElement("File");
                writer.WriteAttributeString("name", appUpdate.Name);
                writer.WriteAttributeString("version", appUpdate.Version);
                writer.WriteAttributeString("type", appUpdate.Type);
                writer.WriteAttributeString("fileType", appUpdate.FileType);
                writer.WriteStartElement("SourceURI");
                writer.WriteAttributeString("prefix", appUpdate.SourceURIPrefix);
                writer.WriteString(appUpdate.SourceURI);
                writer.WriteEndElement();
                writer.WriteStartElement("TargetURI");
                writer.WriteAttributeString("prefix", appUpdate.TargetURIPrefix);
                writer.WriteString(appUpdate.TargetURI);
                writer.WriteEndElement();
                // The size is written with the current culture, while LoadManifest parses it as
                // en-US.
                writer.WriteElementString("FileSize", appUpdate.SizeInBytes.ToString());
                writer.WriteElementString("FileAttributes", appUpdate.FileAttributes);
                writer.WriteElementString("CheckSum", appUpdate.CheckSum);
                writer.WriteEndElement();
            }
        }
    }
}
