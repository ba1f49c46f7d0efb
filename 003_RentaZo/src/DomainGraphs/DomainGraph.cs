/*
 * Keeps a process-wide registry of open frmDynamicTrending forms in three static lists, one each
 * for time domain, frequency domain and vibration velocity graphs, plus a single QuickView slot.
 * Forms are registered with the Add methods, looked up by the CategoryID and MeasurementID of
 * their CurrentWaveFile, and dropped with the Remove methods. The RemoveAll methods do not edit
 * the lists themselves: they close forms and depend on each close taking the form out of its list.
 * Because every member is static, all callers in the process share the same lists.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RentaZo.DomainGraphs
{
    class DomainGraph
    {
        //Collection to hold currently open and ready to use time domain graphs
        static List<frmDynamicTrending> _TimeDomainList = new List<frmDynamicTrending>();

        //Collection to hold currently open and ready to use Frequency domain graphs
        static List<frmDynamicTrending> _FreqDomainList = new List<frmDynamicTrending>();

        //Collection to hold currently open and ready to use vibration velocity graphs
        static List<frmDynamicTrending> _VibrationVelocityList = new List<frmDynamicTrending>();

        //Form to view the quick graph
        public static frmDynamicTrending QuickView = null;

        #region Properties

        /// <summary>
        /// Returns the live list itself, so a caller that adds to or removes from it changes the
        /// registry directly.
        /// </summary>
        public static List<frmDynamicTrending> TimeDomainList
        {
            get { return _TimeDomainList; }
        }

        public static List<frmDynamicTrending> FreqDomainList
        {
            get { return _FreqDomainList; }
        }

        public static List<frmDynamicTrending> VibrationVelocityList
        {
            get { return _VibrationVelocityList; }
        }

        #endregion

        #region Related to adding graphs

        /// <summary>
        /// No duplicate check is made: adding the same form twice lists it twice, and one Remove
        /// call then takes out only the first entry.
        /// </summary>
        public static void AddTimeDomainGraph(frmDynamicTrending Graph)
        {
            _TimeDomainList.Add(Graph);
        }

        public static void AddFrequencyDomainGraph(frmDynamicTrending Graph)
        {
            _FreqDomainList.Add(Graph);
        }

        public static void AddVibrationVelocityGraph(frmDynamicTrending Graph)
        {
            _VibrationVelocityList.Add(Graph);
        }

        #endregion
        #region Related to finding graphs

        /// <summary>
        /// Matches on CurrentWaveFile.CategoryID only, so it returns every time domain form for
        /// that node across all its measurements; with no match it returns an empty list, not null.
        /// Every registered form must have CurrentWaveFile set, since the predicate reads it
        /// without a check.
        /// </summary>
        public static List<frmDynamicTrending> FindAllTimeDomainGraphs(int NodeID)
        {
            List<frmDynamicTrending> Graphs;
            Graphs = _TimeDomainList.FindAll(delegate(frmDynamicTrending Obj)
            {
                return Obj.CurrentWaveFile.CategoryID == NodeID;
            });

            return Graphs;
        }

        /// <summary>
        /// Both IDs must match; returns the first such form in registration order, or null when
        /// none is registered.
        /// </summary>
        public static frmDynamicTrending FindTimeDomainGraph(int NodeID, int MeasurementID)
        {
            frmDynamicTrending frm;
            frm = _TimeDomainList.Find(delegate(frmDynamicTrending Obj)
            {
                return Obj.CurrentWaveFile.CategoryID == NodeID && Obj.CurrentWaveFile.MeasurementID == MeasurementID;
            });

            return frm;
        }

        public static List<frmDynamicTrending> FindAllFrequencyDomainGraphs(int NodeID)
        {
            List<frmDynamicTrending> Graphs;
            Graphs = _FreqDomainList.FindAll(delegate(frmDynamicTrending Obj)
            {
                return Obj.CurrentWaveFile.CategoryID == NodeID;
            });

            return Graphs;
        }

        public static frmDynamicTrending FindFrequencyDomainGraph(int NodeID, int MeasurementID)
        {
            frmDynamicTrending frm;
            frm = _FreqDomainList.Find(delegate(frmDynamicTrending Obj)
            {
                return Obj.CurrentWaveFile.CategoryID == NodeID && Obj.CurrentWaveFile.MeasurementID == MeasurementID;
            });

            return frm;
        }

        public static List<frmDynamicTrending> FindAllVibrationVelocityGraphs(int NodeID)
        {
            List<frmDynamicTrending> Graphs;
            Graphs = _VibrationVelocityList.FindAll(delegate(frmDynamicTrending Obj)
            {
                return Obj.CurrentWaveFile.CategoryID == NodeID;
            });

            return Graphs;
        }

        public static frmDynamicTrending FindVibrationVelocityGraph(int NodeID, int MeasurementID)
        {
            frmDynamicTrending frm;
            frm = _VibrationVelocityList.Find(delegate(frmDynamicTrending Obj)
            {
                return Obj.CurrentWaveFile.CategoryID == NodeID && Obj.CurrentWaveFile.MeasurementID == MeasurementID;
            });

            return frm;
        }

        #endregion

        #region Related to removing graphs

        /// <summary>
        /// The IndexOf test makes removing an unregistered form a no-op; a full garbage collection
        /// is then forced on every call, whether or not anything was removed.
        /// </summary>
        public static void RemoveTimeDomainGraph(frmDynamicTrending Graph)
        {
            if (_TimeDomainList.IndexOf(Graph) >= 0)
            {
                _TimeDomainList.Remove(Graph);
            }
            Graph = null;
            GC.Collect();
        }

        public static void RemoveFrequencyDomainGraph(frmDynamicTrending Graph)
        {
            if (_FreqDomainList.IndexOf(Graph) >= 0)
            {
                _FreqDomainList.Remove(Graph);
            }
            Graph = null;
            GC.Collect();
        }

        public static void RemoveVibrationVelocityGraph(frmDynamicTrending Graph)
        {
            if (_VibrationVelocityList.IndexOf(Graph) >= 0)
            {
                _VibrationVelocityList.Remove(Graph);
            }
            Graph = null;
            GC.Collect();
        }

        /// <summary>
        /// Closes the first form on each pass and stops only when the list is empty, so each close
        /// must take its form out of _TimeDomainList, as RemoveTimeDomainGraph does.
        /// </summary>
        public static void RemoveAllTimeDomainGraphs()
        {
            while (_TimeDomainList.Count > 0)
            {
                _TimeDomainList[0].Close();
            }
        }

        /// <summary>
        /// Same rule as RemoveAllTimeDomainGraphs, applied to _FreqDomainList.
        /// </summary>
        public static void RemoveAllFrequencyDomainGraphs()
        {
            while (_FreqDomainList.Count > 0)
            {
                _FreqDomainList[0].Close();
            }
        }

        /// <summary>
        /// Same rule as RemoveAllTimeDomainGraphs, applied to _VibrationVelocityList.
        /// </summary>
        public static void RemoveAllVibrationVelocityGraphs()
        {
            while (_VibrationVelocityList.Count > 0)
            {
                _VibrationVelocityList[0].Close();
            }
        }

        #endregion
    }
}
