/*
 * Declares the program's shared enumerations and one lookup method, all nested inside a single
 * static class, so each type is referenced as GlobalEnumerations.Name. The types share no state
 * and need no call order. None of the enums carries a [Flags] attribute, so each value names one
 * choice and combining members with | does not produce a meaningful set. Most enums number their
 * members implicitly from zero in declaration order. Inserting or reordering members therefore
 * shifts every later value. A few enums pin members to explicit numbers, such as 99, or start
 * counting at 1.
 */
namespace NGSolutionGlobals
{
   using System;
   using System.Collections.Generic;
   using System.Windows;

   /// <summary>
   /// Being static, the class cannot be instantiated or hold instances; it only groups the nested
   /// enums and HostTypeMapping under one name.
   /// </summary>
   public static class GlobalEnumerations
   {
      /// <summary>
      /// CONFIGURATION is 0, so a field of this type that was never assigned reads as
      /// CONFIGURATION, not NEUTRAL.
      /// </summary>
      public enum FindScannerMode
      {
         CONFIGURATION,
         FIRMWARE,
         NEUTRAL
      };


      /// <summary>
      /// FIND_SCANNER_CANCEL is 0 and therefore the default value; the remaining members run from 1
      /// to 11 in declaration order.
      /// </summary>
      public enum FindScannerAction
      {
         FIND_SCANNER_CANCEL,
         FIND_SCANNER_CONFIGURATION_SINGLE,
         FIND_SCANNER_FIRMWARE_SINGLE,
         FIND_SCANNER_CONFIGURATION_MULTI,
         FIND_SCANNER_FIRMWARE_MULTI,
         FIND_SCANNER_UPLOAD_CONFIGURATION,
         FIND_SCANNER_UPDATE_FIRMWARE,
         FIND_SCANNER_DSL_UPDATE_FIRMWARE,
         FIND_SCANNER_TROUBLESHOOTER,
         FIND_SCANNER_CANCEL_AND_GO_TO_DSL,
         FIND_SCANNER_PRINT_USB_BARCODE,
         FIND_SCANNER_PRINT_URS232_BARCODE
      }


      /// <summary>
      /// Members take 0 through 13 in order, so TROUBLESHOOTER_LOCAL is the default value of an
      /// unassigned field.
      /// </summary>
      public enum TroubleshooterActions
      {
         TROUBLESHOOTER_LOCAL,
         TROUBLESHOOTER_NETWORK,
         TROUBLESHOOTER_CLOSE,
         TROUBLESHOOTER_BACK,
         TROUBLESHOOTER_STARTOVER,
         TROUBLESHOOTER_USB,
         TROUBLESHOOTER_RS232,
         TROUBLESHOOTER_USB_PRINTBARCODE,
         TROUBLESHOOTER_USB_FINDSCANNERS,
         TROUBLESHOOTER_USB_RETRY,
         TROUBLESHOOTER_USB_VIEW_ALL_SCANNERS,
         TROUBLESHOOTER_RS232_PRINTBARCODE,
         TROUBLESHOOTER_RS232_FINDSCANNERS,
         TROUBLESHOOTER_LOAD_CONFIG_TO_ALL_SCANNERS
      }		


      public enum ScannerCommunicationMode
      {
         DATA_USB_HID,
         DATA_USB_OPOS,
         DATA_USB_SNAPI,
         IMAGE_USB_SNAPI
      }

      /// <summary>
      /// AUTO is 0, so an unassigned capability reads as AUTO rather than as one of the restrictive
      /// states.
      /// </summary>
      public enum FirmwareDownloadCapabilities
      {
         AUTO,
         NO_FIRMWARE,
         DRIVER_NOT_SUPPORTED,
         SAFE_DOWNLOAD,
         UNSAFE_DOWNLOAD
      };

      /// <summary>
      /// NOT_FOUND is the last member (3), not the first, so the default value is UNSUPPORTED_OLD.
      /// </summary>
      public enum DriverStates
      {
         UNSUPPORTED_OLD,
         UNSUPPORTED_NEW,
         SUPPORTED,
         NOT_FOUND
      };

      /// <summary>
      /// SUCCESSFUL is 3 while the default value 0 is INVALID_PATH. An unassigned result therefore
      /// reads as a path error, and success has to be tested by comparing with SUCCESSFUL, never by
      /// testing for zero.
      /// </summary>
      public enum IOReturnCodes
      {
         INVALID_PATH,
         READ_ONLY,
         NO_DISK_SPACE,
         SUCCESSFUL,
         VALIDATION_ERROR,
         IN_USE,

         /// <summary>
         /// Blank lines do not affect numbering, so IMPORT_FAIL is 6, ALREADY_EXIST is 7 and
         /// EXPORT_FAIL is 8.
         /// </summary>
         IMPORT_FAIL,
         ALREADY_EXIST,

         EXPORT_FAIL
      }

      public enum EConfigurationProtocols
      {
         USB_IBM_OPOS,
         USB_SNAPI,
         RS232_SSI,
         RS232_SPCI,
         GENERIC
      }

      /// <summary>
      /// START_SUMMARY through PRINTOPTIONS take 0 to 13, so the default value of this enum is
      /// START_SUMMARY, not NONE.
      /// </summary>
      public enum ConfigurationGenericActions
      {
         START_SUMMARY,
         CONNECTIONS,
         BARCODES,
         MODIFY_DATA,
         MODIFY_DATA_RULE,
         MODIFY_DATA_PREFIX_SUFFIX,
         IMAGING,
         NAMENOTES,
         BLUETOOTH,
         GENERAL,
         LOADPRINT,
         DL_PARSING,
         DYNAMIC_CONTENT,
         PRINTOPTIONS,
         /// <summary>
         /// NONE is pinned to 99, so its number stays fixed when members are added before it, as
         /// long as their implicit values stay below 99.
         /// </summary>
         NONE = 99
      }

