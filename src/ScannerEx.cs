/*
 * Models one scanner as a row for a WPF data grid, wrapping an RSMScanner held in the Scanner
 * property. Nearly every setter stores its value and raises a matching change event, and several
 * read-only values come straight from the wrapped scanner. Setting ActionMessage is the main
 * control path: ToggleProgressIndicator turns the message text into progress, panel, completion
 * and busy flags. Several System.Timers timers drive delayed work: a reboot timeout, a
 * reset-to-default delay, two 50 ms one-shot callbacks, a 20 ms opacity fade and a 10 s
 * busy-highlight clear. Their handlers run on thread-pool threads, so events raised from them
 * reach subscribers off the UI thread.
 */
using System;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NGVendor;

namespace NGSolutionGlobals
{
    public class ScannerEx : Scanner
    {
        /// <summary>
        /// Intervals in milliseconds, as System.Timers.Timer expects: 420000 ms is 7 minutes before
        /// a reboot is treated as timed out, and 300000 ms is 5 minutes for the reset-to-default
        /// delay.
        /// </summary>
        private const int REBOOT_TIMEOUT = 420000;
        private const int RESETDELAY_TIMEOUT = 300000;

        private DateTime _TimeStamp = new DateTime();
        private System.Timers.Timer _RebootTimer;
        private System.Timers.Timer _ConfigureAsyncTimer;
        private System.Timers.Timer _FirmwareUpdateAsyncTimer;
        private System.Timers.Timer _FadeTimer;
        private System.Timers.Timer _BusyIndicatorTimer;
        private System.Timers.Timer _DelayTimer;
        private int TimeDelayCounter;
        private string _SerialNumber = String.Empty;
        private string _ConfigFileName = String.Empty;
        private string _Firmware = String.Empty;
        private string _FirmwareConfigurationUri = String.Empty;
        private string _GroupCaption = String.Empty;
        private string _DateManufactured = String.Empty;
        private string _ActionMessage = String.Empty;
        /// <summary>
        /// Starts as "Busy" but is assigned directly, so no busy timer runs until RowTag is set
        /// through the property.
        /// </summary>
        private string _RowTag = "Busy";
        private string _RSMErrorMessage;
        private string _ReconnectTimeoutMessage = String.Empty;
        private string _FirmwareDownloading = String.Empty;
        private string _Host = String.Empty;
        private string _LastOnLine = String.Empty;

        private string _NewActivity = "";
        private string _CurrentActivity = "";
        private bool _IsFresh = true;

        private int _ActionCompletePercentage;
        private int _RowID;
        private bool _IsSelected;
        private bool _IsHotSwapped;
        private bool _ConfigureAfterUpdate;
        private bool _IsRebooting;
        private bool _SetToDefaultCompletionDelay;
        private bool _IsTemporarilyUnavailable;
        private bool _IsChildSettoDefault;
        /// <summary>
        /// Holds the hash code of the delay timer created by the latest StartResetToDefaultTimer
        /// call, so it can be compared with the Hash argument of DelayTimeout.
        /// </summary>
        private int _DelayTimerHasCode;
        private bool _resetTimer;
        private bool _IsBusy;
        private Visibility _ShowImagerIcon = Visibility.Collapsed;
        private Visibility _ShowFlashBeepButton = Visibility.Collapsed;
        private Visibility _ShowReconnectMessage = Visibility.Collapsed;
        private Visibility _ShowActionMessage;
        private Visibility _ShowActionProgressBar = Visibility.Collapsed;
        private Visibility _ShowActionProgressPanel = Visibility.Collapsed;
        private Visibility _ShowActionCompleteIndicator = Visibility.Collapsed;
        private Visibility _ShowActionCancel = Visibility.Collapsed;
        private Visibility _ShowActionError = Visibility.Collapsed;
         
        private GlobalEnumerations.ScannerContext _Conntext;
        private SolidColorBrush _RowForeColor = Brushes.Black;
        private Visibility _RowVisibility;
        private double _RowOpacity = 1;
        private RSMScanner _Scanner;
        private object _UserState;
        private string parentname = "";

