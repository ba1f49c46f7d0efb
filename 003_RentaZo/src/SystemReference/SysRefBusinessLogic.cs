/*
 * Business layer over SysRefDataAccess for setting up and maintaining database schemas and seeding
 * reference data. Most methods forward to the data-access object, turn its result into a bool, log
 * failed renames, and pass any exception on to the caller. InitializeReferences creates the
 * database objects, then fills FFT points and window types from embedded XML resources and saves a
 * fixed set of alarm colour names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using RentaZo.Properties;

namespace RentaZo.SystemReference
{
    public class SysRefBusinessLogic
    {
        private SysRefDataAccess _DataAccess = new SysRefDataAccess();

        public bool InitializeDatabaseSchema()
        {
                
            try
            {
                _DataAccess.CreateDatabaseSchema();
                // Returns true only when no exception occurred; a failure never comes back as
                // false.
                return true;
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex keeps the exception type but restarts its stack trace
                // at this method; the methods below use the same pattern.
                throw ex;
            }
        }

        public bool CleanDatabaseSchema(string SchemaName,bool CreateNew)
        {
            try
            {
                _DataAccess.CleanDatabaseSchema(SchemaName,CreateNew);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool MovePublicSchema(string SchemaToMove)
        {
            try
            {
                bool processOK = false;
                // The public schema is cleaned, with CreateNew set, only after it has been renamed
                // to SchemaToMove. A failed rename is logged and returns false without any
                // cleaning.
                if (_DataAccess.ReNameSchema("public", SchemaToMove))
                {
                    _DataAccess.CleanDatabaseSchema("public", true);
                    processOK = true;
                }
                else
                {
                    Log.Instance.LogMsg("Move public schema to " + SchemaToMove + " failed.", Log.Level.Error);
                }
                return processOK;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool RenameSchema(string oldname, string newname)
        {
            try
            {
                bool editOk = false;
                // A false result from EditSchema is logged at Error level and returned as false,
                // while exceptions propagate to the caller.
                if (_DataAccess.EditSchema(oldname, newname))
                {
                    editOk = true;
                }
                else
                {
                    Log.Instance.LogMsg("Schema rename failed.", Log.Level.Error);
                }
                return editOk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool IsSchemaNameExists(string schemaname)
        {
            try
            {
               return _DataAccess.IsSchemaNameExists(schemaname);
            }
            catch (Exception ex)
            {
               throw ex;
            }

        }

        public bool InitializeReferences()
        {
            try
            {
                // Database objects are created before any reference rows are saved into them.
                _DataAccess.CreateDatabaseObjects();

                XmlSerializer ser = null;
                Stream reader = null;

                List<FFTPoint> FFTPoints = new List<FFTPoint>();
                // The serializer is built for the list type, so the resource bytes, read through a
                // MemoryStream, must hold a serialized List<FFTPoint>.
                ser = new XmlSerializer(FFTPoints.GetType());
                reader = new MemoryStream(RentaZo.Properties.Resources.FFTPoints);
                FFTPoints = (List<FFTPoint>)ser.Deserialize(reader);
                // The bool results of SaveFFTPoints and SaveWindowTypes are not checked, so this
                // method's true means only that nothing threw.
                SaveFFTPoints(FFTPoints);
                List<WindowType> WindowTypes = new List<WindowType>();
                ser = new XmlSerializer(WindowTypes.GetType());
                reader = new MemoryStream(RentaZo.Properties.Resources.WindowTypes); 
                WindowTypes = (List<WindowType>)ser.Deserialize(reader);
                SaveWindowTypes(WindowTypes);

                // Eight colour names are saved in this order, from Black to White.
                List<string> AlarmColors = new List<string>();
                AlarmColors.Add("Black");
                AlarmColors.Add("Blue");
                AlarmColors.Add("Cyan");
                AlarmColors.Add("Green");
                AlarmColors.Add("Yellow");
                AlarmColors.Add("Orange");
                AlarmColors.Add("Red");
                AlarmColors.Add("White");
                _DataAccess.SaveAlarmColors(AlarmColors);


                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The save methods return the data-access result, and the retrieve methods return its
        /// lists or its single FFTPoint unchanged, with no caching or exception handling.
        /// </summary>
        public bool SaveFFTPoints(List<FFTPoint> FFTPoints)
        {
            return _DataAccess.SaveFFTPoints(FFTPoints); 
        }

        public bool SaveWindowTypes(List<WindowType> WindowTypes)
        {
           return  _DataAccess.SaveWindowTypes(WindowTypes);
        }

        public List<WindowType> RetrieveWindowTypes()
        {
            return _DataAccess.GetWindowTypes();
        }

        public List<FFTPoint> RetrieveFFTPoints()
        {
            return  _DataAccess.GetFFTPoints();
        }

        public FFTPoint RetrieveFFTPoint(int FFTPoints)
        {
            return _DataAccess.GetFFTPoint(FFTPoints);
        }



    
    }
}
