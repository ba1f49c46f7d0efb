/*
 * Tree view node for a database: the constructor sets its node type to Database and its NodeOrder
 * to 0, and it can carry an icon.
 */
using RentaZo.SystemImage;
using RentaZo.Alarm;
using RentaZo.Event;
using RentaZo.Node;

namespace RentaZo.Views.TreeView
{
    public class DatabaseView : NodeBaseView
    {
        private SysImage _DatabaseIcon;

        public DatabaseView()
        {
            this.TreeNodeType = RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.Database;
            this.NodeOrder = 0;
        }

        public SysImage DatabaseIcon
        {
            get { return _DatabaseIcon; }
            set { _DatabaseIcon = value; }
        }
    }
}
