/*
 * Handles database access for measurement references and recompresses stored wave files in this
 * part of MeasurementDataAccess. Each method builds its SQL in the shared _sSQL field and runs it
 * through the base class helpers. It then reads the result into plain values. The reference
 * methods rethrow errors unchanged, while the compression pass wraps them. Ids are formatted
 * straight into the SQL text, and the one free-text value goes through EscapeSqlText first. The
 * compression pass also empties the static wave file cache, so no cached file outlives the
 * rewrite.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using RentaZo.Database;

namespace RentaZo.Measurement
{
    /// <summary>
    /// Class to encapsulate all database access methods.
    /// </summary>
    public partial class MeasurementDataAccess : DataAccess
    {
        #region Members

        /// <summary>
        /// Holds the SQL most recently built by a method of this instance; every method overwrites
        /// it before use, so its value only matters between building and running one query.
        /// </summary>
        private string _sSQL = string.Empty;

        // Performance enhancement to cache WaveFile for user
        private static int _WaveFileCacheCapacity = 10;
        /// <summary>
        /// Static, so every instance shares this cache. The 10 is only the list's starting
        /// capacity, not a limit the list enforces.
        /// </summary>
        private static List<WaveFile> _WaveFiles = new List<WaveFile>(_WaveFileCacheCapacity);

        private static Boolean waveFileCacheIsActive = true;
        #endregion

        #region Measurement reference methods
        /// <summary>
        /// To save new measurement reference
        /// </summary>
        /// <param name="CategoryID">Category identifier</param>
        /// <param name="MeasurementID">Measurement ID</param>
        /// <param name="SoftID">Soft identifier</param>
        /// <returns>mes_ref_id</returns>
        public Nullable<int> SaveMeasurementReference(int CategoryID, int MeasurementID, string SoftID)
        {
            IDataReader Dr = null;
            Nullable<Int32> mes_ref_id = null;

            // The two ids are ints, so they are formatted as digits. SoftID is quoted after its
            // single quotes are doubled, and a null SoftID formats as an empty string, which gives
            // ''.
            _sSQL = string.Format("insert into tbl_mast_mesreference (mes_id, node_id, soft_id) values ({0},{1},'{2}');", MeasurementID, CategoryID, EscapeSqlText(SoftID));
            // Appends the database's statement for reading the last generated id, so one round
            // trip both inserts the row and returns the new key; with the PostgreSQL class this is
            // SELECT lastval(), which ignores the sequence name.
            _sSQL = _sSQL + _Database.LastInsertID("");

            try
            {
                Dr = ExecuteReader(_sSQL);

                // When no row comes back, the method returns null instead of throwing.
                if (Dr.Read())
                {
                    mes_ref_id = Convert.ToInt32(Dr[0].ToString());
                }
                Dr.Close();

                return mes_ref_id;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// To save new measurement reference and attach connection 
        /// </summary>
        /// <param name="CategoryID">Category identifier</param>
        /// <param name="MeasurementID">Measurement ID</param>
        /// <param name="SoftID">Soft identifier</param>
        /// <returns>mes_ref_id</returns>
        public Nullable<int> AttachAndSaveMeasurementReference(int CategoryID, int MeasurementID, string SoftID)
        {
            IDataReader Dr = null;
            Nullable<Int32> mes_ref_id = null;

            _sSQL = string.Format("insert into tbl_mast_mesreference (mes_id, node_id, soft_id) values ({0},{1},'{2}');", MeasurementID, CategoryID, EscapeSqlText(SoftID));
            _sSQL = _sSQL + _Database.LastInsertID("");

            try
            {
                // Runs the same insert as SaveMeasurementReference, but through
                // AttachAndExecuteReader instead of ExecuteReader; the id is read back the same
                // way.
                Dr = AttachAndExecuteReader( _sSQL);

                if (Dr.Read())
                {
                    mes_ref_id = Convert.ToInt32(Dr[0].ToString());
                }
                Dr.Close();

                return mes_ref_id;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the text can be placed inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSqlText(string Text)
        {
            // Example: a'b becomes a''b, which SQL reads back as a'b; null stays null.
            return Text == null ? null : Text.Replace("'", "''");
        }

        /// <summary>
        /// To get measurement&#39;s reference list
        /// </summary>
        /// <param name="CategoryID">Category identifier</param>
        /// <returns>List of measurement references</returns>
        public List<MeasureRef> GetReferencedMeasures(int CategoryID)
        {
            IDataReader Dr = null;
            List<MeasureRef> RefMeasurements = new List<MeasureRef>();
            _sSQL = string.Format("select ref_id, mes_id, node_id, soft_id from tbl_mast_mesreference where node_id={0};",CategoryID);

            try
            {
                Dr = ExecuteReader(_sSQL);

                // Builds one MeasureRef per row, in whatever order the database returns them,
                // since the query has no ORDER BY. An empty list means the category has no
                // references.
                while (Dr.Read())
                {
                    MeasureRef refMeas = new MeasureRef();
                    refMeas.RefId = Convert.ToInt32(Dr["ref_id"].ToString());
                    refMeas.MeasureNodeId = Convert.ToInt32(Dr["node_id"].ToString());
                    refMeas.MeasureId = Convert.ToInt32(Dr["mes_id"].ToString());
                    refMeas.SoftId = Dr["soft_id"].ToString();

                    RefMeasurements.Add(refMeas);
                }
                Dr.Close();

                return RefMeasurements;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// To get the details whether the measurement is referenced measurement or not
        /// </summary>
        /// <param name="CategoryID">Report category identifier</param>
        /// <param name="MeasurementID">Measurement identifier</param>
        /// <returns>True, if referenced; else false</returns>
        public bool GetMeasurementIsReference(int CategoryID, int MeasurementID)
        {
            IDataReader Dr = null;
            Boolean exists = false;
            _sSQL = string.Format("select ref_id from tbl_mast_mesreference where node_id={0} and mes_id={1};", CategoryID, MeasurementID);

            try
            {
                Dr = ExecuteReader(_sSQL);

                // One matching row is enough, and further rows for the same pair still give true.
                if (Dr.Read())
                {
                    exists = true;
                }
                Dr.Close();

                return exists;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// To get&#39;s referenced measurement&#39;s ID string as a List
        /// </summary>
        /// <param name="CategoryID">Report category identifier</param>
        /// <param name="MeasurementID">Measurement identifier</param>
        /// <returns>Referenced measurement&#39;s ID list</returns>
        public List<string> GetMeasurementReferenceIDs(int CategoryID, int MeasurementID)
        {
            IDataReader Dr = null;
            List<string> refIDs = new List<string>();
            _sSQL = string.Format("select ref_id from tbl_mast_mesreference where node_id={0} and mes_id={1};", CategoryID, MeasurementID);

            try
            {
                Dr = ExecuteReader(_sSQL);

                while (Dr.Read())
                {
                    // Ids come back as their string text in database order, and the list is empty
                    // when the pair has no reference.
                    refIDs.Add(Dr["ref_id"].ToString());
                }
                Dr.Close();

                return refIDs;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (Dr != null)
                {
                    Dr.Close();
                }
            }
        }

        /// <summary>
        /// To delete referenced measurement
        /// </summary>
        /// <param name="CategoryID">Report category identifier</param>
        /// <param name="MeasurementID">Measurement identifier</param>
        /// <returns>True, if deleted; else false</returns>
        public bool DeleteMeasurementReference(int CategoryID, int MeasurementID)
        {
            _sSQL = string.Format("delete from tbl_mast_mesreference where node_id={0} and mes_id={1};", CategoryID, MeasurementID);
            try
            {
                // Removes every reference row for the pair. The method returns true even when no
                // row matched, and failures propagate instead of returning false.
                ExecuteSQL(_sSQL);
                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion

        #region Wave File Related Methods

        /// <summary>
        /// The Compress the FLAC data of all the waves
        /// </summary>
        /// <param name="bg">The backgroundworker object</param>
        public void CompressExistingWaveFiles(BackgroundWorker bg)
        {
            IDataReader dr = null;
            try
            {
                //make a list of the waveIDs
                List<String> WaveFileIDs = new List<String>();
                // All ids are collected and the reader is closed before the loop, so each wave is
                // then read with a query of its own; ascending wave_id keeps the processing order
                // stable.
                _sSQL = "select wave_id from tbl_trans_wavefiles where compressed=0 order by wave_id;";
                dr = ExecuteReader(_sSQL);
                while (dr.Read())
                {
                    WaveFileIDs.Add(dr["wave_id"].ToString());
                }
                dr.Close();
                //compress the waves one at a time
                Double fProgressSpacing = 100 / Convert.ToDouble(WaveFileIDs.Count);

                for (int i = 0; i < WaveFileIDs.Count; i++)
                {
                    bg.ReportProgress(Convert.ToInt32(Math.Round(fProgressSpacing * i)));

                    Byte[] WaveData = null;
                    WaveFile NewFile = null;

                    _sSQL = "select wave_id, mes_id, wave_data, wave_name, node_id, sample_rate, noof_samples, bits_persample,compressed from tbl_trans_wavefiles where wave_id={0};";
                    _sSQL = string.Format(_sSQL, WaveFileIDs[i]);
                    dr = ExecuteReader(_sSQL);
                    if (dr.Read())
                    {
                        //populate it
                        WaveData = (Byte[])dr["wave_data"];
                        if (WaveData != null)
                        {
                            NewFile = new WaveFile(WaveData, Convert.ToInt32(dr["bits_persample"].ToString()), Convert.ToInt32(dr["sample_rate"].ToString()), Convert.ToInt32(dr["node_id"].ToString()), Convert.ToBoolean(dr["compressed"]));
                            NewFile.WaveFileID = Convert.ToInt32(dr["wave_id"].ToString());
                            NewFile.MeasurementID = Convert.ToInt32(dr["mes_id"].ToString());
                            NewFile.WaveFileName = dr["wave_name"].ToString();
                            NewFile.SampleRate = Convert.ToInt32(dr["sample_rate"].ToString());
                            NewFile.NumberOfSamples = Convert.ToInt32(dr["noof_samples"].ToString());
                            NewFile.BitsPerSample = Convert.ToInt32(dr["bits_persample"].ToString());
                            NewFile.Compress();
                        }
                    }
                    dr.Close();

                    // Only waves whose compression produced FLAC data are written back; the others
                    // are left unchanged.
                    if (NewFile!=null  && NewFile.FlacData != null)
                    {
                        // The .Value calls need CategoryID and MeasurementID to be set;
                        // MeasurementID was filled from mes_id above.
                        UpdateWaveFile(NewFile.CategoryID.Value, NewFile.MeasurementID.Value, NewFile);
                        NewFile.Close();
                    }

                    NewFile = null;
                    WaveData = null;
                    // References to the wave arrays are dropped and a collection is forced after
                    // each wave, so memory held by large wave data is reclaimed before the next
                    // wave loads.
                    GC.Collect();
                }
                // The static cache is cleared on success and on failure alike, so no cached
                // WaveFile keeps data from before this pass.
                _WaveFiles.Clear();
            }
            catch (Exception ex)
            {
                _WaveFiles.Clear();
                // Any failure stops the pass with earlier waves already updated, and it is
                // rethrown as GARRALIAException carrying the full exception text plus the module
                // and function names.
                throw new GARRALIAException(ex.ToString(), "MeasurementDataAccess", "CompressExistingWaveFiles()");
            }
        }
        #endregion

    }
}