        #region Events
        public event EventHandler ActionCompletePercentageChanged;
        public event EventHandler IsSelectedChanged;
        public event EventHandler IsHotSwappedChanged;
        public event EventHandler FirmwareChanged;
        public event EventHandler ConfigurationNameChanged;
        public event EventHandler ShowActionMessageChanged;
        public event EventHandler ReconnectTimeoutMessageChanged;
        public event EventHandler ShowReconnectMessageChanged;
        public event EventHandler ShowActionProgressChanged;
        public event EventHandler ShowActionInfoPanelChanged;
        public event EventHandler ShowActionCompleteIndicatorChanged;
        public event EventHandler ShowActionCancelChanged;
        public event EventHandler ShowActionErrorChanged;
        public event EventHandler ShowFlashBeepButtonChanged;
        public event EventHandler ShowImagerIconChanged;
        public event EventHandler ActionMessageChanged;
        public event EventHandler IsBusyChanged;
        public event EventHandler RowTagChanged;
        public event EventHandler RSMErrorMessageChanged;
        public event EventHandler RowIDChanged;
        public event EventHandler RowVisibilityChanged;
        public event EventHandler RowOpacityChanged;
        public event EventHandler RowForeColorChanged;
        public event EventHandler DateManufacturedChanged;
        public event EventHandler LastOnLineChanged;
        public event EventHandler FamilyChanged;
        #endregion
        #region Delegates
        public delegate void ScanerRebootTimeoutDelegate(string SerailNumber, string Model);
        /// <summary>
        /// Raised from the reboot timer's thread after IsRebooting has already been set back to
        /// false.
        /// </summary>
        public event ScanerRebootTimeoutDelegate ScanerRebootTimeout;

        public delegate void ScanerConfigureAsyncTimeoutDelegate(ScannerEx scanner);
        public event ScanerConfigureAsyncTimeoutDelegate ScanerConfigureAsyncTimeout;

        public delegate void ScanerFirmwareUpdateAsyncTimeoutDelegate(ScannerEx scanner);
        public event ScanerFirmwareUpdateAsyncTimeoutDelegate ScanerFirmwareUpdateAsyncTimeout;

        public delegate void DelayTimeoutDelegate(string SerailNumber, string Model, int Hash);
        /// <summary>
        /// Hash is the GetHashCode of the timer that elapsed, which listeners can compare with
        /// DelayTimerHasCode or GetDelayTimerHashCode.
        /// </summary>
        public event DelayTimeoutDelegate DelayTimeout;

        #endregion
        #region Constructor

        /// <summary>
        /// This contructor is used when creating a new model.
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="Revision"></param>
        /// <param name="Family"></param>
        public ScannerEx(string Model, string Revision, string Family) : base(Model, Revision, Family)
        {
            // Built from the constructor arguments, not the Family property; for example Family
            // "A" and Model "B" give "[A][B]".
            GroupCaption = "[" + Family + "][" + Model + "]";
        }

        /// <summary>
        /// This constructor is used when discovering scanners.
        /// </summary>
        /// <param name="Model"></param>
        /// <param name="Revision"></param>
        /// <param name="Family"></param>
        /// <param name="Serial"></param>
        /// <param name="ConfigFile"></param>
        /// <param name="Firmware"></param>
        public ScannerEx(string Model, string Revision, string Family, string Serial, string ConfigFile, string Firmware, bool IsRSM2)
            : base(Model, Revision, Family)
        {
            SerialNumber = Serial;
            ConfigFileName = ConfigFile;
            this.Firmware = Firmware;
            GroupCaption = "[" + Family + "][" + Model + "]";

            // Assigned to the field, not the property, so ShowFlashBeepButtonChanged is not
            // raised; no handler can be attached during construction anyway.
            if (IsRSM2)
                this._ShowFlashBeepButton = Visibility.Visible;
            else
                this._ShowFlashBeepButton = Visibility.Collapsed;
        }
        #endregion

        #region Properties
        public Visibility ShowImagerIcon
        {
            get { return _ShowImagerIcon; }
            set
            {
                _ShowImagerIcon = value;
                if (ShowImagerIconChanged != null)
                    ShowImagerIconChanged(this, new EventArgs());
            }
        }

        public BitmapSource Picture
        {
            get
            {
                // Returns null when either the wrapped scanner or its plug-in is missing, so a row
                // without a scanner shows no picture.
                if (this.Scanner != null)
                    if (this.Scanner.PlugIn != null)
                        return this.Scanner.PlugIn.Picture;
                     else
                        return null;
                else
                    return null;
            }
        }

