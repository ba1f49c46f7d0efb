/*
 * Wraps one stored image: raw bytes for saving, the decoded images for display, and an ID, name
 * and type. The byte-array constructor and the ImageData setter derive both images from the bytes
 * through BLShared. The file-path constructor decodes the file once and uses that image for both.
 * Name, format and size are worked out each time they are read.
 */
using System;
using System.Drawing;
using System.IO;

using RentaZo.Persistency.Model;
using RentaZo.Base_Classes;


namespace RentaZo.SystemImage
{
    public class SysImage : DatabaseItem
    {
        #region Private Member Fields

        private Image _Image;
        private Image _OriginalImage;
        private byte[] _ImageData;
        private Int32? _ImageID = null;
        private String _ImageName = String.Empty;
        /// <summary>
        /// Unnamed images of this default type get "Icon_" names unless the type is changed.
        /// </summary>
        private ImageBusinessLogic.ImageTypes _ImageType = ImageBusinessLogic.ImageTypes.DefaultImages;

        #endregion
        #region Constructors

        public SysImage(SysImage image)
        {
            _ImageID = image.ImageID;
            _ImageName = image.ImageName;
            // The source must have image data, since its length is read; the new array keeps the
            // copy from sharing the source's buffer.
            _ImageData = new byte[image.ImageData.Length];
            Array.Copy(image.ImageData, _ImageData, image.ImageData.Length);
            _Image = BLShared.GetImage(_ImageData);
            _OriginalImage = BLShared.GetOriginalImage(_ImageData);
            _ImageType = image.ImageType;
        }
        public SysImage()
        {
            _Image = null;
            _OriginalImage = null;
        }
        public SysImage(String FilePath)
        {
            _ImageName = Path.GetFileName(FilePath);
            _Image = Image.FromFile(FilePath);
            // Both fields point at the same Image object here.
            _OriginalImage = _Image;
            _ImageData = BLShared.GetImageData(FilePath);
        } // End SysImage(String FilePath)
        public SysImage(Byte[] ImageData)
        {
            _ImageData = ImageData;
            _Image = BLShared.GetImage(ImageData);
            _OriginalImage = BLShared.GetOriginalImage(ImageData);
        }
        #endregion
        #region Public Properties

        public Int32? ImageID
        {
            get { return _ImageID; }
            set { _ImageID = value; }
        }

        public String ImageName
        {
            get
            {
                String result = _ImageName;
                // Empty name with ID 7 gives "Icon_7" for NodeImage or DefaultImages and "Pic_7"
                // otherwise; a null ID gives just "Icon_" or "Pic_".
                if (_ImageName == String.Empty)
                {
                    if (_ImageType == ImageBusinessLogic.ImageTypes.DefaultImages || _ImageType == ImageBusinessLogic.ImageTypes.NodeImage)
                    {
                        result = "Icon_" + _ImageID.ToString();
                    }
                    else
                    {
                        result = "Pic_" + _ImageID.ToString();
                    }
                }
                return result;
            }

            set { _ImageName = value; }
        }
        public String ImageFormat
        {
            get
            {
                // Without an extension, the class name of the decoded image object is used, which
                // needs _OriginalImage to be non-null.
                String result = _OriginalImage.GetType().Name;
                if (Path.GetExtension(ImageName) != String.Empty)
                {
                    // Substring drops the dot, so "pump.png" gives "png".
                    result = Path.GetExtension(ImageName).Substring(1);
                }
                return result;
            }
        }

        public String Size
        {
            // Divides by 1000 and rounds up: 1500 bytes gives "2 KB", and 0 bytes gives "0 KB".
            get { return (Math.Ceiling(_ImageData.Length / 1000.0)).ToString() + " KB"; }
        }

        public Image SystemImage
        {
            get { return _Image; }
        }
        public Image OriginalSystemImage
        {
            get { return _OriginalImage; }
        }
        public Byte[] ImageData
        {
            get { return _ImageData; }
            set 
            {
                _ImageData = value;
                // Assigning null leaves the previously decoded images in place.
                if (ImageData != null)
                {
                    _Image = BLShared.GetImage(ImageData);
                    _OriginalImage = BLShared.GetOriginalImage(ImageData);
                }
            }
        }

        public ImageBusinessLogic.ImageTypes ImageType
        {
            get { return _ImageType; }
            set { _ImageType = value; }
        }
        
        #endregion

        #region Public Methods

        public Image GetImage(Int32 Width, Int32 Height)
        {
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            // Scales to exactly Width by Height, so the aspect ratio is not kept.
            return _OriginalImage.GetThumbnailImage(Width, Height, myCallback, IntPtr.Zero);
        }
        #endregion

        #region Static Member

        public static String className
        {
            get { return "SysImage"; }
        }
        #endregion

        // Return false always
        private bool ThumbnailCallback()
        {
            // Returning false never asks thumbnail creation to stop early.
            return false;
        }

    }
}
