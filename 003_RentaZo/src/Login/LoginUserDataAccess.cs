using System;
using System.Collections.Generic;
using System.Data;
using RentaZo.Database;

namespace RentaZo.Login
{
    /// <summary>
    /// Data access for the login users (tbl_mast_usermaster) and the sensor soft IDs each user
    /// owns (tbl_mast_userowned_sensors, created by SysConfigDataAccess). Every value reaches the
    /// database as a command parameter.
    /// </summary>
    public class LoginUserDataAccess : DataAccess
    {
        /// <summary>
        /// The account LoginUserManager.InitializeLoginUser seeds. It is the system user that
        /// RetrieveAllLoginUsers leaves out unless asked for it.
        /// </summary>
        private const string _SystemUserName = "kmus";

        /// <summary>
        /// The owned soft IDs are kept as one comma separated text per list.
        /// </summary>
        private const char _SoftIDSeparator = ',';

        private const string _SelectLoginUser = "select user_id, user_displayname, user_name, user_password, user_active, user_admin, user_read, user_write from tbl_mast_usermaster";

        private string _sSQL = string.Empty;

        /// <summary>
        /// LoginUserManager keeps one instance for the whole run, so each call takes the database
        /// DAShared holds at that moment (frmDbSetup replaces it when it sets up another one).
        /// </summary>
        private new IDatabase _Database { get { return DAShared.GetDatabase(); } }

        #region Database Creation SQL
        /// <summary>
        /// Drops and recreates the table empty. CASCADE also drops the foreign key of
        /// tbl_mast_userowned_sensors, which SysConfigDataAccess.CreateDatabaseObjects recreates
        /// after this with its key to the new table.
        /// </summary>
        private string CreateUserMaster()
        {
            string s = "DROP TABLE IF EXISTS tbl_mast_usermaster CASCADE;DROP SEQUENCE IF EXISTS seq_usermaster;";
            s += "CREATE SEQUENCE seq_usermaster " +
                " INCREMENT 1 " +
                " MINVALUE 1 " +
                " MAXVALUE 9223372036854775807 " +
                " START 1 " +
                " CACHE 1;" +
                "ALTER TABLE seq_usermaster OWNER TO postgres;" +
                "CREATE TABLE tbl_mast_usermaster" +
                "(" +
                "  user_id integer NOT NULL DEFAULT nextval('seq_usermaster'::regclass)," +
                "  user_displayname character varying(100) NOT NULL," +
                "  user_name character varying(50) NOT NULL," +
                "  user_password character varying(50) NOT NULL," +
                "  user_active boolean NOT NULL DEFAULT true," +
                "  user_admin boolean NOT NULL DEFAULT false," +
                "  user_read boolean NOT NULL DEFAULT true," +
                "  user_write boolean NOT NULL DEFAULT false," +
                "  CONSTRAINT pk_usermaster PRIMARY KEY (user_id)," +
                "  CONSTRAINT uq_username UNIQUE (user_name)" +
                ")" +
                "WITH (OIDS=FALSE);" +
                "ALTER TABLE tbl_mast_usermaster OWNER TO postgres;";
            return s;
        }

        public bool CreateDatabaseObjects()
        {
            _sSQL = CreateUserMaster();
            ExecuteCommand(_sSQL);
            return true;
        }
        #endregion

        #region Login Users
        public bool LoginUserExists(string UserName, string Password)
        {
            return RetrieveLoginUser(UserName, Password) != null;
        }

        /// <summary>
        /// Name and password must both match exactly. Null when no user matches.
        /// </summary>
        public LoginUser RetrieveLoginUser(string UserName, string Password)
        {
            _sSQL = _SelectLoginUser + " where user_name=" + _Database.FormatParameterName("user_name") +
                " and user_password=" + _Database.FormatParameterName("user_password") + ";";
            List<LoginUser> users = ReadLoginUsers(_sSQL, CreateParameter("user_name", UserName), CreateParameter("user_password", Password));
            return users.Count > 0 ? users[0] : null;
        }

        /// <summary>
        /// Null when no user has this ID.
        /// </summary>
        public LoginUser RetrieveLoginUser(int UserID)
        {
            _sSQL = _SelectLoginUser + " where user_id=" + _Database.FormatParameterName("user_id") + ";";
            List<LoginUser> users = ReadLoginUsers(_sSQL, CreateParameter("user_id", UserID));
            return users.Count > 0 ? users[0] : null;
        }

