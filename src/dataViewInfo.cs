/*
 * Describes one item for a data view: text fields for time, type, length and mode, its output
 * text, and either raw integer data or an image stream tagged with a GUID.
 */
using System;
using System.IO;

namespace NGSolutionGlobals
{
    public class DataViewInfo
    {
        public const int DV_TEXT_DATA_TYPE = 0;
        public const int DV_IMAGE_DATA_TYPE = 1;

        public string ItemTime;
        public int ItemType;
        public string ItemTypeDesc;
        public string ItemLength;
        public string ItemMode;
        
        public string SanDataOutput;

        private int[] rawData;
        private MemoryStream imgData;
        private System.Guid _ImageGuid;

        public int[] RawData
        {
            get { return rawData; }
            set { rawData = value; }
        }

        public MemoryStream  ImageData
        {
            get 
            {
                // Each read rewinds the stream to its start, so every consumer reads the image
                // from the beginning, but readers sharing the stream also move each other's
                // position.
                if (imgData!=null)
                {
                    imgData.Seek(0, SeekOrigin.Begin);
                }
                return imgData;
            }
            set { imgData = value;}
        }

        public System.Guid ImageGuid
        {
            get
            { return _ImageGuid; }
            set
            { _ImageGuid = value; }
        }
    }
}
