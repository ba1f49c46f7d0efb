/*
 * Describes one file to install on a device during an update: its type code, version, source file
 * and FTP credentials, and where it goes on the device. The type code drives three derived values:
 * the final file name, a temporary name to write to first, and the target directory, which
 * fullTargetFilePath joins. The FPGA names depend on the PCB issue read from the owning request,
 * which must then be a HardwareUpdateRequest with deviceInfo set.
 */
using System;
using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    public class UpdateImage
    {
        public UpdateImage(UpdateRequest _updateRequest)
        {
            m_updateRequest = _updateRequest;
        }
        private int m_id;
        private string m_imageTypeCode;
        private int m_version;
        private string m_fileName;
        private string m_filePath;
        /// <summary>
        /// updateRequired is a plain stored flag; none of the derived names depend on it.
        /// </summary>
        private bool m_updateRequired;
        private string m_ftpHost;
        private string m_ftpUserName;
        private string m_ftpPassword;
        private UpdateRequest m_updateRequest;

        /// <summary>
        /// A null type code falls to the default branch and returns the file name unchanged. For
        /// PROG the last extension is stripped, so tool.v2.bin becomes tool.v2 and tool stays tool;
        /// that branch throws if the file name is null.
        /// </summary>
        public string targetFileName
        {
            get
            {
                switch (m_imageTypeCode)
                {
                    case "FIRMWARE":
                        return "garralia270app";
                    case "FPGA":
                        // PCB issue 9 or later selects the mk2 bitstream, so issue 9 gives
                        // garralia270mk2.bit and issue 8 gives garralia270.bit; the cast throws
                        // InvalidCastException if the request is another UpdateRequest subtype.
                        if (((HardwareUpdateRequest)m_updateRequest).deviceInfo.p_PcbIssue >= 9)
                            return "garralia270mk2.bit";
                        else
                            return "garralia270.bit";
                    case "KERNEL":
                        return "uImage";
                    case "PROG":
                        int dotIndex = m_fileName.LastIndexOf('.');
                        if (dotIndex < 0)
                            return m_fileName;
                        return m_fileName.Remove(dotIndex);
                    case "WEBSERVICE":
                        return "webservice";
                    case "UBOOT":
                        return "u-boot.bin";
                    default:
                        return m_fileName;
                }
            }
        }

        /// <summary>
        /// Types without their own temporary name, such as PROG, LIB, DB and TAR, return
        /// targetFileName, so their temporary and final names are the same.
        /// </summary>
        public string tempFileName
        {
            get
            {
                switch (m_imageTypeCode)
                {
                    case "FIRMWARE":
                        return "garralia270app.update";
                    case "FPGA":
                        if (((HardwareUpdateRequest)m_updateRequest).deviceInfo.p_PcbIssue >= 9)
                            return "garralia270mk2.bit.new";
                        else
                            return "garralia270.bit.update";
                    case "KERNEL":
                        return "uImage.update";
                    case "WEBSERVICE":
                        return "webservice.update";
                    case "UBOOT":
                        return "u-boot.bin.new";
                    default:
                        return targetFileName;
                }
            }
        }

        /// <summary>
        /// Only the listed type codes have a directory; any other code, including null, throws, and
        /// that also makes fullTargetFilePath throw.
        /// </summary>
        public string targetFilePath
        {
            get
            {
                switch (m_imageTypeCode)
                {
                    case "FIRMWARE":
                    case "PROG":
                        return "/sbin/";
                    case "FPGA":
                    case "KERNEL":
                    case "UBOOT":
                        return "/uboot/";
                    case "LIB":
                        return "/lib/";
                    case "WEBSERVICE":
                    case "DB":
                    case "TAR":
                        return "/home/";
                    default:
                        throw new Exception("Unhandled image type (" + m_imageTypeCode + ") in targetFilePath!");
                }
            }
        }

        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public string imageTypeCode
        {
            get { return m_imageTypeCode; }
            set { m_imageTypeCode = value; }
        }
        public int version
        {
            get { return m_version; }
            set { m_version = value; }
        }
        public string fileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }
        public string filePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }
        public bool updateRequired
        {
            get
            {
                return m_updateRequired;
            }
            set { m_updateRequired = value; }
        }
        public string ftpHost
        {
            get { return m_ftpHost; }
            set { m_ftpHost = value; }
        }
        public string ftpUserName
        {
            get { return m_ftpUserName; }
            set { m_ftpUserName = value; }
        }
        public string ftpPassword
        {
            get { return m_ftpPassword; }
            set { m_ftpPassword = value; }
        }

        /// <summary>
        /// Throws NullReferenceException if the type code is null.
        /// </summary>
        public string imageDescription
        {
            get { return m_imageTypeCode.ToLower() + " " + m_fileName; }
        }

        /// <summary>
        /// Example: FIRMWARE joins /sbin/ with garralia270app, giving /sbin/garralia270app.
        /// </summary>
        public string fullTargetFilePath
        {
            get { return System.IO.Path.Combine(targetFilePath, targetFileName); }
        }

        public UpdateRequest updateRequest
        {
            get { return m_updateRequest; }
            set { m_updateRequest = value; }
        }
    }
}
