/*
 * Describes one synchronisation job: a local path, a remote path, a size, a Direction and whether
 * it runs in the background. The constructor sets every field, and every property can also be
 * rewritten afterwards, so a job can be changed after it is created.
 */
using System;

namespace RentaZo.Device.Synchronisation.Base
{
    class TransferInfo
    {
        /// <summary>
        /// Eleven values: each operation appears once plain and once with the Scp suffix, except
        /// SystemCommandScp, which has only the Scp form.
        /// </summary>
        public enum Direction
        {
            Download,
            DownloadScp,
            Upload,
            UploadScp,
            Process,
            ProcessScp,
            Copy,
            CopyScp,
            Command,
            CommandScp,
            SystemCommandScp
        }

        private String m_localPath;
        private String m_remotePath;
        /// <summary>
        /// Held as an int, so a size above int.MaxValue cannot be stored.
        /// </summary>
        private int m_filesize;
        private Direction m_direction;
        private bool m_runInBackground;

        public TransferInfo(String localPath, String remotePath, int size, Direction dir, bool runInBackground)
        {
            this.m_localPath = localPath;
            this.m_remotePath = remotePath;
            this.m_filesize = size;
            this.m_direction = dir;
            this.m_runInBackground = runInBackground;
        }

        public String p_localPath
        {
            get { return m_localPath; }
            set { m_localPath = value; }
        }

        public String p_remotePath
        {
            get { return m_remotePath; }
            set { m_remotePath = value; }
        }

        public int p_filesize
        {
            get { return m_filesize; }
            set { m_filesize = value; }
        }

        public Direction p_direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        public bool p_runInBackground
        {
            get { return m_runInBackground; }
            set { m_runInBackground = value; }
        }
    }
}
