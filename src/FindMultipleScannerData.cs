/*
 * Keeps the state behind a multi-scanner find dialog: online and offline scanner lists, counts,
 * selection indexes, visibility flags and batch progress text, with each setter raising
 * PropertyChanged under its own name. AddScanner and RemoveScanner run on the dispatcher given to
 * the constructor, queuing themselves onto it when called from another thread, and match entries
 * by serial number and model. A new scanner is wrapped in a ScannerEx whose timeout events are
 * re-raised through this class's events. Removal moves a scanner to the offline list unless it is
 * expected back. Mode and CurrentIndex build progress text from ConfigurationName and BatchCount,
 * so those must be set first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Threading;
using System.ComponentModel;
using NGVendor;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Serves as a binding source; bound controls refresh when a property is assigned, because each
    /// setter raises PropertyChanged.
    /// </summary>
    public class FindMultipleScannerData : INotifyPropertyChanged
    {

        // Delegates for State and Message
        public delegate void ScanerRebootTimeoutDelegate(string SerailNumber, string Model);
        /// <summary>
        /// Raised when a wrapped ScannerEx reports its reboot timeout; the forwarding handlers at
        /// the end of the class pass the same serial number and model through.
        /// </summary>
        public event ScanerRebootTimeoutDelegate ScanerRebootTimeout;
        public delegate void ScanerDelayTimeoutDelegate(string SerailNumber, string Model, Int32 Hash);
        /// <summary>
        /// Carries the extra Int32 value from ScannerEx.DelayTimeout through unchanged.
        /// </summary>
        public event ScanerDelayTimeoutDelegate ScanerDelayTimeout;
        public delegate void ScanerUnavailableTimeoutDelegate(string SerailNumber, string Model);
        public event ScanerUnavailableTimeoutDelegate ScannerUnavailableTimeout;
        /// <summary>
        /// These two events pass the whole ScannerEx wrapper rather than a serial number and model.
        /// </summary>
        public delegate void ScanerConfigureAsyncTimeoutDelegate(ScannerEx scanner);
        public event ScanerConfigureAsyncTimeoutDelegate ScanerConfigureAsyncTimeout;
        public delegate void ScanerFirmwareUpdateAsyncTimeoutDelegate(ScannerEx scanner);
        public event ScanerFirmwareUpdateAsyncTimeoutDelegate ScanerFirmwareUpdateAsyncTimeout;

        /// <summary>
        /// The ObsevableCollection property ensures that we can add items via a ThreadPool thread.
        /// </summary>
        private ObservableCollection<RSMScale> _OnlineScaleList = new ObservableCollection<RSMScale>();
        /// <summary>
        /// Replacing the whole collection raises PropertyChanged; adding or removing items relies
        /// on the collection's own change notifications instead.
        /// </summary>
        public ObservableCollection<RSMScale> OnlineScaleList
        {
            get { return this._OnlineScaleList; }
            set
            {
                _OnlineScaleList = value;
                NotifyPropertyChanges("OnlineScaleList");
            }
        }

        /// <summary>
        /// The ObsevableCollection property ensures that we can add or remove items via a ThreadPool thread.
        /// </summary>
        private ObservableCollection<ScannerEx> _OnlineScannerList = new ObservableCollection<ScannerEx>();
        /// <summary>
        /// AddScanner adds a wrapper here only when no entry has the same trimmed serial number and
        /// model; otherwise it refreshes the existing entry.
        /// </summary>
        public ObservableCollection<ScannerEx> OnlineScannerList
        {
            get { return this._OnlineScannerList; }
            set
            {
                _OnlineScannerList = value;
                NotifyPropertyChanges("OnlineScannerList");
            }
        }

        /// <summary>
        /// The ObsevableCollection property ensures that we can add or remove items via a ThreadPool thread.
        /// </summary>
        private ObservableCollection<ScannerEx> _OfflineScannerList = new ObservableCollection<ScannerEx>();
        /// <summary>
        /// Receives the scanners that RemoveScanner takes offline; AddScanner takes an entry back
        /// out when the same serial number and model reappear, and ShowOfflineList controls whether
        /// the list is shown.
        /// </summary>
        public ObservableCollection<ScannerEx> OfflineScannerList
        {
            get { return this._OfflineScannerList; }
            set
            {
                _OfflineScannerList = value;
                NotifyPropertyChanges("OfflineScannerList");
            }
        }

        /// <summary>
        /// Captured at construction; its CheckAccess decides whether AddScanner and RemoveScanner
        /// run at once or are re-queued on the dispatcher's thread.
        /// </summary>
        private Dispatcher dispatcherUIThread;
        /// <summary>
        /// Signatures that match AddScanner and RemoveScanner, so those methods can be passed to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void AddScannerCallback(RSMScanner scanner);
        private delegate void RemoveScannerCallback(RSMScanner scanner);
        private delegate void ResetListSelectionCallback();


        private List<CascadedModel> _OnlineCascadedScannerList = new List<CascadedModel>();
        /// <summary>
        /// A plain List: only replacing it through the setter raises a change notification, and
        /// in-place edits do not.
        /// </summary>
        public List<CascadedModel> OnlineCascadedScannerList
        {
            get { return this._OnlineCascadedScannerList; }
            set
            {
                _OnlineCascadedScannerList = value;
                NotifyPropertyChanges("OnlineCascadedScannerList");
            }
        }

        private List<OfflineCascadedModel> _OfflineCascadedScannerList = new List<OfflineCascadedModel>();
        public List<OfflineCascadedModel> OfflineCascadedScannerList
        {
            get { return this._OfflineCascadedScannerList; }
            set
            {
                _OfflineCascadedScannerList = value;
                NotifyPropertyChanges("OfflineCascadedScannerList");
            }
        }

        // Notfiy Properties
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name; every setter here passes its own property
        /// name as a string literal, so renaming a property means updating that literal.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        private string _FindStatusMessage = string.Empty;
        public string FindStatusMessage
        {
            get
            {
                return _FindStatusMessage;
            }
            set
            {
                _FindStatusMessage = value;
                NotifyPropertyChanges("FindStatusMessage");
            }
        }

        private int _LocalScannerCount;
        public int LocalScannerCount
        {
            get
            {
                return _LocalScannerCount;
            }
            set
            {
                _LocalScannerCount = value;
                NotifyPropertyChanges("LocalScannerCount");
            }
        }

        private int _NetworkScannerCount;
        public int NetworkScannerCount
        {
            get
            {
                return _NetworkScannerCount;
            }
            set
            {
                _NetworkScannerCount = value;
                NotifyPropertyChanges("NetworkScannerCount");
            }
        }

        /// <summary>
        /// When true, AddScanner marks each newly added scanner as hot-swapped; existing entries
        /// that get refreshed are not touched.
        /// </summary>
        private bool _HotSwap;
        public bool HotSwap
        {
            get
            {
                return _HotSwap;
            }
            set
            {
                _HotSwap = value;
                NotifyPropertyChanges("HotSwap");
            }
        }

        /// <summary>
        /// -1 means no selection; RemoveScanner sets it back to -1 when it takes a scanner offline
        /// and no other selected scanner was counted.
        /// </summary>
        private int _OnlineSelectedIndex = -1;
        public int OnlineSelectedIndex
        {
            get
            {
                return _OnlineSelectedIndex;
            }
            set
            {
                _OnlineSelectedIndex = value;
                NotifyPropertyChanges("OnlineSelectedIndex");
            }
        }

        private int _OfflineSelectedIndex = -1;
        public int OfflineSelectedIndex
        {
            get
            {
                return _OfflineSelectedIndex;
            }
            set
            {
                _OfflineSelectedIndex = value;
                NotifyPropertyChanges("OfflineSelectedIndex");
            }
        }

        /// <summary>
        /// With no initializer this starts at the enum's default value, Visibility.Visible, while
        /// the other visibility flags here start Collapsed.
        /// </summary>
        private Visibility _ShowFirmwareButton;
        public Visibility ShowFirmwareButton
        {
            get
            {
                return _ShowFirmwareButton;
            }
            set
            {
                _ShowFirmwareButton = value;
                NotifyPropertyChanges("ShowFirmwareButton");
            }
        }

        private Visibility _ShowConfigurationButton = Visibility.Collapsed;
        public Visibility ShowConfigurationButton
        {
            get
            {
                return _ShowConfigurationButton;
            }
            set
            {
                _ShowConfigurationButton = value;
                NotifyPropertyChanges("ShowConfigurationButton");
            }
        }

        private bool _ActionEnabled = true;
        public bool ActionEnabled
        {
            get
            {
                return _ActionEnabled;
            }
            set
            {
                _ActionEnabled = value;
                NotifyPropertyChanges("ActionEnabled");
            }
        }

        private Visibility _ShowOfflineList = Visibility.Collapsed;
        public Visibility ShowOfflineList
        {
            get
            {
                return _ShowOfflineList;
            }
            set
            {
                _ShowOfflineList = value;
                NotifyPropertyChanges("ShowOfflineList");
            }
        }

        /// <summary>
        /// AddScanner reads this to choose the host text: NETWORK shows the scanner's IP address,
        /// and any other context shows a local-host label.
        /// </summary>
        private GlobalEnumerations.ScannerContext _Context;
        public GlobalEnumerations.ScannerContext Context
        {
            get
            {
                return _Context;
            }
            set
            {
                _Context = value;
                NotifyPropertyChanges("Context");
            }
        }

        private GlobalEnumerations.FindScannerMode _Mode;
        public GlobalEnumerations.FindScannerMode Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;
                NotifyPropertyChanges("Mode");

                // Only these two modes change ProgressHeader, and they read ConfigurationName at
                // this moment; with ConfigurationName "Retail", setting Mode to CONFIGURATION
                // gives "Uploading Retail". Changing the name afterwards does not update the
                // header, and other modes leave the previous header in place.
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

        private string _FileName = string.Empty;
        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
                NotifyPropertyChanges("FileName");
            }
        }

        private string _ConfigurationName = string.Empty;
        public string ConfigurationName
        {
            get
            {
                return _ConfigurationName;
            }
            set
            {
                _ConfigurationName = value;
                NotifyPropertyChanges("ConfigurationName");
            }
        }

        private string _FilteredCountMessage = string.Empty;
        public string FilteredCountMessage
        {
            get
            {
                return _FilteredCountMessage;
            }
            set
            {
                _FilteredCountMessage = value;
                NotifyPropertyChanges("FilteredCountMessage");
            }
        }

        // Uploading Configuration to Scanners

        private int _BatchCount;
        /// <summary>
        /// The CurrentIndex setter reads this value, so set it before the first CurrentIndex of a
        /// batch.
        /// </summary>
        public int BatchCount
        {
            get
            {
                return _BatchCount;
            }
            set
            {
                _BatchCount = value;
                NotifyPropertyChanges("BatchCount");
            }
        }

        private int _CurrentIndex;
        public int CurrentIndex
        {
            get
            {
                return _CurrentIndex;
            }
            set
            {
                _CurrentIndex = value;
                NotifyPropertyChanges("CurrentIndex");

                // A batch of one always reads "1 of 1 scanner(s)" whatever the index; otherwise
                // index 3 with BatchCount 5 gives "3 of 5 scanner(s)", and BatchCount 0 also takes
                // the general branch, giving "0 of 0 scanner(s)".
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

        private double _BatchProgress;
        public double BatchProgress
        {
            get
            {
                return _BatchProgress;
            }
            set
            {
                _BatchProgress = value;
                NotifyPropertyChanges("BatchProgress");
            }
        }

        private string _ProgressHeader = string.Empty;
        public string ProgressHeader
        {
            get
            {
                return _ProgressHeader;
            }
            set
            {
                _ProgressHeader = value;
                NotifyPropertyChanges("ProgressHeader");
            }
        }

        private string _ProgressStats = string.Empty;
        public string ProgressStats
        {
            get
            {
                return _ProgressStats;
            }
            set
            {
                _ProgressStats = value;
                NotifyPropertyChanges("ProgressStats");
            }
        }

        private Visibility _ShowProgressButtons = Visibility.Collapsed;
        public Visibility ShowProgressButtons
        {
            get
            {
                return _ShowProgressButtons;
            }
            set
            {
                _ShowProgressButtons = value;
                NotifyPropertyChanges("ShowProgressButtons");
            }
        }

        private Visibility _ShowError = Visibility.Collapsed;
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

        /// <summary>
        /// FindMultipleScannerData constructor
        /// </summary>
        /// <param name="dispatcher"></param>
        public FindMultipleScannerData(Dispatcher dispatcher)
        {
            // The dispatcher should belong to the thread that owns the bound lists, since
            // AddScanner and RemoveScanner funnel their list changes through it.
            this.dispatcherUIThread = dispatcher;
        }

        /// <summary>
        /// Add Scanner to Find Multiple Scanner Dialog
        /// </summary>
        /// <param name="Scanner"></param>
        public void AddScanner(RSMScanner Scanner)
        {
            // On the dispatcher's thread the work runs inline; otherwise the else branch queues
            // the same call and returns at once, so a caller on another thread sees the lists
            // unchanged until the dispatcher processes it.
            if (this.dispatcherUIThread.CheckAccess())
            {
                // Build Scanner Object based upon RSM Scanner
                ScannerEx tempScanner = new ScannerEx(Scanner.Model,
                                                            Scanner.PlugIn.Revision,
                                                            Scanner.PlugIn.Family,
                                                            Scanner.SerialNumber,
                                                            Scanner.ConfigName,
                                                            Scanner.Firmware,
                                                            Scanner.IsRSM2);

                // Hook up Events to the new scanner
                  tempScanner.ScanerRebootTimeout += new ScannerEx.ScanerRebootTimeoutDelegate(ScannerEx_ScanerRebootTimeout); 

                  tempScanner.DelayTimeout += new ScannerEx.DelayTimeoutDelegate(tempScanner_DelayTimeout);

                  tempScanner.ScanerConfigureAsyncTimeout += new ScannerEx.ScanerConfigureAsyncTimeoutDelegate(tempScanner_ScanerConfigureAsyncTimeout);

                  tempScanner.ScanerFirmwareUpdateAsyncTimeout += new ScannerEx.ScanerFirmwareUpdateAsyncTimeoutDelegate(tempScanner_ScanerFirmwareUpdateAsyncTimeout);

                tempScanner.TimeStamp = DateTime.Now;

                // Matching trims serial number and model on both sides. When a match is found, the
                // wrapper built above (already subscribed) is dropped; the existing entry is
                // refreshed instead, and the method returns without touching the offline list.
                for (int i = 0; (i < this.OnlineScannerList.Count); i++)
                {
                    if ((Scanner.SerialNumber.Trim() == OnlineScannerList[i].SerialNumber.Trim())
                        && (Scanner.Model.Trim() == OnlineScannerList[i].Model.Trim()))
                    {
                        // Only an entry not waiting on a reboot or outage gets its message reset,
                        // and only when the reported Bluetooth state is CONNECTED; messages
                        // containing COMPLETE in any letter case, or the exact-case word
                        // "Unavailable", are kept so finished-action and outage text stays
                        // visible.
                        if (!OnlineScannerList[i].IsRebooting && !OnlineScannerList[i].IsTemporarilyUnavailable)
                        {
                            // Not waiting for this scanner to reboot or going to be down some time, so it must be availalbe
                            if (Scanner.BluetoothState == (int)NGVendor.GlobalEnumerations.BluetoothState.CONNECTED)
                            {
                                // Don't reset messages for uploading and updating firmware.
                                if ((!OnlineScannerList[i].ActionMessage.ToUpper().Contains("COMPLETE")) && (!OnlineScannerList[i].ActionMessage.Contains("Unavailable")))
                                {
                                    OnlineScannerList[i].ActionMessage = "Available";
                                }
                            }
                        }
                        else if (OnlineScannerList[i].IsTemporarilyUnavailable)
                        {
                            // The same parent ID means the expected scanner came back, so its
                            // current messages stay; a different parent clears the flag and resets
                            // the message and all three indicators to their idle state.
                            if (OnlineScannerList[i].Scanner.ParentScannerID == Scanner.ParentScannerID)
                            {
                                // The expected temporary unavailable scale is back from being temporarily unavailable
                                OnlineScannerList[i].IsTemporarilyUnavailable = false;
                            }
                            else
                            {
                                // Must of been a new scale that is not communicating back.  Remove the messages!
                                OnlineScannerList[i].IsTemporarilyUnavailable = false;
                                OnlineScannerList[i].ActionMessage = "Available";
                                OnlineScannerList[i].ShowActionError = Visibility.Collapsed;
                                OnlineScannerList[i].ShowActionCompleteIndicator = Visibility.Collapsed;
                                OnlineScannerList[i].ShowActionProgress = Visibility.Collapsed;
                            }
                        }

                        // Runs for every match, whichever branch above was taken: firmware and
                        // parent name are refreshed, the reboot wait ends and the wrapper is
                        // pointed at the new model object.
                        OnlineScannerList[i].Firmware = Scanner.Firmware;
                        OnlineScannerList[i].IsRebooting = false;
                        OnlineScannerList[i].Scanner = Scanner;   // Refresh Model Object (bound to Config Name)
                        OnlineScannerList[i].ParentName = Scanner.ParentName;  // Refresh Scanner Parent Name

                        return;
                    }
                }

                // Row ID is used to config "line art" to visually connect scanners to their parent adapter
                Scanner.RowID = GlobalConstants.SCANNERLIST_ROWTABSTART + OnlineScannerList.Count ;

                // Define any secondary status messages/UI you want to display and assign to the model obejct
                tempScanner.ActionCompletePercentage = 0;
                tempScanner.Scanner = Scanner;
                tempScanner.ActionMessage = "Available";
                tempScanner.DateManufactured = Scanner.DateOfManufacture;
                tempScanner.ConfigFileName = Scanner.ConfigName;

                if (this.Context != GlobalEnumerations.ScannerContext.NETWORK)
                {
                    tempScanner.Host = "Local - Host";
                }
                else
                {
                    tempScanner.Host = Scanner.HostIPAddress.ToString();
                }
                tempScanner.IsRebooting = false; // Default

                // Both the model object and the wrapper get base 100 plus the online count taken
                // before the Add below; with two scanners already listed, the new one gets 102.
                tempScanner.RowID = GlobalConstants.SCANNERLIST_ROWTABSTART + OnlineScannerList.Count ;

                if (this._HotSwap)
                {
                    tempScanner.IsHotSwapped = true;
                }


                    // Add Scanner to List
                    OnlineScannerList.Add(tempScanner);
                
                // Check Offline List
                for (int i = 0; (i < this.OfflineScannerList.Count); i++)
                {
                    // Compares serial number and model exactly, without the trimming used in the
                    // online search; only the first matching offline entry is removed, and the
                    // list is hidden once it becomes empty.
                    if ((Scanner.SerialNumber == OfflineScannerList[i].SerialNumber)
                        && (Scanner.Model == OfflineScannerList[i].Model))
                    {
                        // Scanner is in the offline list.. so remove it.

                        OfflineScannerList.RemoveAt(i);

                        // Hide Offline List if there are no more in the list
                        if (OfflineScannerList.Count == 0)
                        {
                            this.ShowOfflineList = Visibility.Collapsed;
                        }

                        // Found... so no need to continue
                        return;
                    }
                }
            }
            else
            {
                // Send is the highest dispatcher priority, so the queued call runs ahead of other
                // pending UI work; the scanner object is passed as the single argument.
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new AddScannerCallback(AddScanner), Scanner);

            }
        }

        /// <summary>
        /// Update Scanner if present in the list.
        /// </summary>
        /// <param name="scanner">volatile scanner data</param>
        public void RefreshScanner(RSMScanner scanner)
        {
            // Runs on the caller's thread and changes only entries already online; a scanner
            // missing from the list is ignored. Matching is exact, and the existing model object
            // is updated in place before it may be replaced.
            for (int i = 0; (i < this.OnlineScannerList.Count); i++)
            {
                if ((scanner.SerialNumber == OnlineScannerList[i].SerialNumber)
                    && (scanner.Model == OnlineScannerList[i].Model))
                {

                    // Found the match.  Just update the config file and firmware for now.
                    OnlineScannerList[i].Scanner.ConfigName = scanner.ConfigName;
                    OnlineScannerList[i].Scanner.Firmware = scanner.Firmware;

                    // Keeps an attached scale's configuration name in step with the scanner's.
                    if (OnlineScannerList[i].Scanner.Scale != null)
                    {
                        OnlineScannerList[i].Scanner.Scale.ConfigurationName = scanner.ConfigName;
                    }


                    if (OnlineScannerList[i].Scanner.PlugIn != scanner.PlugIn)
                    {
                        // Replace the model object so the plug-in (and its revision) is current
                        OnlineScannerList[i].Scanner = scanner;
                    }

                    // Stop looking
                    return;
                }
            }
        }

        public void RemoveAll()
        {
            if (this._OnlineScannerList.Count > 0)
            {
                // Takes a snapshot of the model objects first, because RemoveScanner removes items
                // from the online list and changing an ObservableCollection while a foreach
                // enumerates it throws. Scanners that RemoveScanner keeps online remain after this
                // call, and off the UI thread each removal is only queued.
                RSMScanner[] scanners = new RSMScanner[this._OnlineScannerList.Count];

                int x = 0;
                foreach (ScannerEx scanner in this._OnlineScannerList)
                {
                    scanners[x] = scanner.Scanner;
                    ++x;
                }

                for (int y = 0; y < x; ++y)
                {
                    RemoveScanner(scanners[y]);
                }
            }
        }

        /// <summary>
        /// Remove Scanner to Find Multiple Scanner Dialog
        /// </summary>
        /// <param name="Scanner"></param>
        public void RemoveScanner(RSMScanner Scanner)
        {
            if (this.dispatcherUIThread.CheckAccess())
            {
                // Counts selected online scanners other than the one being removed: entries before
                // the match are counted as the outer loop passes them, and entries after it by the
                // inner loop, which stops once the count passes one, since only zero versus more
                // matters.
                Int32 selected = 0;
                for (int i = 0; (i < this.OnlineScannerList.Count); i++)
                {
                    if ((Scanner.SerialNumber == this.OnlineScannerList[i].SerialNumber)
                            && (Scanner.Model == this.OnlineScannerList[i].Model))
                    {
                        // If scanner is in the list - remove it.
                            this.OnlineScannerList[i].TimeStamp = DateTime.Now;

                            // Rebooting for upgrades and config change - don't move to offline list yet.

                            if (OnlineScannerList[i].IsRebooting)
                            {
                                ShowOfflineList = Visibility.Visible;
                                return;
                            }

                            // Going to reboot - wait.
                            if (OnlineScannerList[i].ActionMessage.Contains("Resetting"))
                            {
                                ShowOfflineList = Visibility.Visible;
                                return;
                            }

                            if (OnlineScannerList[i].ActionMessage.Contains("Temporarily Unavailable"))
                            {
                                ShowOfflineList = Visibility.Visible;
                                return;
                            }

                            if (OnlineScannerList[i].IsTemporarilyUnavailable)
                            {
                                ShowOfflineList = Visibility.Visible;
                                return;
                            }

                            if (OnlineScannerList[i].IsChildSettoDefault)
                            {
                                ShowOfflineList = Visibility.Visible;
                                return;
                            }

                            for (int j = i + 1; (j < this.OnlineScannerList.Count) && (selected <= 1); ++j)
                            {
                                if (this.OnlineScannerList[j].IsSelected)
                                {
                                    ++selected;
                                }
                            }


                            // Just refresh the status to show disconnected
                            OnlineScannerList[i].ActionMessage = "Disconnected";
                            OnlineScannerList[i].IsSelected = false;  // Checkbox in GridView = bound to Model = don't select what is not there!

                            // The Add must come before RemoveAt, because it reads
                            // OnlineScannerList[i], which after removal would refer to the next
                            // scanner or be out of range.
                            this.OfflineScannerList.Add(OnlineScannerList[i]);
                            this.OnlineScannerList.RemoveAt(i);

                            ShowOfflineList = Visibility.Visible;


                            // Reset Selection of List if no more scanners in list.
                            if (selected < 1)
                            {
                                this.OnlineSelectedIndex = -1;
                            }

                            // Stop looking.
                            return;
                    }
                    // To track if there are any extra scanners ...
                    if (this.OnlineScannerList[i].IsSelected)
                    {
                        ++selected;
                    }

                }

                // Nothing found.
            }

            else
            {
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new RemoveScannerCallback(RemoveScanner), Scanner);
            }
        }

        public void ClearOfflineList()
        {
            // Empties the offline list without changing ShowOfflineList.
            this.OfflineScannerList.Clear();
        }

        /// <summary>
        /// This handler and the ones below re-raise the wrapper's event with the same arguments;
        /// each invokes its event without a null check, so a handler must be attached before any
        /// hooked scanner times out.
        /// </summary>
        void ScannerEx_ScanerRebootTimeout(string SerailNumber, string Model)
        {
            ScanerRebootTimeout(SerailNumber, Model);
        }
        void tempScanner_DelayTimeout(string SerailNumber, string Model, Int32 Hash)
        {
            ScanerDelayTimeout(SerailNumber, Model, Hash);
        }
        void ScannerEx_ScanerUnavailableTimeout(string SerailNumber, string Model)
        {
            ScannerUnavailableTimeout(SerailNumber, Model);
        }
        void tempScanner_ScanerConfigureAsyncTimeout(ScannerEx scanner)
        {
            ScanerConfigureAsyncTimeout(scanner);
        }
        void tempScanner_ScanerFirmwareUpdateAsyncTimeout(ScannerEx scanner)
        {
            ScanerFirmwareUpdateAsyncTimeout(scanner);
        }
    }

    /// <summary>
    /// Plain holder for one firmware update: the file URIs default to empty, PlugInVersionObject to
    /// null and ConfigurationType to CURRENT, and nothing here checks or uses the values.
    /// </summary>
    public class FirmwareUpdateItem
    {
        private ScannerPlugInVersion _PlugInVersionObject;
        public FirmwareUpdateItem()
        {
           
        }
        private string _FirmwareFileUri = string.Empty;
        public string FirmwareFileUri
        {
            get { return _FirmwareFileUri; }
            set { _FirmwareFileUri = value; }
        }
        public string ConfigurationFileUri
        {
            get { return _ConfigurationFileUri; }
            set { _ConfigurationFileUri = value; }
        }
        public ScannerPlugInVersion PlugInVersionObject
        {
            get { return _PlugInVersionObject; }
            set { _PlugInVersionObject = value; }
        }

        private string _ConfigurationFileUri = string.Empty;
        public GlobalEnumerations.ConfigurationTypes ConfigurationType
        {
            get { return _ConfigurationType; }
            set { _ConfigurationType = value; }
        }
        private GlobalEnumerations.ConfigurationTypes _ConfigurationType = GlobalEnumerations.ConfigurationTypes.CURRENT;


    }

    public class GenericParaCat
    {
        public GenericParaCat()
        {
        }
    }
}