        public Visibility ShowFlashBeepButton
        {
            get { return _ShowFlashBeepButton; }
            set { _ShowFlashBeepButton = value; if (ShowFlashBeepButtonChanged != null) ShowFlashBeepButtonChanged(this, new EventArgs()); }
        }

        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        /// <summary>
        /// Hides the base ConfigFileName. Code holding the row as Scanner reads the base value, not
        /// this field.
        /// </summary>
        public new string ConfigFileName
        {
            get { return _ConfigFileName; }
            set { _ConfigFileName = value; }
        }

        public string FirmwareConfigurationUri
        {
            get { return _FirmwareConfigurationUri; }
            set { _FirmwareConfigurationUri = value; }
        }

        public string ConfigurationName
        {
            get { return _Scanner.ConfigName; }
            // The assigned value is ignored; setting any value only raises
            // ConfigurationNameChanged, and the name itself is always read from the wrapped
            // scanner.
            set { if (ConfigurationNameChanged != null) ConfigurationNameChanged(this, new EventArgs()); }
        }

        /// <summary>
        /// Raises FirmwareChanged on every set, even when the value is unchanged.
        /// </summary>
        public string Firmware
        {
            get { return _Firmware; }
            set
            {
                _Firmware = value;
                if (FirmwareChanged != null)
                    FirmwareChanged(this, new EventArgs());
            }
        }

        public string GroupCaption
        {
            get { return _GroupCaption; }
            set { _GroupCaption = value; }
        }

        public new string Family
        {
            // Reads from the wrapped scanner's plug-in with no null check, so Scanner and its
            // PlugIn must be set before this is read; the Scanner setter raises FamilyChanged for
            // that reason.
            get { return this.Scanner.PlugIn.Family; }
        }

        public string Model
        {
            get
            {
                return this.Scanner.Model;
            }
        }

        public string DateManufactured
        {
            get
            {
                // The getter formats the wrapped scanner's date and needs Scanner set; the setter
                // only stores _DateManufactured and raises the event.
                return _Scanner.DateOfManufactureEx.ToString("dd-MMM-yyyy");
            }
            set { _DateManufactured = value; if (DateManufacturedChanged != null) DateManufacturedChanged(this, new EventArgs()); }
        }

        public DateTime TimeStamp
        {
            get { return _TimeStamp; }
            // Also updates LastOnLine in the "dd-MMM-yyyy HH:mm:ss" form, which raises
            // LastOnLineChanged.
            set { _TimeStamp = value; LastOnLine = _TimeStamp.ToString("dd-MMM-yyyy HH:mm:ss"); }
        }

        public string Host
        {
            get { return _Host; }
            set { _Host = value; }
        }

        public string ActionMessage
        {
            get { return _ActionMessage; }
            set
            {
                _ActionMessage = value;
                // The flags are recomputed before ActionMessageChanged is raised, so a subscriber
                // already sees the matching progress and busy state.
                ToggleProgressIndicator();
                if (ActionMessageChanged != null)
                    ActionMessageChanged(this, new EventArgs());      
            }
        }