        public bool UserNameExists(string UserName)
        {
            _sSQL = _SelectLoginUser + " where user_name=" + _Database.FormatParameterName("user_name") + ";";
            return ReadLoginUsers(_sSQL, CreateParameter("user_name", UserName)).Count > 0;
        }

        /// <summary>
        /// In order of creation. Without WithSystemUser the seeded system user is left out.
        /// </summary>
        public List<LoginUser> RetrieveAllLoginUsers(bool WithSystemUser)
        {
            if (WithSystemUser)
            {
                return ReadLoginUsers(_SelectLoginUser + " order by user_id;");
            }
            _sSQL = _SelectLoginUser + " where user_name<>" + _Database.FormatParameterName("user_name") + " order by user_id;";
            return ReadLoginUsers(_sSQL, CreateParameter("user_name", _SystemUserName));
        }

        /// <summary>
        /// On success the new ID is written back to CurrentUser.
        /// </summary>
        public bool SaveLoginUser(LoginUser CurrentUser)
        {
            _sSQL = "insert into tbl_mast_usermaster (user_displayname, user_name, user_password, user_active, user_admin, user_read, user_write) values (" +
                _Database.FormatParameterName("user_displayname") + "," +
                _Database.FormatParameterName("user_name") + "," +
                _Database.FormatParameterName("user_password") + "," +
                _Database.FormatParameterName("user_active") + "," +
                _Database.FormatParameterName("user_admin") + "," +
                _Database.FormatParameterName("user_read") + "," +
                _Database.FormatParameterName("user_write") + ");" +
                _Database.LastInsertID("seq_usermaster");
            IDbCommand command = CreateCommand(_sSQL, UserParameters(CurrentUser));
            _Database.OpenConnection();
            try
            {
                CurrentUser.UserID = Convert.ToInt32(command.ExecuteScalar());
                return true;
            }
            finally
            {
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// UserID selects the row. False when no row has that ID.
        /// </summary>
        public bool UpdateLoginUser(LoginUser CurrentUser)
        {
            _sSQL = "update tbl_mast_usermaster set " +
                "user_displayname=" + _Database.FormatParameterName("user_displayname") + "," +
                "user_name=" + _Database.FormatParameterName("user_name") + "," +
                "user_password=" + _Database.FormatParameterName("user_password") + "," +
                "user_active=" + _Database.FormatParameterName("user_active") + "," +
                "user_admin=" + _Database.FormatParameterName("user_admin") + "," +
                "user_read=" + _Database.FormatParameterName("user_read") + "," +
                "user_write=" + _Database.FormatParameterName("user_write") +
                " where user_id=" + _Database.FormatParameterName("user_id") + ";";
            List<IDataParameter> parameters = new List<IDataParameter>(UserParameters(CurrentUser));
            parameters.Add(CreateParameter("user_id", CurrentUser.UserID.Value));
            return ExecuteCommand(_sSQL, parameters.ToArray()) > 0;
        }

        /// <summary>
        /// The user's owned soft IDs go with it (ON DELETE CASCADE of tbl_mast_userowned_sensors).
        /// </summary>
        public bool DeleteLoginUser(int UserID)
        {
            _sSQL = "delete from tbl_mast_usermaster where user_id=" + _Database.FormatParameterName("user_id") + ";";
            return ExecuteCommand(_sSQL, CreateParameter("user_id", UserID)) > 0;
        }
        #endregion

        #region User Owned Sensors
        public bool IsUserOwnedSoftIDsExists(int UserID)
        {
            _sSQL = "select count(*) from tbl_mast_userowned_sensors where user_id=" + _Database.FormatParameterName("user_id") + ";";
            IDbCommand command = CreateCommand(_sSQL, CreateParameter("user_id", UserID));
            _Database.OpenConnection();
            try
            {
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
            finally
            {
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// The extended list when Extended is set, else the basic list. Empty when the user owns
        /// none.
        /// </summary>
        public List<string> UserOwnedSoftIDs(int UserID, bool Extended)
        {
            List<string> softIDs = new List<string>();
            _sSQL = "select " + (Extended ? "ext_sensors" : "basic_sensors") +
                " from tbl_mast_userowned_sensors where user_id=" + _Database.FormatParameterName("user_id") + ";";
            IDbCommand command = CreateCommand(_sSQL, CreateParameter("user_id", UserID));
            IDataReader reader = null;
            _Database.OpenConnection();
            try
            {
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    softIDs.AddRange(reader[0].ToString().Split(new char[] { _SoftIDSeparator }, StringSplitOptions.RemoveEmptyEntries));
                }
                return softIDs;
            }
            finally
            {
                if (reader != null) reader.Close();
                _Database.CloseConnection();
            }
        }

        /// <summary>
        /// Replaces both lists of the user at once.
        /// </summary>
        public bool SaveUserOwnedSoftIDs(int UserID, List<string> BasicSoftIds, List<string> ExtSoftIds)
        {
            _sSQL = "delete from tbl_mast_userowned_sensors where user_id=" + _Database.FormatParameterName("user_id") + ";" +
                "insert into tbl_mast_userowned_sensors (user_id, basic_sensors, ext_sensors) values (" +
                _Database.FormatParameterName("user_id") + "," +
                _Database.FormatParameterName("basic_sensors") + "," +
                _Database.FormatParameterName("ext_sensors") + ");";
            ExecuteCommand(_sSQL,
                CreateParameter("user_id", UserID),
                CreateParameter("basic_sensors", string.Join(_SoftIDSeparator.ToString(), BasicSoftIds.ToArray())),
                CreateParameter("ext_sensors", string.Join(_SoftIDSeparator.ToString(), ExtSoftIds.ToArray())));
            return true;
        }
        #endregion

        #region Commands
        private IDataParameter CreateParameter(string Name, object Value)
        {
            IDataParameter parameter = _Database.GetParameter();
            parameter.ParameterName = _Database.FormatParameterName(Name);
            parameter.Value = Value;
            return parameter;
        }

        private IDataParameter[] UserParameters(LoginUser CurrentUser)
        {
            return new IDataParameter[]
            {
                CreateParameter("user_displayname", CurrentUser.UserDisplayName),
                CreateParameter("user_name", CurrentUser.UserName),
                CreateParameter("user_password", CurrentUser.Password),
                CreateParameter("user_active", CurrentUser.IsActive),
                CreateParameter("user_admin", CurrentUser.IsAdmin),
                CreateParameter("user_read", CurrentUser.HasReadRights),
                CreateParameter("user_write", CurrentUser.HasWriteRights)
            };
        }

        /// <summary>
        /// The command runs in the current transaction, if one was begun.
        /// </summary>
        private IDbCommand CreateCommand(string CommandText, params IDataParameter[] Parameters)
        {
            IDbCommand command = _Database.GetCommand();
            command.CommandText = CommandText;
            command.Connection = _Database.GetConnection();
            _Database.Attach(command);
            foreach (IDataParameter parameter in Parameters)
            {
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// Returns the number of rows changed.
        /// </summary>
        private int ExecuteCommand(string CommandText, params IDataParameter[] Parameters)
        {
            IDbCommand command = CreateCommand(CommandText, Parameters);
            _Database.OpenConnection();
            try
            {
                return command.ExecuteNonQuery();
            }
            finally
            {
                _Database.CloseConnection();
            }
        }

        private List<LoginUser> ReadLoginUsers(string CommandText, params IDataParameter[] Parameters)
        {
            List<LoginUser> users = new List<LoginUser>();
            IDbCommand command = CreateCommand(CommandText, Parameters);
            IDataReader reader = null;
            _Database.OpenConnection();
            try
            {
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    LoginUser user = new LoginUser();
                    user.UserID = Convert.ToInt32(reader["user_id"]);
                    user.UserDisplayName = reader["user_displayname"].ToString();
                    user.UserName = reader["user_name"].ToString();
                    user.Password = reader["user_password"].ToString();
                    user.IsActive = Convert.ToBoolean(reader["user_active"]);
                    user.IsAdmin = Convert.ToBoolean(reader["user_admin"]);
                    user.HasReadRights = Convert.ToBoolean(reader["user_read"]);
                    user.HasWriteRights = Convert.ToBoolean(reader["user_write"]);
                    users.Add(user);
                }
                Log.Instance.LogMsg("login users read from DB - " + _Database.DbType + " - " + users.Count + " user(s)", Log.Level.Verbose);
                return users;
            }
            finally
            {
                if (reader != null) reader.Close();
                _Database.CloseConnection();
            }
        }
        #endregion
    }
}
