/*
 * Sits between the operator screens and OperatorDataAccess. It builds Operator objects from form
 * values, resolves attached database IDs through NodeBusinessLogic, and validates names with
 * localized warning dialogs before passing writes to the data layer. Saving and updating both look
 * up an existing operator by name first, so an inactive record is either reused or blocks the
 * update. Restore maps operator IDs from an imported database to local IDs inside the caller's
 * transaction. Reads go straight to the data layer.
 */
using System;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Collections.Generic;
using System.Windows.Forms;
using RentaZo.Node;
using RentaZo.Views.Operator;
using RentaZo.Base_Classes;

namespace RentaZo.Operator
{
    public class OperatorBusinessLogic
    {
        #region RetrieveOptions enumeration

        public enum RetrieveOptions
        {
            NoAttachedDatabases = 0,
            NoAttachedDatabasesMakeActive = 1
        }

        #endregion

        #region Variables

        /// <summary>
        /// Warning and confirmation texts are looked up here by key, using
        /// BLShared.CurrentUICulture at each call.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Operator.OperatorStrings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// One data-access instance per business-logic object, and every database call below goes
        /// through it.
        /// </summary>
        private OperatorDataAccess _DataAccess = new OperatorDataAccess();

        #endregion

        #region Initialize Operator

        /// <summary>
        /// Creates the database objects before saving the default operator, since the insert needs
        /// them. The default operator is saved as active with no attached databases. Returns true
        /// once both calls finish, whatever SaveOperator returned, and exceptions go back to the
        /// caller.
        /// </summary>
        public bool InitializeOperator()
        {
            try
            {
                _DataAccess.CreateDatabaseObjects();
                SaveOperator(BLShared.DefaultOperatorName, true, new List<string>());
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Returns false and shows one warning when the name is empty or already taken.
        /// IsNewOperator is passed on to the existence check. A taken name equal to the default
        /// operator name, compared case-insensitively, gets its own message.
        /// </summary>
        private bool ValidateOperatorData(Operator CurrentOperator, bool IsNewOperator)
        {
            bool IsValid = true;

            // Only the empty string matches this test, so a null name goes on to the existence
            // check.
            if (CurrentOperator.OperatorName == string.Empty)
            {
                // Info: Missing operator name
                MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture),
                    _ResManager.GetString("String7", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                IsValid = false;
            }
            else if (_DataAccess.OperatorExsits(CurrentOperator, IsNewOperator))
            {
                // Info: Operator already exsits
                if (CurrentOperator.OperatorName.ToLower() == BLShared.DefaultOperatorName.ToLower())
                {
                    // Info: Cannot allocate Default operator
                    MessageBox.Show(_ResManager.GetString("String8", BLShared.CurrentUICulture),
                        _ResManager.GetString("String9", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Info: Operator already exists
                    MessageBox.Show(_ResManager.GetString("String10", BLShared.CurrentUICulture),
                        _ResManager.GetString("String9", BLShared.CurrentUICulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                IsValid = false;
            }

            return IsValid;
        }
        #endregion

        #region Save/Update

        /// <summary>
        /// Save Operator and its attached databases
        /// </summary>
        public bool SaveOperator(string OperatorName, bool IsActive, List<string> DatabaseIDs)
        {
            // Stays false when validation rejects the operator.
            bool _IsSaved = false;
            NodeBusinessLogic BL = new NodeBusinessLogic();
            Operator _Operator = new Operator();

            // Get new instance of operator
            _Operator.OperatorName = OperatorName;
            _Operator.OperatorActive = IsActive;
            // With an empty ID list, AttachedDatabases keeps whatever value a new Operator gives
            // it.
            if (DatabaseIDs.Count > 0)
            {
                _Operator.AttachedDatabases = BL.RetrieveDatabases(DatabaseIDs.ToArray());
            }

            // Check if the operator is inactive
            Operator _CheckOperator = _DataAccess.GetOperator(OperatorName);
            // An inactive operator with the same name is revived: its ID is copied and the record
            // is updated with the new active flag and databases, without validation. For example,
            // an inactive "OP1" with ID 5 leads to an update of ID 5 rather than a new row. Any
            // other case is validated as new and inserted.
            if ((_CheckOperator != null) && (_CheckOperator.OperatorActive == false))
            {
                _Operator.OperatorID = _CheckOperator.OperatorID;
                _IsSaved = _DataAccess.UpdateOperator(_Operator);
            }
            else
            {
                // Save it
                if (ValidateOperatorData(_Operator, true))
                {
                    _IsSaved = _DataAccess.SaveOperator(_Operator);
                }
            }

            return _IsSaved;
        }

        /// <summary>
        /// Save operator and return its operator ID
        /// </summary>
        public Operator SaveOperator(Operator currentOperator)
        {
            // Insertion is left entirely to the data layer, with no validation or dialogs here.
            return _DataAccess.SaveAndGetOperator(currentOperator);
        }

        /// <summary>
        /// Validates as a new operator, then inserts only the operator record, and PreserveID is
        /// handed to the data layer unchanged.
        /// </summary>
        public bool SaveOperatorOnly(Operator CurrentOperator, bool PreserveID)
        {
            bool _IsCreated = false;
            if (ValidateOperatorData(CurrentOperator, true))
            {
                _IsCreated = _DataAccess.SaveOperatorOnly(CurrentOperator, PreserveID);
            }
            return _IsCreated;
        }

        /// <summary>
        /// Update Operator and its attached databases
        /// </summary>
        public bool UpdateOperator(int OperatorID, string OperatorName, bool IsActive, List<string> DatabaseIDs)
        {
            // Stays false when the name belongs to an inactive operator or validation fails.
            bool _IsUpdated = false;
            NodeBusinessLogic BL = new NodeBusinessLogic();
            Operator _Operator = new Operator();

            _Operator.OperatorID = OperatorID;
            _Operator.OperatorName = OperatorName;
            _Operator.OperatorActive = IsActive;
            if (DatabaseIDs.Count > 0)
            {
                _Operator.AttachedDatabases = BL.RetrieveDatabases(DatabaseIDs.ToArray());
            }

            // Check if the operator is inactive
            Operator _CheckOperator = _DataAccess.GetOperator(OperatorName);
            // An update that would take the name of an inactive operator is refused with a
            // warning, and nothing is written.
            if ((_CheckOperator != null) && (_CheckOperator.OperatorActive == false))
            {
                // Info: Operator ID is inactive. Please contact administrator.
                MessageBox.Show(_ResManager.GetString("String11", BLShared.CurrentUICulture),
                    _ResManager.GetString("String9", BLShared.CurrentUICulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Update it
                if (ValidateOperatorData(_Operator, false))
                {
                    _IsUpdated = _DataAccess.UpdateOperator(_Operator);
                }
            }

            return _IsUpdated;
        }

        #endregion

        #region Restore

        /// <summary>
        /// Fills OpIDs with a map from each operator's ID in the imported list to its ID in the
        /// local database, matched by name. Returns true once the loop ends, and failures surface
        /// as exceptions.
        /// </summary>
        public bool RestoreOperators(int DatabaseID, List<Operator> Operators, System.Collections.Hashtable OpIDs, IDbTransaction Trans, Statistics Counter)
        {
            int? _OperatorIDRemote;
            int? _OperatorIDLocal = null;
            for (int i = 0; i < Operators.Count; i++)
            {
                _OperatorIDRemote = Operators[i].OperatorID;
                // Check if the Operator already exsits
                if (_DataAccess.OperatorExsits(Operators[i].OperatorName))
                {
                    Operator OperatorChk = _DataAccess.GetOperator(Operators[i].OperatorName);
                    _OperatorIDLocal = OperatorChk.OperatorID;
                }
                else
                {
                    // New names are inserted inside the caller's transaction and counted only when
                    // a Statistics object is given.
                    _OperatorIDLocal = this._DataAccess.SaveOperator(DatabaseID, Operators[i], Trans);
                    if (Counter != null) { Counter.NewOperators += 1; }
                }

                // Fill the Operator ID Hash Table
                OpIDs.Add(_OperatorIDRemote, _OperatorIDLocal);
            }
            return true;
        }

        #endregion

        #region Database migration

        /// <summary>
        /// Inserts within the given transaction and returns the ID from the data layer, with no
        /// validation.
        /// </summary>
        public int? SaveOperatorAndGetId(int databaseId, Operator currentOperator, IDbTransaction trans)
        {
            return _DataAccess.SaveOperator(databaseId, currentOperator, trans);
        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete operator
        /// </summary>
        public bool DeleteOperator(int OperatorID)
        {
            // Deletion runs only after the user answers Yes, and No returns false without touching
            // the data.
            if (MessageBox.Show(_ResManager.GetString("String12", BLShared.CurrentUICulture),
                _ResManager.GetString("String13", BLShared.CurrentUICulture),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                return _DataAccess.DeleteOperator(OperatorID);

            return false;
        }

        #endregion

        #region Get Operator Details

        public Operator RetrieveDefaultOperator()
        {
            return _DataAccess.GetDefaultOperator();
        }

        public Operator RetrieveOperator(int OperatorID)
        {
            return _DataAccess.GetOperator(OperatorID);
        }

        public Operator RetrieveOperator(string OperatorName)
        {
            return _DataAccess.GetOperator(OperatorName);
        }

        /// <summary>
        /// WithAttachedDatabases tells the data layer whether to load the operator's databases too.
        /// </summary>
        public Operator RetrieveOperator(int OperatorID, bool WithAttachedDatabases)
        {
            return _DataAccess.GetOperator(OperatorID, WithAttachedDatabases);
        }

        #endregion

        #region Get Operator Details (Ensured with AttachedDatabases)

        /// <summary>
        /// Get all operators with detailed information like Attached Databases.
        /// </summary>
        public List<Operator> RetrieveOperators()
        {
            return _DataAccess.GetOperators();
        }

        /// <summary>
        /// Get all operators with detailed information like Attached Databases and activate them.
        /// </summary>
        public List<Operator> RetrieveOperators(bool WithAttachedDatabases, bool MakeActive)
        {
            // Both flags are passed to the data layer unchanged.
            return _DataAccess.GetOperators(WithAttachedDatabases, MakeActive);
        }

        /// <summary>
        /// Get the operators with the given IDs
        /// </summary>
        public List<Operator> RetrieveOperators(string[] OperatorIDs)
        {
            return _DataAccess.GetOperators(OperatorIDs);
        }

        #endregion

        #region Get Operator View Details

        public List<OperatorView> RetrieveOperatorViews()
        {
            return _DataAccess.GetOperatorViews();
        }

        #endregion

        #region Attach databases

        public List<Node.DatabaseNode> RetrieveAttachedDatabases(int OperatorID)
        {
            return _DataAccess.GetAttachedDatabases(OperatorID);
        }

        /// <summary>
        /// OnlyActiveOperators is forwarded to filter the operators attached to the given database.
        /// </summary>
        public List<Operator> RetrieveAttachedOperators(int DatabaseID, bool OnlyActiveOperators)
        {
            return _DataAccess.GetAttachedOperators(DatabaseID, OnlyActiveOperators);
        }

        #endregion
    }
}
