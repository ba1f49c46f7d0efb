/*
 * Holds two plain data classes: LogoList keeps an image as a byte array loaded from a file, and
 * AttachedNodes carries a node's ID, header ID, name and category name.
 */
using System;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using System.ServiceProcess;
using System.IO;

namespace RentaZo.Listings
{
    public class LogoList
    {
        byte[] _logo;

        public byte[] LogoPicture
        {
            get { return _logo; }
            set { _logo = value; }
        }

        /// <summary>
        /// Reads the whole file at the fixed path into _logo, replacing any earlier bytes.
        /// FileMode.Open throws if the file does not exist, and Convert.ToInt32 throws for a file
        /// longer than int range.
        /// </summary>
        public void SetLogo()
        {
            FileStream fs = new FileStream(@"c:\logo.jpeg", FileMode.Open);
            BinaryReader br = new BinaryReader(fs);
            _logo = new byte[fs.Length + 1];
            _logo = br.ReadBytes(System.Convert.ToInt32(fs.Length));
            br.Close();
            fs.Close();
        }
    }

    /// <summary>
    /// Node name and category name start as empty strings; HeaderID starts as null.
    /// </summary>
    public class AttachedNodes
    {
        private int _NodeId;
        private string _HeaderID;
        private string _NodeName = string.Empty;
        private string _CategoryName = string.Empty;

        public int NodeID
        {
            get { return _NodeId; }
            set { _NodeId = value; }
        }
        public string HeaderID
        {
            get { return _HeaderID; }
            set { _HeaderID = value; }
        }
        public string NodeName
        {
            get { return _NodeName; }
            set { _NodeName = value; }
        }
        public string CategoryName
        {
            get { return _CategoryName; }
            set { _CategoryName = value; }
        }
    }
}
