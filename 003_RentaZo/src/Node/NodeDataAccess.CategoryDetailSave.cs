/*
 * Writes a node's child rows inside a transaction passed in by the caller: image links, the
 * category detail row and attached alarm links. Each Update method first deletes the node's
 * existing rows and then calls the matching Save method to insert the new set on the same
 * transaction, so the delete and the inserts commit or roll back together. Every statement is
 * built with string.Format into the shared _sSQL field and run through a command taken from
 * _Database. SaveCategoryDetail first fills missing sensor settings through
 * SetCategoryDetailDefaultValuesIfNeeded, then picks one of several insert layouts by database
 * type, device database version and connected device type. Failures go up to the caller, which
 * owns the commit or rollback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.SystemImage;
using System.Windows.Forms;
using static RentaZo.SystemImage.ImageBusinessLogic;
using RentaZo.Node;
using RentaZo.Alarm;
using System.Data.SqlClient;

namespace RentaZo.Node
{
    public partial class NodeDataAccess:DataAccess
    {
        #region   --UpdateNodeImages--

        /// <summary>
        /// Replaces a node's images of one type. It deletes the node's link rows whose image has
        /// the given img_type, then inserts CurrentImages through SaveNodeImages on the same
        /// transaction. Links to images of other types are left in place. ImageType is written
        /// through GetHashCode, which for an int-backed enum is its numeric value. Returns true or
        /// throws.
        /// </summary>
        private bool UpdateNodeImages(SystemImage.ImageBusinessLogic.ImageTypes ImageType, System.Collections.Generic.List<SystemImage.SysImage> CurrentImages, int CurrentNodeID, IDbTransaction Trans)
        {
            #region --SQL String--
            // The subquery on tbl_mast_sysimages limits the delete to images of this type, because
            // tbl_mast_nodeimages holds only node_id and img_id and has no type column of its own.
            _sSQL = string.Format("delete from tbl_mast_nodeimages where node_id={0} and img_id in (select img_id from tbl_mast_sysimages where img_type={1});", CurrentNodeID, ImageType.GetHashCode());
            #endregion

            #region --Command --
            IDbCommand _Cmd = _Database.GetCommand();
            _Cmd.CommandText = _sSQL;
            _Cmd.Connection = _Database.GetConnection();
            // The command is enlisted in Trans so that this delete and the inserts in
            // SaveNodeImages succeed or fail as one unit under the caller's transaction.
            _Cmd.Transaction = Trans;
            #endregion

            try
            {
                _Cmd.ExecuteNonQuery();
                // With an empty list only the delete runs, which leaves the node with no images of
                // this type.
                if (CurrentImages.Count > 0)
                {
                    SaveNodeImages(CurrentImages, CurrentNodeID, Trans);
                }
                return true;
            }
            catch (Exception Exc)
            {
                // Any failure from the delete or the inserts reaches the caller, who decides
                // whether to roll back Trans.
                throw Exc;
            }  

        }

        #endregion


        #region --SaveCategoryDetail--

        /// <summary>
        /// This method will set the default CategoryDetail values for the selected Sensor and save the CategoryDetail.
        /// </summary>
        /// <param name="CurrentCategoryDetail"></param>
        private bool SaveCategoryDetail(CategoryDetail CurrentCategoryDetail, IDbTransaction Trans)
        {
            // Param holds the values for the {n} placeholders, in the order they appear in the SQL
            // template chosen below. Each branch must add at least as many entries as its template
            // has placeholders, or string.Format throws a FormatException at the final format
            // call.
            List<string> Param = new List<string>();
            
            // set default values if values not available for selected Sensor type.
            SetCategoryDetailDefaultValuesIfNeeded(CurrentCategoryDetail);
            // Three layouts are used: SQLite with an older device database keeps only a few
            // columns; newer SQLite has single filter and mixer columns filled from the mk1 or mk2
            // values; other database types have separate mk1 and mk2 columns.
            if(_Database.DbType == DAShared.DbTypes.SQLite)
            {
                // Only when device information is loaded and its SQLiteVersion is below 7 are
                // emissivity, filter, mixer, record time and sample rate left out of the insert. A
                // null PcInformationFromDeviceDB falls through to the fuller SQLite layout.
                if(BLShared.PcInformationFromDeviceDB!=null && BLShared.PcInformationFromDeviceDB.SQLiteVersion<7)
                {
                    // The interval columns are written only when CategoryIntervel is set;
                    // otherwise they are left out of the column list, so the table's own defaults
                    // apply to them.
                    if (CurrentCategoryDetail.CategoryIntervel != null)
                    {
                        _sSQL = "insert into tbl_mast_categorydetail (node_id, cat_intervel, intervel_type, soft_id) values ({0},{1},{2},'{3}');";
                        Param.Add(CurrentCategoryDetail.CategoryID.ToString());
                        Param.Add(CurrentCategoryDetail.CategoryIntervel.ToString());
                        // IntervelType is stored as its enum number, obtained through GetHashCode.
                        Param.Add(CurrentCategoryDetail.IntervelType.GetHashCode().ToString());
                        // SoftID sits inside single quotes in the template, so each quote in it is
                        // doubled to keep the SQL literal closed, e.g. a'b becomes 'a''b'.
                        Param.Add(CurrentCategoryDetail.CategorySensor.SoftID.ToString().Replace("'", "''"));
                    }
                    else
                    {
                        _sSQL = "insert into tbl_mast_categorydetail (node_id, soft_id) values ({0},'{1}');";
                        Param.Add(CurrentCategoryDetail.CategoryID.ToString());
                        Param.Add(CurrentCategoryDetail.CategorySensor.SoftID.ToString().Replace("'", "''"));
                    }
                }
                else if (CurrentCategoryDetail.CategoryIntervel != null)
                {
                    // Nine placeholders in this order: node, interval, interval type, soft id,
                    // emissivity, filter, mixer, record time, sample rate. Filter and mixer are
                    // single columns here, taking the mk1 or mk2 values depending on the connected
                    // device.
                    _sSQL = "insert into tbl_mast_categorydetail (node_id, cat_intervel, intervel_type, soft_id, emissivity, filter, mixer, recordtime, samplerate) values ({0},{1},{2},'{3}',{4},{5},{6},{7},{8});";
                    Param.Add(CurrentCategoryDetail.CategoryID.ToString());
                    Param.Add(CurrentCategoryDetail.CategoryIntervel.ToString());
                    Param.Add(CurrentCategoryDetail.IntervelType.GetHashCode().ToString());
                    Param.Add(CurrentCategoryDetail.CategorySensor.SoftID.ToString().Replace("'", "''"));
                    // A nullable with no value gives an empty string from ToString, which is
                    // written as SQL null. Emissivity is formatted with InvariantCulture so its
                    // decimal separator is always a dot, e.g. 0.95 stays 0.95 and not 0,95 under a
                    // comma-decimal culture.
                    if (CurrentCategoryDetail.Emissivity.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(Convert.ToString(CurrentCategoryDetail.Emissivity, System.Globalization.CultureInfo.InvariantCulture));

                    // The connected device type decides whether the mk1 or the mk2 filter and
                    // mixer values go into the shared filter and mixer columns.
                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                    {
                        if (CurrentCategoryDetail.Filter_mk1.ToString() == string.Empty)
                            Param.Add("null");
                        else
                            Param.Add(CurrentCategoryDetail.Filter_mk1.ToString());

                        if (CurrentCategoryDetail.Mixer_mk1.ToString() == string.Empty)
                            Param.Add("null");
                        else
                            Param.Add(CurrentCategoryDetail.Mixer_mk1.ToString());
                    }
                    else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
                    {
                        if (CurrentCategoryDetail.Filter_mk2.ToString() == string.Empty)
                            Param.Add("null");
                        else
                            Param.Add(CurrentCategoryDetail.Filter_mk2.ToString());

                        if (CurrentCategoryDetail.Mixer_mk2.ToString() == string.Empty)
                            Param.Add("null");
                        else
                            Param.Add(CurrentCategoryDetail.Mixer_mk2.ToString());
                    }
                    else
                    {
                        // For any other device type both filter and mixer are stored as null,
                        // which keeps the count at nine values for the nine placeholders.
                        Param.Add("null");
                        Param.Add("null");
                    }

                    /* EVFS22-216 Schedule Measurement (Record Duration) Configurable by node parameter.
                    */
                    if (CurrentCategoryDetail.Recordtime.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Recordtime.ToString());

                    // Sample rate is the last value and fills placeholder {8}. An unset value is
                    // written as null, like the other nullable settings.
                    if (CurrentCategoryDetail.Samplerate.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Samplerate.ToString());
                }
                else
                {
                    // Same layout as the branch above but without the interval columns, so there
                    // are seven placeholders: node, soft id, emissivity, filter, mixer, record
                    // time, sample rate.
                    _sSQL = "insert into tbl_mast_categorydetail (node_id, soft_id, emissivity, filter, mixer, recordtime, samplerate) values ({0},'{1}',{2},{3},{4},{5},{6});";
                    Param.Add(CurrentCategoryDetail.CategoryID.ToString());
                    Param.Add(CurrentCategoryDetail.CategorySensor.SoftID.ToString().Replace("'", "''"));

                    if (CurrentCategoryDetail.Emissivity.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(Convert.ToString(CurrentCategoryDetail.Emissivity, System.Globalization.CultureInfo.InvariantCulture));

                    // Device selection works as in the interval branch: mk1 or mk2 values, or two
                    // nulls for any other device.
                    if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                    {
                        if(CurrentCategoryDetail.Filter_mk1.ToString() == string.Empty)
                            Param.Add("null");
                        else
                            Param.Add(CurrentCategoryDetail.Filter_mk1.ToString());

                        if (CurrentCategoryDetail.Mixer_mk1.ToString() == string.Empty)
                            Param.Add("null");
                        else
                            Param.Add(CurrentCategoryDetail.Mixer_mk1.ToString());
                    }
                    else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
                    {
                        if (CurrentCategoryDetail.Filter_mk2.ToString() == string.Empty)
                            Param.Add("null");
                        else
                            Param.Add(CurrentCategoryDetail.Filter_mk2.ToString());

                        if (CurrentCategoryDetail.Mixer_mk2.ToString() == string.Empty)
                            Param.Add("null");
                        else
                            Param.Add(CurrentCategoryDetail.Mixer_mk2.ToString());
                    }
                    else
                    {
                        // Two nulls keep filter and mixer in step with placeholders {3} and {4}
                        // when the device is neither mk1 nor mk2.
                        Param.Add("null");
                        Param.Add("null");
                    }

                    /* EVFS22-216 Schedule Measurement (Record Duration) Configurable by node parameter.
                    */
                    if (CurrentCategoryDetail.Recordtime.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Recordtime.ToString());

                    if (CurrentCategoryDetail.Samplerate.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Samplerate.ToString());
                }

            }
            else
            {
                // Non-SQLite databases have separate columns for both variants, so the mk1 and mk2
                // filter and mixer values are all written whatever device is connected.
                if (CurrentCategoryDetail.CategoryIntervel != null)
                {
                    // Eleven placeholders: node, interval, interval type, soft id, emissivity,
                    // filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, record time, sample rate.
                    _sSQL = "insert into tbl_mast_categorydetail (node_id, cat_intervel, intervel_type, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate) values ({0},{1},{2},'{3}',{4},{5},{6},{7},{8},{9},{10});";
                    Param.Add(CurrentCategoryDetail.CategoryID.ToString());
                    Param.Add(CurrentCategoryDetail.CategoryIntervel.ToString());
                    Param.Add(CurrentCategoryDetail.IntervelType.GetHashCode().ToString());
                    Param.Add(CurrentCategoryDetail.CategorySensor.SoftID.ToString().Replace("'", "''"));
                    if (CurrentCategoryDetail.Emissivity.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(Convert.ToString(CurrentCategoryDetail.Emissivity, System.Globalization.CultureInfo.InvariantCulture));

                    // Each of the four filter and mixer values is written as null when unset, as
                    // with emissivity.
                    if (CurrentCategoryDetail.Filter_mk1.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Filter_mk1.ToString());

                    if (CurrentCategoryDetail.Mixer_mk1.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Mixer_mk1.ToString());

                    if (CurrentCategoryDetail.Filter_mk2.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Filter_mk2.ToString());

                    if (CurrentCategoryDetail.Mixer_mk2.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Mixer_mk2.ToString());

                    /* EVFS22-216 Schedule Measurement (Record Duration) Configurable by node parameter.
                    */
                    if (CurrentCategoryDetail.Recordtime.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Recordtime.ToString());

                    if (CurrentCategoryDetail.Samplerate.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Samplerate.ToString());
                }
                else
                {
                    // Nine placeholders, the same order as the interval layout minus interval and
                    // interval type.
                    _sSQL = "insert into tbl_mast_categorydetail (node_id, soft_id, emissivity, filter_mk1, mixer_mk1, filter_mk2, mixer_mk2, recordtime, samplerate) values ({0},'{1}',{2},{3},{4},{5},{6},{7},{8});";
                    Param.Add(CurrentCategoryDetail.CategoryID.ToString());
                    Param.Add(CurrentCategoryDetail.CategorySensor.SoftID.ToString().Replace("'", "''"));

                    if (CurrentCategoryDetail.Emissivity.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(Convert.ToString(CurrentCategoryDetail.Emissivity, System.Globalization.CultureInfo.InvariantCulture));

                    if (CurrentCategoryDetail.Filter_mk1.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Filter_mk1.ToString());

                    if (CurrentCategoryDetail.Mixer_mk1.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Mixer_mk1.ToString());

                    if (CurrentCategoryDetail.Filter_mk2.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Filter_mk2.ToString());

                    if (CurrentCategoryDetail.Mixer_mk2.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Mixer_mk2.ToString());

                    /* EVFS22-216 Schedule Measurement (Record Duration) Configurable by node parameter.
                    */
                    if (CurrentCategoryDetail.Recordtime.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Recordtime.ToString());

                    if (CurrentCategoryDetail.Samplerate.ToString() == string.Empty)
                        Param.Add("null");
                    else
                        Param.Add(CurrentCategoryDetail.Samplerate.ToString());
                }
            }

            // Fills the template in one step. For example, CategoryID 12, SoftID 0x0C01, no
            // interval, no emissivity and mk1/mk2 values 170, 2, 214, 2 with record time 0 and
            // rate 8 give values (12,'0x0C01',null,170,2,214,2,0,8) in the non-SQLite layout.
            _sSQL = string.Format(_sSQL, Param.ToArray());

            #region --Command--
            IDbCommand _Cmd = _Database.GetCommand();
            _Cmd.CommandText = _sSQL;
            _Cmd.Connection = _Database.GetConnection();
            // The insert joins the caller's transaction, so in UpdateCategoryDetail it commits or
            // rolls back together with the delete that came before it.
            _Cmd.Transaction = Trans;
            #endregion
            try
            {
                // Returns true when the insert runs. Any exception goes to the caller unchanged in
                // meaning.
                _Cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }


        /// <summary>
        /// This method will set default values for CategoryDetail if some CategoryDetail values are not specified.
        /// </summary>
        /// <param name="CurrentCategoryDetail"></param>
        private void SetCategoryDetailDefaultValuesIfNeeded(CategoryDetail CurrentCategoryDetail)
        {
            // A null detail gets no defaults.
            if (CurrentCategoryDetail == null)
                return;

            // The branches are tested in order and only the first match runs. Each fills only
            // properties that are still null, so values already set by the user are kept. The
            // temperature group only sets a missing Emissivity to 1. Filter_mk2 is handled after
            // the chain for every sensor.
            if(CurrentCategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
            {
                // if Samplerate is null then set default values 
                if(CurrentCategoryDetail.Samplerate == null)
                    CurrentCategoryDetail.Samplerate = 8;

                // if Filter_mk1 is null then set default values
                if(CurrentCategoryDetail.Filter_mk1 == null)
                    CurrentCategoryDetail.Filter_mk1 = 30;

                // if Recordtime is null then set default values
                if (CurrentCategoryDetail.Recordtime == null)
                    CurrentCategoryDetail.Recordtime = 0;

                // if Mixer_mk1 is null then set default values
                if(CurrentCategoryDetail.Mixer_mk1 == null)
                {
                    // For these three SoftIDs Mixer_mk1 defaults to 2; any other basic ultrasound
                    // SoftID gets 1.
                    if (CurrentCategoryDetail.CategorySensor.SoftID == "0x0219" || CurrentCategoryDetail.CategorySensor.SoftID == "0x0229" || CurrentCategoryDetail.CategorySensor.SoftID == "0x020B")
                    {
                        CurrentCategoryDetail.Mixer_mk1 = 2;
                     }
                    else
                    {
                        CurrentCategoryDetail.Mixer_mk1 = 1;
                    }
                }
                // if Mixer_mk2 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk2 == null)
                {
                    // Mixer_mk2 defaults to 0 only for SoftIDs other than the three above; for
                    // those three it stays null and is saved as SQL null.
                    if (CurrentCategoryDetail.CategorySensor.SoftID != "0x0219" && CurrentCategoryDetail.CategorySensor.SoftID != "0x0229" && CurrentCategoryDetail.CategorySensor.SoftID != "0x020B")
                    {
                        CurrentCategoryDetail.Mixer_mk2 = 0;
                    }
                  }
            }
            else if (CurrentCategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended && CurrentCategoryDetail.CategorySensor.IsDynamicHeterodyned)
            {
                // if Samplerate is null then set default values 
                if (CurrentCategoryDetail.Samplerate == null)
                    CurrentCategoryDetail.Samplerate = 8;

                // if Filter_mk1 is null then set default values
                if (CurrentCategoryDetail.Filter_mk1 == null)
                    CurrentCategoryDetail.Filter_mk1 = 30;

                // if Recordtime is null then set default values
                if (CurrentCategoryDetail.Recordtime == null)
                    CurrentCategoryDetail.Recordtime = 3;

                // if Mixer_mk1 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk1 == null)
                {
                    // Heterodyned extended sensors: SoftID 0x030B gets Mixer_mk1 2, others get 1,
                    // after sample rate 8, Filter_mk1 30 and record time 3.
                    if (CurrentCategoryDetail.CategorySensor.SoftID == "0x030B")
                    {
                        CurrentCategoryDetail.Mixer_mk1 = 2;
                    }
                    else
                    {
                        CurrentCategoryDetail.Mixer_mk1 = 1;
                    }
                }
                // if Mixer_mk2 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk2 == null)
                {
                    // As in the basic group, the SoftID that got Mixer_mk1 2 keeps a null
                    // Mixer_mk2.
                    if (CurrentCategoryDetail.CategorySensor.SoftID != "0x030B")
                    {
                        CurrentCategoryDetail.Mixer_mk2 = 0;
                    }
                }
            }
            else if (CurrentCategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended && CurrentCategoryDetail.CategorySensor.IsDynamicRaw)
            {
                // if Samplerate is null then set default values 
                if (CurrentCategoryDetail.Samplerate == null)
                    CurrentCategoryDetail.Samplerate = 128;

                // if Filter_mk1 is null then set default values
                if (CurrentCategoryDetail.Filter_mk1 == null)
                    CurrentCategoryDetail.Filter_mk1 = 150;

                // if Recordtime is null then set default values
                if (CurrentCategoryDetail.Recordtime == null)
                    CurrentCategoryDetail.Recordtime = 3;

                // if Mixer_mk1 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk1 == null)
                {
                        // Raw extended sensors default to both mixers 0, after sample rate 128,
                        // Filter_mk1 150 and record time 3.
                        CurrentCategoryDetail.Mixer_mk1 = 0;
                }
                // if Mixer_mk2 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk2 == null)
                {
                        CurrentCategoryDetail.Mixer_mk2 = 0;
                }
            }
            else if (CurrentCategoryDetail.CategorySensor.SoftID == "0x0C01" || CurrentCategoryDetail.CategorySensor.SoftID == "0x0E01")
            {
                // if Samplerate is null then set default values 
                if (CurrentCategoryDetail.Samplerate == null)
                    CurrentCategoryDetail.Samplerate = 8;

                // if Filter_mk1 is null then set default values
                if (CurrentCategoryDetail.Filter_mk1 == null)
                    CurrentCategoryDetail.Filter_mk1 = 170;

                // if Recordtime is null then set default values
                if (CurrentCategoryDetail.Recordtime == null && CurrentCategoryDetail.CategorySensor.SoftID == "0x0C01")
                    CurrentCategoryDetail.Recordtime = 0;
                else if (CurrentCategoryDetail.Recordtime == null && CurrentCategoryDetail.CategorySensor.SoftID == "0x0E01")
                    CurrentCategoryDetail.Recordtime = 3;

                // if Mixer_mk1 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk1 == null)
                {
                    // For 0x0C01 and 0x0E01 both mixers default to 2, after sample rate 8 and
                    // Filter_mk1 170. Record time defaults to 0 for 0x0C01 and 3 for 0x0E01.
                    CurrentCategoryDetail.Mixer_mk1 = 2;
                }                
                // if Mixer_mk2 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk2 == null)
                {
                    CurrentCategoryDetail.Mixer_mk2 = 2;
                }
            }
            else if (CurrentCategoryDetail.CategorySensor.SoftID == "0x0C02" || CurrentCategoryDetail.CategorySensor.SoftID == "0x0E02")
            {
                // if Samplerate is null then set default values 
                if (CurrentCategoryDetail.Samplerate == null)
                    CurrentCategoryDetail.Samplerate = 32;

                // if Filter_mk1 is null then set default values
                if (CurrentCategoryDetail.Filter_mk1 == null)
                    CurrentCategoryDetail.Filter_mk1 = 180;

                // if Recordtime is null then set default values
                if (CurrentCategoryDetail.Recordtime == null && CurrentCategoryDetail.CategorySensor.SoftID == "0x0C02")
                    CurrentCategoryDetail.Recordtime = 0;
                else if (CurrentCategoryDetail.Recordtime == null && CurrentCategoryDetail.CategorySensor.SoftID == "0x0E02")
                    CurrentCategoryDetail.Recordtime = 3;

                // if Mixer_mk1 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk1 == null)
                {
                    // For 0x0C02 and 0x0E02 both mixers default to 2, after sample rate 32 and
                    // Filter_mk1 180. Record time defaults to 0 for 0x0C02 and 3 for 0x0E02.
                    CurrentCategoryDetail.Mixer_mk1 = 2;
                }
                // if Mixer_mk2 is null then set default values
                if (CurrentCategoryDetail.Mixer_mk2 == null)
                {
                    CurrentCategoryDetail.Mixer_mk2 = 2;
                }
            }
            // Sensor Type "Tempreture" with no emissivity
            else if (CurrentCategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
            {
                // If Emmissivity is null then set default value
                if(!CurrentCategoryDetail.Emissivity.HasValue)
                    CurrentCategoryDetail.Emissivity = 1;
            }
               // if Filter_mk2 is null then set default values
                if (CurrentCategoryDetail.Filter_mk2 == null)
                {
                    // Runs after the chain for every sensor, whichever branch ran. The first list
                    // gives 219, the second 218, and the next two give 214 and 215. A SoftID in
                    // none of the lists keeps a null Filter_mk2. Matching is an exact,
                    // case-sensitive string comparison, so 0x020a would not match 0x020A.
                    if ( new string[]{"0x020A","0x030A","0x0208","0x0308","0x0211","0x0311","0x0411"}.Contains(CurrentCategoryDetail.CategorySensor.SoftID))
                    {
                        CurrentCategoryDetail.Filter_mk2 = 219;
                    }
                    else if (new string[] { "0x0203", "0x0303", "0x0202", "0x0302", "0x0204", "0x0304", "0x0205", "0x0305", "0x0201", "0x0301","0x020C", "0x030C","0x020E","0x030E","0x020F","0x030F","0x0210","0x0310","0x020D","0x030D" }.Contains(CurrentCategoryDetail.CategorySensor.SoftID))
                    {
                        CurrentCategoryDetail.Filter_mk2 = 218;
                    }
                    else if (new string[] { "0x0C01", "0x0E01" }.Contains(CurrentCategoryDetail.CategorySensor.SoftID))
                    {
                        CurrentCategoryDetail.Filter_mk2 = 214;
                    }
                    else if (new string[] { "0x0C02", "0x0E02" }.Contains(CurrentCategoryDetail.CategorySensor.SoftID))
                    {
                        CurrentCategoryDetail.Filter_mk2 = 215;
                    }
                }
        }

        #endregion

        #region --UpdateCategoryDetail--

        /// <summary>
        /// This method will update the CategoryDetail of the node.
        /// </summary>
        private bool UpdateCategoryDetail(CategoryDetail CurrentCategoryDetail , IDbTransaction Trans)
        {
            #region --SQL String--
            // Removes every detail row for this node id, so the single insert from
            // SaveCategoryDetail becomes the node's only detail row.
            _sSQL = string.Format("delete from tbl_mast_categorydetail where node_id={0};", CurrentCategoryDetail.CategoryID);
            #endregion

            #region --Command --
            IDbCommand _Cmd = _Database.GetCommand();
            _Cmd.CommandText = _sSQL;
            _Cmd.Connection = _Database.GetConnection();
            // The command joins Trans so that the delete is undone if the insert that follows
            // fails and the caller rolls back.
            _Cmd.Transaction = Trans;
            #endregion

            try
            {
                _Cmd.ExecuteNonQuery();
                // SaveCategoryDetail either inserts the row or throws, so its return value carries
                // no extra information here.
                if (CurrentCategoryDetail != null)
                {
                    SaveCategoryDetail(CurrentCategoryDetail, Trans);
                }
                return true;
            }
            catch (Exception Exc)
            {
                // Exceptions go to the caller, which owns the transaction.
                throw Exc;
            }
        }

        #endregion

        #region --SaveAttachedAlarms--
        /// <summary>
        /// Builds one batch of insert statements, one per alarm and joined by semicolons, and runs
        /// them in a single ExecuteNonQuery on the caller's transaction. For example, alarms 4 and
        /// 9 on node 12 give insert ... values(4,12);insert ... values(9,12);. Within this class it
        /// is only called with at least one alarm.
        /// </summary>
        private bool SaveAttachedAlarms(int CategoryID,  List<Alarm.Alarm> AttachedAlarms, IDbTransaction Trans)
        {
            // _sSQL is a shared field that the loop appends to, so it is cleared first to drop the
            // text of the previous statement.
            _sSQL = string.Empty;
            for (int i = 0; i < AttachedAlarms.Count; i++)
            {
                _sSQL += string.Format("insert into tbl_mast_alarminnode (ah_id, node_id) values({0},{1});", AttachedAlarms[i].AlarmID, CategoryID);
            }

            IDbCommand _Cmd = _Database.GetCommand();
            _Cmd.CommandText = _sSQL;
            _Cmd.Connection = _Database.GetConnection();
            _Cmd.Transaction = Trans;

            try
            {
                // All inserts of the batch run in this one call, so they share Trans with the
                // delete in UpdateAttachedAlarms.
                _Cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }
        #endregion

        #region --UpdateAttachedAlarms--
        /// <summary>
        /// Deletes only the links for alarms in the new list and then inserts them again. Links to
        /// alarms that are not in the list stay in place. For example, node 12 linked to 4 and 5
        /// with list {4, 9} deletes (4,12), inserts (4,12) and (9,12), and keeps (5,12). An empty
        /// list changes nothing and returns true.
        /// </summary>
        private bool UpdateAttachedAlarms(int CategoryID, List<Alarm.Alarm> AttachedAlarms, IDbTransaction Trans)
        {
            try
            {
                List<string> alarmList = new List<string>();
                for (int i = 0; i < AttachedAlarms.Count; i++)
                {
                    alarmList.Add(AttachedAlarms[i].AlarmID.ToString());
                }
                if (alarmList.Count > 0)
                {
                    // The alarm ids are joined into the IN list, e.g. 4,9, so one statement
                    // deletes all of the matching links for this node.
                    _sSQL = string.Format("delete from tbl_mast_alarminnode where node_id={0} and ah_id in ({1});", CategoryID, string.Join(",",alarmList.ToArray()));
                    IDbCommand _Cmd = _Database.GetCommand();
                    _Cmd.CommandText = _sSQL;
                    _Cmd.Connection = _Database.GetConnection();
                    _Cmd.Transaction = Trans;

                    _Cmd.ExecuteNonQuery();
                }
                if (AttachedAlarms.Count > 0)
                {
                    // Runs after the delete on the same transaction, so the links that were
                    // removed are re-created before the caller commits.
                    SaveAttachedAlarms(CategoryID, AttachedAlarms, Trans);
                }
                return true;
                
            }
            catch (Exception Exc)
            {
                // Any failure, including one from SaveAttachedAlarms, is rethrown as the project's
                // own exception type. It carries the original message together with the class and
                // method names.
                throw new GARRALIAException(Exc.Message, "NodeDataAccess", "UpdateAttachedAlarms(int CategoryID, List<Alarm.Alarm> AttachedAlarms, IDbTransaction Trans)");
            }
        }
        #endregion
    }
}
