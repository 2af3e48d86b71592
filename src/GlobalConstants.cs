using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using System.IO;


namespace NGSolutionGlobals
{
    public class GlobalConstants
    {
        /// <summary>
        /// Parameter IDs listed by string. Each one appears elsewhere in this class as an ADF
        /// keycat or keycode ID, the ADF buffer ID or the Synapse buffer ID.
        /// </summary>
        public static readonly List<string> SAFE_ARRRAY_PARAMETER_LIST = new List<string>()
        {
            "98",
            "99",
            "100",
            "101",
            "102",
            "103",
            "104",
            "105",
            "106",
            "107",
            "108",
            "109",
            "135",
            "392"
        };


        /// <summary>
        /// While scale communication is in progress, defines the maximum number of messages in the data view to retain.
        /// This should be a reasonable enough number low to avoid any memory leaks over the application lifetime.
        /// </summary>
        public const int UI_DATA_VIEW_LOG_MAX_SIZE = 100;

        #region Image Preview Zoom In Constants

        /// <summary>
        /// In the main UI Preview Zoom In Image Feature, default height to be used for ZoomInWindow
        /// </summary>
        public const double UI_ZOOM_IMAGE_DEFAULT_HEIGHT = 240.0;

        /// <summary>
        /// In the main UI Preview Zoom In Image Feature, default width (channel width) to be used for ZoomInWindow
        /// </summary>
        public const double UI_ZOOM_IMAGE_DEFAULT_WIDTH = 320.0;

        #endregion

        #region Non Locale Specific Commands
        #region Non User Changable Data Constants

        /// <summary>
        /// Denominator to be CORRECTLY set when dealing with file storage locations.
        /// </summary>
        public const string PATH_DENOMINATOR = "\\\\";

        /// <summary>
        /// Flashdrive Statistic_Files storage location
        /// </summary>
        public const string STAGING_FLASH_DRIVE_STATISTICS_FILEPATH = "\\Pritatro\\Statistic_Files";

        /// <summary>
        /// Flashdrive Pritatro_Flash_Drive staging files storage location
        /// </summary>
        public const string STAGING_FLASH_DRIVE_STAGING_FILEPATH = "\\Pritatro_Flash_Drive";

        /// <summary>
        /// Flashdrive Pritatro_Flash_Drive staging files ARCHIVE storage location
        /// </summary>
        public const string STAGING_FLASH_DRIVE_STAGING_ARCHIVE_FILEPATH = "\\Pritatro\\Archive";

        #endregion

        #region NGScannerAdmin Preferences Options (Other Settings)

        #region Customer Defaults Preferences

        /// <summary>
        /// "Custom Defaults" - The current paper size
        /// </summary>
        public const string USER_PREF_PAPER_SIZE_ID = "100100";
        /// <summary>
        /// "Custom Defaults" - The current top margin of the printed paper size
        /// </summary>
        public const string USER_PREF_PAPER_TOP_MARGIN = "100101";
        /// <summary>
        /// "Custom Defaults" - The current bottom margin of the printed paper size
        /// </summary>
        public const string USER_PREF_PAPER_BOTTOM_MARGIN = "100102";
        /// <summary>
        /// "Custom Defaults" - The current left margin of the printed paper size
        /// </summary>
        public const string USER_PREF_PAPER_LEFT_MARGIN = "100103";
        /// <summary>
        /// "Custom Defaults" - The current right margin of the printed paper size
        /// </summary>
        public const string USER_PREF_PAPER_RIGHT_MARGIN = "100104";
        /// <summary>
        /// "Custom Defaults" - The current paper orientation and landscape/portrait mode
        /// </summary>
        public const string USER_PREF_PAPER_ORIENTATION = "100105";

        #endregion

        #region NGScannerAdmin Main Gui Preferences Options

        /// <summary>
        /// "Main Preferences GUI" - Auto Check for Updates
        /// </summary>
        public const string USER_PREF_AUTO_CHECK_FOR_UPDATES = "100200";

        #endregion

        #region Barcode Print Settings

