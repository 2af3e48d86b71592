// Stand-in for the maker's NGVendor assembly, which is not here. It holds the vendor branding
// texts and the vendor enumerations that the library reads; the texts come from an optional
// Vendor.xml beside this assembly: <vendor><text id="folder-name">...</text></vendor>.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace NGVendor
{
    /// <summary>
    /// Vendor branding: an OEM build is one that ships a Vendor.xml with its texts.
    /// </summary>
    public static class VendorInfo
    {
        private static Dictionary<string, string> _Texts = ReadTexts();

        private static Dictionary<string, string> ReadTexts()
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(VendorInfo).Assembly.Location), "Vendor.xml");
            if (!File.Exists(path))
            {
                return null;
            }
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (XElement text in XDocument.Load(path).Root.Elements("text"))
            {
                texts[(string)text.Attribute("id")] = text.Value;
            }
            return texts;
        }

        /// <summary>
        /// True when a Vendor.xml was found.
        /// </summary>
        public static bool IsOEM
        {
            get { return _Texts != null; }
        }

        /// <summary>
        /// The vendor's text with this id, or "" when there is none.
        /// </summary>
        public static string GetText(string key)
        {
            string text;
            if (_Texts != null && _Texts.TryGetValue(key, out text))
            {
                return text;
            }
            return "";
        }
    }

    public static class GlobalEnumerations
    {
        /// <summary>
        /// CONNECTED is 1, the state value the found-scanner lists compare with.
        /// </summary>
        public enum BluetoothState
        {
            CONNECTED = 1
        }
    }
}
