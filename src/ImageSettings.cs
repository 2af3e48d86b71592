/*
 * Bundles one captured image for display with the scanner configuration it came from, its raw form
 * and that form's type, stamped with its creation time. Every member is a plain settable property.
 */
using System;
using System.Windows.Media.Imaging;

namespace NGSolutionGlobals
{
    public class ImageSettings
    {
        private DateTime _TimeStamp = DateTime.Now;
        private BitmapSource _Image;
        private Scanner _Configuration;
        private object _RawImage;
        private GlobalEnumerations.ImageTypes _ImageType = GlobalEnumerations.ImageTypes.BMP;

        /// <summary>
        /// The constructor overwrites every field initializer. Nothing checks that rawImage matches
        /// rawImageType, since RawImage is an untyped object.
        /// </summary>
        public ImageSettings(BitmapSource image, Scanner configuration, object rawImage, GlobalEnumerations.ImageTypes rawImageType)
        {
            _TimeStamp = System.DateTime.Now;
            _Image = image;
            _Configuration = configuration;
            _RawImage = rawImage;
            _ImageType = rawImageType;
        }

        public DateTime TimeStamp
        {
            // Local time, set at construction, which callers can overwrite.
            get
            {   return _TimeStamp;   }
            set
            {   _TimeStamp = value;  }
        }

        public BitmapSource Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        public Scanner Configuration
        {
            get { return _Configuration; }
            set{_Configuration = value;}
        }

        public object RawImage
        {
            get
            { return _RawImage; }
            set { _RawImage = value; }
        }

        public GlobalEnumerations.ImageTypes ImageType
        {
            get { return _ImageType; }
            set { _ImageType = value; }
        }
    }
}
