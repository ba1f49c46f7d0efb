/*
 * Forms the business layer for graph cursors, peak comments and frequency bands, sitting between
 * its callers and DomainGraphDataAccess. Each instance method either copies its arguments into a
 * new GraphCursor, PeakComment or FrequencyBand object or passes IDs straight through, then
 * returns whatever the shared _DataAccess instance returns. Every public method catches any
 * exception and rethrows a GARRALIAException holding the original message, the class name and a
 * method label. DeleteFrequencyBand is the one method that talks to the user: it asks for a yes/no
 * confirmation before deleting. The static VersionUpdate builds its own data access object. The
 * nested enums name the cursor types, the graph kinds and the special FFT functions.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using RentaZo.Base_Classes;

namespace RentaZo.DomainGraphs
{
    /// <summary>
    /// Domain graph business logic class
    /// </summary>
    public class DomainGraphBusinessLogic
    {
        #region Member Variables

        /// <summary>
        /// Holds localized strings from the DomainStrings resource embedded in the running
        /// assembly. In this class only DeleteFrequencyBand reads it, for the text and caption of
        /// its confirmation dialog, looked up in BLShared.CurrentUICulture. A missing resource key
        /// would surface inside that method's try block and come back as a GARRALIAException.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.DomainGraphs.DomainStrings", Assembly.GetExecutingAssembly());

        //data access class
        private DomainGraphDataAccess _DataAccess = new DomainGraphDataAccess();

        #endregion

        #region Public Method

        /// <summary>
        /// Initialize the graph cursor coordinate
        /// </summary>
        /// <returns>bool</returns>
        public bool InitializeCursorCordinate()
        {
            // Returns true on success. A failure surfaces as GARRALIAException, never as false.
            try
            {
                // All the work is delegated to CreateDatabaseObjects on the same _DataAccess
                // instance that every other instance method here uses. If that call throws, the
                // true below is never reached.
                this._DataAccess.CreateDatabaseObjects();

                return true;
            }
            catch (System.Exception Ex)
            {
                // Only Ex.Message is handed on, so the new exception carries neither the original
                // exception type nor its stack trace. The second and third arguments name where
                // the failure was caught. Every method in this class follows the same pattern.
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "InitializeCursorCordinate()");
            }
        }

        /// <summary>
        /// Updates the stored data to be compatible with the given version.
        /// </summary>
        /// <param name="CurrentVersion">UASVersions</param>
        public static bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
            // Because the method is static it cannot use _DataAccess, so it creates its own
            // DomainGraphDataAccess. That lets callers run the update without first constructing a
            // DomainGraphBusinessLogic.
            try
            {
                DomainGraphDataAccess busi = new DomainGraphDataAccess();
                // The boolean comes unchanged from the data access layer. Any exception it throws
                // is converted in the catch below, so a caller sees either a bool or a
                // GARRALIAException.
                return busi.VersionUpdate(CurrentVersion);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
            }
        }

        /// <summary>
        /// Save graph cursor.
        /// </summary>
        /// <param name="CursorType">CursorTypes</param>
        /// <param name="NodeID">int</param>
        /// <param name="MeasurementID">int</param>
        /// <param name="TimeValue">double</param>
        /// <param name="Comment">string</param>
        /// <returns>bool</returns>
        public bool SaveGraphCursor(CursorTypes CursorType, int NodeID, int MeasurementID, double TimeValue, string Comment)
        {
            try
            {
                // Only type, node, measurement, time value and comment are filled in. Any cursor
                // ID stays at the GraphCursor default, so the data access layer has to identify or
                // create the record from these fields.
                GraphCursor g = new GraphCursor();
                g.CursorType = CursorType;
                g.NodeID = NodeID;
                g.MeasurementID = MeasurementID;
                g.CursorTimeValue = TimeValue;
                g.CursorComment = Comment;

                // The second argument is false here, while AttachAndSaveGraphCursor passes true
                // for a caller-built cursor. The two public save methods differ only in that flag
                // and in who builds the object.
                return this._DataAccess.SaveGraphCursor(g, false);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "SaveGraphCursor(CursorTypes CursorType, int NodeID, int MeasurementID, double TimeValue, string Comment)");
            }
        }

        /// <summary>
        /// Save graph cursor.
        /// </summary>
        /// <param name="cursor">GraphCursor</param>
        /// <returns>bool</returns>
        public bool AttachAndSaveGraphCursor(GraphCursor cursor)
        {
            try
            {
                // The caller's GraphCursor is passed on exactly as given, with no checks here. A
                // null cursor reaches SaveGraphCursor unchanged, and any exception it raises comes
                // back wrapped.
                return this._DataAccess.SaveGraphCursor(cursor, true);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "AttachAndSaveGraphCursor(GraphCursor cursor)");
            }
        }

        /// <summary>
        /// Update graph cursor.
        /// </summary>
        /// <param name="CurosrID">int</param>
        /// <param name="TimeValue">double</param>
        /// <returns>bool</returns>
        public bool UpdateGraphCursor(int CurosrID, double TimeValue)
        {
            try
            {
                // Only the time value is sent, keyed by the cursor ID. Type, node, measurement and
                // comment are not part of this call.
                return this._DataAccess.UpdateGraphCursor(CurosrID, TimeValue);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "UpdateGraphCursor(int CurosrID, double TimeValue)");
            }
        }

        /// <summary>
        /// Dlete graph cursor by Type
        /// </summary>
        /// <param name="CursorType">Cursor Type</param>
        /// <param name="NodeID">NodeID</param>
        /// <param name="MeasurementID">MeasurementID</param>
        /// <returns>bool</returns>
        public bool DeleteGraphCursor(CursorTypes CursorType, int NodeID, int MeasurementID)
        {
            try
            {
                // The cursor is identified by type, node and measurement alone. CursorTimeValue
                // and CursorComment keep their defaults, so this overload can delete a cursor
                // without knowing its ID or position.
                GraphCursor g = new GraphCursor();
                g.CursorType = CursorType;
                g.NodeID = NodeID;
                g.MeasurementID = MeasurementID;

                return this._DataAccess.DeleteGraphCursor(g);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "DeleteGraphCursor(CursorTypes CursorType, int NodeID, int MeasurementID)");
            }
        }

        /// <summary>
        /// Dlete graph cursor by ID
        /// </summary>
        /// <param name="CurosrID">Cursor ID</param>
        /// <returns>bool</returns>
        public bool DeleteGraphCursor(int CurosrID)
        {
            try
            {
                // This overload deletes by the cursor's own ID. The other overload deletes by the
                // type, node and measurement combination.
                return this._DataAccess.DeleteGraphCursor(CurosrID);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "DeleteGraphCursor(int CurosrID)");
            }
        }

        /// <summary>
        /// Retrieve graph cursor by node ID.
        /// </summary>
        /// <param name="NodeID">int</param>
        /// <returns>List<GraphCursor></returns>
        public List<GraphCursor> RetrieveGraphCursors(int NodeID)
        {
            try
            {
                // Returns every cursor stored for the node, whatever its type or measurement.
                // Whether no match gives an empty list or null is decided by GetCursors.
                return this._DataAccess.GetCursors(NodeID);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)");
            }
        }


        /// <summary>
        /// Retrieve graph cursor by node ID, measurement ID and cursor type
        /// </summary>
        /// <param name="CuresorType">CursorTypes</param>
        /// <param name="NodeID">int</param>
        /// <param name="MeasurementID">int</param>
        /// <returns>GraphCursor</returns>
        public GraphCursor RetrieveGraphCursor(CursorTypes CuresorType, int NodeID, int MeasurementID)
        {
            try
            {
                // Narrows the lookup to one cursor by all three keys, using the same combination
                // that DeleteGraphCursor by type uses. When nothing matches, the result is
                // whatever GetCursor returns.
                return this._DataAccess.GetCursor(CuresorType, NodeID, MeasurementID);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "RetrieveGraphCursor(DomainGraphBusinessLogic.CursorTypes CuresorType, int NodeID, int MeasurementID)");
            }
        }

        /// <summary>
        /// Save peak comment
        /// </summary>
        /// <param name="WaveFileID">int</param>
        /// <param name="PeakXCordinate">double</param>
        /// <param name="PeakYCordinate">double</param>
        /// <param name="CommentXCordinate">double</param>
        /// <param name="CommentYCordinate">double</param>
        /// <param name="CommentText">string</param>
        /// <param name="SpecialFFTFunction">SpecialFFTFunction</param>
        /// <returns>bool</returns>
        public bool SavePeakComment(int WaveFileID, double PeakXCordinate, double PeakYCordinate, double CommentXCordinate, double CommentYCordinate, string CommentText, int SpecialFFTFunction)
        {
            try
            {
                // The peak's coordinates and the comment's coordinates are stored separately, so
                // the comment text can sit away from the peak it labels. WaveFileID becomes the
                // WaveID property. SpecialFFTFunction arrives as a plain int: the nested enum
                // numbers None as 0 and VibrationVelocity as 1, but no range check is made here.
                PeakComment objPeakComment = new PeakComment();
                objPeakComment.WaveID = WaveFileID;
                objPeakComment.PeakXCordinate = PeakXCordinate;
                objPeakComment.PeakYCordinate = PeakYCordinate;
                objPeakComment.CommentXCordinate = CommentXCordinate;
                objPeakComment.CommentYCordinate = CommentYCordinate;
                objPeakComment.CommentText = CommentText;
                objPeakComment.SpecialFFTFunction = SpecialFFTFunction;
                return this._DataAccess.SavePeakComment(objPeakComment);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "SavePeakComment(int WaveFileID, int PeakXCordinate, int PeakYCordinate, int CommentXCordinate, int CommentYCordinate, int CommentHeight, int CommentWidth, string CommentText, int SpecialFFTFunction)");
            }
        }

        /// <summary>
        /// Retrieve peak comments
        /// </summary>
        /// <param name="WaveFileID">int</param>
        /// <returns>List<PeakComment></returns>
        public List<PeakComment> RetrievePeakComments(int WaveFileID)
        {
            try
            {
                // This overload ignores the special FFT function and passes only the wave ID. The
                // two-argument overload below adds the function as a filter.
                return this._DataAccess.GetPeakComments(WaveFileID);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "RetrievePeakComments(int WaveFileID)");
            }
        }

        /// <summary>
        /// Retrieve peak comments
        /// </summary>
        /// <param name="WaveFileID">int</param>
        /// <param name="SpecialFFTFunction">SpecialFFTFunction</param>
        /// <returns>List<PeakComment></returns>
        public List<PeakComment> RetrievePeakComments(int WaveFileID, int SpecialFFTFunction)
        {
            try
            {
                // Same lookup as above, narrowed by the int function value. A caller passing 1
                // asks only for comments saved with VibrationVelocity.
                return this._DataAccess.GetPeakComments(WaveFileID, SpecialFFTFunction);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "RetrievePeakComments(int WaveFileID, int SpecialFFTFunction)");
            }
        }

        /// <summary>
        /// Delete peak comment
        /// </summary>
        /// <param name="WaveFileID">int</param>
        /// <param name="SpecialFFTFunction">int</param>
        /// <returns>bool</returns>
        public bool DeletePeakComments(int WaveFileID, int SpecialFFTFunction)
        {
            try
            {
                // Deletion is keyed by the wave and function pair, so comments stored for the same
                // wave under another function value are not part of this request.
                return this._DataAccess.DeletePeakComments(WaveFileID, SpecialFFTFunction);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "DeletePeakComments(int WaveFileID, int SpecialFFTFunction)");
            }
        }

        /// <summary>
        /// Save frequency Bands
        /// </summary>
        /// <param name="MeasurementID">int</param>
        /// <param name="BandName">string</param>
        /// <param name="LowerFrequencyLimit">double</param>
        /// <param name="UpperFrequencyLimit">double</param>
        /// <param name="BandColor">Color</param>
        /// <param name="ColorAlpha">int</param>
        /// <returns>bool</returns>
        public bool SaveFrequencyBand(int MeasurementID, string BandName, double LowerFrequencyLimit, double UpperFrequencyLimit, Color BandColor, int ColorAlpha)
        {
            try
            {
                // No BandID is set, so a new band is described. ColorAlpha goes to its own
                // property and BandColor is stored as given, so the two alpha values are not
                // merged here. The lower limit is not checked against the upper one.
                FrequencyBand objFrequencyBand = new FrequencyBand();
                objFrequencyBand.MeasurementID = MeasurementID;
                objFrequencyBand.BandName = BandName;
                objFrequencyBand.LowerFrequencyLimit = LowerFrequencyLimit;
                objFrequencyBand.UpperFrequencyLimit = UpperFrequencyLimit;
                objFrequencyBand.BandColor = BandColor;
                objFrequencyBand.ColorAlphaValue = ColorAlpha;

                return this._DataAccess.SaveFrequencyBand(objFrequencyBand);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "SaveFrequencyBand(int MeasurementID, string BandName, double LowerFrequencyLimit, double UpperFrequencyLimit, Color BandColor, int ColorAlpha)");
            }
        }

        /// <summary>
        /// Update frequency bands
        /// </summary>
        /// <param name="BandID">BandID</param>
        /// <param name="BandName">BandName</param>
        /// <param name="LowerFrequencyLimit">LowerFrequencyLimit</param>
        /// <param name="UpperFrequencyLimit">UpperFrequencyLimit</param>
        /// <param name="BandColor">BandColor</param>
        /// <param name="ColorAlpha">ColorAlpha</param>
        /// <returns>bool</returns>
        public bool UpdateFrequencyBand(int BandID, string BandName, double LowerFrequencyLimit, double UpperFrequencyLimit, Color BandColor, int ColorAlpha)
        {
            try
            {
                // This builds the same object as SaveFrequencyBand but keys it by BandID instead
                // of MeasurementID. MeasurementID keeps its default, so the band's measurement is
                // not part of the update data.
                FrequencyBand objFrequencyBand = new FrequencyBand();
                objFrequencyBand.BandID = BandID;
                objFrequencyBand.BandName = BandName;
                objFrequencyBand.LowerFrequencyLimit = LowerFrequencyLimit;
                objFrequencyBand.UpperFrequencyLimit = UpperFrequencyLimit;
                objFrequencyBand.BandColor = BandColor;
                objFrequencyBand.ColorAlphaValue = ColorAlpha;

                return this._DataAccess.UpdateFrequencyBand(objFrequencyBand);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "UpdateFrequencyBand(int BandID, string BandName, double LowerFrequencyLimit, double UpperFrequencyLimit, Color BandColor, int ColorAlpha)");
            }
        }

        /// <summary>
        /// Delete Frequency band
        /// </summary>
        /// <param name="BandID">int</param>
        /// <returns>bool</returns>
        public bool DeleteFrequencyBand(int BandID)
        {
            try
            {
                // The data access delete runs only when the user answers Yes. A No answer returns
                // false without touching stored data, so a false result can mean either a refusal
                // or a failed delete. The dialog is modal and blocks the calling thread until it
                // is answered.
                if (MessageBox.Show(_ResManager.GetString("String1", BLShared.CurrentUICulture),
                    _ResManager.GetString("String2", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    return this._DataAccess.DeleteFrequencyBand(BandID);
                else
                    return false;
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "DeleteFrequencyBand(int BandID)");
            }
        }

        /// <summary>
        /// Retrieve the default band name
        /// </summary>
        /// <param name="MeasurementID">int</param>
        /// <returns>string</returns>
        public string RetrieveDefaultBandName(int MeasurementID)
        {
            try
            {
                // The name is produced entirely by GetDefaultBandName from the measurement ID.
                // This method adds nothing but the exception wrapping.
                return this._DataAccess.GetDefaultBandName(MeasurementID);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "RetrieveDefaultBandName(int MeasurementID)");
            }
        }

        /// <summary>
        /// Retrieve frequency band
        /// </summary>
        /// <param name="BandID">int</param>
        /// <returns>FrequencyBand</returns>
        public FrequencyBand RetrieveFrequencyBand(int BandID)
        {
            try
            {
                // Looks up one band by its own ID. The method below returns all bands belonging to
                // a measurement.
                return this._DataAccess.GetFrequencyBand(BandID);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "RetrieveFrequencyBand(int BandID)");
            }
        }
        
        /// <summary>
        /// Retrieve frequency bands
        /// </summary>
        /// <param name="MeasurementID">int</param>
        /// <returns>List<FrequencyBand></returns>
        public List<FrequencyBand> RetrieveFrequencyBands(int MeasurementID)
        {
            try
            {
                // Returns all bands for one measurement, the same key that SaveFrequencyBand
                // stores.
                return this._DataAccess.GetFrequencyBands(MeasurementID);
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "DomainGraphBusinessLogic", "RetrieveFrequencyBands(int MeasurementID)");
            }
        }

        #endregion

        #region Public enums

        /// <summary>
        /// Graph cursor types
        /// </summary>
        public enum CursorTypes : int
        {
            /// <summary>
            /// Marker 1
            /// </summary>
            Marker_One,

            /// <summary>
            /// Marker 2
            /// </summary>
            Marker_Two,

            /// <summary>
            /// Delta 1
            /// </summary>
            Delta_One,

            /// <summary>
            /// Delta 2
            /// </summary>
            Delta_Two
        }

        /// <summary>
        /// The here is the error category for knowing which graph has problem
        /// </summary>
        public enum DomainGraphs : int
        {
            /// <summary>
            /// Time domain
            /// </summary>
            TimeDomain,

            /// <summary>
            /// Freq domain
            /// </summary>
            FreqDomain,

            /// <summary>
            /// None
            /// </summary>
            None
        }

        /// <summary>
        /// Spcial fft function
        /// </summary>
        public enum SpecialFFTFunction : int
        {
            /// <summary>
            /// none
            /// </summary>
            None,

            /// <summary>
            /// vibration velocity
            /// </summary>
            VibrationVelocity
        }

        #endregion
    }//end of class
}//end of namespace
