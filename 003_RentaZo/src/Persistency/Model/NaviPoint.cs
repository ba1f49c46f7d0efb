/*
 * Holds one navigation point: its id, the node it belongs to, the node it links to, and a pixel
 * location, plus an image size used to turn that location into ratios. The ids are nullable, so a
 * blank instance works as a filter sample in the mapper, where null means no restriction.
 */
using System;

namespace RentaZo.Persistency.Model
{
    public class NaviPoint : DatabaseItem
    {
        private int? _NaviPointID = null;
        private int? _NodeID = null;
        private int? _LinkedNodeID = null;
        private System.Drawing.Point _Location = new System.Drawing.Point();

        public NaviPoint()
        {
 
        }
        /// <summary>
        /// Copies the four mapped fields and passes the source to the base constructor; Location is
        /// a struct, so it is copied by value. NavImageSize is not copied.
        /// </summary>
        public NaviPoint(NaviPoint Point):base(Point)
        {
            NaviPointID = Point.NaviPointID;
            NodeID = Point.NodeID;
            LinkedNodeID = Point.LinkedNodeID;
            Location = Point.Location;
        }

        public int? NaviPointID
        {
            get
            {
                return _NaviPointID;
            }
            set
            {
                _NaviPointID = value;
            }
        }
        public int? NodeID
        {
            get
            {
                return _NodeID;
            }
            set
            {
                _NodeID = value;
            }
        }
        public int? LinkedNodeID
        {
            get
            {
                return _LinkedNodeID;
            }
            set
            {
                _LinkedNodeID = value;
            }
        }
        public System.Drawing.Point Location
        {
            get
            {
                return _Location;
            }
            set
            {
                _Location = value;
            }
        }
        public System.Drawing.Size NavImageSize { get; set; }
        public static string className
        {
            get { return "NaviPoint"; }
        }

        /// <summary>
        /// A location of (200,150) on an 800x600 image gives XRatio 0.25 and YRatio 0.25. With the
        /// default empty size, the double division yields infinity or NaN rather than an exception.
        /// </summary>
        public double YRatio
        {
            get
            {
                return Convert.ToDouble(Location.Y) / Convert.ToDouble(NavImageSize.Height);
            }
        }

        public double XRatio
        {
            get
            {
                return Convert.ToDouble(Location.X) / Convert.ToDouble(NavImageSize.Width);
            }
        }
        public override string ToString()
        {
            return String.Format("id {0}, node id {1}, linked id {2}", NaviPointID, NodeID, LinkedNodeID);
        }

    }
}