      /// <summary>
      /// Builds and returns a new dictionary on every call, so a caller that adds or removes
      /// entries changes only its own copy, and each call allocates again. Key 8 is absent, as is
      /// anything outside 1 to 7 and 9. Reading such a key with the indexer throws
      /// KeyNotFoundException, while TryGetValue returns false. For example, HostTypeMapping()[9]
      /// yields "SSI", and HostTypeMapping()[8] throws.
      /// </summary>
      public static Dictionary<int, string> HostTypeMapping()
      {
         // The collection initializer calls Add for each pair, so a repeated key here would throw
         // ArgumentException on every call rather than overwrite the earlier entry.
         return new Dictionary<int, string>() {
            { 1, "SYNAPSE" },
            { 2, "XUA" },
            { 3, "XPA" },
            { 4, "XAA" },
            { 5, "MHA" },
            { 6, "XSA" },
            { 7, "XGA" },
            { 9, "SSI" }
         };
      }
 
      /// <summary>
      /// NONE is 0, so an unassigned action is NONE; NEW_CONFIGURATION starts the real actions at
      /// 1.
      /// </summary>
      public enum GlobalActions
      {
         NONE,

         NEW_CONFIGURATION,
         OPEN_CONFIGURATION,
         MODIFY_CONFIGURATION,
         UPDATE_CONFIGURATION,
         UPDATE_CONFIGURATION_TAB_HEADER,
         CANCEL_MODIFY_CONFIGURATION,
         OPEN_CONFIGURATION_ASYNC,
         OPEN_RECENT_CONFIGURATION_FILE,
         OPEN_RECENT_SMS_FILE,
         OPEN_RECENT_STAT_FILE,

         MODIFY_CONNECTED_SCANNERS,
         MODIFY_CONNECTED_SCANNERS_RS232,
         LOAD_TO_SCANNER,
         PRINT_BARCODES,

         VIEW_USB_SCANNERS,
         REFRESH_USB_LIST,
         VIEW_RS232_SCANNERS,
         MODIFY_RULE_LIBRARY,

         UPDATE_FIRMWARE,
         UPDATE_APPLICATION,
         IMPORT_PLUGIN,
         QUIT_APPLICATION,
         BACK,
         SAVE_FILE_TO_PC,
         SAVE_AS,
         LOAD_TO_SCANNER_CONFIG,
         GET_RSM_SCANNER,
         GET_SPCI_SCANNER,
         CONVERT,
         REVERT_TO_FACTORY_DEFAULTS,
         CREATE_SUMMARY_REPORT,
         GENERATE_PROGRAMMING_BAR_CODES,
         GENERATE_CABLE_SETTINGS_BAR_CODES,
         SHOW_MODEL_LIST,
         EMAIL_CONFIGURATION,
         GENERATE_STAGING_REPORT,
         GENERATE_SINGLE_BARCODE_REPORT,
         GENERATE_PAIRING_BARCODE_REPORT,
         GENERATE_SAMPLE_BARCODES,
         HELP_START,
         CLOSE,
         NEW_SMS_PACKAGE,
         CREATE_SMS_REPORT,
         OPEN_SMS_PACKAGE,
         OPEN_STATISTICS,
         GET_RSM_SCANNER_STATISTICS,
         OPEN_STATISTICS_FROM_FILE
      };

      /// <summary>
      /// NONE is 0 and the default; VIEWLOCALSCANNERS is the last member at 10.
      /// </summary>
      public enum MenuActions
      {
         NONE,

         NEWCONFIGURATION,
         OPENCONFIGURATION,
         QUITAPPLICATION,
         DEBUGCONSOLE,
         UPDATE123SCAN,
         PREFERENCES,
         DISCO_SCANNER_LOCAL,
         LOADCONFIGURATION,
         UPDATEFIRMWARE,
         VIEWLOCALSCANNERS
      };

      /// <summary>
      /// IMAGE_DATA is its own member (2), not a combination. Without [Flags], IMAGE | DATA is 0 |
      /// 1 = 1, which is simply DATA.
      /// </summary>
      public enum DataViewReportTypes
      {
         IMAGE,
         DATA,
         IMAGE_DATA
      }

      /// <summary>
      /// SCANNER_LIST is 0 and therefore the default state.
      /// </summary>
      public enum DataViewState
      {
         SCANNER_LIST,
         VIEW_TEXT,
         VIEW_IMAGE,
         VIEW_IMAGE_SETTINGS,
         SCANNER_MODE
      }

      public enum IOCategory
      {
         CONFIGURATION,
         PLUGIN,
         MODEL_LIST,
         RULE_IMPORT,
         RULE_EXPORT,
         RULE_LIBRARY,
         IMAGE,
         SMS,
         STAGING
      };

      public enum SpecialCharacterViewMode
      {
         DISPLAY_RAW_DATA,
         HIGHLIGHT_SPECIAL_CHARACTER,
         REPLACE_SPECIAL_CHARACTERS
      }