        /// <summary>
        /// "Custom Defaults" - The current barcode paper pitch (top range to bottom range of barcode footprint)
        /// </summary>
        public const string USER_PREF_BARCODE_MIL_SIZE = "100301";
        /// <summary>
        /// "Custom Defaults" - Flag to add config file name caption above barcode
        /// </summary>
        public const string USER_PREF_INCLUDE_BARCODE_CAPTION = "100303";
        /// <summary>
        /// "Custom Defaults" - Flag to ONLY include changed options from factory setting in the created barcodes
        /// </summary>
        public const string USER_PREF_ONLY_CHANGED_FROM_DEFAULTS = "100304";
        /// <summary>
        /// "Custom Defaults" - Flag to prepend set defaults (user and factory) at the start of the barcode
        /// </summary>
        public const string USER_PREF_START_SET_DEFAULTS = "100305";
        /// <summary>
        /// "Custom Defaults" - The current barcode type to use for printing
        /// </summary>
        public const string USER_PREF_BARCODE_TYPE = "100300";
        /// <summary>
        /// "Custom Defaults" - Configuration option id
        /// </summary>
        public const string CUSTOM_DEFAULTS_CONFIG_OPTION_ID = "100400";
        /// <summary>
        /// "Custom Defaults" - Flag to enable parameter entry/exit barcodes
        /// </summary>
        public const string USER_PREF_ENABLE_PARAMETER_BARCODES = "100401";
        /// <summary>
        /// "Custom Defaults" - Flag to disable parameter entry/exit barcodes
        /// </summary>
        public const string USER_PREF_DISABLE_PARAMETER_BARCODES = "100402";
        /// <summary>
        /// "Custom Defaults" - The number of barcodes to show per page
        /// </summary>
        public const string USER_PREF_BARCODE_PER_PAGE = "100302";
        /// <summary>
        /// "Custom Defaults" - Flag to add or ignore Erase All Options Before adding a barcode
        /// </summary>
        public const string USER_PREF_ERASE_ALL_DATA = "100307";

        #endregion

        #endregion

        #region Config File - ADF Parameters

        /// <summary>
        /// Constant for the default ADF action for splitting out the buffer per .NET Keypress
        /// </summary>
        public const int ADF_ACTION_DEFAULT = 224;

        /// <summary>
        /// Constant Parameter ID (for knowing the data type) for retrieving the ADF configuration - Suffix Keycat 1st Parameter
        /// </summary>
        public const int KEYCAT1_PARAMETER_ID_INT = 98;

        /// <summary>
        /// Constant Parameter ID (for knowing the data type) for retrieving the ADF configuration - Suffix Keycode 1st Parameter
        /// </summary>
        public const int KEYCODE1_PARAMETER_ID_INT = 104;

        /// <summary>
        /// Constant Parameter ID (for knowing the data type) for retrieving the ADF configuration - Configuration Name - 
        /// used by decode data model to reject this parameter value as a valid parameter for a barcode
        /// </summary>
        public const string CONFIG_NAME_PARAMETER_ID = "616";        
        
        /// <summary>
        /// String constant for the ADF buffer prefix keycat parameter id
        /// </summary>
        public const string ADF_PREFIX_KEYCAT_PARAMETER_ID = "99";

        /// <summary>
        /// String constant for the ADF buffer prefix keycode parameter id
        /// </summary>
        public const string ADF_PREFIX_KEYCODE_PARAMETER_ID = "105";

        /// <summary>
        /// String constant for the ADF buffer 1st suffix keycat parameter id
        /// </summary>
        public const string ADF_SUFFIX1_KEYCAT_PARAMETER_ID = "98";

        /// <summary>
        /// String constant for the ADF buffer 1st suffix keycode parameter id
        /// </summary>
        public const string ADF_SUFFIX1_KEYCODE_PARAMETER_ID = "104";

        /// <summary>
        /// String constant for the ADF buffer 2nd suffix keycat parameter id
        /// </summary>
        public const string ADF_SUFFIX2_KEYCAT_PARAMETER_ID = "100";

        /// <summary>
        /// String constant for the ADF buffer 2nd suffix keycode parameter id
        /// </summary>
        public const string ADF_SUFFIX2_KEYCODE_PARAMETER_ID = "106";

        /// <summary>
        /// Constant for an empty ADF buffer
        /// </summary>
        public const string ADF_EMPTY_BUFFER = "0x00 ";

