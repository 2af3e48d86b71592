/*
 * Holds the print settings for a report view and tells listeners when they change. Most setters
 * store the value, raise a matching EventHandler event, then call ApplyChanges, which fires
 * RefreshReport only while AutoRefresh is true. Setting Portrait or Landscape to true clears the
 * other, and the default-parameters and all-parameters flags work the same way. Document and
 * DocumentSequence hold the fixed pages to show, and the test-data path builds a one-page document
 * through CreateDocument.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NGSolutionGlobals
{
    //**************************************************************************
    // Summary:
    //   Report Widget Print.
    public class NGPrint
    {
        private GlobalEnumerations.ReportTypes _BarcodeReportType;
        public GlobalEnumerations.ReportTypes BarcodeReportType
        {
            get { return _BarcodeReportType; }
            // Setters like this one raise only their Changed event and do not call ApplyChanges
            // themselves, so on their own they cause no refresh even with AutoRefresh on.
            set { _BarcodeReportType = value; if (BarcodeReportTypeChanged != null) BarcodeReportTypeChanged(this, EventArgs.Empty); }
        }

        private String _ConfigName;
        public String ConfigName
        {
            get { return _ConfigName; }
            set { _ConfigName = value; if (ConfigNameChanged != null) ConfigNameChanged(this, EventArgs.Empty); }
        }

        private BitmapSource _HeaderImage;
        public BitmapSource HeaderImage
        {
            get { return _HeaderImage; }
            set { _HeaderImage = value; if (HeaderImageChanged != null) HeaderImageChanged(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Replacing the list raises BarcodeTypeListChanged, but Add or Remove on the list returned
        /// by the getter changes it without any event.
        /// </summary>
        private List<String> _BarcodeTypeList = new List<String>();
        public List<String> BarcodeTypeList
        {
            get { return _BarcodeTypeList; }
            set { _BarcodeTypeList = value; if (BarcodeTypeListChanged != null) BarcodeTypeListChanged(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Selects an entry of BarcodeTypeList by position. There is no bounds check, and the Byte
        /// type caps the value at 255.
        /// </summary>
        private Byte _BarcodeTypeListIndex = 0;
        public Byte BarcodeTypeListIndex
        {
            get { return _BarcodeTypeListIndex; }
            set { _BarcodeTypeListIndex = value; if (BarcodeTypeListIndexChanged != null) BarcodeTypeListIndexChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private List<String> _MilSizeList = new List<String>();
        public List<String> MilSizeList
        {
            get { return _MilSizeList; }
            set { _MilSizeList = value; if (MilSizeListChanged != null) MilSizeListChanged(this, EventArgs.Empty); }
        }

        /// <summary>
        /// A plain field with no event and no refresh, unlike the settings around it.
        /// </summary>
        private String _MilSizeDesc = "Default";
        public String MilSizeDesc
        {
            get { return _MilSizeDesc; }
            set { _MilSizeDesc = value; }
        }

        private int _MilSizeListIndex = 0;
        public int MilSizeListIndex
        {
            get { return _MilSizeListIndex; }
            set { _MilSizeListIndex = value; if (MilSizeListIndexChanged != null) MilSizeListIndexChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private bool _BarcodeLayoutCaptions = false;
        public bool BarcodeLayoutCaptions
        {
            get { return _BarcodeLayoutCaptions; }
            set { _BarcodeLayoutCaptions = value; if (BarcodeLayoutCaptionsChanged != null) BarcodeLayoutCaptionsChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private bool _BarcodeLayoutDefaultParameters = true;
        public bool BarcodeLayoutDefaultParameters
        {
            get { return _BarcodeLayoutDefaultParameters; }
            // Setting this true stores the field, then sets BarcodeLayoutAllParameters to false;
            // that setter raises its own event and calls ApplyChanges. Control then returns here
            // to raise this event and call ApplyChanges again, so RefreshReport can run twice.
            // Setting false leaves the other flag alone, so both may be false.
            set { _BarcodeLayoutDefaultParameters = value; if (value == true) BarcodeLayoutAllParameters = false; if (BarcodeLayoutDefaultParametersChanged != null) BarcodeLayoutDefaultParametersChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private bool _BarcodeLayoutAllParameters = false;
        public bool BarcodeLayoutAllParameters
        {
            get { return _BarcodeLayoutAllParameters; }
            // Mirrors BarcodeLayoutDefaultParameters: true clears that flag through its setter. No
            // endless loop arises, because the inner call passes false and so skips the clearing
            // branch.
            set { _BarcodeLayoutAllParameters = value; if (value == true) BarcodeLayoutDefaultParameters = false; if (BarcodeLayoutAllParametersChanged != null) BarcodeLayoutAllParametersChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private bool _FirstEnableParamsBarcode;
        public bool FirstEnableParamsBarcode
        {
            get { return _FirstEnableParamsBarcode; }
            // This flag and the next three refresh the report but raise no Changed event of their
            // own.
            set { _FirstEnableParamsBarcode = value; ApplyChanges(); }
        }

        private bool _LastDisableParamsBarcode;
        public bool LastDisableParamsBarcode
        {
            get { return _LastDisableParamsBarcode; }
            set { _LastDisableParamsBarcode = value; ApplyChanges(); }
        }

        private bool _DisableAllRuleSets = true;
        public bool DisableAllRuleSets
        {
            get { return _DisableAllRuleSets; }
            set { _DisableAllRuleSets = value; ApplyChanges(); }
        }

        private bool _EraseAllRules = true;
        public bool EraseAllRules
        {
            get { return _EraseAllRules; }
            set { _EraseAllRules = value; ApplyChanges(); }
        }

        private List<String> _BarcodesPerPageList = new List<String>();
        public List<String> BarcodesPerPageList
        {
            get { return _BarcodesPerPageList; }
            // Unlike the other list setters, replacing this list also calls ApplyChanges.
            set { _BarcodesPerPageList = value; if (BarcodesPerPageListChanged != null) BarcodesPerPageListChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private int _BarcodesPerPageListIndex = 0;
        public int BarcodesPerPageListIndex
        {
            get { return _BarcodesPerPageListIndex; }
            set { _BarcodesPerPageListIndex = value; if (BarcodesPerPageListIndexChanged != null) BarcodesPerPageListIndexChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private bool _BarcodeLayoutResetToDefaults = false;
        public bool BarcodeLayoutResetToDefaults
        {
            get { return _BarcodeLayoutResetToDefaults; }
            set { _BarcodeLayoutResetToDefaults = value; if (BarcodeLayoutResetToDefaultsChanged != null) BarcodeLayoutResetToDefaultsChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private List<String> _PageSizeList = new List<String>();
        public List<String> PageSizeList
        {
            get { return _PageSizeList; }
            set { _PageSizeList = value; if (PageSizeListChanged != null) PageSizeListChanged(this, EventArgs.Empty); }
        }

        private Byte _PageSizeListIndex = 0;
        public Byte PageSizeListIndex
        {
            get { return _PageSizeListIndex; }
            set { _PageSizeListIndex = value; if (PageSizeListIndexChanged != null) PageSizeListIndexChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private bool _Portrait = true;
        public bool Portrait
        {
            get { return _Portrait; }
            // Same pairing as the parameter flags. Setting true first runs the Landscape setter
            // with false, so the order is LandscapeChanged, ApplyChanges, PortraitChanged, then
            // ApplyChanges again.
            set { _Portrait = value; if (value == true) Landscape = false; if (PortraitChanged != null) PortraitChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private bool _Landscape = false;
        public bool Landscape
        {
            get { return _Landscape; }
            set { _Landscape = value; if (value == true) Portrait = false; if (LandscapeChanged != null) LandscapeChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private double _LeftMargin = 1;
        public double LeftMargin
        {
            get { return _LeftMargin; }
            // Margin setters raise their event and refresh. Values are not range-checked, so
            // negatives are stored as given.
            set { _LeftMargin = value; if (LeftMarginChanged != null) LeftMarginChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private double _TopMargin = 1;
        public double TopMargin
        {
            get { return _TopMargin; }
            set { _TopMargin = value; if (TopMarginChanged != null) TopMarginChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private double _RightMargin = 1;
        public double RightMargin
        {
            get { return _RightMargin; }
            set { _RightMargin = value; if (RightMarginChanged != null) RightMarginChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        private double _BottomMargin;
        public double BottomMargin
        {
            get { return _BottomMargin; }
            set { _BottomMargin = value; if (BottomMarginChanged != null) BottomMarginChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        /// <summary>
        /// Starts as an empty FixedDocument. Replacing it raises DocumentChanged but does not
        /// refresh.
        /// </summary>
        private FixedDocument _Document = new FixedDocument();
        public FixedDocument Document
        {
            get { return _Document; }
            set { _Document = value; if (DocumentChanged != null) DocumentChanged(this, EventArgs.Empty); }
        }

        private bool _cableBasicReport;
        public bool CableBasicReport
        {
            get { return _cableBasicReport; }
            set { _cableBasicReport = value; }
        }

        private bool _imageSettingsReport;
        public bool ImageSettingsReport
        {
            get { return _imageSettingsReport; }
            set { _imageSettingsReport = value; }
        }

        private FixedDocumentSequence _DocumentSequence = new FixedDocumentSequence();
        public FixedDocumentSequence DocumentSequence
        {
            get { return _DocumentSequence; }
            set { _DocumentSequence = value; }
        }

        private double _Zoom = 25;
        public double Zoom
        {
            get { return _Zoom; }
            // Zoom changes raise ZoomChanged without calling ApplyChanges.
            set { _Zoom = value; if (ZoomChanged != null) ZoomChanged(this, EventArgs.Empty); }
        }

        private string _PairingBarcode;
        public string PairingBarcode
        {
            get { return _PairingBarcode; }
            set { _PairingBarcode = value; if (PairingBarcodeChanged != null) PairingBarcodeChanged(this, EventArgs.Empty); ApplyChanges(); }
        }

        /// <summary>
        /// Gate for ApplyChanges: while false, setters still raise their Changed events, but
        /// RefreshReport is not called. Switching it to true does not refresh by itself.
        /// </summary>
        private bool _AutoRefresh = false;
        public bool AutoRefresh
        {
            get { return _AutoRefresh; }
            set { _AutoRefresh = value; }
        }

        /// <summary>
        /// Parameterless callback fired by ApplyChanges. It runs synchronously inside the setter
        /// that triggered it.
        /// </summary>
        public delegate void RefreshReportDelegate();
        public event RefreshReportDelegate RefreshReport;

        public event EventHandler BarcodeReportTypeChanged;
        public event EventHandler ConfigNameChanged;
        public event EventHandler HeaderImageChanged;

        public event EventHandler BarcodeTypeListChanged;
        public event EventHandler BarcodeTypeListIndexChanged;
        public event EventHandler MilSizeListChanged;
        public event EventHandler MilSizeListIndexChanged;
        public event EventHandler BarcodeLayoutCaptionsChanged;
        public event EventHandler BarcodeLayoutDefaultParametersChanged;
        public event EventHandler BarcodeLayoutAllParametersChanged;
        public event EventHandler BarcodesPerPageListChanged;
        public event EventHandler BarcodesPerPageListIndexChanged;
        public event EventHandler BarcodeLayoutResetToDefaultsChanged;

        public event EventHandler PageSizeListChanged;
        public event EventHandler PageSizeListIndexChanged;
        public event EventHandler PortraitChanged;
        public event EventHandler LandscapeChanged;
        public event EventHandler LeftMarginChanged;
        public event EventHandler TopMarginChanged;
        public event EventHandler RightMarginChanged;
        public event EventHandler BottomMarginChanged;
        public event EventHandler DocumentChanged;

        public event EventHandler ZoomChanged;
        public event EventHandler PairingBarcodeChanged;

        /// <summary>
        /// Checks AutoRefresh and also that RefreshReport has a subscriber before invoking it, so a
        /// setter with no listener does nothing more.
        /// </summary>
        private void ApplyChanges()
        {
            if (_AutoRefresh && RefreshReport != null)
            {
                RefreshReport();
            }
        }

        // Test Data - START
        private void GenerateTestData()
        {          
            // Writes fields directly, so no events fire and no refresh runs. Index 1 selects "2D
            // Barcode".
            _BarcodeTypeList.Add("1D Barcode");
            _BarcodeTypeList.Add("2D Barcode");
            _BarcodeTypeListIndex = 1;

            _MilSizeList.Add("5");
            _MilSizeList.Add("10");
            _MilSizeList.Add("15");
            _MilSizeList.Add("20");
            // Index 2 selects mil size "15".
            _MilSizeListIndex = 2;
            _BarcodeLayoutCaptions = true;
            _BarcodeLayoutDefaultParameters = true;

            _BarcodesPerPageList.Add("2");
            _BarcodesPerPageList.Add("4");
            _BarcodesPerPageList.Add("6");
            _BarcodesPerPageList.Add("8");
            _BarcodesPerPageList.Add("10");
            // Index 4 selects "10" barcodes per page.
            _BarcodesPerPageListIndex = 4;

            // Both orientation fields are written here because bypassing the setters also skips
            // their mutual clearing.
            _Portrait = false;
            _Landscape = true;

            _PageSizeList.Add("A4");
            _PageSizeList.Add("A3");
            _PageSizeList.Add("B4");
            _PageSizeList.Add("Lettter");
            // Index 2 selects page size "B4".
            _PageSizeListIndex = 2;

            _LeftMargin = 1;
            _TopMargin = 2;
            _RightMargin = 3;
            _BottomMargin = 4;

            // Builds the page only after the fields are set. CreateDocument appends to whatever
            // _Document already holds.
            CreateDocument();
        }

        private void CreateDocument()
        {
            // WPF sizes are in 1/96-inch units, so 816 by 1056 is an 8.5 by 11 inch page. The
            // FixedPage below is given the same size.
            _Document.DocumentPaginator.PageSize = new Size(816, 1056);

            var page1 = new PageContent();
            var root1 = new FixedPage();
            root1.Background = Brushes.White;
            root1.Width = 816;
            root1.Height = 1056;
            ((System.Windows.Markup.IAddChild)page1).AddChild(root1);

            // The FixedPage is attached to page1 through IAddChild just above. The title is placed
            // 72 units, three quarters of an inch, from the top and left edges.
            var txt1 = new TextBlock();
            txt1.Text = "NG123 Report Testing (Data Bound View)";
            txt1.FontSize = 24;
            txt1.FontFamily = new FontFamily("Arial");
            FixedPage.SetLeft(txt1, 72);
            FixedPage.SetTop(txt1, 72);
            root1.Children.Add(txt1);

            // Each call adds one more page, so running CreateDocument twice yields a two-page
            // document.
            _Document.Pages.Add(page1);
        }
        // Test Data - END
    }
}
