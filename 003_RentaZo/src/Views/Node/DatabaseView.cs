/*
 * Pairs an optional database ID with a name that starts empty rather than null.
 */
using System;

namespace RentaZo.Views.Node
{
    public  class DatabaseView
    {
        public int? DatabaseID { get; set; }

        public string DatabaseName { get; set; }

        public DatabaseView()
        {
            DatabaseName = String.Empty;
        }
    }
}
