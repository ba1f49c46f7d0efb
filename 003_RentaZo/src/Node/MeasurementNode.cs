/*
 * Tree node for a measurement category: it carries the category detail, its alarm level and
 * attached alarms, and derives from the category's sensor group whether the node counts as
 * extended or ultrasonic. Both flags and ToString read through CategoryDetail to its
 * CategorySensor.
 */
using System.Windows.Forms;

using RentaZo.Base_Classes;
using RentaZo.Sensor;
using System.Collections.Generic;

namespace RentaZo.Node
{
	public class MeasurementNode : NodeBase
	{
		private CategoryDetail _CategoryDetail;
        private Alarm.AlarmLevel _AlarmLevel;
        private bool _IsExtended;
        /// <summary>
        /// Starts as an empty list so a fresh node never returns null here; the setter replaces the
        /// list reference rather than its contents.
        /// </summary>
        private List<Alarm.Alarm> _AttachedAlarms = new List<Alarm.Alarm>();

        public MeasurementNode() 
        {
          TreeNodeType = NodeBusinessLogic.TreeNodeTypes.Category;
          ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
        }				

        /// <summary>
        /// Only the base part is copied; the new node gets a null CategoryDetail, an empty alarm
        /// list and the default alarm level, with its node types reset to Category and None.
        /// </summary>
        public MeasurementNode(MeasurementNode node)
            : base(node)
        {
          TreeNodeType = NodeBusinessLogic.TreeNodeTypes.Category;
          ChildNodeType = NodeBusinessLogic.ChildNodeTypes.None;
        }
        
        public CategoryDetail CategoryDetail
        {
          get { return _CategoryDetail; }
          set { _CategoryDetail = value; }
        }

		public List<Alarm.Alarm> AttachedAlarms
		{
			get { return _AttachedAlarms; }
			set { _AttachedAlarms = value; }
		}
        
        public Alarm.AlarmLevel AlarmLevel
        {
          set { _AlarmLevel = value; }
          get { return _AlarmLevel; }
        }

        /// <summary>
        /// Needs CategoryDetail and its CategorySensor to be set, since both are dereferenced
        /// without a check; the field is recomputed on every read.
        /// </summary>
        public bool IsExtended
        {
          get
          {
            // Only the three Extended groups give true; every other group, including the basic
            // ones, gives false.
            switch(_CategoryDetail.CategorySensor.SensorGroupType)
            {
              case SensorBusinessLogic.SensorGroups.Ultrasound_Extended:
              case SensorBusinessLogic.SensorGroups.Acoustic_Extended:
              case SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                { _IsExtended = true; } break;
              default:
                { _IsExtended = false; } break;
            }

            return _IsExtended;
          }
        }

        /// <summary>
        /// True for exactly the six groups listed below, None among them; any other group gives
        /// false. CategoryDetail and its sensor must be set, as they are dereferenced unchecked.
        /// </summary>
        public bool IsUltraSonic
        {
          get 
          { 
            bool isUltraSonic = false;
            if (_CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Basic ||
                _CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Acoustic_Extended ||
                _CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.None ||
                _CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended ||
                _CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Humidity_Temperature ||
                _CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Basic
                )
            {
              isUltraSonic = true;
            }

            return isUltraSonic;
          }
        }

		public static string className
		{
			get { return "MeasurementNode"; }
		}

		/// <summary>
		/// Adds sensor name and soft id only when both CategoryDetail and its sensor are set;
		/// otherwise the base text is returned alone.
		/// </summary>
		public override string ToString()
		{
            if (_CategoryDetail != null)
            {
                if (_CategoryDetail.CategorySensor != null)
                {
                    return base.ToString() + @" sensor = " + _CategoryDetail.CategorySensor.SensorName + @" softid = " + _CategoryDetail.CategorySensor.SoftID;
                }
                else
                {
                    return base.ToString();
                }
            }
            else
            {
                return base.ToString();
            }
		}
	}
}