      /// <summary>
      /// Members number 0 to 24 in declaration order. Several names recur in LoadDialogType with
      /// different numbers, so the two enums cannot be converted by casting.
      /// </summary>
      public enum ReportTypes
      {
         BARCODE_REPORT,
         SUMMERY_REPORT,
         STAGING_REPORT,
         SCANNER_LIST_REPORT,
         DATA_VIEW_REPORT,
         SINGLE_BARCODE_REPORT_USB_COMM,
         SINGLE_BARCODE_REPORT_RS232_COMM,
         SINGLE_BARCODE_REPORT_BLUETOOTH_HOST,
         SINGLE_BARCODE_REPORT_BLUETOOTH_CRADLE,
         SINGLE_BARCODE_REPORT_BLUETOOTH_SPP_MASTER,
         SINGLE_BARCODE_REPORT_BLUETOOTH_SPP_SLAVE,
         SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE,
         SINGLE_BARCODE_REPORT_FACTORY_DEFAULTS,
         SINGLE_BARCODE_REPORT_REBOOT,
         SAMPLE_BARCODE_REPORT,
         MODE_CHANGE_BARCODE_REPORT,
         MODE_CHANGE_BARCODE_REPORT_NONSNAPI,
         DL_PARSING_REPORT,
         SMS_REPORT,
         SMS_LOADING_INSTRUCTIONS_REPORT,
         SCANNER_LIST_REPORT_ONLINE,
         SCANNER_LIST_REPORT_OFFLINE,
         BIOPTIC_REPORT,
         BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST,
         STATISTICS_REPORT
      };

		/// <summary>
		/// The wizard members are distinct from the plain ones: CANCELWIZARD is 0 while CANCEL is
		/// 4, and DONEWIZARD is 3 while DONE is 5.
		/// </summary>
		public enum ConfigurationBottomMenu
		{
			CANCELWIZARD,
			BACKWIZARD,
			NEXTWIZARD,
			DONEWIZARD,
			CANCEL,
			DONE
		};

      public enum ConfigWizardMode
      {
         WIZARD_ON,
         WIZARD_OFF
      };

      /// <summary>
      /// SAVE is 0, so an action field that was never set reads as SAVE.
      /// </summary>
      public enum ConfigDialogAction
      {
         SAVE,
         SAVE_AND_ADD,
         UPDATE,
         UPDATE_AND_ADD,
         CANCEL,
         RESET,
         CLOSE
      };

      /// <summary>
      /// Values are explicit and out of declaration order: JPG is 1, BMP is 3 and TIFF is 4. The
      /// default 0 is not a named member, so Enum.IsDefined returns false for it. Enum.GetValues
      /// lists the members as JPG, BMP, TIFF, because it sorts by value. Casting (ImageTypes)2
      /// compiles and yields an unnamed value whose ToString is "2".
      /// </summary>
      public enum ImageTypes
      {
         BMP = 3,
         TIFF = 4,
         JPG = 1
      }

      public enum ConfigurationTypes
      {
         DEFAULT,
         CURRENT,
         CUSTOM
      }

      public enum ConfigurationCompatibilities
      {
         FULLY_COMPATIBLE,
         PARTIAL_COMPATIBLE,
         INCOMPATIBLE
      }

      public enum ScannerContext
      {
         LOCAL_USB,
         LOCAL_RS232,
         NETWORK
      }

      /// <summary>
      /// EQUAL is 0, so an unassigned comparison result reads as EQUAL rather than as a difference.
      /// </summary>
      public enum FirmwareCompareReturnCodes
      {
         EQUAL,
         OLDER,
         NEWER,
         DIFFERENT
      }

      public enum ScannerFeatures
      {
         SNAPI_ALL,
         SNAPI_FW_BULK,
         SNAPI_CONFIG,
         SNAPI_FW_HID
      }

      /// <summary>
      /// UNKNOWN is the last member (9), so the default value is NORMAL, not UNKNOWN.
      /// </summary>
      public enum ScannerObjectStates
      {
         NORMAL,
         FILE_NOT_FOUND,
         VALIDATION_ERROR,
         PLUG_IN_NOT_FOUND,
         CONFIG_READ_ERROR,
         CONFIG_READ_WITH_ERRORS,
         CONFIG_READ_WITH_ADF_ERROR,
         CONFIG_READ_WITH_SYNAPSE_ERROR,
         CONFIG_READ_WITH_ADF_SYNAPSE_ERROR,
         UNKNOWN
      }


      public enum ScannerPluginFileTypes
      {
         SCANNER_DEFINITION,
         DEFAULT_CONFIGURATION,
         RELEASE_NOTES,
         IMAGE,
         FIRMWARE,
         METADATA,
         SCANNER_PLUGIN
      }

      public enum ScannerPluginStatuses
      {
         NORMAL,
         BLUETOOTH_CRADLE_NOT_FOUND
      }

      /// <summary>
      /// The single-letter members take 0 to 8 in declaration order. Enum.Parse matches their names
      /// case-sensitively unless ignoreCase is passed.
      /// </summary>
      public enum NGParaDataType
      {
         U,
         B,
         C,
         F,
         W,
         I,
         D,
         S,
         A
      }

      /// <summary>
      /// TEXT through SEPERATOR take 0 to 9, and DEFAULT is pinned to 99. The language default,
      /// default(NGParaUIType), is therefore TEXT, not the member named DEFAULT.
      /// </summary>
      public enum NGParaUIType
      {
         TEXT,
         TICK,
         COMBO,
         RADIO,
         RADIOLIST,
         RANGE,
         LIST,
	      LENGTH1,
	      LENGTH2,
	      SEPERATOR,
         DEFAULT = 99
      }		
		
