/*
 * Holds the settings for one update check: the kind of update, the plug-in version, the firmware
 * and model it concerns and the install mode, plus fields for auto-download results. Every
 * property just stores and returns its field, with no checks or notification.
 */
using System;
using System.Collections.Generic;

namespace NGSolutionGlobals
{
    public class CheckForUpdatesInfo
    {
        private GlobalEnumerations.CheckForUpdatesType _UpdateType;
        private ScannerPlugInVersion _PluginVersion;
        private String _Firmware;
        /// <summary>
        /// Model starts as an empty string, while Firmware and PluginVersion start null.
        /// </summary>
        private String _Model = "";
        private CheckForUpdatesMode _AutoInstallMode;


        /// <summary>
        /// Values are implicit: MANUAL 0, AUTO_DOWNLOAD 1, AUTO_CHECK 2, so an unset
        /// AutoInstallMode reads as MANUAL.
        /// </summary>
        public enum CheckForUpdatesMode : int
        {
            MANUAL,
            AUTO_DOWNLOAD,
            AUTO_CHECK,
        }

        /// <summary>
        /// Created with each instance, so it is non-null by default, whereas
        /// AutoDownloadPendingPluginUpdates stays null until assigned.
        /// </summary>
        public NGAppUpdateManifest AutoDownloadWebUpdates = new NGAppUpdateManifest();
        public List<ScannerPlugInVersion> AutoDownloadPendingPluginUpdates;

        public CheckForUpdatesMode AutoInstallMode
        {
            get
            {
                return _AutoInstallMode;
            }
            set
            {
                _AutoInstallMode = value;
            }
        }
        
        public String Firmware
        {
            get
            {
                return _Firmware;
            }
            set
            {
                _Firmware = value;
            }
        }

        public String Model
        {
            get
            {
                return _Model;
            }
            set
            {
                _Model = value;
            }
        }

        public GlobalEnumerations.CheckForUpdatesType UpdateType
        {
            get
            {
                return _UpdateType;
            }
            set
            {
                _UpdateType = value;
            }
        }

        public ScannerPlugInVersion PluginVersion
        {
            get
            {
                return _PluginVersion;
            }
            set
            {
                _PluginVersion = value;
            }
        }

    }
}
