/*
 * Holds what is known about one scanner: its port number and firmware, fixed at construction, plus
 * configuration, manufacture, status and session details that callers fill in through setters.
 * Clone makes a field-by-field copy so a snapshot can change independently of the original, while
 * reference fields such as the plugin and error object are shared between the two.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Stores information about a single scanner
    /// </summary>
    public class SPCIScanner
    {
        /// <summary>
        /// Port number and firmware are written only by the constructor, so a scanner's identity
        /// cannot change once it is built.
        /// </summary>
        string firmware = "";
        int portNumber = 0;
        string dateOfManufacture = "";
        string configName = "";
        string configFileVersion = "";
        string dateofEProgramming = "";
        string status = "";
        /// <summary>
        /// Set freely through SequentialIndex; nothing here ties it to the port number or keeps it
        /// unique.
        /// </summary>
        int sequentialIndex = 0;
        ScannerPlugInVersion plugIn;
        object error;
        DateTime mfgDate;
        string timeStamp;
        DateTime dateTimeStamp;
        string activity;
        string sessionStart;
        string sessionEnd;
        object userState;

        public string Firmware
        {
            get
            {
                return firmware;
            }
        }
        public int PortNumber
        {
            get
            {
                return portNumber;
            }
        }
        public int SequentialIndex
        {
            get
            {
                return sequentialIndex;
            }
            set
            {
                sequentialIndex = value;
            }
        }
        public ScannerPlugInVersion PlugIn
        {
            get
            {
                return plugIn;
            }
            set
            {
                plugIn = value;
            }
        }

        /// <summary>
        /// Kept as text, independent of MfgDate; setting one does not update the other.
        /// </summary>
        public string DateOfManufacture
        {
            get
            {
                return dateOfManufacture;
            }
            set
            {
                dateOfManufacture = value;
            }
        }
        public string ConfigName
        {
            get
            {
                return configName;
            }
            set
            {
                configName = value;
            }
        }
        public string ConfigFileVersion
        {
            get
            {
                return configFileVersion;
            }
            set
            {
                configFileVersion = value;
            }
        }                 
        public string DateofEProgramming
        {
            get
            {
                return dateofEProgramming;
            }
            set
            {
                dateofEProgramming = value;
            }
        }
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// Typed as object, so any value can be stored here; Clone copies the reference, not the
        /// object it points to.
        /// </summary>
        public object Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }
        /// <summary>
        /// The text time stamp and DateTimeStamp are stored separately and never converted into
        /// each other.
        /// </summary>
        public string TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        public DateTime DateTimeStamp
        {
            get
            {
                return dateTimeStamp;
            }
            set
            {
                dateTimeStamp = value;
            }
        }
        public DateTime MfgDate
        {
            get
            {
                return mfgDate;
            }
            set
            {
                mfgDate = value;
            }
        }
        public string Activity
        {
            get
            {
                return activity;
            }
            set
            {
                activity = value;
            }
        }
        public string SessionStart
        {
            get
            {
                return sessionStart;
            }
            set
            {
                sessionStart = value;
            }
        }
        public string SessionEnd
        {
            get
            {
                return sessionEnd;
            }
            set
            {
                sessionEnd = value;
            }
        }

        /// <summary>
        /// Clone does not copy this field, so a clone starts with a null UserState.
        /// </summary>
        public object UserState
        {
            get
            {
                return userState;
            }
            set
            {
                userState = value;
            }
        }
        
        /// <summary>
        /// Builds the copy through the public constructor for port and firmware, then writes the
        /// remaining private fields directly, bypassing the setters.
        /// </summary>
        public SPCIScanner Clone()
        {
            SPCIScanner thisClone = new SPCIScanner(portNumber, firmware);
            thisClone.activity = activity;
            thisClone.configFileVersion = configFileVersion;
            thisClone.configName = configName;
            thisClone.dateofEProgramming = dateofEProgramming;
            thisClone.dateOfManufacture = dateOfManufacture;
            thisClone.dateTimeStamp = dateTimeStamp;
            thisClone.error = error;
            thisClone.mfgDate = mfgDate;
            thisClone.plugIn = plugIn;
            thisClone.sessionEnd = sessionEnd;
            thisClone.sessionStart = sessionStart;
            thisClone.sequentialIndex = sequentialIndex;
            thisClone.status = status;
            thisClone.timeStamp = timeStamp;

            return thisClone;
        }

        public SPCIScanner(int portNumber, string firmware)
        {
            this.portNumber = portNumber;
            this.firmware = firmware;
        }

        /// <summary>
        /// Being private, this leaves the two-argument constructor as the only way for outside code
        /// to create a scanner.
        /// </summary>
        private SPCIScanner()
        { }
    }
}
