/*
 * Holds one scan result for display, either barcode data or an image, with its time, type, length
 * and communication mode stored as strings. The int[] constructor turns each element into one
 * character of BarCodeText, while the string constructor stores the text directly. IsSelected and
 * DataDisplayMode raise their change events on every set; the other properties only store values.
 */
using System;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows;

namespace NGSolutionGlobals
{
    public class ScanData
    {
        /// <summary>
        /// Stays Guid.Empty unless ImageGuid is set.
        /// </summary>
        private Guid _ImageGuid;
        private BitmapSource _ImageData;
        /// <summary>
        /// No constructor sets this, not even the image one, so it stays false until IsImage is
        /// set.
        /// </summary>
        private bool _IsImage = false;
        private string _ImageFormat = String.Empty;
        private string _TimeStamp = String.Empty, _BarCodeType = String.Empty, _BarCodeLength = String.Empty, _BarCodeText = String.Empty, _BarCodeComMode = String.Empty;
        private int[] _RawDataArray;
        private bool _IsSelected = false;
        public event EventHandler DataDisplayModeChanged;
        public event EventHandler IsSelectedChanged;
        private MemoryStream _ImageStream;
        private GlobalEnumerations.SpecialCharacterViewMode _DataDisplayMode;

        public ScanData() { }

        public ScanData(DateTime ScannedAt, string BarcodeType,string Mode, int BarcodeLength, string BarcodeData)
        {
            // hh is the 12-hour clock with no AM/PM marker, so 14:05:09 and 02:05:09 both give
            // "02:05:09".
            _TimeStamp = ScannedAt.ToString("hh:mm:ss");
            _BarCodeType = BarcodeType;
            // Stored as given and not computed from BarcodeData, so the two can differ.
            _BarCodeLength = BarcodeLength.ToString();
            _BarCodeText = BarcodeData;
            _BarCodeComMode = Mode;
        }

        public ScanData(DateTime ScannedAt, string BarcodeType, string Mode, int BarcodeLength, int[] BarcodeData)
        {
            _TimeStamp = ScannedAt.ToString("hh:mm:ss");
            _BarCodeType = BarcodeType;
            _BarCodeLength = BarcodeLength.ToString();
            // The array is kept by reference, and GetRawData returns that same array.
            _RawDataArray = BarcodeData;
            _BarCodeComMode = Mode;
            UpdateDisplay();
        }

        public ScanData(DateTime ScannedAt, BitmapSource ImageData,string Mode)
        {
            _TimeStamp = ScannedAt.ToString("hh:mm:ss");
            _ImageData = ImageData;
            _BarCodeComMode = Mode;
            // UpdateDisplay returns at once here because no raw array is set, so BarCodeText stays
            // empty.
            UpdateDisplay();
        }

        public int[] GetRawData()
        {
            return _RawDataArray;
        }

        public Guid ImageGuid
        {
            get
            {
                return _ImageGuid;
            }
            set
            {
                _ImageGuid = value;
            }
        }

        private void UpdateDisplay()
        {
            if (_RawDataArray == null)
                return;
            // Appends to the current text, casting each int straight to a UTF-16 char; for
            // example, [65, 66, 13] gives "AB" plus a carriage return. Values above 65535 keep
            // only their low 16 bits.
            for (int index = 0; index < _RawDataArray.Length; index++)
            {
                _BarCodeText = _BarCodeText + (char)_RawDataArray[index];
            }
        }

        public BitmapSource ImageData
        {
            get
            {
                return _ImageData;
            }
            set
            {
                _ImageData = value;
            }
        }

        public string ImageFormat
        {
            get
            {
                return _ImageFormat;
            }
            set
            {
                _ImageFormat = value;
            }
        }

        public bool IsImage
        {
            get
            {
                return _IsImage;
            }
            set
            {
                _IsImage = value;
            }
        }

        public string TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
            set
            {
                _TimeStamp = value;
            }
        }

        public string BarCodeType
        {
            get
            {
                return _BarCodeType;
            }
            set
            {
                _BarCodeType = value;
            }
        }

        public string BarCodeLength
        {
            get
            {
                return _BarCodeLength;
            }
            set
            {
                _BarCodeLength = value;
            }
        }


        public string BarCodeComMode
        {
            get
            {
                return _BarCodeComMode;
            }
            set
            {
                _BarCodeComMode = value;
            }
        }

        public string BarCodeText
        {
            get
            {
                return _BarCodeText;
            }
            set
            {
                _BarCodeText = value;
            }
        }

        public GlobalEnumerations.SpecialCharacterViewMode DataDisplayMode
        {
            get
            {
                return _DataDisplayMode;
            }
            set
            {
                _DataDisplayMode = value;
                // Handlers run synchronously after the field is updated, and they fire even when
                // the mode is unchanged.
                if (DataDisplayModeChanged != null) DataDisplayModeChanged(this, EventArgs.Empty);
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
                // As with DataDisplayMode, the event is raised after the update, even when the
                // value stays the same.
                if (IsSelectedChanged != null) IsSelectedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Independent of ImageData; nothing here builds one from the other.
        /// </summary>
        public MemoryStream ImageStream
        {
            get { return _ImageStream; }
            set { _ImageStream = value; }
        }
    }
}
