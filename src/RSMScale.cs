/*
 * Represents a scale attached to a scanner. At construction it copies the parent's plug-in and
 * configuration name and sets its display state to WPF Visibility values that start as Collapsed.
 * ConfigurationName raises ConfigurationNameChanged on every set. Picture builds a fresh
 * BitmapImage from a generic scale image on each read.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
namespace NGSolutionGlobals
{
    public class RSMScale
    {
        private string configName = "";
        MemoryStream bitmapStream;
        BitmapImage bi;

        public event EventHandler ConfigurationNameChanged;

        public RSMScale(string SerialNumber, string Model, RSMScanner ParentScanner, int ParentScannerID)
        {
            this.SerialNumber = SerialNumber;
            this.Model = Model;
            this.ParentScannerID = ParentScannerID;
            this.ShowActionCompleteIndicator = Visibility.Collapsed;
            this.ActionMessage = "";
            this.ReconnectTimeoutMessage = "";
            this.ShowActionProgress = Visibility.Collapsed;
            this.ShowActionInfoPanel = Visibility.Collapsed;
            this.ShowActionCancel = Visibility.Collapsed;
            this.ShowActionError = Visibility.Collapsed;
            this.ShowFlashBeepButton = Visibility.Collapsed;
            this.ShowImagerIcon = Visibility.Collapsed;
            this.ParentScanner = ParentScanner;
            // ParentScanner is dereferenced here, so a null parent throws NullReferenceException.
            // The plug-in and config name are read only once, so later reassignment on the scanner
            // does not show up here.
            this.Plugin = ParentScanner.PlugIn;
            this.configName = ParentScanner.ConfigName;
        }

        public string ConfigurationName
        {
            get
            {
                return this.configName;
            }
            set
            {
                this.configName = value;
                // The event fires even when the new name equals the old one.
                if (this.ConfigurationNameChanged != null)
                    ConfigurationNameChanged(this, EventArgs.Empty);
            }
        }
        
        public string ActionMessage
        {
            get { return _ActionMessage; }
            set { _ActionMessage = value; }
        }

        
        /// <summary>
        /// Picture simply returns ScaleImage, so each read builds a new image.
        /// </summary>
        public BitmapSource Picture
        {
            get
            {
                return this.ScaleImage;
            }
        }

        public RSMScanner ParentScanner { get; set; }
        public string Firmware { get; set; }
        public DateTime DateManufactureEx { get; set; }
        /// <summary>
        /// An unset DateManufactureEx is DateTime.MinValue, which formats as 01-Jan-0001; the month
        /// name follows the current culture.
        /// </summary>
        public string DateManufactured { get { return this.DateManufactureEx.ToString("dd-MMM-yyyy"); } }
        public string SerialNumber { get; private set; }
        public string Model { get; private set; }
        public int ParentScannerID { get; private set; }
        public Visibility ShowActionCompleteIndicator { get; private set; }
        public string ReconnectTimeoutMessage { get; private set; }
        public Visibility ShowActionProgress { get; private set; }
        public Visibility ShowActionInfoPanel { get; private set; }
        public Visibility ShowActionCancel { get; private set; }
        public Visibility ShowActionError { get; private set; }
        public Visibility ShowFlashBeepButton { get; private set; }
        public Visibility ShowImagerIcon { get; private set; }
        public ScannerPlugInVersion Plugin { get; set; }
        private string _ActionMessage = string.Empty;
        public BitmapSource ScaleImage
        {
            get
            {
                try
                {

                    BitmapSource imageSource = Images.GetImage(GlobalEnumerations.NGImageType.SCALE, "GENERIC_SCALE");
                    // Each read creates a new stream and image and overwrites the bitmapStream and
                    // bi fields, so only the most recent pair is held here.
                    bitmapStream = new MemoryStream();

                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(imageSource));
                    encoder.Save(bitmapStream);

                    // The encoder leaves the stream position at the end; rewinding lets
                    // BitmapImage read the PNG from its start.
                    bitmapStream.Seek(0, System.IO.SeekOrigin.Begin);

                    bi = new BitmapImage();
                    bi.BeginInit();
                    bi.StreamSource = bitmapStream;
                    bi.EndInit();
                    return bi;
                }
                catch (Exception)
                {
                    return null;
                }

            }
        }
    }
}