		/// <summary>
		/// UNKNOWN is 0, so a permission that was never set reads as UNKNOWN rather than READ_ONLY.
		/// </summary>
		public enum NGParaPermission
      {
         UNKNOWN,
         READ_ONLY,
         READ_WRITE		  
      }

      public enum NGItemTypes
      {
         PARAMETER,
         GROUP,
         ADF,
         PARAGRAPH,
         HEADER
      }

      public enum NGImageType
      {
         SCANNER,
         PARAMETER,
         GROUP,
         BARCODE,
         SCALE
      }

      /// <summary>
      /// UNKNOWN is 0 and the default. APP_CONFIG ends the implicit run at 7, and OTHER is pinned
      /// to 99.
      /// </summary>
      public enum NGXmlFileType
      {
         UNKNOWN,
         SCANNER_METADATA,
         SCANNER_DEF,
         BARCODE_DEF,
         SCANNER_CONFIG,
         ADF_SPEC,
         SYNAPSE_SPEC,
         APP_CONFIG,
         OTHER = 99
      }

      /// <summary>
      /// UNKNOWN is 0, so an unset authentication kind is distinguishable from NO_AUTHENTICATION
      /// (1).
      /// </summary>
      public enum NGXmlAuthentication
      {
         UNKNOWN,
         NO_AUTHENTICATION,
         INLINE_HASH,
         EXTERNAL_HASH
      }

      /// <summary>
      /// Without [Flags], OR-ing capabilities produces another member's number. For example,
      /// CAP_PROGRAMMING (1) | E_FIRMWARE_DOWNLOAD (2) is 3, which is E_CABLE_SETTING. UNKNOWN (0)
      /// is the default.
      /// </summary>
      public enum NGScannerCapabilities
      {
         UNKNOWN,
         CAP_PROGRAMMING,
         E_FIRMWARE_DOWNLOAD,
         E_CABLE_SETTING,
         CAP_IMAGERING,
         CAP_BARCODE_DECODING,
         CAP_FORMATING,
         CAP_STATISTICS
      }

      /// <summary>
      /// GENERAL and PRINTOPTIONS continue the implicit numbering at 6 and 7.
      /// </summary>
      public enum NGScannerParaTypes
      {
         CABLE,
         BARCODE,
         ADF,
         DL,
         IMAGE,
         DYNAMIC,
			GENERAL,
			PRINTOPTIONS
      }

      /// <summary>
      /// MANDATORY is 0 and the default. Member names must be used exactly as declared.
      /// </summary>
      public enum NGScannerParaGroupSections
      {
         MANDATORY,
         OPTIIONAL,
         HIDDEN
      }

      /// <summary>
      /// EXACT_MATCH is 0, so an unassigned state reads as an exact match.
      /// </summary>
      public enum PluginStates
      {
         EXACT_MATCH,
         OLDER_PLUGIN,
         NEWER_PLUGIN,
         NOT_FOUND,
         NOT_SUPPORTED,
         ERROR
      }

      /// <summary>
      /// Marked [Obsolete] without a message or error flag, so every reference compiles but
      /// produces a compiler warning.
      /// </summary>
      [Obsolete]
      public enum WebUpdateCompleteReturnCodes
      {
         UNKNOWN = 0,
         COMPLETE_SUCCESFULLY = 1,
         ABORTED = 2,
         ERROR_NETWORK_CONNECTION = 3,
         ERROR_WEBSERVICE_DOWN = 4,
         ERROR_DATABASE_DOWN = 5,
         ERROR_DOWNLOAD_URL = 6,
         ERROR_AUTHENTICATION_WEBSERVICE = 7,
         ERROR_AUTHENTICATION_DOWNLOAD = 8,
         ERROR_LOCAL_SPACE = 9,
         ERROR_WEBSERVICE_COMPONENT = 10,
         ERROR_UNKNOWN = 99
      };

      /// <summary>
      /// Each member has the same number as the same-named member of WebUpdateCompleteReturnCodes.
      /// A cast through int therefore lands on the matching name: ERROR_LOCAL_SPACE 9 maps to 9.
      /// Values 11 to 98 are unnamed.
      /// </summary>
      public enum CheckForUpdatesReturnCodes
      {
         UNKNOWN = 0,
         COMPLETE_SUCCESFULLY = 1,
         ABORTED = 2,
         ERROR_NETWORK_CONNECTION = 3,
         ERROR_WEBSERVICE_DOWN = 4,
         ERROR_DATABASE_DOWN = 5,
         ERROR_DOWNLOAD_URL = 6,
         ERROR_AUTHENTICATION_WEBSERVICE = 7,
         ERROR_AUTHENTICATION_DOWNLOAD = 8,
         ERROR_LOCAL_SPACE = 9,
         ERROR_WEBSERVICE_COMPONENT = 10,
         ERROR_UNKNOWN = 99
      };

      /// <summary>
      /// INTRO_SCREEN is 0 and the default. The trailing comma after the last member is legal and
      /// adds no member, so LOST_NETWORK_CONNECTION_ERROR is 15.
      /// </summary>
      public enum CheckForUpdatesScreenState
      {
         INTRO_SCREEN,
         STEP_ONE_START_SCREEN,
         STEP_ONE_SHOW_PROGRESS,
         STEP_ONE_RESULTS,
         STEP_ONE_NO_UPDATES,
         STEP_TWO_DOWNLOAD_SCREEN,
         STEP_TWO_DOWNLOADS_COMPLETE,
         STEP_THREE_INSTALL_SCREEN,
         STEP_THREE_INSTALL_COMPLETE,
         REQUIRE_RESTART_MESSAGE,
         RESTART_NOW_MESSAGE,
         CANCEL_CONFIRMATION_MESSAGE,
         NOT_ENOUGH_DISK_SPACE_ERROR,
         NO_NETWORK_ERROR,
         PLUGIN_NOT_FOUND,
         LOST_NETWORK_CONNECTION_ERROR,
      };

