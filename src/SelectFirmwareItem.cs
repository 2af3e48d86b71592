/*
 * Holds one firmware choice for a selection list: the firmware name, its URI, whether it is
 * selected, and optionally the ScannerPlugInVersion it belongs to. All values are plain fields,
 * and no change notification is raised when they are set.
 */
using System.Windows;

namespace NGSolutionGlobals
{
    public class SelectFirmwareItem
    {
        private bool _IsSelected;
        private ScannerPlugInVersion _PlugInVersion;
        private string _Firmware = string.Empty;
        private string _FirmwareUri = string.Empty;

        /// <summary>
        /// Leaves FirmwareUri empty and PlugInVersion null; neither constructor sets PlugInVersion,
        /// which has to be assigned through its property.
        /// </summary>
        public SelectFirmwareItem()
        {
            this._Firmware = "";
            this._IsSelected = false;
        }

        public SelectFirmwareItem(string firmwareName, string URI, bool isSelected )
        {
            this._Firmware = firmwareName;
            this._IsSelected = isSelected;
            this._FirmwareUri = URI;
        }

        public string Firmware
        {

            get
            {
                return this._Firmware;
            }
            set
            {
                this._Firmware = value;
            }
        }



        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                _IsSelected = value;
            }



        }



        public string FirmwareUri
        {
            get
            {
                return _FirmwareUri;
            }
            set
            {
                _FirmwareUri = value;
            }

        }


        public ScannerPlugInVersion PlugInVersion
        {
            get
            {
                return _PlugInVersion;
            }
            set
            {
                _PlugInVersion = value;
            }
        }

    }
}