        /// <summary>
        /// This should be private but needs to be public to allow the datagrid row control to bind with it.
        /// Do not set or alter this. Use ActionMessage for that.
        /// </summary>
        public Boolean IsBusy
        {
            get { return _IsBusy; }
            set
            {
                _IsBusy = value;
                if (IsBusyChanged != null)
                    IsBusyChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// This is used by the group row headers's to show busyingness.
        /// </summary>
        public string RowTag
        {
            get { return _RowTag; }
            set
            {
                _RowTag = value;
                // StartBusyIndicator does nothing if its timer already runs, so setting a non-null
                // tag again does not restart the 10 s window; null stops the timer.
                if (value != null)
                    StartBusyIndicator();
                else
                    StopBusyIndicator();
                if (RowTagChanged != null)
                    RowTagChanged(this, new EventArgs());
            }
        }

        public string RSMErrorMessage
        {
            get { return _RSMErrorMessage; }
            set { _RSMErrorMessage = value; if (RSMErrorMessageChanged != null) RSMErrorMessageChanged(this, new EventArgs()); }
        }

        public string ReconnectTimeoutMessage
        {
            get { return _ReconnectTimeoutMessage; }
            set
            {
                _ReconnectTimeoutMessage = value;
                if (ReconnectTimeoutMessageChanged != null)
                    ReconnectTimeoutMessageChanged(this, new EventArgs());
            }
        }

        public Visibility ShowActionMessage
        {
            get { return _ShowActionMessage; }
            set
            {
                _ShowActionMessage = value;
                if (ShowActionMessageChanged != null)
                    ShowActionMessageChanged(this, new EventArgs());
            }
        }

        public Visibility ShowReconnectMessage
        {
            get { return _ShowReconnectMessage; }
            set
            {
                _ShowReconnectMessage = value;
                if (ShowReconnectMessageChanged != null)
                    ShowReconnectMessageChanged(this, new EventArgs());
            }
        }

        public int ActionCompletePercentage
        {
            get { return _ActionCompletePercentage; }
            set
            {
                _ActionCompletePercentage = value;
                if (ActionCompletePercentageChanged != null)
                    ActionCompletePercentageChanged(this, new EventArgs());
            }
        }

        public Visibility ShowActionProgress
        {
            get { return _ShowActionProgressBar; }
            set
            {
                _ShowActionProgressBar = value;
                if (ShowActionProgressChanged != null)
                    ShowActionProgressChanged(this, new EventArgs());
            }
        }

        public Visibility ShowActionInfoPanel
        {
            get { return _ShowActionProgressPanel; }
            set
            {
                _ShowActionProgressPanel = value;
                if (ShowActionInfoPanelChanged != null)
                    ShowActionInfoPanelChanged(this, new EventArgs());
            }
        }

        public Visibility ShowActionCompleteIndicator
        {
            get { return _ShowActionCompleteIndicator; }
            set
            {
                _ShowActionCompleteIndicator = value;
                if (ShowActionCompleteIndicatorChanged != null)
                    ShowActionCompleteIndicatorChanged(this, new EventArgs());
            }
        }

        public Visibility ShowActionCancel
        {
            get { return _ShowActionCancel; }
            set
            {
                _ShowActionCancel = value;
                if (ShowActionCancelChanged != null)
                    ShowActionCancelChanged(this, new EventArgs());
            }
        }

        public Visibility ShowActionError
        {
            get { return _ShowActionError; }
            set
            {
                _ShowActionError = value;
                if (ShowActionErrorChanged != null)
                    ShowActionErrorChanged(this, new EventArgs());
            }
        }

        public Boolean IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; if (IsSelectedChanged != null) IsSelectedChanged(this, new EventArgs()); }
        }

        public Boolean IsHotSwapped
        {
            get { return _IsHotSwapped; }
            set { _IsHotSwapped = value; if (IsHotSwappedChanged != null) IsHotSwappedChanged(this, new EventArgs()); }
        }

        public Boolean ConfigureAfterUpdate
        {
            get { return _ConfigureAfterUpdate; }
            set { _ConfigureAfterUpdate = value; }
        }

        public Boolean IsRebooting
        {
            get { return _IsRebooting; }
            set
            {
                _IsRebooting = value;
                if (_IsRebooting)
                {
                    // A message containing "Resetting" is kept as it is and only the reboot timer
                    // starts, so the reset text stays on screen during the reboot.
                    if (ActionMessage.Contains("Resetting"))
                    {
                        StartRebootTimer();
                    }
                    else
                    {
                        ShowActionProgress = Visibility.Visible;
                        ShowActionInfoPanel = Visibility.Collapsed;
                        ActionCompletePercentage = 0;
                        ShowReconnectMessage = Visibility.Collapsed;
                        // Going through the ActionMessage setter makes ToggleProgressIndicator
                        // show the progress bar, hide the info panel and set IsBusy to true.
                        ActionMessage = "Rebooting scanner:";
                        StartRebootTimer();
                    }
                }
                else
                {
                    ShowReconnectMessage = Visibility.Collapsed;
                    // Clearing the flag cancels any pending reboot timeout, so ScanerRebootTimeout
                    // is not raised later.
                    StopRebootTimer();
                }
            }
        }

        public Boolean SetToDefaultCompletionDelay
        {
            get { return _SetToDefaultCompletionDelay; }
            set
            {
                _SetToDefaultCompletionDelay = value;
                if (_SetToDefaultCompletionDelay)
                {
                    StartResetToDefaultTimer();
                }
                else
                {
                    StopResetToDefaultTimer();
                }
            }
        }

