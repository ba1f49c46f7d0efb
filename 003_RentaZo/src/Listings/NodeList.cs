/*
 * Plain data holder that pairs a node's integer ID with its name and its path. Both strings start
 * as empty strings, not null.
 */
namespace RentaZo.Listings
{
    public class NodeList
    {
        public int NodeID
        {
            get { return _NodeID; }
            set { _NodeID = value; }
        }

        private int _NodeID;

        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }

        private string _NodeName = string.Empty;

        public string NodePath
        {
            get { return _NodePath; }
            set { _NodePath = value; }
        }

        private string _NodePath = string.Empty;
    }
}
