/*
 * Holds the state of one scanner as a mutable record: identity fields set at construction, plus
 * settable descriptive, session, firmware and plug-in fields. Serial number, model and host IP
 * address have no setters, so only the constructor or Clone sets them. Clone builds a new instance
 * that copies most fields and gives it its own IPAddress built from the original's value.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace NGSolutionGlobals
{
    public class RSMScanner
    {
        private string activity;
        private string configFileVersion = "";
        private string configName = "";
        private DateTime dateOfManufactureEx;
        private string dateofEProgramming = "";
        private string dateOfManufacture = "";
        private DateTime dateTimeStamp;
        private object error;
        private string firmware = "";
        private IPAddress hostIPAddress;
        private int id;
        private bool isRSM2;
        private ScannerPlugInVersion latestPlugIn;
        private DateTime mfgDate;
        private string model = "";
        private ScannerPlugInVersion plugIn;
        /// <summary>
        /// Starts as an empty dictionary, but the setter accepts any value, including null.
        /// </summary>
        private Dictionary<String, String> properties = new Dictionary<String, String>();
        private int rowID;
        /// <summary>
        /// Stays DATA_USB_OPOS until ScannerType is set.
        /// </summary>
        private GlobalEnumerations.ScannerCommunicationMode scannerType = GlobalEnumerations.ScannerCommunicationMode.DATA_USB_OPOS;
        private string serialNumber = "";
        private string sessionEnd;
        private string sessionStart;
        private string status = "";
        private string parentname = "";
        private string timeStamp;
        private string secondaryModel;
        private string secondaryFirmware;
        private int bluetoothState;
        private RSMScale scale;
        private int parentScannerID;
        /// <summary>
        /// Only these three values are taken here. The other string fields start as either "" or
        /// null, the numbers at zero, the dates at DateTime.MinValue, and ScannerType at the
        /// default above.
        /// </summary>
        public RSMScanner(string serialNumber, string model, IPAddress hostIPAddress)
        {
            this.serialNumber = serialNumber;
            this.model = model;
            this.hostIPAddress = hostIPAddress;
        }

        /// <summary>
        /// A plain reference; setting it does not change the scale's own ParentScanner.
        /// </summary>
        public RSMScale Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public int ParentScannerID
        {
            get { return parentScannerID; }
            set { parentScannerID = value; }
        }

        public string ParentName
        {
            get { return parentname; }
            set { parentname = value; }
        }

        public string SecondaryModel
        {
            get { return secondaryModel; }
            set { secondaryModel = value; }
        }

        public string SecondaryFirmware
        {
            get { return secondaryFirmware; }
            set { secondaryFirmware = value; }
        }

        public int BluetoothState
        {
            get { return bluetoothState; }
            set { bluetoothState = value; }
        }

        public string Activity
        {
            get { return activity; }
            set { activity = value; }
        }

        public string ConfigFileVersion
        {
            get { return configFileVersion; }
            set { configFileVersion = value; }
        }

        public string ConfigName
        {
            get { return configName; }
            set { configName = value; }
        }

        public string DateofEProgramming
        {
            get { return dateofEProgramming; }
            set { dateofEProgramming = value; }
        }

        public string DateOfManufacture
        {
            get { return dateOfManufacture; }
            set { dateOfManufacture = value; }
        }

        /// <summary>
        /// DateOfManufacture, DateOfManufactureEx and MfgDate are three separate fields; setting
        /// one leaves the others unchanged.
        /// </summary>
        public DateTime DateOfManufactureEx
        {
            get { return dateOfManufactureEx; }
            set { dateOfManufactureEx = value; }
        }

        public DateTime DateTimeStamp
        {
            get { return dateTimeStamp; }
            set { dateTimeStamp = value; }
        }

        public object Error
        {
            get { return error; }
            set { error = value; }
        }

        public string Firmware
        {
            get { return firmware; }
            set { firmware = value; }
        }

        /// <summary>
        /// Read-only, but it returns the stored instance; Clone builds a new IPAddress instead of
        /// sharing this one.
        /// </summary>
        public IPAddress HostIPAddress
        {
            get { return hostIPAddress; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public bool IsRSM2
        {
            get { return isRSM2; }
            set { isRSM2 = value; }
        }

        public ScannerPlugInVersion LatestPlugIn
        {
            get { return latestPlugIn; }
            set { latestPlugIn = value; }
        }

        public DateTime MfgDate
        {
            get { return mfgDate; }
            set { mfgDate = value; }
        }

        public string Model
        {
            get { return model; }
        }

        public ScannerPlugInVersion PlugIn
        {
            get { return plugIn; }
            set { plugIn = value; }
        }

        /// <summary>
        /// Returns the live dictionary, so entries that callers add change this scanner's state
        /// directly.
        /// </summary>
        public Dictionary<String, String> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public int RowID
        {
            get { return rowID; }
            set { rowID = value; }
        }

        public GlobalEnumerations.ScannerCommunicationMode ScannerType
        {
            get { return scannerType; }
            set { scannerType = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
        }

        public string SessionEnd
        {
            get { return sessionEnd; }
            set { sessionEnd = value; }
        }

        public string SessionStart
        {
            get { return sessionStart; }
            set { sessionStart = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// A string kept apart from DateTimeStamp; neither is derived from the other.
        /// </summary>
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }


        public RSMScanner Clone()
        {
            // new IPAddress(long) with the Address property handles only IPv4: Address throws
            // SocketException for an IPv6 address, and a null hostIPAddress throws
            // NullReferenceException. Scale, ParentScannerID, ParentName, DateOfManufactureEx and
            // Properties are not in this list, so the clone has its own empty Properties and
            // defaults for the rest. error is copied as a reference, so both instances refer to
            // the same error object.
            return new RSMScanner(serialNumber, model, new IPAddress(hostIPAddress.Address))
            {
                latestPlugIn = latestPlugIn,
                mfgDate = mfgDate,
                plugIn = plugIn,
                rowID = rowID,
                sessionEnd = sessionEnd,
                sessionStart = sessionStart,
                status = status,
                timeStamp = timeStamp,
                isRSM2 = isRSM2,
                activity = activity,
                configFileVersion = configFileVersion,
                configName = configName,
                dateofEProgramming = dateofEProgramming,
                dateOfManufacture = dateOfManufacture,
                dateTimeStamp = dateTimeStamp,
                error = error,
                firmware = firmware,
                id = id,
                ScannerType = ScannerType,
                SecondaryFirmware = SecondaryFirmware,
                SecondaryModel = SecondaryModel,
                BluetoothState = BluetoothState
            };

        }
    }
}
