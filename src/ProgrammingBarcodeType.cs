/*
 * Builds a read-only description of a programming barcode type from a Protocol whose ID starts
 * with "PBC". The constructor looks for the first capability with ID "SCN-PARAM-BARCODE" and maps
 * the attributes it knows onto typed fields. A field keeps its default when its attribute is
 * absent. Every other attribute of that capability goes into OtherCapabilities. A protocol with
 * any other ID gives an object whose ID and title are both "Invalid" and whose settings keep their
 * defaults.
 */
using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    public class ProgrammingBarcodeType
    {

        public ProgrammingBarcodeType(Protocol BarcodeProtocol)
        {
            // Returning here skips the capability scan, so an invalid type still carries the
            // default sizes and an empty OtherCapabilities.
            if (!BarcodeProtocol.ID.StartsWith("PBC"))
            {
                _BarcodeID = "Invalid";
                _BarcodeTitle = "Invalid";
                return;
            }
            _BarcodeID = BarcodeProtocol.ID;
            _BarcodeTitle = BarcodeProtocol.Title;
            foreach (Capability capability in BarcodeProtocol.CapabilityList)
            {
                if (capability.ID == "SCN-PARAM-BARCODE")
                {
                    foreach (Attribute attribute in capability.Attributes)
                    {
                        switch (attribute.ID)
                        {
                            case "BC-MILSIZE":
                                // TryParse writes 0 into the field when parsing fails, so a
                                // non-numeric value replaces the default of 11 with 0 instead of
                                // keeping it; the same holds for the other numeric attributes.
                                int.TryParse(attribute.Value, out _MilSize);
                                break;
                            case "BC-HEIGHT":
                                int.TryParse(attribute.Value, out _BarcodeHeight);
                                break;
                            case "BC-MAX-BARCODES-PER-PAGE":
                                int.TryParse(attribute.Value, out _MaxBarcodesPerPage);
                                break;
                            case "BC-SUPPORT-CONCAT":
                                // Only the exact lowercase string "true" turns concatenation on;
                                // "True" or "1" leave it false.
                                if (attribute.Value == "true")
                                    _SupportConcat = true;
                                break;
                            case "BC-MAX-CHAR-LENGTH":
                                int.TryParse(attribute.Value, out _MaxCharLength);
                                break;
                            default:
                                // Dictionary.Add throws ArgumentException if the same attribute ID
                                // appears twice, and that exception leaves the constructor.
                                _OtherCapabilities.Add(attribute.ID, attribute.Value);
                                break;
                        }
                    }
                    // Only the first matching capability is read; any later one with the same ID
                    // is ignored.
                    break;
                }
            }
        }

        public override string ToString()
        {
            return _BarcodeID;
        }

        private string _BarcodeID;
        private string _BarcodeTitle;
        private int _MilSize = 11;
        private int _MaxBarcodesPerPage = 6;
        private int _BarcodeHeight = 520;
        private bool _SupportConcat = false;
        private int _MaxCharLength = 2335;
        private Dictionary<string, string> _OtherCapabilities = new Dictionary<string, string>();



        public string BarcodeID
        {
            get {
                return _BarcodeID;
            }
        }
        
        public string BarcodeTitle
        {
            get {
                return _BarcodeTitle;
            }
        }

        public int MILSize
        {
            get
            {
                return _MilSize;
            }
        }

        public int MaxBarcodesPerPage
        {
            get
            {
                return _MaxBarcodesPerPage;
            }
        }

        public int BarcodeHeight
        {
            get
            {
                return _BarcodeHeight;
            }
        }

        public bool SupportConcat
        {
            get
            {
                return _SupportConcat;
            }
            set {
                _SupportConcat = value;
            }
        }

        public Dictionary<string, string> OtherCapabilities
        {
            get
            {
                return _OtherCapabilities;
            }
            set {
                _OtherCapabilities = value;
            }
        }

        public int MaxCharLength
        {
            get { return _MaxCharLength; }
        }



    }
}
