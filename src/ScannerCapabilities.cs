/*
 * Groups a scanner's capability data into five collections, one of them mapping IDs to protocols,
 * each exposed by a get-only property so callers fill the existing collections instead of
 * replacing them.
 */
using System.Security.Policy;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Media.Media3D;

namespace NGSolutionGlobals
{
    public class ScannerCapabilities
    {
        private Dictionary<string, ScannerProtocol> _Programming = new Dictionary<string, ScannerProtocol>();
        private Dictionary<string, string> _Imaging = new Dictionary<string, string>();
        private Dictionary<string, string> _ADF = new Dictionary<string, string>();
        private List<string> _DecodeBarcodeTypes = new List<string>();
        private Dictionary<string, string> _Other = new Dictionary<string, string>();
        

        public Dictionary<string, ScannerProtocol> Programming
        {
            get { return _Programming; }
        }

        public Dictionary<string, string> Imaging
        {
            get { return _Imaging; }
        }
        public Dictionary<string, string> ADF
        {
            get { return _ADF; }
        }

        public List<string> DecodeBarcodeTypes
        {
            get { return _DecodeBarcodeTypes; }
        }

        public Dictionary<string, string> Other
        {
            get { return _Other; }
        }
    }

    /// <summary>
    /// Describes one protocol by name and ID, with an attribute map that callers fill in place
    /// because the property has no setter.
    /// </summary>
    public class ScannerProtocol
    {
        private Dictionary<string, string> _Attributes = new Dictionary<string, string>();
        
        public string Name { get; set; }
        public string ID { get; set; }

        public Dictionary<string, string> Attributes
        {
            get
            {
                return this._Attributes;
            }
        }
    }
}