      /// <summary>
      /// The explicit 0 matches what implicit numbering would give, so the members run from 0 to 5.
      /// </summary>
      public enum WebUpdateFileTypes
      {
         NEW_PLUGIN = 0,
         UPDATED_PLUGIN,
         LANGUAGE_PACK,
         APPLICATION_UPDATE,
         ALL_PLUGIN,
         ALL_UPDATE
      };

      /// <summary>
      /// ALL_UPDATES is 0 and thus the default check type.
      /// </summary>
      public enum CheckForUpdatesType
      {
         ALL_UPDATES,
         ALL_PLUGINS,
         PLUGIN_VERSION,
         FIRMWARE_PLUGIN,
         FIRMWARE_ONLY
      };

      /// <summary>
      /// Members number from 0 in declaration order, so adding one mid-list renumbers every later
      /// member. This matters wherever values are stored or compared as integers.
      /// </summary>
      public enum MessageDialogType
      {
         FIRMWARE_NO_PAIRED_SCANNER_ERROR,
         SAVE_CONFIGURATION_PROMPT,
         CHECK_FOR_UPDATES_PROMPT,
         CHECK_FOR_UPDATES_WEBSERVICE_ERROR,
         CHECK_FOR_UPDATES_INSTALL_ERROR,
         CHECK_FOR_UPDATES_AVAILABLE_PROMPT,
         CONFIG_MAX_TAB_ERROR,
         CONFIG_INVALID_FILE_ERROR,
         CONFIG_PLUGIN_NOT_FOUND_ERROR,
         CONFIG_PLUGIN_NOT_FOUND_CONNECTED_ERROR,
         COMPATIBLE_PLUGIN_FOUND_CONNECTED_PROMPT,
         CONFIG_FILE_NOT_FOUND_ERROR,
         CONFIG_PLUGIN_INCOMPATIBLE,
         CONFIG_FIRMWARE_INCOMPATIBLE,
         CONFIG_READ_ERROR,
         SUPPORTED_MODEL_LIST,
         APPLICATION_QUIT_PROMPT,
         ABORT_SCANNER_ACTION,
         ABORT_SCANNER_ACTION_SINGLE_FLOW,
         EMAIL_CONFIGURATION_ERROR,
         IO_NO_DISK_SPACE_ERROR,
         IO_READ_ONLY_ERROR,
         IO_IN_USE_ERROR,
         IO_INVALID_PATH_ERROR,
         IO_VALIDATION_ERROR,
         IO_PLUGIN_IMPORT_SUCCESS,
         IO_PLUGIN_IMPORT_UPDATE_SCCESS,
         IO_PLUGIN_IMPORT_ERROR,
         IO_RULE_IMPORT_SUCCESS,
         IO_RULE_IMPORT_ERROR,
         IO_ADF_RULE_LIBRARY_EXPORT_SUCCESS,
         IO_ADF_RULE_LIBRARY_EXPORT_ERROR,
         IO_FILE_NOT_RECOGNIZED,
         REMOVE_CABLE_TYPE_PROMPT,
         NETWORK_CONNECTION_LOST_ERROR,
         CANCEL_CHECK_FOR_UPDATES_WARNING,
         RESTART_UTILITY_PROMPT,
         MODIFY_DATA_BACK_TO_SIMPLE_WARNING,
         ADF_UNKNOWN_ERROR,
         ADF_REMOVE_RULE_WARNING,
         ADF_REMOVE_ACTION_WARNING,
         ADF_REMOVE_LAST_ACTION_WARNING,
         ADF_REMOVE_RULE_FROM_LIBRARY_WARNING,
         ADF_ACTION_MEMORY_ERROR,
         ADF_ACTION_INVALID_VALUE,
         ADF_CRITERIA_MEMORY_ERROR,
         ADF_ADD_RULE_TO_LIBRARY_SUCCESS,
         ADF_ADD_RULE_TO_LIBRARY_NAME_ERROR,
         ADF_OUT_OF_RULE_MEMORY_ERROR,
         ADF_OUT_OF_RULE_MEMORY_MODIFY_ERROR,
         ADF_RULE_INCOMPATIBLE_ERROR,
         ADF_LIBRARY_SAVE_RULE_WARNING,
         ADF_LIBRARY_DUPLICATE_RULE_NAME_ERROR,
         ADF_LIBRARY_INVALID_RULE_NAME_ERROR,
         REBOOT_PRINT_OPOS_BARCODE_WARNING,
         DSL_WAHT_IS_HOT_SWAP_INFO,
         GET_PARAMETERS_CHOICE,
         NO_PLUGIN_FOR_FIRMWARE_WARNING,
         FIRMWARE_DOWNGRADE_WARNING,
         FIRMWARE_CUSTOM_UPDATE_WARNING,
         FIRMWARE_SELECT_ERROR,
         FIRMWARE_DOWNLOAD_NOT_SUPPORTED_ERROR,
         FIRMWARE_DOWNLOAD_RESTRICTION_FOR_BLUETOOTH_WARNING,
         FIRMWARE_UPDATE_SCANNER_ERROR,
         FIRMWARE_BLUETOOTH_MULTIPOINT_WARNING,
         CABLE_SETTINGS_CHANGED_WARNING,
         NEWER_PLUG_IN_SELECTED_INFO,
         NO_USB_SCANNERS_FOUND,
         NO_USB_SCANNERS_FOUND_DSL,
         DSL_GENERIC_ERROR,
         FIND_SCANNER_RESTRICTED,
         FIND_SCANNER_RESTRICTED_EX,
         APPLICATION_PREFERENCES_RESET,
         APPLICATION_PREFERENCES_EXIT,
         APPLICATION_ERROR,
         DATA_VIEW_CLEAR_LOG_WARNING,
         DATA_VIEW_DELETE_ALL_IMAGES_WARNING,
         DATA_VIEW_EXIT_SESSION_WARNING,
         DATA_VIEW_SCANNER_BUSY,
         DATA_VIEW_DELETE_IMAGE_WARNING,
         DATA_VIEW_SCANNER_EXCLUSIVITY_WARNING,
         DATA_VIEW_BLUETOOTH_RESTRICTION_WARNING,
         DATA_VIEW_DATA_LOG_FULL,
         DATA_VIEW_IMAGE_LOG_FULL,
         DATA_VIEW_SAVE_DATA_WARNING,
         DATA_VIEW_PLUG_IN_MISS_MATCH,
         DATA_VIEW_SAVE_IMAGE_SETTINGS,
         DATA_VIEW_SETTINGS_MODIFIED_CAPTURE_WARNING,
         DATA_VIEW_SETTINGS_MODIFIED_SCROLL_WARNING,
         DATA_VIEW_IMAGE_SETTINGS_BASELINE_INFO,
         DATA_VIEW_CUSTOM_DEFAULTS_WARNING,
         SMS_FILE_NOT_FOUND_ERROR,
         SMS_INVALID_FILE_ERROR,
         SMS_DELETE_DEVICE_PROMPT,
         SMS_PACKAGE_INCOMPLETE_PROMPT,
         GENERIC_WHAT_IS_THIS_INFO,
         SMS_DEVICE_LIMIT_EXCEED_ERROR,
         SMS_NO_CONFIG_FILE_ERROR,
         SMS_SAVE_REQUEST_PROMPT,
         SMS_SELECT_TRIGGER_WARNING,
         SMS_CONFIG_PLUGIN_INCOMPATIBLE,
         SMS_ADD_NEW_DEVICE_PROMPT,
         SMS_CHANGE_DEVICE_MODEL_WARNING,
         SMS_DEVICE_ALREADY_SELECTED_ERROR,
         CHECK_FOR_UPDATES_NO_PLUGIN_INFORMATION,
         DL_ENABLE_DRAGDROP_INFORMATION,
         DL_DATEFORMAT,
         DL_CLEARALL,
         DL_MEMORYEXCEEDED,
         DL_RESET_FACTORYDEFAULT,
         DL_HELPMESSAGE,
         DL_DELETEERROR,
         STAT_RESETALL,
         STAT_NO_FILES_FOUND,
         STAT_CLOSE_TAB,
         STAT_RESETCATEGORY,
         STAT_FILE_NOT_FOUND_ERROR,
         STAGING_FILE_INCOMPLETE_PROMPT,
         STAGING_SAVE_REQUEST_PROMPT,
         STAGING_NO_FILES_FOUND,
         FOLDER_ALREADY_EXISTS,
         STAGING_NO_CONFIG_FILE_ERROR,
         CONFIGURATION_INSTRUCTIONS,
         SFD_DEVICE_LIMIT_EXCEED_ERROR,
         SAME_FIRMWARE_WARNING,
         UPDATE_FW_SETTODEFAULT_WARNING
      }

