/*
 * Routed-event arguments holding a find-scanner action, which defaults to single configuration, a
 * scanner list that starts empty, and firmware update data that starts null.
 */
using System.Collections.Generic;
using System.Windows;

namespace NGSolutionGlobals
{
    public class NGFindScannerRoutedEventArgs : RoutedEventArgs
    {
        public GlobalEnumerations.FindScannerAction FindScannerAction = GlobalEnumerations.FindScannerAction.FIND_SCANNER_CONFIGURATION_SINGLE;
        public List<RSMScanner> RSMScanners = new List<RSMScanner>();
        public FirmwareUpdateItem FirmwareUpdateData = null;
    }
}
