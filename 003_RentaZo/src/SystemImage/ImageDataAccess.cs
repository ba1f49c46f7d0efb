/*
 * Reads and writes system images in the tbl_mast_sysimages table and keeps static, process-wide
 * caches over them. A static image store holds images fetched or saved, by id, so GetImage and the
 * id-based list lookups query the database only for ids not yet cached. For paging, two static id
 * lists are loaded once on first use: icons, which cover node and default images, and navigation
 * images. SaveImage and DeleteImage then keep those lists in step. GetPageCount and GetImagesList
 * page over these lists and fill one shared browser list, which ClearBrowserList disposes and
 * empties before each new page. Schema setup and version upgrades build SQL scripts that the base
 * class executes.
 */
using System;
using System.Collections.Generic;
using RentaZo.Database;
using System.Data;

namespace RentaZo.SystemImage
{
    public class ImageDataAccess : DataAccess
    {
        /// <summary>
        /// Static, so every ImageDataAccess instance shares one cache; entries stay until
        /// DeleteImage removes them, and AddImage keeps at most one entry per id.
        /// </summary>
        private static List<SysImage> _ImageStore = new List<SysImage>();
        private static bool _AllNodeIconsIn = false;
        private static bool _AllNaviImagesIn = false;
        /// <summary>
        /// Icons per page for GetPageCount and GetIconList; navigation images page by the 10 set on
        /// the next line.
        /// </summary>
        private static int iconPageSize = 100;
        private static int navimagePageSize = 10;
        /// <summary>
        /// Ids kept as strings in ascending img_id order, filled by GetIconIds from NodeImage and
        /// DefaultImages rows; GetBrowserList joins them straight into an IN list.
        /// </summary>
        private static List<string> iconIds = new List<string>();
        private static List<string> navimageIds = new List<string>();
        /// <summary>
        /// These flags mark whether each id list has been read. SaveImage appends to a list only
        /// once it is loaded, because GetIconIds and GetNavigationImageIds append without clearing
        /// and would otherwise record the new id twice.
        /// </summary>
        private static bool iconIdsLoaded = false;
        private static bool navimageIdsLoaded = false;
        /// <summary>
        /// Holds the page currently shown. GetImagesList returns this same instance, so a list a
        /// caller got earlier is emptied by the next ClearBrowserList call.
        /// </summary>
        private static List<SysImage> browserList = new List<SysImage>();

        /// <summary>
        /// Builds, without running it, a script that drops any existing table and sequence and
        /// recreates both, so running it discards stored images. img_id takes its default from
        /// seq_sysimages.
        /// </summary>
        private string CreateSysImage()
        {
            string strsql = "DROP TABLE IF EXISTS tbl_mast_sysimages;" +
            "DROP SEQUENCE IF EXISTS seq_sysimages;";
            string strsql_sequence = "CREATE SEQUENCE seq_sysimages   INCREMENT 1  MINVALUE 1  MAXVALUE 9223372036854775807  START 1  CACHE 1;" +
            "ALTER TABLE seq_sysimages OWNER TO postgres;" +
            "CREATE TABLE tbl_mast_sysimages " +
            "(img_id integer NOT NULL DEFAULT nextval('seq_sysimages'::regclass),  img_type smallint NOT NULL,  img_data bytea NOT NULL, uid uuid, active boolean DEFAULT true,img_name character varying NOT NULL DEFAULT ''::character varying, CONSTRAINT pk_sysimages PRIMARY KEY (img_id))WITH (OIDS=FALSE);" +
            "ALTER TABLE tbl_mast_sysimages OWNER TO postgres;";

            strsql = strsql + strsql_sequence;
            return strsql;
        }

        /// <summary>
        /// Returns the ALTER statement only when information_schema shows no img_name column in the
        /// session schema, and an empty string otherwise, so VersionUpdate skips the upgrade on a
        /// table that already has the column.
        /// </summary>
        public string Add_ImageName_Column_To_SysImage_2010Oct01()
        {
            IDataReader objDR = null;
            try
            {
                string strSql = string.Empty;
                bool bflag = false;

                // Doubling single quotes keeps the schema name inside the SQL literal; a null
                // schema is compared as an empty string.
                objDR = ExecuteReader("SELECT column_name FROM information_schema.columns where table_schema='" + (DAShared.SessionSchema ?? string.Empty).Replace("'", "''") + "' and table_name='tbl_mast_sysimages' and column_name='img_name';");

                if (objDR.Read())
                {
                    bflag = true;
                }
                objDR.Close();
                if (!bflag)
                {
                    strSql = "ALTER TABLE tbl_mast_sysimages ADD COLUMN img_name character varying;";
                }
                return strSql;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SensorDataAccess", "Add_Sensor_Parameter_Columns_2009Oct27()");
            }
            finally
            {
                if (objDR != null) objDR.Close();
            }
        }