      /// <summary>
      /// YES is 0, so an unset response reads as YES rather than as CANCEL or CLOSE.
      /// </summary>
      public enum MessageActionType
      {
         YES,
         NO,
         OK,
         CONTINUE,
         ALTERNATE,
         CANCEL,
         CLOSE,
         PRIMARY,
         SECONDARY,
         HELP,
         SAVE,
         DLCLEARALL,
         DLRESET,
         DLDONOTSHOWMESSAGE,
         STATRESETALL,
         STATBACK,
         STATRESETCATEGORY,
         STAGINGBACK
         
      }

      /// <summary>
      /// COMBO_BOX is 0 and the default layout value.
      /// </summary>
      public enum GroupUITypes
      {
         COMBO_BOX,
         CARD_COMBO_BOX,
         MULTI_COLUMN,
         DIRECT,
         EXPANDER,
         CODE_LENGTH_BOX,
         HIDDEN,
         ADF
      }

      /// <summary>
      /// InstallStates below declares the same names with the same numbers, START 0 through ERROR
      /// 4. Cast through int, a value of one therefore lands on the same-named member of the other.
      /// </summary>
      public enum WebDownloadStates
      {
         START,
         END,
         CANCEL,
         PROGRESS,
         ERROR
      };

      public enum InstallStates
      {
         START,
         END,
         CANCEL,
         PROGRESS,
         ERROR
      };

      /// <summary>
      /// UNKNOWN is last (7), so the default value is CONFIG.
      /// </summary>
      public enum FileTypes
      {
         CONFIG,
         ADF_LIBRARY,
         ADF,
         PLUGIN,
         SMS,
         STATISTICS,
         STAGING_CONFIG,
         UNKNOWN
      };

