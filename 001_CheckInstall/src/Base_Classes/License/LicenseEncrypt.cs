using System;

// One source for both parts: 001 (which defines CHECKINSTALL) compiles it as
// CheckInstall.Base_Classes.License.LicenseEncrypt, 003 as RentaZo.Base_Classes.License.LicenseEncrypt.
#if CHECKINSTALL
namespace CheckInstall.Base_Classes.License
#else
namespace RentaZo.Base_Classes.License
#endif
{
    /// <summary>
    ///    License key encryption
    /// </summary>
    class LicenseEncrypt
    {
        public LicenseEncrypt()
        {
        }

        /// <summary>
        /// Calculates Hardware code based on CPU and disk serial numbers
        /// </summary>
        /// <param name="hwc">hardware code</param>
        public void GenerateHardwareCode(out Int32 hwc)
        {
            string CpuId = string.Empty;
            string DiskId = string.Empty;
            System.Management.ManagementClass mc = new System.Management.ManagementClass("win32_processor");
            System.Management.ManagementObjectCollection moc = mc.GetInstances();

            foreach (System.Management.ManagementObject mo in moc)
            {
                if (mo.Properties["processorID"].Value == null)
                {
                    break;
                }
                CpuId = mo.Properties["processorID"].Value.ToString();
                break;
            }

            if (CpuId == string.Empty)
            {
                mc = new System.Management.ManagementClass("Win32_ComputerSystemProduct");
                moc = mc.GetInstances();

                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (mo.Properties["UUID"].Value == null)
                    {
                        break;
                    }
                    CpuId = mo.Properties["UUID"].Value.ToString();
                    break;
                }
            }
            string driveLetter = "C";

            System.Management.ManagementObject dsk = new System.Management.ManagementObject(@"win32_logicaldisk.deviceid=""" + driveLetter + ":\"");
            dsk.Get();
            DiskId = dsk["VolumeSerialNumber"].ToString();

            int nCpuId = Convert.ToInt32(CpuId.Substring(0, 7), 16);
            int nDiskId = Convert.ToInt32(DiskId.Substring(0, 7), 16);
            int n1Hwc = Shake(nCpuId, nDiskId);
            hwc = n1Hwc % 1000000000;
        }

        public bool VerifyDealerLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeDealer(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyStaticLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeTrending(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyStaticMINENORLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeTrendingMINENOR(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyDynamicLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeAnalysis(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyDynamicMINENORLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeAnalysisMINENOR(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyDevelopmentLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeDevelopment(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyStaticNetworkLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeStaticNetwork(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyStaticNetworkMINENORLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeStaticNetworkMINENOR(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyDynamicNetworkLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeDynamicNetwork(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        public bool VerifyDynamicNetworkMINENORLicenceCode(Int32 serialNr, Int32 hwc, Int32 licence)
        {
            Int32 n1Serial = serialNr;
            ShakeDynamicNetworkMINENOR(ref n1Serial, hwc);

            Int32 n1Licence = n1Serial % 1000000000;
            if (n1Licence == licence)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Encrypt seed with hardwarecode
        /// </summary>
        /// <param name="key1">Hardware code</param>
        private void ShakeDealer(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6;
            for (int i = 0; i < 10; i++)
            {
                t0 = (n1Seed >> 5) & 0x01;
                t1 = (n1Seed >> 9) & 0x01;
                t2 = (n1Seed >> 7) & 0x01;
                t3 = (n1Seed >> 20) & 0x01;
                t4 = (n1Seed >> 11) & 0x01;
                t5 = (n1Seed >> 17) & 0x01;
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (int i = 0; i < 10; i++)
            {
                t0 = ((n1Seed >> 5) & 0x01) ^ ((key1 >> 5) & 0x01);
                t1 = ((n1Seed >> 9) & 0x01) ^ ((key1 >> 9) & 0x01);
                t2 = ((n1Seed >> 7) & 0x01) ^ ((key1 >> 7) & 0x01);
                t3 = ((n1Seed >> 20) & 0x01) ^ ((key1 >> 20) & 0x01);
                t4 = ((n1Seed >> 11) & 0x01) ^ ((key1 >> 11) & 0x01);
                t5 = ((n1Seed >> 17) & 0x01) ^ ((key1 >> 17) & 0x01);
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeTrending(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6;
            for (int i = 0; i < 12; i++)
            {
                t0 = (n1Seed >> 25) & 0x01;
                t1 = (n1Seed >> 2) & 0x01;
                t2 = (n1Seed >> 16) & 0x01;
                t3 = (n1Seed >> 11) & 0x01;
                t4 = (n1Seed >> 7) & 0x01;
                t5 = (n1Seed >> 20) & 0x01;
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (int i = 0; i < 12; i++)
            {
                t0 = ((n1Seed >> 25) & 0x01) ^ ((key1 >> 25) & 0x01);
                t1 = ((n1Seed >> 2) & 0x01) ^ ((key1 >> 2) & 0x01);
                t2 = ((n1Seed >> 16) & 0x01) ^ ((key1 >> 16) & 0x01);
                t3 = ((n1Seed >> 11) & 0x01) ^ ((key1 >> 11) & 0x01);
                t4 = ((n1Seed >> 7) & 0x01) ^ ((key1 >> 7) & 0x01);
                t5 = ((n1Seed >> 20) & 0x01) ^ ((key1 >> 20) & 0x01);
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeTrendingMINENOR(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6 = 0;
            for (Int32 i = 0; i < 7; i++)
            {
                t0 = (n1Seed >> 28) & 0x01;
                t1 = (n1Seed >> 12) & 0x01;
                t2 = (n1Seed >> 23) & 0x01;
                t3 = (n1Seed >> 14) & 0x01;
                t4 = (n1Seed >> 7) & 0x01;
                t5 = (n1Seed >> 5) & 0x01;
                t6 = (n1Seed >> 22) & 0x01;

                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5 ^ t6;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (int i = 0; i < 7; i++)
            {
                t0 = ((n1Seed >> 28) & 0x01) ^ ((key1 >> (28 + i)) & 0x01);
                t1 = ((n1Seed >> 12) & 0x01) ^ ((key1 >> (12 + i)) & 0x01);
                t2 = ((n1Seed >> 23) & 0x01) ^ ((key1 >> (23 + i)) & 0x01);
                t3 = ((n1Seed >> 14) & 0x01) ^ ((key1 >> (14 + i)) & 0x01);
                t4 = ((n1Seed >> 7) & 0x01) ^ ((key1 >> (7 + i)) & 0x01);
                t5 = ((n1Seed >> 5) & 0x01) ^ ((key1 >> (5 + i)) & 0x01);

                n1Seed <<= 1;
                n1Seed += t0;

                n1Seed <<= 1;
                n1Seed += t1;

                n1Seed <<= 1;
                n1Seed += t2;

                n1Seed <<= 1;
                n1Seed += t3;

                n1Seed <<= 1;
                n1Seed += t4;

                n1Seed <<= 1;
                n1Seed += t5;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeAnalysis(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6;
            for (Int32 i = 0; i < (15); i++)
            {
                t0 = (n1Seed >> 13) & 0x01;
                t1 = (n1Seed >> 4) & 0x01;
                t2 = (n1Seed >> 20) & 0x01;
                t3 = (n1Seed >> 8) & 0x01;
                t4 = (n1Seed >> 7) & 0x01;
                t5 = (n1Seed >> 15) & 0x01;
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (Int32 i = 0; i < (15); i++)
            {
                t0 = ((n1Seed >> 13) & 0x01) ^ ((key1 >> 13) & 0x01);
                t1 = ((n1Seed >> 4) & 0x01) ^ ((key1 >> 4) & 0x01);
                t2 = ((n1Seed >> 20) & 0x01) ^ ((key1 >> 20) & 0x01);
                t3 = ((n1Seed >> 8) & 0x01) ^ ((key1 >> 8) & 0x01);
                t4 = ((n1Seed >> 7) & 0x01) ^ ((key1 >> 7) & 0x01);
                t5 = ((n1Seed >> 15) & 0x01) ^ ((key1 >> 15) & 0x01);
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeAnalysisMINENOR(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6 = 0;
            for (Int32 i = 0; i < 5; i++)
            {
                t0 = (n1Seed >> 12) & 0x01;
                t1 = (n1Seed >> 4) & 0x01;
                t2 = (n1Seed >> 20) & 0x01;
                t3 = (n1Seed >> 8) & 0x01;
                t4 = (n1Seed >> 7) & 0x01;
                t5 = (n1Seed >> 15) & 0x01;
                t6 = (n1Seed >> 13) & 0x01;

                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5 ^ t6;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (Int32 i = 0; i < 5; i++)
            {
                t0 = ((n1Seed >> 12) & 0x01) ^ ((key1 >> (12 + i)) & 0x01);
                t1 = ((n1Seed >> 4) & 0x01) ^ ((key1 >> (4 + i)) & 0x01);
                t2 = ((n1Seed >> 20) & 0x01) ^ ((key1 >> (20 + i)) & 0x01);
                t3 = ((n1Seed >> 8) & 0x01) ^ ((key1 >> (8 + i)) & 0x01);
                t4 = ((n1Seed >> 7) & 0x01) ^ ((key1 >> (7 + i)) & 0x01);
                t5 = ((n1Seed >> 15) & 0x01) ^ ((key1 >> (15 + i)) & 0x01);

                n1Seed <<= 1;
                n1Seed += t0;

                n1Seed <<= 1;
                n1Seed += t1;

                n1Seed <<= 1;
                n1Seed += t2;

                n1Seed <<= 1;
                n1Seed += t3;

                n1Seed <<= 1;
                n1Seed += t4;

                n1Seed <<= 1;
                n1Seed += t5;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeDevelopment(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6, t7 = 0;
            for (int i = 0; i < (7); i++)
            {
                t0 = (n1Seed >> 18) & 0x01;
                t1 = (n1Seed >> 12) & 0x01;
                t2 = (n1Seed >> 7) & 0x01;


                t7 = t0 ^ t1 ^ t2;

                n1Seed <<= 1;
                n1Seed += t7;
            }
            for (int i = 0; i < (7); i++)
            {
                t0 = ((n1Seed >> 18) & 0x01) ^ ((key1 >> 18) & 0x01);
                t1 = ((n1Seed >> 12) & 0x01) ^ ((key1 >> 12) & 0x01);
                t2 = ((n1Seed >> 7) & 0x01) ^ ((key1 >> 7) & 0x01);


                t7 = t0 ^ t1 ^ t2;

                n1Seed <<= 1;
                n1Seed += t7;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeStaticNetwork(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6;
            for (int i = 0; i < 8; i++)
            {
                t0 = (n1Seed >> 24) & 0x01;
                t1 = (n1Seed >> 3) & 0x01;
                t2 = (n1Seed >> 15) & 0x01;
                t3 = (n1Seed >> 12) & 0x01;
                t4 = (n1Seed >> 6) & 0x01;
                t5 = (n1Seed >> 21) & 0x01;
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (int i = 0; i < 8; i++)
            {
                t0 = ((n1Seed >> 24) & 0x01) ^ ((key1 >> 24) & 0x01);
                t1 = ((n1Seed >> 3) & 0x01) ^ ((key1 >> 3) & 0x01);
                t2 = ((n1Seed >> 15) & 0x01) ^ ((key1 >> 15) & 0x01);
                t3 = ((n1Seed >> 12) & 0x01) ^ ((key1 >> 12) & 0x01);
                t4 = ((n1Seed >> 6) & 0x01) ^ ((key1 >> 6) & 0x01);
                t5 = ((n1Seed >> 21) & 0x01) ^ ((key1 >> 21) & 0x01);
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeStaticNetworkMINENOR(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6 = 0;
            for (Int32 i = 0; i < 6; i++)
            {
                t0 = (n1Seed >> 7) & 0x01;
                t1 = (n1Seed >> 1) & 0x01;
                t2 = (n1Seed >> 4) & 0x01;
                t3 = (n1Seed >> 13) & 0x01;
                t4 = (n1Seed >> 5) & 0x01;
                t5 = (n1Seed >> 22) & 0x01;


                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (Int32 i = 0; i < 6; i++)
            {
                t0 = ((n1Seed >> 7) & 0x01) ^ ((key1 >> (7 + i)) & 0x01);
                t1 = ((n1Seed >> 1) & 0x01) ^ ((key1 >> (1 + i)) & 0x01);
                t2 = ((n1Seed >> 4) & 0x01) ^ ((key1 >> (4 + i)) & 0x01);
                t3 = ((n1Seed >> 13) & 0x01) ^ ((key1 >> (13 + i)) & 0x01);
                t4 = ((n1Seed >> 5) & 0x01) ^ ((key1 >> (5 + i)) & 0x01);
                t5 = ((n1Seed >> 22) & 0x01) ^ ((key1 >> (22 + i)) & 0x01);

                n1Seed <<= 1;
                n1Seed += t0;

                n1Seed <<= 1;
                n1Seed += t1;

                n1Seed <<= 1;
                n1Seed += t2;

                n1Seed <<= 1;
                n1Seed += t3;

                n1Seed <<= 1;
                n1Seed += t4;

                n1Seed <<= 1;
                n1Seed += t5;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeDynamicNetwork(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6;
            for (Int32 i = 0; i < (9); i++)
            {
                t0 = (n1Seed >> 23) & 0x01;
                t1 = (n1Seed >> 4) & 0x01;
                t2 = (n1Seed >> 14) & 0x01;
                t3 = (n1Seed >> 13) & 0x01;
                t4 = (n1Seed >> 5) & 0x01;
                t5 = (n1Seed >> 22) & 0x01;
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (Int32 i = 0; i < (9); i++)
            {
                t0 = ((n1Seed >> 23) & 0x01) ^ ((key1 >> 23) & 0x01);
                t1 = ((n1Seed >> 4) & 0x01) ^ ((key1 >> 4) & 0x01);
                t2 = ((n1Seed >> 14) & 0x01) ^ ((key1 >> 14) & 0x01);
                t3 = ((n1Seed >> 13) & 0x01) ^ ((key1 >> 13) & 0x01);
                t4 = ((n1Seed >> 5) & 0x01) ^ ((key1 >> 5) & 0x01);
                t5 = ((n1Seed >> 22) & 0x01) ^ ((key1 >> 22) & 0x01);
                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            seed = Math.Abs(n1Seed);
        }

        private void ShakeDynamicNetworkMINENOR(ref Int32 seed, Int32 key1)
        {
            Int32 n1Seed = seed;

            Int32 t0, t1, t2, t3, t4, t5, t6 = 0;
            for (Int32 i = 0; i < 6; i++)
            {
                t0 = (n1Seed >> 23) & 0x01;
                t1 = (n1Seed >> 4) & 0x01;
                t2 = (n1Seed >> 14) & 0x01;
                t3 = (n1Seed >> 13) & 0x01;
                t4 = (n1Seed >> 5) & 0x01;
                t5 = (n1Seed >> 22) & 0x01;


                t6 = t0 ^ t1 ^ t2 ^ t3 ^ t4 ^ t5;

                n1Seed <<= 1;
                n1Seed += t6;
            }
            for (Int32 i = 0; i < 6; i++)
            {
                t0 = ((n1Seed >> 23) & 0x01) ^ ((key1 >> (23 + i)) & 0x01);
                t1 = ((n1Seed >> 4) & 0x01) ^ ((key1 >> (4 + i)) & 0x01);
                t2 = ((n1Seed >> 14) & 0x01) ^ ((key1 >> (14 + i)) & 0x01);
                t3 = ((n1Seed >> 13) & 0x01) ^ ((key1 >> (13 + i)) & 0x01);
                t4 = ((n1Seed >> 5) & 0x01) ^ ((key1 >> (5 + i)) & 0x01);
                t5 = ((n1Seed >> 22) & 0x01) ^ ((key1 >> (22 + i)) & 0x01);

                n1Seed <<= 1;
                n1Seed += t0;

                n1Seed <<= 1;
                n1Seed += t1;

                n1Seed <<= 1;
                n1Seed += t2;

                n1Seed <<= 1;
                n1Seed += t3;

                n1Seed <<= 1;
                n1Seed += t4;

                n1Seed <<= 1;
                n1Seed += t5;
            }
            seed = Math.Abs(n1Seed);
        }

        private Int32 Shake(Int32 key1, Int32 key2)
        {
            Int32 n1Key = key1 ^ key2;
            return Math.Abs(n1Key);
        }
    }
}
