using System;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using RentaZo.Base_Classes; using DAShared = RentaZo.Database.DAShared;
using RentaZo.Properties;

namespace RentaZo.SystemImage
{
    /// <summary>
    /// The image type given at construction decides which images are listed and counted. It also
    /// sets the type given to images saved from a file path.
    /// </summary>
    public class ImageBusinessLogic
    {
        #region Enum Fields

        #region Image Types Enums
        public enum ImageTypes
        {
            NodeImage,
            NavigationImage,
            DefaultImages
        }
        #endregion

        #region Control Mode Enums
        public enum ControlMode
        {
            SelectImage,
            ManageImage
        }
        #endregion
        #endregion // Enum Fields

        #region Private Member Fields

        private ImageTypes _ImageType;
        /// <summary>
        /// Supplies the dialog texts String1 to String4 that DeleteImage uses.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.SystemImage.SysImageStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// These icons are static, so they are shared by every instance once created.
        /// </summary>
        private static SysImage _Overdue;
        private static SysImage _EmptyMeasure;


        private ImageDataAccess _DataAccess = new ImageDataAccess();
        #endregion


        #region Constructors

        /// <summary>
        /// When no type is given, NodeImage is used.
        /// </summary>
        public ImageBusinessLogic()
        {
            _ImageType = ImageTypes.NodeImage;
        }

        public ImageBusinessLogic(ImageTypes ImageType)
        {
            _ImageType = ImageType;
        }
        #endregion // Constructors

        #region Public Methods