      /// <summary>
      /// Numbers differ from the same-named ReportTypes members. BIOPTIC_REPORT is 42 here but 22
      /// in ReportTypes, and (LoadDialogType)ReportTypes.BIOPTIC_REPORT yields 22, which is
      /// MODIFY_DATA_CODE_SELECT. DEFAULT is 0.
      /// </summary>
      public enum LoadDialogType
      {
         DEFAULT,
         ADD_RULE_LIBRARY_MODIFYDATA_CONTENT,
         CREATE_PROGRAMMING_BARCODE_REPORT,
         CREATE_SUMMARY_REPORT,
         CREATE_STAGING_REPORT,

         CREATE_SINGLE_BARCODE_BLUETOOTH_HOST_REPORT,
         CREATE_SINGLE_BARCODE_BLUETOOTH_CRADLE_REPORT,
         CREATE_SINGLE_BARCODE_BLUETOOTH_SPP_MASTER_REPORT,
         CREATE_SINGLE_BARCODE_BLUETOOTH_SPP_SLAVE_REPORT,
         CREATE_SINGLE_BARCODE_BLUETOOTH_HIDP_SLAVE_REPORT,
         CREATE_SINGLE_BARCODE_USB_COMM_REPORT,
         CREATE_SINGLE_BARCODE_RS232_COMM_REPORT,
         CREATE_SINGLE_BARCODE_SET_DEFAULTS_REPORT,
         CREATE_SINGLE_BARCODE_REBOOT_REPORT,

         CREATE_SCANNER_LIST_REPORT,
         CREATE_DATA_VIEW_REPORT,
         CREATE_CABLE_SETTINGS_BARCODE,
         CREATE_IMAGE_SETTINGS_REPORT,
         CREATE_SAMPLE_BARCODE_REPORT,
         CREATE_MODECHANGE_BARCODE_REPORT,
         CREATE_MODECHANGE_BARCODE_REPORT_NONSNAPI,
         DATA_VIEW_HEX_ANALYZER,
         MODIFY_DATA_CODE_SELECT,
         MODIFY_DATA_ACTION_SELECT_CONTENT,
         MODIFY_DATA_PREFIX_SUFFIX_CODES,
         USER_PREFERENCES,
         UPDATE_123SCAN,
         DEBUG_CONSOLE,

         UPDATE_FIRMWARE,
         FIND_SCANNER_SELECT_CONNECTION_CONFIGURATION,
         FIND_SCANNER_RS232,
         FIND_SCANNER_SELECT_CONNECTION_FIRMWARE,
         FIND_SCANNER_SELECT_CONNECTION_FIRMWARE_DSL,
         FIND_SCANNER_SELECT_CONNECTION_FIRMWARE_DSL_MULTIPLE,
         FIRMWARE_OLD,
         FIRMWARE_REVISIONS,
         GET_PARAMETERS_SPCI,

         CREATE_SMS_REPORT,
         CREATE_SMS_LOADING_INSTRUCTION_REPORT,

         DL_PRINTREPORT,

         CREATE_SCANNER_LIST_REPORT_ONLINE,
         CREATE_SCANNER_LIST_REPORT_OFFLINE,
         BIOPTIC_REPORT,
         BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST,
         CREATE_STATISTICS_SELECT_DRIVE,
         IMPORT_STATISTICS_SELECT_STATS_FILES,
         EDIT_STATISTICS_TIMESTAMP,
         IMPORT_STAGING_FLASH_DRIVE_SELECT_FOLDER,
         CREATE_STAGING_FLASH_DRIVE_REPORT,
			STATISTICS_REPORT,
			CASCADED_LIST_FOR_FW_UPGRADE,
			CASCADED_LIST_FOR_OPEN_CONFIGURATION
      };

      /// <summary>
      /// BASIC is 0 and the default mode.
      /// </summary>
      public enum ModifyDataMode
      {
         BASIC,
         PREFIX_SUFFIX,
         ADF,
         ADF_ONLY
      }

      public enum CodeListType
      {
         PREFIX,
         SUFFIX1,
         SUFFIX2
      };

      /// <summary>
      /// Combined settings are separate members, not bit sets. PREFIX_ONLY (2) | SUFFIX1 (6) gives
      /// 6, which is SUFFIX1, not PREFIX_SUFFIX1 (3). NOT_SUPPORTED (0) is the default.
      /// </summary>
      public enum PrefixSuffixSettings
      {
         NOT_SUPPORTED,
         NONE,
         PREFIX_ONLY,
         PREFIX_SUFFIX1,
         PREFIX_SUFFIX2,
         PREFIX_SUFFIX1_SUFFIX2,
         SUFFIX1,
         SUFFIX2,
         SUFFIX1_SUFFIX2
      };

      /// <summary>
      /// Numbering starts at 1, so the members are 1 to 4, and the default value 0 has no name.
      /// </summary>
      public enum ADFBufferType
      {
         HEX_REPRESENT_FULL = 1,
         DIRECT_STRING_FULL,
         HEX_REPRESENT_WITHOUT_PREFIX,
         DIRECT_STRING_WITHOUT_PREFIX
      }

      public enum CodeLengthType
      {
         ANY,
         LENGTH
      };

      /// <summary>
      /// EQUAL is 0 and the default condition; NOT_EQUAL is 5.
      /// </summary>
      public enum ADFLengthConditions
      {
         EQUAL,
         LESS_THAN,
         LESS_THAN_OR_EQUAL,
         MORE_THAN,
         MORE_THAN_OR_EQUAL,
         NOT_EQUAL
      };

