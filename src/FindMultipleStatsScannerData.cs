/*
 * Keeps the bindable list of online scanners shown by a WPF window, wrapping each RSMScanner in a
 * ScannerEx row with its status message, row ID, host and hot-swap flag, plus the progress and
 * visibility values the window binds to. AddScanner and RemoveScanner run directly on the
 * dispatcher's thread and otherwise re-post themselves to it with BeginInvoke at Send priority;
 * RefreshScanner has no such check. Rows are matched by serial number and model. Timeout events
 * from each row are re-raised here, and every property setter reports its own name through
 * PropertyChanged.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Customized data provider for FindMultipleUSBScanners to display scanners in the list. This will allow the app to also display 
    /// dynamic command progress for each scanner
    /// </summary>
    public class FindMultipleStatsScannerData : System.ComponentModel.INotifyPropertyChanged
    {
        #region Delegate Event Handlers

        //declare the delegate
        private delegate void AddScannerCallback(RSMScanner scanner);
        /// <summary>
        /// These delegate types give BeginInvoke a typed callback for re-posting AddScanner and
        /// RemoveScanner.
        /// </summary>
        private delegate void RemoveScannerCallback(RSMScanner scanner); 
        private delegate void ResetListSelectionCallback();

        public delegate void ScanerRebootTimeoutDelegate(string SerailNumber, string Model);
        /// <summary>
        /// Re-raised from each ScannerEx row. The forwarders invoke without a null check, so a
        /// handler must be attached before any row can time out.
        /// </summary>
        public event ScanerRebootTimeoutDelegate ScanerRebootTimeout;

        public delegate void ScanerConfigureAsyncTimeoutDelegate(ScannerEx scanner);
        public event ScanerConfigureAsyncTimeoutDelegate ScanerConfigureAsyncTimeout;

        public delegate void ScanerFirmwareUpdateAsyncTimeoutDelegate(ScannerEx scanner); 
        public event ScanerFirmwareUpdateAsyncTimeoutDelegate ScanerFirmwareUpdateAsyncTimeout;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Local Members

        /// <summary>
        /// Dispatcher passed in at construction. CheckAccess against it decides whether a call runs
        /// now or is queued.
        /// </summary>
        private Dispatcher dispatcherUIThread;
        private bool _HotSwap;

        private GlobalEnumerations.ScannerContext _Context;
        private ObservableCollection<ScannerEx> _OnlineStatsScannerList = new ObservableCollection<ScannerEx>();
        private ObservableCollection<ScannerEx> _OfflineScannerList = new ObservableCollection<ScannerEx>();
        private int _LocalScannerCount;

        private int _NetworkScannerCount;
        private string _FindStatusMessage = string.Empty;

        /// <summary>
        /// Left at the enum's default, Visible, while the configuration button starts collapsed.
        /// </summary>
        private Visibility _ShowFirmwareButton;
        private Visibility _ShowConfigurationButton = Visibility.Collapsed;

        private string _FileName = string.Empty;
        private string _ConfigurationName = string.Empty;

        private bool _ActionEnabled = true;
        /// <summary>
        /// -1 means no row is selected. RemoveScanner resets the index to it when the removed row
        /// leaves no other selection.
        /// </summary>
        private int _OnlineSelectedIndex = -1;
        private int _OfflineSelectedIndex = -1;

        private Visibility _ShowOfflineList = Visibility.Collapsed;
        private Visibility _ShowProgressButtons = Visibility.Collapsed;
        private Visibility _ShowError = Visibility.Collapsed;

        private string _ProgressHeader = string.Empty;
        private string _ProgressStats = string.Empty;
        private string _FilteredCountMessage = string.Empty;

        private GlobalEnumerations.FindScannerMode _Mode;
        private int _BatchCount;
        private int _CurrentIndex;
        private double _BatchProgress;

        #endregion

        #region Constructor

        public FindMultipleStatsScannerData(Dispatcher dispatcher)
        {
            dispatcherUIThread = dispatcher;
        }	

        #endregion

        #region Public Methods


        //all the public methds below have to be called by dispatcher.BeginInvogke()
        //beacause we invoke on the main thread
        public void AddScanner(RSMScanner Scanner)
        {
            if (dispatcherUIThread.CheckAccess())
            {
                // The wrapper and its three timeout subscriptions are created before the duplicate
                // search. When a matching row exists, this new object is simply discarded.
                ScannerEx tempScanner = new ScannerEx(Scanner.Model, Scanner.PlugIn.Revision, Scanner.PlugIn.Family, Scanner.SerialNumber, Scanner.ConfigName, Scanner.Firmware, Scanner.IsRSM2);
                tempScanner.ScanerRebootTimeout += new ScannerEx.ScanerRebootTimeoutDelegate(ScannerEx_ScanerRebootTimeout);
                tempScanner.ScanerConfigureAsyncTimeout += new ScannerEx.ScanerConfigureAsyncTimeoutDelegate(tempScanner_ScanerConfigureAsyncTimeout);
                tempScanner.ScanerFirmwareUpdateAsyncTimeout += new ScannerEx.ScanerFirmwareUpdateAsyncTimeoutDelegate(tempScanner_ScanerFirmwareUpdateAsyncTimeout);

                tempScanner.TimeStamp = DateTime.Now;
                for (int i = 0; i < OnlineStatsScannerList.Count; i++)
                {
                    // Matching trims serial number and model on both sides, so padding differences
                    // do not create a second row.
                    if (Scanner.SerialNumber.Trim() == OnlineStatsScannerList[i].SerialNumber.Trim() &&
                        Scanner.Model.Trim() == OnlineStatsScannerList[i].Model.Trim())
                    {
                        // A rebooting row keeps its current message. With a connected Bluetooth
                        // state, a message containing "COMPLETE" is also kept, so a finished
                        // action's result stays visible.
                        if (!OnlineStatsScannerList[i].IsRebooting)
                        {
                            if (Scanner.BluetoothState == (int)NGVendor.GlobalEnumerations.BluetoothState.CONNECTED)
                            {
                                if (!OnlineStatsScannerList[i].ActionMessage.ToUpper().Contains("COMPLETE"))
                                {
                                    OnlineStatsScannerList[i].ActionMessage = "Available";
                                }  
                            }
                            else
                            {
                                OnlineStatsScannerList[i].ActionMessage = "Available";
                            }
                        }
                        // An existing row keeps its position, row ID and selection. Only firmware,
                        // the reboot flag and the wrapped scanner are updated, and no new row is
                        // added.
                        OnlineStatsScannerList[i].Firmware = Scanner.Firmware;
                        OnlineStatsScannerList[i].IsRebooting = false;
                        OnlineStatsScannerList[i].Scanner = Scanner;
                        return;
                    }
                }
                    // Row IDs start at SCANNERLIST_ROWTABSTART (100), so the third scanner added gets 102.
                    Scanner.RowID = GlobalConstants.SCANNERLIST_ROWTABSTART + OnlineStatsScannerList.Count;
                    tempScanner.ActionCompletePercentage = 0;
                    tempScanner.Scanner = Scanner;
                    tempScanner.ActionMessage = "Available";
                    tempScanner.DateManufactured = Scanner.DateOfManufacture;
                    tempScanner.ConfigFileName = Scanner.ConfigName;
                    // Any context other than NETWORK shows the fixed host text. NETWORK uses the
                    // scanner's host address, which must then be non-null.
                    if (this._Context != GlobalEnumerations.ScannerContext.NETWORK)
                    {
                        tempScanner.Host = "Local - Host";
                    }
                    else
                    {
                        tempScanner.Host = Scanner.HostIPAddress.ToString();
                    }
                    tempScanner.IsRebooting = false;
                    // The count is read before Add, so the first row gets the start value itself
                    // and each later row one more.
                    tempScanner.RowID = GlobalConstants.SCANNERLIST_ROWTABSTART + OnlineStatsScannerList.Count;
                    // Only rows added while HotSwap is true are flagged. Turning HotSwap off does
                    // not clear existing flags.
                    if (this._HotSwap)
                    {
                        tempScanner.IsHotSwapped = true;
                    }
                    OnlineStatsScannerList.Add(tempScanner);

            }
            else
            {
                // Queues this same method with the scanner as its argument and returns at once, so
                // the row appears only after the dispatcher runs it.
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new AddScannerCallback(AddScanner), Scanner);
            }
        }

        /// <summary>
        /// Updates the first row whose serial number and model equal the scanner's exactly, without
        /// trimming, unlike AddScanner. With no match nothing happens. The wrapped scanner is
        /// swapped only when its PlugIn reference differs, and the scale's configuration name is
        /// updated only when a scale exists.
        /// </summary>
        public void RefreshScanner(RSMScanner scanner)
        {
            for (var i = 0; i < OnlineStatsScannerList.Count; i++)
            {
                if (scanner.SerialNumber == OnlineStatsScannerList[i].SerialNumber &&
                    scanner.Model == OnlineStatsScannerList[i].Model)
                {
                    OnlineStatsScannerList[i].ConfigurationName = scanner.ConfigName;
                    if (OnlineStatsScannerList[i].Scanner.Scale != null)
                    {
                        OnlineStatsScannerList[i].Scanner.Scale.ConfigurationName = scanner.ConfigName;
                    }
                    OnlineStatsScannerList[i].Firmware = scanner.Firmware;
                    if (OnlineStatsScannerList[i].Scanner.PlugIn != scanner.PlugIn)
                    {
                        OnlineStatsScannerList[i].Scanner = scanner;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// The scanners are copied to an array first because RemoveScanner removes rows from the
        /// collection, and changing an ObservableCollection while a foreach walks it throws. Off
        /// the dispatcher thread each removal is queued instead, and rebooting rows are kept, so
        /// the list may not be empty when this returns.
        /// </summary>
        public void RemoveAll()
        {
            if (_OnlineStatsScannerList.Count > 0)
            {
                RSMScanner[] ScannerArray = new RSMScanner[_OnlineStatsScannerList.Count];
                int count = 0;
                foreach (var item in _OnlineStatsScannerList)
                {
                    ScannerArray[count] = item.Scanner;
                    count++;
                }
                for (int i = 0; i < count; i++)
                {
                    this.RemoveScanner(ScannerArray[i]);
                }
            }
        }

        public void RemoveScanner(RSMScanner Scanner)
        {
            if (dispatcherUIThread.CheckAccess())
            {
                // Counts selected rows other than the matched one. Rows before the match are
                // counted in the else branch and rows after it in the inner loop, which stops once
                // the count reaches 2, since only none versus some matters.
                int selectionCount = 0;
                for (int i = 0; i < OnlineStatsScannerList.Count; i++)
                {
                    if (Scanner.SerialNumber == OnlineStatsScannerList[i].SerialNumber && Scanner.Model == OnlineStatsScannerList[i].Model)
                    {
                        OnlineStatsScannerList[i].TimeStamp = DateTime.Now;
                        // A rebooting row stays in the list with its timestamp refreshed; only the
                        // offline list is shown.
                        if (OnlineStatsScannerList[i].IsRebooting)
                        {
                            //show the offlinelist
                            ShowOfflineList = Visibility.Visible;
                        }
                        else
                        {
                            for (int j = i + 1; j < OnlineStatsScannerList.Count && selectionCount <= 1; j++)
                            {
                                if (OnlineStatsScannerList[j].IsSelected)
                                {
                                    selectionCount++;
                                }
                            }
                            // The message and selection are set on the row before RemoveAt, so
                            // code still holding that ScannerEx sees it as disconnected and
                            // unselected.
                            OnlineStatsScannerList[i].ActionMessage = "Disconnected";
                            OnlineStatsScannerList[i].IsSelected = false;
                            OnlineStatsScannerList.RemoveAt(i);
                            ShowOfflineList = Visibility.Visible;

                            // With rows A selected, B removed and C unselected, the count is 1 and
                            // the selected index is left alone. With no other row selected, the
                            // index is reset to -1.
                            if (selectionCount < 1)
                            {
                                OnlineSelectedIndex = -1;
                            }
                        }
                        // Only the first matching row is handled.
                        break;
                    }
                    else if (OnlineStatsScannerList[i].IsSelected)
                    {
                        selectionCount++;
                    }
                }
            }
            else
            {
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new RemoveScannerCallback(RemoveScanner), Scanner);
            }
        }

        private void ScannerEx_ScanerRebootTimeout(string SerailNumber, string Model)
        {
            this.ScanerRebootTimeout(SerailNumber, Model);
        }

        private void tempScanner_ScanerConfigureAsyncTimeout(ScannerEx scanner)
        {
            this.ScanerConfigureAsyncTimeout(scanner);
        }

        private void tempScanner_ScanerFirmwareUpdateAsyncTimeout(ScannerEx scanner)
        {
            this.ScanerFirmwareUpdateAsyncTimeout(scanner);
        }

        #endregion

        #region Binding Properties

        public ObservableCollection<ScannerEx> OnlineStatsScannerList
        {
            get { return _OnlineStatsScannerList; }
            // Replacing the list notifies the binding. Rows in the old list keep their event
            // subscriptions to this object.
            set { _OnlineStatsScannerList = value; NotifyPropertyChanges("OnlineStatsScannerList"); }
        }

        public string FindStatusMessage
        {
            get { return _FindStatusMessage; }
            set { _FindStatusMessage = value; NotifyPropertyChanges("FindStatusMessage"); }
        }

        public int LocalScannerCount
        {
            get { return _LocalScannerCount; }
            set { _LocalScannerCount = value; NotifyPropertyChanges("LocalScannerCount"); }
        }

        public int NetworkScannerCount
        {
            get { return _NetworkScannerCount; }
            set
            {
                _NetworkScannerCount = value;
                NotifyPropertyChanges("NetworkScannerCount");
            }
        }

        public bool HotSwap
        {
            get { return _HotSwap; }
            set
            {
                _HotSwap = value;
                NotifyPropertyChanges("HotSwap");
            }
        }

        public int OnlineSelectedIndex
        {
            get { return _OnlineSelectedIndex; }
            set
            {
                _OnlineSelectedIndex = value;
                NotifyPropertyChanges("OnlineSelectedIndex");
            }
        }

        public int OfflineSelectedIndex
        {
            get { return _OfflineSelectedIndex; }
            set
            {
               _OfflineSelectedIndex = value;
               NotifyPropertyChanges("OfflineSelectedIndex");
            }
        }

        public Visibility ShowFirmwareButton
        {
            get { return _ShowFirmwareButton; }
            set
            {
                _ShowFirmwareButton = value;
                NotifyPropertyChanges("ShowFirmwareButton");
            }
        }

        public Visibility ShowConfigurationButton 
        {
           get { return _ShowConfigurationButton; }
           set
           {
               _ShowConfigurationButton = value;
               NotifyPropertyChanges("ShowConfigurationButton");
           } 

        }

        public bool ActionEnabled
        {
            get { return _ActionEnabled; }
            set 
            {
                _ActionEnabled = value;
                NotifyPropertyChanges("ActionEnabled");
            }
        }

        public Visibility ShowOfflineList
        {
            get { return _ShowOfflineList; }
            set
            {
                _ShowOfflineList = value;
                NotifyPropertyChanges("ShowOfflineList");
            }
        }

        public GlobalEnumerations.ScannerContext Context
        {
            get { return _Context; }
            set
            {
                _Context =value;
                NotifyPropertyChanges("Context");
            }
        }

        public GlobalEnumerations.FindScannerMode Mode
        {
            get { return _Mode; }
            set 
            { 
                _Mode = value;
                NotifyPropertyChanges("Mode");
                // The header is built from ConfigurationName at the moment Mode is set, so
                // ConfigurationName must be assigned first. Other modes leave the header
                // unchanged.
                if (_Mode == GlobalEnumerations.FindScannerMode.CONFIGURATION)
                {
                   ProgressHeader = "Uploading " + ConfigurationName;
                }
                else if (_Mode == GlobalEnumerations.FindScannerMode.FIRMWARE)
                {
                   ProgressHeader = "Updating " + ConfigurationName;
                }
            }
        }

        public string FileName
        {
            get { return _FileName; }
            set
            {
                _FileName = value;
                NotifyPropertyChanges("FileName");
            }
        }

        public string ConfigurationName
        {
            get { return _ConfigurationName; }
            set { _ConfigurationName = value; NotifyPropertyChanges("ConfigurationName"); }
        }

        public string FilteredCountMessage
        {
            get { return _FilteredCountMessage; }
            set { _FilteredCountMessage = value; NotifyPropertyChanges("FilteredCountMessage"); }
        }

        public int BatchCount
        {
            get { return _BatchCount; }
            set 
            {  
                _BatchCount = value; 
                NotifyPropertyChanges("BatchCount"); 
            }
        }

        public int CurrentIndex
        {
            get { return _CurrentIndex; }
            set 
            { 
                _CurrentIndex = value; 
                NotifyPropertyChanges("CurrentIndex");
                // Set BatchCount before CurrentIndex, since the text reads it here. A batch of one
                // always reads "1 of 1 scanner(s)", and with BatchCount 5 and index 3 the text is
                // "3 of 5 scanner(s)".
                if (BatchCount == 1)
                {
                   ProgressStats = "1 of 1 scanner(s)";
                }
                else
                {
                   ProgressStats = _CurrentIndex.ToString() + " of " + BatchCount.ToString() + " scanner(s)";
                }
            }
        }

        public double BatchProgress
        {
            get { return _BatchProgress; }
            set 
            {  
                _BatchProgress = value; 
                NotifyPropertyChanges("BatchProgress"); 
            }
        }

        public string ProgressHeader 
        {
            get { return _ProgressHeader;}
            set
            {
                _ProgressHeader = value;
                NotifyPropertyChanges("ProgressHeader"); 
            }
        }

        public string ProgressStats
        {
            get { return _ProgressStats; }
            set
            {
                _ProgressStats = value;
                NotifyPropertyChanges("ProgressStats");
            }
        }

        public Visibility ShowProgressButtons
        {
            get { return _ShowProgressButtons; }
            set 
            { 
                _ShowProgressButtons = value;
                NotifyPropertyChanges("ShowProgressButtons");
            }
        }

        public Visibility ShowError
        {
            get 
            { 
                return _ShowError; 
            }
            set 
            {
                _ShowError = value;
                NotifyPropertyChanges("ShowError");
            }
        }

        #endregion

        #region INotifyPropertyChange

        /// <summary>
        /// The given name has to match the property's name exactly for WPF bindings to refresh.
        /// Nothing happens with no subscriber. Being public, it also lets other code force a
        /// refresh.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        } 
        #endregion

       
    }

}
