/*
 * Holds a set of database connection settings as string properties that all start empty, and
 * derives a SQLite database file name from the device type that BLShared reports as connected. The
 * settings are stored as given, with no checks; only SQLiteDatabase is computed, and ToString
 * joins the settings into one line of text.
 */
using System;
using System.Resources;

using RentaZo.Database;

namespace RentaZo.Base_Classes
{
    public class DBConnection
    {
        private String _Provider = String.Empty;
        private String _ServerHost = String.Empty;
        private String _ServerPort = String.Empty;
        private String _UserName = String.Empty;
        private String _Password = String.Empty;
        private String _Database = String.Empty;
        private String _Schema = String.Empty;

        public String Provider
        {
            get { return _Provider; }
            set { _Provider = value; }
        }

        public String ServerHost
        {
            get { return _ServerHost; }
            set { _ServerHost = value; }
        }

        public String ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = value; }
        }

        public String UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public String Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public String Database
        {
            get { return _Database; }
            set { _Database = value; }
        }

        public String Schema
        {
            get { return _Schema; }
            set { _Schema = value; }
        }


        /// <summary>
        /// Computed on every read rather than stored, so it follows whichever device is connected
        /// at that moment. Each of the two known device types maps to its own file name, and any
        /// other value yields the literal "unknown" instead of null or an exception.
        /// </summary>
        public String SQLiteDatabase
        {
            get 
            { 
                if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk1)
                {
                    return "predmain.db";
                }
                else if (BLShared.DeviceTypeConnected == BLShared.DeviceType.GARRALIA270_mk2)
                {
                    return "predmain_garralia270_mk2.db";
                }
                else
                { 
                    return "unknown"; 
                }
            }
        }

        public override String ToString()
        {
            String s = "DBConnection:";
            s += " provider: " + this.Provider;
            s += " host: " + this.ServerHost;
            s += " port: " + this.ServerPort;
            s += " username: " + this.UserName;
            s += " password: " + this.Password;
            s += " db: " + this.Database;
            // Schema is not part of this text. The sqldb entry reads SQLiteDatabase, so two calls
            // can differ if the connected device changes between them.
            s += " sqldb: " + this.SQLiteDatabase;
            return s;
        }
    }
}