        public Boolean IsTemporarilyUnavailable
        {
            get { return _IsTemporarilyUnavailable; }
            set { _IsTemporarilyUnavailable = value; }
        }

        public Boolean IsChildSettoDefault
        {
            get { return _IsChildSettoDefault; }
            set { _IsChildSettoDefault = value; }
        }

        public int DelayTimerHasCode
        {
            get { return _DelayTimerHasCode; }
            set { _DelayTimerHasCode = value; }
        }

        public String CurrentActivity
        {
            get { return _CurrentActivity; }
            set { _CurrentActivity = value; }
        }

        public String NewActivity
        {
            get { return _NewActivity; }
            set { _NewActivity = value; }
        }

        public Boolean IsFresh
        {
            get { return _IsFresh; }
            set { _IsFresh = value; }
        }

        public Visibility RowVisibility
        {
            get { return _RowVisibility; }
            set
            {
                _RowVisibility = value;
                // A row shown again after a fade gets full opacity back; other values leave
                // opacity unchanged.
                if (value == Visibility.Visible)
                {
                    RowOpacity = 1;
                }
                if (RowVisibilityChanged != null)
                    RowVisibilityChanged(this, new EventArgs());
            }
        }

        public Double RowOpacity
        {
            get { return _RowOpacity; }
            set { _RowOpacity = value; if (RowOpacityChanged != null) RowOpacityChanged(this, new EventArgs()); }
        }

        public SolidColorBrush RowForeColor
        {
            get { return _RowForeColor; }
            set { _RowForeColor = value; if (RowForeColorChanged != null) RowForeColorChanged(this, new EventArgs()); }
        }

        public GlobalEnumerations.ScannerContext Conntext
        {
            get { return _Conntext; }
            set { _Conntext = value; }
        }

        public RSMScanner Scanner
        {
            get { return _Scanner; }
            set 
            { 
                _Scanner = value;
                // Family, Model, Picture and other values read through the wrapped scanner, so
                // replacing it is announced as a family change.
                if (FamilyChanged != null)
                    FamilyChanged(this, new EventArgs());
            
            }
        }

        public int RowID
        {
            get { return _RowID; }
            set { _RowID = value; if (RowIDChanged != null) RowIDChanged(this, new EventArgs()); }
        }

        public string LastOnLine
        {
            get { return _LastOnLine; }
            set { _LastOnLine = value; if (LastOnLineChanged != null) LastOnLineChanged(this, new EventArgs()); }
        }

        public object UserState
        {
            get { return _UserState; }
            set { _UserState = value; }
        }

        public string FirmwareDownloading
        {
            get { return _FirmwareDownloading; }
            set { _FirmwareDownloading = value; }
        }

        public string ParentName
        {
            get { return parentname; }
            set { parentname = value; }
        }

        public int ParentScannerID
        {
            get
            {
                // Like Model, this needs Scanner set before it is read.
                return this.Scanner.ParentScannerID;
            }
        }
        #endregion

        #region Methods
        public void StartRebootTimer()
        {
            // Each call first disposes a running timer, then creates a new one and assigns it to
            // the field, so only one timer runs.
            StopRebootTimer();
            _RebootTimer = new System.Timers.Timer(REBOOT_TIMEOUT);
            _RebootTimer.Elapsed += new System.Timers.ElapsedEventHandler(_RebootTimer_Elapsed);
            _RebootTimer.Enabled = true;
            _RebootTimer.Start();
        }

        public void StopRebootTimer()
        {
            if (_RebootTimer != null)
            {
                _RebootTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_RebootTimer_Elapsed);
                _RebootTimer.Close();
                _RebootTimer.Dispose();
                _RebootTimer = null;
            }
        }

        private void _RebootTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Timers repeat by default; stopping first keeps a second elapse from firing before
            // IsRebooting disposes the timer.
            _RebootTimer.Stop();
            this.IsRebooting = false;