      /// <summary>
      /// NO_ADF is 0, so an unassigned setting reads as no ADF.
      /// </summary>
      public enum ADFSettings
      {
         NO_ADF,
         APPEND_TAB,
         APPEND_ENTER,
         ADF,
         PREFIX_SUFFIX
      };

      /// <summary>
      /// NOT_FOUND is 0 and the default; SAME is last at 6.
      /// </summary>
      public enum CompatiblePluginVersionStates
      {
         NOT_FOUND,
         NEW_COMPATIBLE,
         NEW_INCOMPATIBLE,

         OLD_COMPATIBLE,
         OLD_INCOMPATIBLE,

         INCOMPATIBLE,
         SAME
      }

      public enum InCardRuleActions
      {
         ADD_TO_LIBRARY,
         REMOVE,
         CARD_ORDER_LEFT,
         CARD_ORDER_RIGHT
      };

      /// <summary>
      /// The explicit int base is the same as the default underlying type. SUCCESS is 3 while the
      /// default 0 is ACTION_MEMORY_EXCEED, so an unassigned code reads as a memory error, not
      /// success. INCOMPATIBLE ends the list at 7.
      /// </summary>
      public enum ADFReturnCodes : int
      {
         ACTION_MEMORY_EXCEED,
         CRITERIA_MEMORY_EXCEED,
         TOTAL_MEMORY_EXCEED,
         SUCCESS,
         UNKNOWN_ERROR,

         IMPORT_TO_LIBRARY_FAIL,
         RULE_NAME_ALREADY_EXIST,

         INCOMPATIBLE
      };

      /// <summary>
      /// NORMAL (0) and VALIDATED (3) are distinct members, so checks for one do not match the
      /// other.
      /// </summary>
      public enum SMSPackageStates : int
      {
         NORMAL,
         FILE_NOT_FOUND,
         VALIDATION_ERROR,
         VALIDATED,
         INCOMPATIBLE,
         UNKNOWN
      };

      /// <summary>
      /// COMPLETE is 0, so an unset rule state reads as COMPLETE.
      /// </summary>
      public enum SMSRuleStates : int
      {
         COMPLETE,
         INCOMPLETE
      };

      /// <summary>
      /// UNKNOWN (0) is the default and is separate from NONE (5).
      /// </summary>
      public enum NGPluginTypes : int
      {
         UNKNOWN,
         STANDARD,
         CUSTOM,
         BETA,
         X_CUSTOM_BETA,
         NONE
      };


      /// <summary>
      /// Init is 0 and the default state; DownloadCompleteSuccess is 12.
      /// </summary>
      public enum AutoUpdateState
      {
         Init,
         Aborted,
         NoNetwork,
         NotEnoughDiskSpace,
         NoUpdates,
         ConnectionTimeout,
         PlugInNotFound,
         UpdateCheckComplete,
         CheckForUpdatesError,
         NetworkConnectionError,
         WebServiceError,
         InitAppUpdateServiceError,
         DownloadCompleteSuccess
      };

      /// <summary>
      /// IDLE is 0 and the default. COMPLETE is 8, and ERROR is pinned to 99 (the trailing comma
      /// adds no member).
      /// </summary>
      public enum WebUpdateStages
      {
         IDLE,
         INIT,
         CONNECTING_WEBSERVICE,
         QUERY_WEBSERVICE,
         QUERY_LOCAL_REPOSITORY,
         CONNECTING_FILESERVER,
         DOWNLOAD,
         INSTALL,
         COMPLETE,
         ERROR = 99,
      }

      /// <summary>
      /// DISCOVER is 0 and the default state; NORMAL_BEEP is last at 10.
      /// </summary>
      public enum RSMScannerStates
      {
         DISCOVER,
         COMPLETE,
         NORMAL,
         NORMAL_FLASH,
         NORMAL_FLASH_BEEP,
         FAST_FLASH,
         ERROR,
         ERROR_FLASH,
         ERROR_FLASH_BEEP,
         BUSY,
         NORMAL_BEEP
      };

      /// <summary>
      /// The explicit 1 makes ACTION_BARCODE 2 and leaves the default value 0 unnamed.
      /// </summary>
      public enum PrintingBarcodeType
      {
         CODETYPE_BARCODE = 1,
         ACTION_BARCODE
      }

      public enum DLFieldTypes
      {
         DATA_FIELD,
         SEPERATOR_FIELD,
         PROGRAMMING_FIELD
      }

      /// <summary>
      /// UNDO is 0, so an unset last action reads as UNDO, not ENTRY.
      /// </summary>
      public enum HistoryLastAction
      {
         UNDO,
         REDO,
         ENTRY
      }

      /// <summary>
      /// CustomDefaults is 0 and therefore the default choice.
      /// </summary>
      public enum SetDefaultsTypes
      {
         CustomDefaults,
         FactoryDefaults,
         WriteCustomDefaults
      }

      /// <summary>
      /// PC is 0 and the default storage type.
      /// </summary>
      public enum StagingStorageType
      {
         PC,
         FLASH_DRIVE
      }

      /// <summary>
      /// ENUM is 0 and the default; TEXT is last at 6.
      /// </summary>
      public enum StatDataTypes
      {
         ENUM,
         WARNING,
         WARNING_INVERTED,
         COUNTER,
         COUNTER_EX,
         TIMER,
         TEXT
      }
	}
}