        /// <summary>
        /// String constant for the ADF Data Format parameter id
        /// </summary>
        public const string ADF_DATA_FORMAT_PARAMETER_ID = "235";

        #endregion

        #region Buffer Script Parameters

        /// <summary>
        /// Byte[] constan for the ADF buffer 1st suffix parameter id
        /// </summary>
        public const string ADF_BUFFER_PARAMETER_ID = "392";

        /// <summary>
        /// Byte[] constan for the Decode DLP buffer parameter id
        /// </summary>
        public const string DLP_BUFFER_PARAMETER_ID = "646";

        /// <summary>
        /// Option constan for the Decode DLP Enable parameter id
        /// </summary>
        public const string DLP_ENABLE = "645";

        /// <summary>
        /// Decode DLP enabled value
        /// </summary>
        public const int DLP_ENABLED = 1;  

        /// <summary>
        /// Decode DLP disabled value (DEFAULT)
        /// </summary>
        public const int DLP_DISABLED = 0;

        #endregion

        #region Statistics Plugin Parameters

        /// <summary>
        /// Same value as ADF_PREFIX_KEYCAT_PARAMETER_ID, but it is used in the statistics context.
        /// </summary>
        public const string STATISTICS_UNINSTRUMENTED_GROUP_ID = "99";

        #endregion
        #region Host Type Plugin Parameters
        /// <summary>
        /// String Parameter for Host Type
        /// </summary>
        public const string HOSTTYPE_PARAMETER_ID = "383";
        #endregion

        #region LM Scanner Buffer Parameters

        /// <summary>
        /// Byte[] constan for the Synapse buffer id - just a common one used - LM scanners must have this enabled always!
        /// </summary>
        public const string SYNAPSE_BUFFER_PARAMETER_ID = "135";

        /// <summary>
        /// String constant for the parameter ID that determines if scanning is allowed or not
        /// </summary>
        public const string PARAMETER_SCANNING_ALLOWED = "236";

        #endregion

        #region Synapse Parameter Constants
        /// <summary>
        /// The LM0100/LM0200 Scanner Settings range bottom parameter
        /// </summary>
        public const int SYNAPSE_PARA_RANGE_BOTTOM = 45000;

        /// <summary>
        /// The LM0100/LM0200 Scanner Settings range top parameter
        /// </summary>
        public const int SYNAPSE_PARA_RANGE_TOP = 49999;
        #endregion
        #region Mapping Constants

        /// <summary>
        /// The RowID base that the found-scanner lists give their online scanners.
        /// </summary>
        public const int SCANNERLIST_ROWTABSTART = 100;

        #endregion
        #endregion

        #region Locale Constants - MUST BE ENGLISH

        #region Boolean and Groups

        /// <summary>
        /// NGBOOLEAN - True boolean value
        /// </summary>
        public const string NGTRUE = "1";

        /// <summary>
        /// NGBOOLEAN - False boolean value
        /// </summary>
        public const string NGFALSE = "0";

        /// <summary>
        /// Paracat - General Parameters
        /// </summary>
        public const string NGGENERALPARACAT = "1";

        /// <summary>
        /// Paracat - Barcode Parameters
        /// </summary>
        public const string NGBARCODEPARACAT = "2";

        /// <summary>
        /// Paracat - Image Parameters
        /// </summary>
        public const string NGIMAGEPARACAT = "3";

        /// <summary>
        /// Scanner Validation - Entry Valued read? in identification value
        /// </summary>
        public const int NGVALIDATIONENTRY = 999;

        #endregion

        #region Spin, Admin, and My Scanner Numbers

        /// <summary>
        /// Number Constant MIN value for Numeric Up Down - Serialized as a string
        /// </summary>
        public const string NGSPINMIN = "0";

        /// <summary>
        /// Number Constant MAX value for Numeric Up Down - Serialzied as a string
        /// </summary>
        public const string NGSPINMAX = "1";

        /// <summary>
        /// Spin Number Constant STEPPER value for Numeric Up Down - Serialized as a string
        /// </summary>
        public const string NGSPINSTEPPER = "2";

        #endregion

        #endregion

        #region Tab Control

        /// <summary>
        /// Maximum Tab Count for Shortcut Buttons
        /// </summary>
        public const Int16 MAX_TAB_COUNT = 20;
        #endregion

    }
}