        /// <summary>
        /// Runs the whole CreateSysImage script in one call and returns true; any failure is
        /// rethrown to the caller.
        /// </summary>
        public bool CreateDatabaseObjects()
        {
            try
            {
                string strsql = CreateSysImage();
                ExecuteSQL(strsql);
                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Only the img_name upgrade step produces SQL here. For every other version strSQL stays
        /// empty and the method returns false without touching the database.
        /// </summary>
        public bool VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)
        {
            bool Updated = false;
            string strSQL = string.Empty;
            try
            {
                Updated = false;
                strSQL = string.Empty;
                switch (CurrentVersion)
                {
                    case Base_Classes.BLShared.UASVersions.Add_ImageName_Column_To_SysImage_2010Oct01:
                        strSQL = Add_ImageName_Column_To_SysImage_2010Oct01();
                        break;
                    default:
                        break;
                }
                if (strSQL != string.Empty)
                {
                    AttachAndExecuteSQL(strSQL);
                    Updated = true;
                }
                return Updated;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "ImageDataAccess", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        #region " Image Store Methods"

        /// <summary>
        /// Linear search of the shared store by id; returns null when that image was never cached.
        /// </summary>
        private SysImage FindImage(int ImageID)
        {
            SysImage FoundImage = _ImageStore.Find((SysImage Img) => { return Img.ImageID == ImageID; });
            return FoundImage;
        }

        /// <summary>
        /// First copy wins: when the id is already stored, the new object is not added, so the
        /// earlier object stays the cached one.
        /// </summary>
        private void AddImage(SysImage CurrentImage)
        {
            if (FindImage(Convert.ToInt32(CurrentImage.ImageID)) == null)
            {
                _ImageStore.Add(CurrentImage);
            }
        }

        private void RemoveImage(int ImageID)
        {
            SysImage Img = FindImage(ImageID);
            if (Img != null)
            {
                _ImageStore.Remove(Img);
            }
        }
        #endregion

        #region " Standard Methods"

        /// <summary>
        /// Inserts the image and reads back its new id in the same command. It then caches the
        /// image and, if that type's id list is loaded, appends the id so paging sees it. Returns
        /// null when no id row comes back. This overload opens and closes the shared connection
        /// itself.
        /// </summary>
        public int? SaveImage(SysImage CurrentImage)
        {     
            int? ImageID = null;
            IDataReader objDR = null;
            IDbCommand command = _Database.GetCommand();
            // LastInsertID appends a query that returns the generated img_id as the first column
            // of a row, which is why the insert is run through ExecuteReader.
            command.CommandText = "Insert into tbl_mast_sysimages (img_type, img_data, img_name) values (" +
                                    _Database.FormatParameterName("img_type") + "," +
                                    _Database.FormatParameterName("img_data") + "," +
                                    _Database.FormatParameterName("img_name") + ");" +
                                    _Database.LastInsertID("");
            command.Connection = _Database.GetConnection();
            _Database.OpenConnection();
            try
            {
                IDataParameter objprm = _Database.GetParameter();
                objprm.ParameterName = _Database.FormatParameterName("img_type");
                // The enum's GetHashCode is stored as the numeric type code; every read casts that
                // number back to ImageTypes.
                objprm.Value = CurrentImage.ImageType.GetHashCode();

                IDataParameter objprm2 = _Database.GetParameter();
                objprm2.ParameterName = _Database.FormatParameterName("img_data");
                objprm2.Value = CurrentImage.ImageData;

                IDataParameter objprm3 = _Database.GetParameter();
                objprm3.ParameterName = _Database.FormatParameterName("img_name");
                objprm3.Value = CurrentImage.ImageName;

                command.Parameters.Add(objprm);
                command.Parameters.Add(objprm2);
                command.Parameters.Add(objprm3);
                objDR = command.ExecuteReader();
                if (objDR.Read())
                {
                    // Going through ToString lets Convert.ToInt32 accept whatever numeric type the
                    // provider returns for the id.
                    ImageID = Convert.ToInt32(objDR[0].ToString()); 
                }
                objDR.Close();
                if (ImageID != null)
                {
                    CurrentImage.ImageID = ImageID;
                    AddImage(CurrentImage);
                    // Every type other than NavigationImage goes to the icon list, matching
                    // GetIconIds, which loads node and default images into it.
                    if (CurrentImage.ImageType == ImageBusinessLogic.ImageTypes.NavigationImage)
                    {
                        // Insert at Count appends. Because img_id comes from a sequence that
                        // counts up by 1, appending keeps the ascending order that
                        // GetNavigationImageIds reads in.
                        if (ImageDataAccess.navimageIdsLoaded) ImageDataAccess.navimageIds.Insert(ImageDataAccess.navimageIds.Count, ImageID.ToString());
                    }
                    else
                    {
                        if (ImageDataAccess.iconIdsLoaded) ImageDataAccess.iconIds.Insert(ImageDataAccess.iconIds.Count, ImageID.ToString());
                    }
                }
                return ImageID;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Save System Image into the Database", ex);
            }
            finally
            {
                if (objDR != null) objDR.Close();
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Same insert, run inside the caller's transaction. The caller owns the connection and the
        /// transaction, so this overload neither opens nor closes them. It caches the image but
        /// leaves the paging id lists as they are.
        /// </summary>
        public int? SaveImage(SysImage CurrentImage, IDbTransaction Trans)
        {
            int? ImageID = null;
            IDataReader objDR = null;
            IDbCommand command = _Database.GetCommand();
            command.CommandText = "Insert into tbl_mast_sysimages (img_type, img_data, img_name) values (" +
                                   _Database.FormatParameterName("img_type") + "," +
                                   _Database.FormatParameterName("img_data") + "," +
                                   _Database.FormatParameterName("img_name") + ");" +
                                   _Database.LastInsertID("");
            command.Connection = _Database.GetConnection();
            command.Transaction = Trans;
            try
            {
                IDataParameter objprm = _Database.GetParameter();
                objprm.ParameterName = _Database.FormatParameterName("img_type");
                objprm.Value = CurrentImage.ImageType.GetHashCode();

                IDataParameter objprm2 = _Database.GetParameter();
                objprm2.ParameterName = _Database.FormatParameterName("img_data");
                objprm2.Value = CurrentImage.ImageData;

                IDataParameter objprm3 = _Database.GetParameter();
                objprm3.ParameterName = _Database.FormatParameterName("img_name");
                objprm3.Value = CurrentImage.ImageName;

                command.Parameters.Add(objprm);
                command.Parameters.Add(objprm2);
                command.Parameters.Add(objprm3);
                objDR = command.ExecuteReader();
                if (objDR.Read())
                {
                    ImageID = Convert.ToInt32(objDR[0].ToString());
                }
                objDR.Close();
                if (ImageID != null)
                {
                    CurrentImage.ImageID = ImageID;
                    AddImage(CurrentImage);
                }
                return ImageID;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Save System Image into the Database", ex);
            }
            finally
            {
                if (objDR != null) objDR.Close();
            }
        }

        /// <summary>
        /// True when at least one tbl_mast_nodeimages row points to the image; only the first row
        /// is read.
        /// </summary>
        public bool IsImageReferenced(int ImageID)
        {
            bool ImageReferenced = false;
            IDataReader objDR = null;

            string strsql = "select ni_id from tbl_mast_nodeimages where img_id=" + ImageID + ";";
            try
            {
                objDR = ExecuteReader(strsql);
                if (objDR.Read())
                {
                    ImageReferenced = true;
                }
                objDR.Close();
                return ImageReferenced;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Delete the System Images from the Database", ex);
            }
            finally
            {
                if (objDR != null) objDR.Close();
            }
        }

        /// <summary>
        /// Deletes the row, then removes the id from both paging lists and from the cache.
        /// List.Remove on an id that is not present just returns false, so calling it on both lists
        /// is harmless. Failures are wrapped and rethrown.
        /// </summary>
        public bool DeleteImage(int ImageID)
        {
            string strsql = "Delete from tbl_mast_sysimages where img_id=" + ImageID + ";";
            try
            {
                AttachAndExecuteSQL(strsql);
                ImageDataAccess.navimageIds.Remove(ImageID.ToString());
                ImageDataAccess.iconIds.Remove(ImageID.ToString());
                RemoveImage(ImageID);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Delete the System Images from the Database", ex);
            }
        }

        #endregion

        /// <summary>
        /// Appends, without clearing, the ids of all node and default images in ascending order,
        /// then marks the list loaded. Callers check the flag first, so in practice this runs once.
        /// </summary>
        private void GetIconIds()
        {
            IDataReader objDR = null;
            string strsql = string.Empty;
            strsql = "Select img_id from tbl_mast_sysimages where img_type in (" +
                ImageBusinessLogic.ImageTypes.NodeImage.GetHashCode() + "," +
                ImageBusinessLogic.ImageTypes.DefaultImages.GetHashCode() + ") order by img_id";
            objDR = ExecuteReader(strsql);
            while (objDR.Read())
            {
                iconIds.Add(objDR["img_id"].ToString());
            }
            objDR.Close();
            iconIdsLoaded = true;
        }

        /// <summary>
        /// Same as GetIconIds for NavigationImage rows only, setting navimageIdsLoaded when done.
        /// </summary>
        private void GetNavigationImageIds()
        {
            IDataReader objDR = null;
            string strsql = string.Empty;
            strsql = "Select img_id from tbl_mast_sysimages where img_type=" +
                ImageBusinessLogic.ImageTypes.NavigationImage.GetHashCode() + " order by img_id";
            objDR = ExecuteReader(strsql);
            while (objDR.Read())
            {
                navimageIds.Add(objDR["img_id"].ToString());
            }
            objDR.Close();
            navimageIdsLoaded = true;
        }

        /// <summary>
        /// Returns the zero-based index of the last page, not the number of pages. For example, 250
        /// icons give ceil(250 / 100) - 1 = 2, so pages 0 to 2 exist, and no images gives 0. Any
        /// type other than NodeImage, including DefaultImages, is counted against the navigation
        /// images.
        /// </summary>
        public int GetPageCount(ImageBusinessLogic.ImageTypes ImageType)
        {
            int totalpageCount = 0;
            if (ImageType == ImageBusinessLogic.ImageTypes.NodeImage)
            {
                if (!iconIdsLoaded)
                {
                    GetIconIds();
                }
                if (iconIds.Count > 0)
                {
                    totalpageCount = (int)Math.Ceiling((double)iconIds.Count / (double)ImageDataAccess.iconPageSize) - 1;
                }
            }
            else
            {
                if (!navimageIdsLoaded)
                {
                    GetNavigationImageIds();
                }
                if (navimageIds.Count > 0)
                {
                    totalpageCount = (int)Math.Ceiling((double)navimageIds.Count / (double)ImageDataAccess.navimagePageSize) - 1;
                }
            }
            
            return totalpageCount;
        }

        /// <summary>
        /// Cuts page Page out of the icon ids and loads those images into browserList. Page must
        /// lie between 0 and the value GetPageCount returns. With 250 ids, page 2 gives 200 + 100
        /// &gt; 250, so the size becomes 250 - 200 = 50 and GetRange(200, 50) takes the tail. A
        /// higher page makes the size negative, and GetRange throws.
        /// </summary>
        private List<SysImage> GetIconList(int Page)
        {
            if (!iconIdsLoaded)
            {
                GetIconIds();
            }
            int pagesize = 0;
            if (Page * iconPageSize + iconPageSize > iconIds.Count)
            {
                pagesize = iconIds.Count - Page * iconPageSize;
            }
            else
            {
                pagesize = iconPageSize;
            }
            List<string> list = iconIds.GetRange(Page * iconPageSize, pagesize);
            return GetBrowserList(list,ImageBusinessLogic.ImageTypes.NodeImage);
        }

        /// <summary>
        /// Same slicing with pages of 10: 23 navigation images on page 2 give 20 + 10 &gt; 23, so
        /// the size is 3 and GetRange(20, 3) is taken.
        /// </summary>
        private List<SysImage> GetNavigationImageList(int Page)
        {
            if (!navimageIdsLoaded)
            {
                GetNavigationImageIds();
            }
            int pagesize = 0;
            if (Page * navimagePageSize + navimagePageSize > navimageIds.Count)
            {
                pagesize = navimageIds.Count - Page * navimagePageSize;
            }
            else
            {
                pagesize = navimagePageSize;
            }
            List<string> list = navimageIds.GetRange(Page * navimagePageSize, pagesize);
            return GetBrowserList(list,ImageBusinessLogic.ImageTypes.NavigationImage);
        }

        /// <summary>
        /// Appends the listed images, ordered by img_id, to the shared browserList and returns that
        /// list; the type argument plays no part in the query. These objects are not put into the
        /// image store, so disposing them in ClearBrowserList leaves cached images intact. An empty
        /// id list returns browserList unchanged.
        /// </summary>
        private List<SysImage> GetBrowserList(List<string> Ids, ImageBusinessLogic.ImageTypes type)
        {
            IDataReader objDR = null;
            string strSql = string.Empty;
            if (Ids.Count > 0)
            {
                strSql = "Select img_id, img_type, img_data, img_name from tbl_mast_sysimages where img_id in (" +
                         string.Join(",", Ids.ToArray()) + ") order by img_id;";
                objDR = ExecuteReader(strSql);
                while (objDR.Read())
                {
                    SysImage CurrentImage = new SysImage((byte[])objDR["img_data"]);
                    CurrentImage.ImageID = Convert.ToInt32(objDR["img_id"].ToString());
                    CurrentImage.ImageType = (ImageBusinessLogic.ImageTypes)Convert.ToInt32(objDR["img_type"].ToString());
                    CurrentImage.ImageName = objDR["img_name"].ToString();
                    browserList.Add(CurrentImage);
                }
                objDR.Close();
            }
            return browserList;
        }

        /// <summary>
        /// Disposes both bitmaps of every browsed image and drops its bytes before clearing the
        /// list, then forces a garbage collection to release that memory at once.
        /// </summary>
        public void ClearBrowserList()
        {
            for (int iCount = 0; iCount < browserList.Count; iCount++)
            {
                browserList[iCount].SystemImage.Dispose();
                browserList[iCount].OriginalSystemImage.Dispose();
                browserList[iCount].ImageData = null;
            }
            browserList.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Clears the previous page, then fills browserList with the requested page. The helpers
        /// return that same list, so browserList is returned directly. A type other than NodeImage
        /// or NavigationImage yields an empty list.
        /// </summary>
        public List<SysImage> GetImagesList(ImageBusinessLogic.ImageTypes ImageType, int Page)
        {
            ClearBrowserList();
            if (ImageType == ImageBusinessLogic.ImageTypes.NodeImage)
            {
                GetIconList(Page);
            }
            else if (ImageType == ImageBusinessLogic.ImageTypes.NavigationImage)
            {
                GetNavigationImageList(Page);
            }
            return browserList;
        }

        /// <summary>
        /// Cached images whose type is in ImageTypes are taken from the store. Ids missing from the
        /// store, or cached with a type not requested, are fetched in one query filtered by both
        /// type and id, and each row read is cached. Cache hits come first in ImageIDs order, then
        /// database rows by img_id: ids 7 (cached), 5 and 3 give 7, 3, 5. Ids absent from the
        /// table, or of another type, are left out.
        /// </summary>
        public List<SysImage> GetImagesList(List<ImageBusinessLogic.ImageTypes> ImageTypes, List<string> ImageIDs)
        {
            List<SysImage> objList = new List<SysImage>();
            List<string> FindList = new List<string>();
            string strSql = string.Empty;
            for (int iCount = 0; iCount < ImageIDs.Count; iCount++)
            {
                // Every ImageIDs entry must parse as an integer; Convert.ToInt32 throws on
                // anything else.
                SysImage CurrentImage = FindImage(Convert.ToInt32(ImageIDs[iCount]));
                if (CurrentImage != null && ImageTypes.Contains(CurrentImage.ImageType))
                {
                    objList.Add(CurrentImage);
                }
                else
                {
                    FindList.Add(ImageIDs[iCount]);
                }
            }
            if (FindList.Count > 0)
            {
                List<string> imagetypes = new List<string>();
                for (int iCount = 0; iCount < ImageTypes.Count; iCount++)
                {
                    // Type codes use the same GetHashCode numbers that SaveImage writes into
                    // img_type.
                    imagetypes.Add(ImageTypes[iCount].GetHashCode().ToString());
                }
                string img_ids = string.Join(",", FindList.ToArray());
                string img_types = string.Join(",", imagetypes.ToArray());
                strSql = string.Format("Select img_id, img_type, img_data,img_name from tbl_mast_sysimages where img_type in ({0}) and img_id in ({1}) order by img_id;", img_types, img_ids);
                IDbCommand command = _Database.GetCommand();
                command.CommandText = strSql;
                command.Connection = _Database.GetConnection();
                _Database.OpenConnection();
                IDataReader objDR;
                SysImage CurrentImage;
                try
                {
                    objDR = command.ExecuteReader();
                    while (objDR.Read())
                    {
                        CurrentImage = new SysImage((byte[])objDR["img_data"]);
                        CurrentImage.ImageID = Convert.ToInt32(objDR["img_id"].ToString());
                        CurrentImage.ImageType = (ImageBusinessLogic.ImageTypes)Convert.ToInt32(objDR["img_type"].ToString());
                        CurrentImage.ImageName = objDR["img_name"].ToString();
                        objList.Add(CurrentImage);
                        AddImage(CurrentImage);
                    }
                    objDR.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Occured while trying to Browse System Images from the Database", ex);
                }
                finally
                {
                    _Database.CloseConnection();
                }
            }
            return objList;
        }

        /// <summary>
        /// Lists the node and default images linked to the node through tbl_mast_nodeimages, using
        /// the cache where it can. A node with no links returns an empty list.
        /// </summary>
        public List<SysImage> GetNodeImagesAttachWithNode(int NodeID)
        {
            List<SysImage> objList = new List<SysImage>();
            IDataReader objDR = null;
            List<string> FindList = new List<string>();
            string strSql = "select img_id from tbl_mast_nodeimages where node_id={0};";
            strSql = string.Format(strSql, NodeID);
            try
            {
                objDR = ExecuteReader(strSql);
                while (objDR.Read())
                {
                    FindList.Add(objDR["img_id"].ToString());
                }
                objDR.Close();
                if (FindList.Count > 0)
                {
                    List<ImageBusinessLogic.ImageTypes> ImageTypes = new List<ImageBusinessLogic.ImageTypes>();
                    ImageTypes.Add(ImageBusinessLogic.ImageTypes.NodeImage);
                    ImageTypes.Add(ImageBusinessLogic.ImageTypes.DefaultImages);
                    objList = GetImagesList(ImageTypes, FindList);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Browse System Images from the Database", ex);
            }
            finally
            {
                if (objDR != null) objDR.Close();
            }
            return objList;
        }

        /// <summary>
        /// Reads every image linked to the node but keeps only navigation images and returns the
        /// first one: a cached image comes ahead of database rows, otherwise it is the lowest
        /// img_id. Returns null when the node has none.
        /// </summary>
        public SysImage GetNavigationImageAttachWithNode(int NodeID)
        {
            SysImage objImage = null;
            IDataReader objDR = null;
            List<string> FindList = new List<string>();
            string strSql = "select img_id from tbl_mast_nodeimages where node_id={0};";
            strSql = string.Format(strSql, NodeID);
            try
            {
                objDR = ExecuteReader(strSql);
                while (objDR.Read())
                {
                    FindList.Add(objDR["img_id"].ToString());
                }
                objDR.Close();
                if (FindList.Count > 0)
                {
                    List<ImageBusinessLogic.ImageTypes> ImageTypes = new List<ImageBusinessLogic.ImageTypes>();
                    ImageTypes.Add(ImageBusinessLogic.ImageTypes.NavigationImage);
                    List<SysImage> objList = GetImagesList(ImageTypes, FindList);
                    if (objList.Count > 0)
                    {
                        objImage = objList[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured while trying to Browse System Images from the Database", ex);
            }
            finally
            {
                if (objDR != null) objDR.Close();
            }
            return objImage;
        }

        /// <summary>
        /// Returns the cached image when present. Otherwise it reads the row, caches it and returns
        /// it, or returns null when no row has that id.
        /// </summary>
        public SysImage GetImage(int ImageID)
        {
            SysImage objImage = null;
            IDataReader objDR = null;
            objImage = FindImage(ImageID);
            if (objImage == null)
            {
                string strSql = string.Format("Select img_id,img_data,img_type,img_name from tbl_mast_sysimages where img_id={0};", ImageID);
                try
                {
                    objDR = ExecuteReader(strSql);
                    if (objDR.Read())
                    {
                        objImage = new SysImage((byte[])objDR["img_data"]);
                        objImage.ImageID = Convert.ToInt32(objDR["img_id"].ToString());
                        objImage.ImageType = (ImageBusinessLogic.ImageTypes)Convert.ToInt32(objDR["img_type"].ToString());
                        objImage.ImageName = objDR["img_name"].ToString();
                        AddImage(objImage);
                    }
                    objDR.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Occured while trying to Read a Perticular System Image from the Database", ex);
                }
                finally
                {
                    if (objDR != null) objDR.Close();
                }
            }
            return objImage;
        }
    }
} 
