/*
 * Holds an operator's ID, name, active flag and attached database nodes; ToString prints the ID
 * only once one is assigned, and Clone makes a shallow copy.
 */
using System;
using System.Collections.Generic;

using RentaZo.Node;

namespace RentaZo.Operator
{
    public class Operator : ICloneable
    {
        // Internal variables used to send data to the DB
        private Nullable<int> _OperatorID = null;
        private string _OperatorName = string.Empty;
        /// <summary>
        /// New operators start out active.
        /// </summary>
        private bool _OperatorActive = true;
        private List<DatabaseNode> _AttachedDatabases = new List<DatabaseNode>();


        public Operator()
        {
        }

        public Nullable<int> OperatorID { get { return _OperatorID; } set { _OperatorID = value; } }
        public string OperatorName { get { return _OperatorName; } set { _OperatorName = value; } }
        public bool OperatorActive { get { return _OperatorActive; } set { _OperatorActive = value; } }
        public List<DatabaseNode> AttachedDatabases { get { return _AttachedDatabases; } set { _AttachedDatabases = value; } }



        /// <summary>
        /// With no ID and the name "Ann", this returns " Operator Name - Ann\n"; once an ID is set,
        /// a " Data ID - " line comes first.
        /// </summary>
        public override string ToString()
        {
            string returnString = string.Empty;
            if (OperatorID != null)
            {
                returnString = returnString + " Data ID - " + this.OperatorID.ToString() + "\n";
            }
            returnString = returnString + " Operator Name - " + this.OperatorName.ToString() + "\n";
            return returnString;
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies the list reference, so the clone shares AttachedDatabases with
        /// the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