        public Boolean InitializeSysImage()
        {
            try
            {
                // The database objects must exist before any image can be saved. Each save below
                // runs on its own, so if a save fails, the images saved before it stay saved. The
                // exception then reaches the caller.
                _DataAccess.CreateDatabaseObjects();
                // Factory Image 
                SysImage SImage = null;
                // These built-in images are always stored as NodeImage, whatever this instance's
                // type is, because SaveImage(SysImage) keeps the image's own type.
                SImage = new SysImage(Resources.factory);
                SImage.ImageName = "factory";
                SImage.ImageType = ImageTypes.NodeImage;
                SaveImage(SImage);

                // One Fan 
                SImage = new SysImage(Resources.fanone);
                SImage.ImageName = "fanone";
                SImage.ImageType = ImageTypes.NodeImage;
                SaveImage(SImage);

                // fan two
                SImage = new SysImage(Resources.fantwo);
                SImage.ImageName = "fantwo";
                SImage.ImageType = ImageTypes.NodeImage;
                SaveImage(SImage);

                // hpump 
                SImage = new SysImage(Resources.hpump);
                SImage.ImageName = "hpump";
                SImage.ImageType = ImageTypes.NodeImage;
                SaveImage(SImage);

                // ball bearings
                SImage = new SysImage(Resources.BallBearing);
                SImage.ImageName = "BallBearing";
                SImage.ImageType = ImageTypes.NodeImage;
                SaveImage(SImage);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// This method update the database from one version to another version
        /// </summary>
        /// <param name="CurrentVersion">The enum for the current version</param>
        /// <returns>Return true if success</returns>
        public static Boolean VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            try
            {
                // Any failure is rethrown as a GARRALIAException that carries only the original
                // message.
                ImageDataAccess ImageDA = new ImageDataAccess();
                return ImageDA.VersionUpdate(CurrentVersion);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "NarrativeBusinessLogic", "public static bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }


        /// <summary>
        /// This method return an instance of the SysImage
        /// </summary>
        public static SysImage OverdueMeasureIcon
        {
            get
            {
                // The icon is created on first access, and the same instance is returned after
                // that. Any change a caller makes to it is seen everywhere.
                if (_Overdue == null)
                {
                    _Overdue = new SysImage(Resources.overdue);
                }

                return _Overdue;
            }
        }
        /// <summary>
        /// This method return an instance of the SysImage
        /// </summary>
        public static SysImage EmptyMeasureIcon
        {
            get
            {
                if (_EmptyMeasure == null)
                {
                    _EmptyMeasure = new SysImage(Resources.empty);
                }

                return _EmptyMeasure;
            }
        }

        public static System.Nullable<Int32> SaveNavigationPinIcon()
        {
            try
            {
                ImageBusinessLogic Logic = new ImageBusinessLogic();

                SysImage SImage = null;
                // The pin icon is stored as DefaultImages, which DeleteImage always refuses to
                // delete. It is saved without a name, and the new ID is returned.
                SImage = new SysImage(Resources.nav_pin);
                SImage.ImageType = ImageTypes.DefaultImages;

                return Logic.SaveImage(SImage);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public System.Collections.Generic.List<SysImage> RetrieveSystemImages(Int32 Page)
        {
            // Only images of this instance's type are listed.
            return _DataAccess.GetImagesList(_ImageType, Page);
        }

        public Int32 RetrievePageCount()
        {
            return _DataAccess.GetPageCount(_ImageType);
        }

        public void ClearBrowserList()
        {
            _DataAccess.ClearBrowserList();
        }

        /// <summary>
        /// This method gets the list of images with the given list of ImageIDs 
        /// </summary>
        /// <param name="ImageIDs">List of ImageID</param>
        /// <returns>A list of images</returns>
        public System.Collections.Generic.List<SysImage> RetrieveSystemImages(System.Collections.Generic.List<String> ImageIDs)
        {
            System.Collections.Generic.List<ImageTypes> Types = new System.Collections.Generic.List<ImageTypes>();
            // The list overload of the data access layer is used, with this instance's single type
            // as its only entry.
            Types.Add(_ImageType);
            return _DataAccess.GetImagesList(Types, ImageIDs);
        }

        /// <summary>
        /// This method save an SysImage object and return it
        /// </summary>
        /// <param name="FilePath">File path of the image</param>
        /// <returns>SysImage</returns>
        public SysImage SaveImage(String FilePath)
        {
            SysImage SImage = new SysImage(FilePath);
            // An image saved from a file takes this instance's type. The returned ID is set on the
            // object before it is handed back.
            SImage.ImageType = _ImageType;
            SImage.ImageID = _DataAccess.SaveImage(SImage);
            return SImage;
        }
        /// <summary>
        /// This method save and instance of an image
        /// </summary>
        /// <param name="Image">An image object to be saved</param>
        /// <returns>The ImageID in the database which the image is being saved</returns>
        public System.Nullable<Int32> SaveImage(SysImage Image)
        {
            // The image's own ImageType is stored, not this instance's type.
            return _DataAccess.SaveImage(Image);
        }

        public System.Nullable<Int32> SaveImage(SysImage Image, IDbTransaction Trans)
        {
            // Trans is passed through, and this layer neither commits nor rolls it back.
            return _DataAccess.SaveImage(Image, Trans);
        }

        /// <summary>
        /// Checks run in this order. Default images are never deleted. Images that are still
        /// referenced are refused. Anything else is deleted only after the user answers Yes. The
        /// method shows dialogs, so it must run on the UI thread.
        /// </summary>
        public Boolean DeleteImage(Int32 ImageID)
        {
            SysImage Image = _DataAccess.GetImage(ImageID);
            if (Image.ImageType == ImageTypes.DefaultImages)
            {
                MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture), _ResManager.GetString("String2", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                if (_DataAccess.IsImageReferenced(ImageID))
                {
                    // The resource text stores line breaks as the two characters "\n", and these
                    // are turned into real newlines.
                    MessageBox.Show(_ResManager.GetString("String4", BLShared.CurrentUICulture).Replace("\\n", "\n"), _ResManager.GetString("String2", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    if (MessageBox.Show(_ResManager.GetString("String3", BLShared.CurrentUICulture), _ResManager.GetString("String2", BLShared.CurrentUICulture),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        return _DataAccess.DeleteImage(ImageID);
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// This method gets an Image with the given ImageID
        /// </summary>
        /// <param name="ImageID">The ImageID attached with the image</param>
        /// <returns>An image object</returns>
        public SysImage RetrieveImage(Int32 ImageID)
        {
            return _DataAccess.GetImage(ImageID);
        }
        /// <summary>
        /// This method get a list of node images attach with a node 
        /// </summary>
        /// <param name="NodeID">The NodeID which the images attach with</param>
        /// <returns>A list of images that attach with a node</returns>
        public System.Collections.Generic.List<SysImage> RetrieveNodeImagesAttachWithNode(Int32 NodeID)
        {
            return _DataAccess.GetNodeImagesAttachWithNode(NodeID);
        }

        /// <summary>
        /// This method gets the navigation image which attach with the given NodeID
        /// </summary>
        /// <param name="NodeID">The NodeID which the images attach with</param>
        /// <returns>An image object</returns>
        public SysImage RetrieveNavigationImageAttachWithNode(Int32 NodeID)
        {
            return _DataAccess.GetNavigationImageAttachWithNode(NodeID);
        }
        #endregion // Public Methods

    }
}
