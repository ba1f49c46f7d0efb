/*
 * Stores a schema code and builds a readable label from it each time SchemaText is read, so the
 * label always follows the current SchemaCode.
 */
using System;


namespace RentaZo.SystemConfig
{
    public class Schema
    {
        private string _Code = string.Empty;
        private string _Text = string.Empty;

        public string SchemaCode
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        } // SchemaCode

        public string SchemaText
        {
            get
            {
                return GetSchemaText();
            }
            set
            {
                _Text = value;
            }
        } // SchemaText


        #region supporting methods
        /// <summary>
        /// gets schema text from the schema code (tenant_schemaname), e.g. mydatafolder, datafolder(tenant name) or schema name(tenant name)
        /// </summary>
        /// <returns>schema text</returns>
        private string GetSchemaText()
        {
            string schematext = string.Empty;
            // Splits at the first underscore: the part before it is the tenant and the rest is the
            // schema name, e.g. "T1_sales" gives "sales(T1)"; a code with no underscore is
            // returned as is, and a null code makes IndexOf throw.
            if (SchemaCode.IndexOf("_") >= 0)
            {
                string schemaname = SchemaCode.Substring(SchemaCode.IndexOf("_") + 1);
                string tenant = SchemaCode.Substring(0, SchemaCode.IndexOf("_"));
                // The name "default" matches in any letter case, but the tenant check below is
                // case-sensitive, so "T1_Default" gives "mydatafolder" only when T1 equals the
                // licence serial number, else "datafolder(T1)".
                if (schemaname.ToLower() == "default")
                {
                    if (tenant == RentaZo.Base_Classes.License.LicenseLogic.p_SerialNumber)
                    {
                        schematext = "mydatafolder";
                    }
                    else
                    {
                        schematext = "datafolder" + "(" + tenant + ")";
                    }
                }
                else
                {
                    schematext = schemaname + "(" + tenant + ")";
                }
            }
            else
            {
                schematext = SchemaCode;
            }

            return schematext;
        }
        #endregion
    } // Schema
}