            // The timeout event is raised after the flag is cleared, so handlers already see
            // IsRebooting as false and the timer released.
            if (ScanerRebootTimeout != null)
                ScanerRebootTimeout(this.SerialNumber, this.Model);
        }

        public void StartResetToDefaultTimer()
        {
            StopResetToDefaultTimer();
            _DelayTimer = new System.Timers.Timer(RESETDELAY_TIMEOUT);
            // Recorded once per start, so after a restart the stored value matches only the newest
            // timer.
            DelayTimerHasCode = _DelayTimer.GetHashCode();
            _DelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(_DelayTimer_Elapsed);
            _DelayTimer.Enabled = true;
            _DelayTimer.Start();
        }

        public int GetDelayTimerHashCode()
        {
            // Returns 0 when no delay timer exists; it is still set while DelayTimeout is being
            // raised, because the timer is released only afterwards.
            if (_DelayTimer != null)
                return _DelayTimer.GetHashCode();
            else
                return 0;
        }


        public void StopResetToDefaultTimer()
        {
            if (_DelayTimer != null)
            {
                _DelayTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_DelayTimer_Elapsed);
                _DelayTimer.Close();
                _DelayTimer.Dispose();
                _DelayTimer = null;
            }
        }

        private void _DelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Passing the sender's hash lets a listener tell whether the elapsed timer is the one
            // recorded in DelayTimerHasCode.
            if (DelayTimeout != null)
                DelayTimeout(this.SerialNumber, this.Model, sender.GetHashCode());

            // Clearing the flag calls StopResetToDefaultTimer, which releases this timer and makes
            // the delay fire only once.
            this.SetToDefaultCompletionDelay = false;
        }

        /// <summary>
        /// This delay timer is to simulate async behavior in the scanner os verion 3.1.1.45
        /// </summary>
        public void StartConfigureAsyncTimer()
        {
            // Fires once after 50 ms. The handler stops it, but it stays allocated until
            // StopConfigureAsyncTimer, or the next start, is called.
            StopConfigureAsyncTimer();
            _ConfigureAsyncTimer = new System.Timers.Timer(50);
            _ConfigureAsyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(_ConfigureAsyncTimer_Elapsed);
            _ConfigureAsyncTimer.Enabled = true;
            _ConfigureAsyncTimer.Start();
        }

        /// <summary>
        /// This delay timer is to simulate async behavior in the scanner os verion 3.1.1.45
        /// </summary>
        public void StopConfigureAsyncTimer()
        {
            if (_ConfigureAsyncTimer != null)
            {
                _ConfigureAsyncTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_ConfigureAsyncTimer_Elapsed);
                _ConfigureAsyncTimer.Close();
                _ConfigureAsyncTimer.Dispose();
                _ConfigureAsyncTimer = null;
            }
        }

        private void _ConfigureAsyncTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping here makes this a one-shot timer even though the timer would otherwise
            // repeat every 50 ms.
            _ConfigureAsyncTimer.Stop();
            if (ScanerConfigureAsyncTimeout != null)
                ScanerConfigureAsyncTimeout(this);
        }


        /// <summary>
        /// This delay timer is to simulate async behavior in the scanner os verion 3.1.1.45
        /// </summary>
        public void StartFirmwareUpdateAsyncTimer()
        {
            // Fires once after 50 ms. The handler stops it, but StopFirmwareUpdateAsyncTimer, or
            // the next start, must still be called to release it.
            StopFirmwareUpdateAsyncTimer();
            _FirmwareUpdateAsyncTimer = new System.Timers.Timer(50);
            _FirmwareUpdateAsyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(_FirmwareUpdateAsyncTimer_Elapsed);
            _FirmwareUpdateAsyncTimer.Enabled = true;
            _FirmwareUpdateAsyncTimer.Start();
        }

        /// <summary>
        /// This delay timer is to simulate async behavior in the scanner os verion 3.1.1.45
        /// </summary>
        public void StopFirmwareUpdateAsyncTimer()
        {
            if (_FirmwareUpdateAsyncTimer != null)
            {
                _FirmwareUpdateAsyncTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_FirmwareUpdateAsyncTimer_Elapsed);
                _FirmwareUpdateAsyncTimer.Close();
                _FirmwareUpdateAsyncTimer.Dispose();
                _FirmwareUpdateAsyncTimer = null;
            }
        }

        private void _FirmwareUpdateAsyncTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _FirmwareUpdateAsyncTimer.Stop();
            if (ScanerFirmwareUpdateAsyncTimeout != null)
                ScanerFirmwareUpdateAsyncTimeout(this);
        } 

        public void StartFader()
        {
            // A call while a fade already runs is ignored, so the fade keeps one 20 ms timer.
            if (_FadeTimer == null)
            {
                _FadeTimer = new System.Timers.Timer(20);
                _FadeTimer.Elapsed += new System.Timers.ElapsedEventHandler(_FadeTimer_Elapsed);
                _FadeTimer.Enabled = true;
                _FadeTimer.Start();
            }
        }

        public void StopFader()
        {
            if (_FadeTimer != null)
            {
                _FadeTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_FadeTimer_Elapsed);
                _FadeTimer.Close();
                _FadeTimer.Dispose();
                _FadeTimer = null;
            }
        }

        private void _FadeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each 20 ms tick takes 0.05 off, so from 1 the row fades in about 20 ticks, roughly
            // 400 ms; the first tick that finds opacity at or below 0 clamps it to 0, collapses
            // the row and ends the fade.
            if (RowOpacity > 0)
            {
                RowOpacity -= 0.05;
            } 
            else
            {
                RowOpacity = 0;
                RowVisibility = Visibility.Collapsed;
                StopFader(); // kill the timer
            }
        }


        public void StartBusyIndicator()
        {
            // Created only when none is running, so repeated StartBusyIndicator calls keep the
            // first 10 s deadline.
            if (_BusyIndicatorTimer == null)
            {
                _BusyIndicatorTimer = new System.Timers.Timer(10000);
                _BusyIndicatorTimer.Elapsed += new System.Timers.ElapsedEventHandler(_StartBusyIndicatorTimer_Elapsed);
                _BusyIndicatorTimer.Enabled = true;
                _BusyIndicatorTimer.Start();
            }
        }

        public void StopBusyIndicator()
        {
            if (_BusyIndicatorTimer != null)
            {
                _BusyIndicatorTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_StartBusyIndicatorTimer_Elapsed);
                _BusyIndicatorTimer.Close();
                _BusyIndicatorTimer.Dispose();
                _BusyIndicatorTimer = null;
            }
        }

        private void _StartBusyIndicatorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Setting the tag to null also calls StopBusyIndicator, so this timer fires only once.
            this.RowTag = null; // trigger the property changed event
        }

        private void ToggleProgressIndicator()
        {
            // The two upload/update messages are compared after trimming, so " Updating firmware:
            // " also matches, and both show the progress bar and the info panel.
            if (ActionMessage.Trim().Equals("Uploading config:") || ActionMessage.Trim().Equals("Updating firmware:"))
            {
                ShowActionProgress = Visibility.Visible;
                ShowActionInfoPanel = Visibility.Visible;
                ShowActionCompleteIndicator = Visibility.Collapsed;
                IsBusy = true;
            }
            else if (ActionMessage.Trim().Equals("Rebooting scanner:"))
            {
                ShowActionProgress = Visibility.Visible;
                ShowActionInfoPanel = Visibility.Collapsed;
                ShowActionCompleteIndicator = Visibility.Collapsed;
                IsBusy = true;
            }
            else
            {
                ShowActionProgress = Visibility.Collapsed;
                ShowActionInfoPanel = Visibility.Collapsed;

                // These two messages are compared without trimming, so "Upload complete " with a
                // trailing space does not show the completion indicator.
                if (ActionMessage.Equals("Upload complete") || ActionMessage.Equals("Update complete"))
                    ShowActionCompleteIndicator = Visibility.Visible;
                else
                    ShowActionCompleteIndicator = Visibility.Collapsed;

                // "Rebooting scanner:" was handled above; any other trimmed message starting with
                // "Reboot" keeps the row busy with the progress bar hidden.
                if (ActionMessage.Trim().StartsWith("Reboot"))
                    IsBusy = true;
                else
                {
                    IsBusy = false;
                    // Clearing the tag also stops the busy-indicator timer and raises
                    // RowTagChanged.
                    RowTag = null; // trigger the proeprty changed events
                }
            }
        }

        public void FadeOffAndHide()
        {
            RowVisibility = Visibility.Visible;
            RowOpacity = 1;
            // Visibility and opacity are reset before the fader starts, so a call during a fade
            // makes the row fully visible again while the running timer keeps fading it.
            StartFader();
        }

        public void ShowBusyHighlighter()
        {
            // A non-null tag starts the 10 s timer, after which the tag clears itself to null.
            RowTag = "Busy"; // trigger the proeprty changed events
        }
        #endregion
    }
}
