using System;
using System.Management;

// One source for both parts: 001 (which defines CHECKINSTALL) compiles it as
// CheckInstall.Base_Classes.License.LicenseEncryptRecheck, 003 as RentaZo.Base_Classes.License.LicenseEncryptRecheck.
#if CHECKINSTALL
namespace CheckInstall.Base_Classes.License
#else
namespace RentaZo.Base_Classes.License
#endif
{
    internal class LicenseEncryptRecheck
    {
        public LicenseEncryptRecheck()
        {
            // Konstructor prazen
        }
        #region PUBLIC Methods
        public void GenerateHardwareCode(out int hwc)
        {
            string key1 = System.String.Empty;
            string key2 = System.String.Empty;
            // Get the processor ID ( := key1)
            ManagementClass mc = new ManagementClass("win32_processor");
            ManagementObjectCollection moc1 = mc.GetInstances();
            foreach (ManagementObject mo in moc1)
            {
                key1 = mo.Properties["processorID"].Value.ToString();
                // Take the first processor in collection.
                break;
            }
            // Get the disc serial (:= key2) of drive C.
            string driveLetter = "C";
            ManagementObject disk =
                new ManagementObject("win32_logicaldisk.deviceid=\"" + driveLetter + ":\"");
            disk.Get();
            key2 = disk["VolumeSerialNumber"].ToString();
            // Shake keys (implicitly)
            int k1 = System.Convert.ToInt32(key1.Substring(0, 7), 16);
            int k2 = System.Convert.ToInt32(key2.Substring(0, 7), 16);
            int k = Shake(k1, k2);
            hwc = k % 1000000000;
        } // GenerateHardwareCode

        public bool VerifyDealerLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeDealer(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyDealerLicenceCode

        public bool VerifyStaticLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeTrending(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyStaticLicenceCode

        public bool VerifyStaticMINENORLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeTrendingMINENOR(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyStaticMINENORLicenceCode

        public bool VerifyDynamicLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeAnalysis(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyDynamicLicenceCode

        public bool VerifyDynamicMINENORLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeAnalysisMINENOR(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyDynamicMINENORLicenceCode

        public bool VerifyDevelopmentLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeDevelopment(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyDevelopmentLicenceCode

        public bool VerifyStaticNetworkLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeStaticNetwork(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyStaticNetworkLicenceCode

        public bool VerifyStaticNetworkMINENORLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeStaticNetworkMINENOR(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyStaticNetworkMINENORLicenceCode

        public bool VerifyDynamicNetworkLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeDynamicNetwork(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyDynamicNetworkLicenceCode

        public bool VerifyDynamicNetworkMINENORLicenceCode(int serialNr, int hwc, int licence)
        {
            int key = serialNr;
            ShakeDynamicNetworkMINENOR(ref key, hwc);
            return ((key % 1000000000) == licence);
        } // VerifyDynamicNetworkMINENORLicenceCode
        #endregion PUBLIC Methods

        #region PRIVATE Methods
        private void ShakeDealer(ref int seed, int key1)
        {
            int loop;
            int b = seed;                  // b is the output bit

            // Feedback from register bits.
            for (loop = 0; loop < 10; loop++)
            {
                int s1 = (b >> 5) & 0x1;
                int s2 = (b >> 9) & 0x1;
                int s3 = (b >> 7) & 0x1;
                int s4 = (b >> 20) & 0x1;
                int s5 = (b >> 11) & 0x1;
                int s6 = (b >> 17) & 0x1;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += t;
            } // for	
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 10; loop++)
            {
                int k5 = (key1 >> 5) & 0x1;
                int k9 = (key1 >> 9) & 0x1;
                int k7 = (key1 >> 7) & 0x1;
                int k20 = (key1 >> 20) & 0x1;
                int k11 = (key1 >> 11) & 0x1;
                int k17 = (key1 >> 17) & 0x1;
                // 6-fold XOR FLIP-FLOP
                int s1 = ((b >> 5) & 0x1) ^ k5;
                int s2 = ((b >> 9) & 0x1) ^ k9;
                int s3 = ((b >> 7) & 0x1) ^ k7;
                int s4 = ((b >> 20) & 0x1) ^ k20;
                int s5 = ((b >> 11) & 0x1) ^ k11;
                int s6 = ((b >> 17) & 0x1) ^ k17;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Shift and Feedback
                b <<= 1;
                b += t;
            } // for	
            //The output number (as a seed for next shaking) must be positive!
            seed = System.Math.Abs(b);
        } // ShakeDealer

        private void ShakeTrending(ref int seed, int key1)
        {
            int loop;
            int b = seed;                  // b is the output bit

            // Feedback from register bits.
            for (loop = 0; loop < 12; loop++)
            {
                int s1 = (b >> 25) & 0x1;
                int s2 = (b >> 2) & 0x1;
                int s3 = (b >> 16) & 0x1;
                int s4 = (b >> 11) & 0x1;
                int s5 = (b >> 7) & 0x1;
                int s6 = (b >> 20) & 0x1;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += t;
            } // for
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 12; loop++)
            {
                int k25 = (key1 >> 25) & 0x1;
                int k2 = (key1 >> 2) & 0x1;
                int k16 = (key1 >> 16) & 0x1;
                int k11 = (key1 >> 11) & 0x1;
                int k7 = (key1 >> 7) & 0x1;
                int k20 = (key1 >> 20) & 0x1;
                // 6-fold XOR FLIP-FLOP
                int s1 = ((b >> 25) & 0x1) ^ k25;
                int s2 = ((b >> 2) & 0x1) ^ k2;
                int s3 = ((b >> 16) & 0x1) ^ k16;
                int s4 = ((b >> 11) & 0x1) ^ k11;
                int s5 = ((b >> 7) & 0x1) ^ k7;
                int s6 = ((b >> 20) & 0x1) ^ k20;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Shift and Feedback
                b <<= 1;
                b += t;
            } // for	
            //The output number (as a seed for next shaking) must be positive!
            seed = System.Math.Abs(b);
        } // ShakeTrending

        private void ShakeTrendingMINENOR(ref int seed, int key1)
        {
            int loop;
            int b = seed;                  // b is the output bit

            // Feedback from register bits.
            /* 7-fold XOR FLIP-FLOP
             */
            for (loop = 0; loop < 7; loop++)
            {
                int s1 = (b >> 28) & 0x1;        
                int s2 = (b >> 12) & 0x1;       
                int s3 = (b >> 23) & 0x1;        
                int s4 = (b >> 14) & 0x1;        
                int s5 = (b >> 7) & 0x1;         
                int s6 = (b >> 5) & 0x1;         
                int s7 = (b >> 22) & 0x1;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6 ^s7;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += t;
            } // for
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 7; loop++)
            {
                int k1 = ((b >> 28) & 0x1) ^ ((key1 >> 28 + loop) & 0x1);        
                int k2 = ((b >> 12) & 0x1) ^ ((key1 >> 12 + loop) & 0x1);       
                int k3 = ((b >> 23) & 0x1) ^ ((key1 >> 23 + loop) & 0x1);        
                int k4 = ((b >> 14) & 0x1) ^ ((key1 >> 14 + loop) & 0x1);        
                int k5 = ((b >> 7) & 0x1) ^ ((key1 >> 7 + loop) & 0x1);         
                int k6 = ((b >> 5) & 0x1) ^ ((key1 >> 5 + loop) & 0x1); 
                // Shift and Feedback
                b <<= 1;
                b += k1;
                b <<= 1;
                b += k2;
                b <<= 1;
                b += k3;
                b <<= 1;
                b += k4;
                b <<= 1;
                b += k5;
                b <<= 1;
                b += k6;
            } // for	
            //The output number (as a seed for next shaking) must be positive!
            seed = System.Math.Abs(b);
        } // ShakeTrendingMINENOR

        private void ShakeAnalysis(ref int seed, int key1)
        {
            int loop;
            int b = seed;                  // b is the output bit

            // Feedback from register bits.
            /* 6-fold XOR FLIP-FLOP
             */
            for (loop = 0; loop < 15; loop++)
            {
                int s1 = (b >> 13) & 0x1;
                int s2 = (b >> 4) & 0x1;
                int s3 = (b >> 20) & 0x1;
                int s4 = (b >> 8) & 0x1;
                int s5 = (b >> 7) & 0x1;
                int s6 = (b >> 15) & 0x1;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += t;
            } // for
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 15; loop++)
            {
                int k1 = (key1 >> 13) & 0x1;
                int k2 = (key1 >> 4) & 0x1;
                int k3 = (key1 >> 20) & 0x1;
                int k4 = (key1 >> 8) & 0x1;
                int k5 = (key1 >> 7) & 0x1;
                int k6 = (key1 >> 15) & 0x1;
                // 6-fold XOR FLIP-FLOP
                int s1 = ((b >> 13) ^ k1) & 0x1;
                int s2 = ((b >> 4) ^ k2) & 0x1;
                int s3 = ((b >> 20) ^ k3) & 0x1;
                int s4 = ((b >> 8) ^ k4) & 0x1;
                int s5 = ((b >> 7) ^ k5) & 0x1;
                int s6 = ((b >> 15) ^ k6) & 0x1;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Shift and Feedback
                b <<= 1;
                b += t;
            } // for	
            //The output number (as a seed for next shaking) must be positive!
            seed = System.Math.Abs(b);
        } // ShakeAnalysis

        private void ShakeAnalysisMINENOR(ref int seed, int key1)
        {
            int loop;
            int b = seed;                  // b is the output bit

            // Feedback from register bits.
            /* 7-fold XOR FLIP-FLOP
             */
            for (loop = 0; loop < 5; loop++)
            {
                int s1 = (b >> 12) & 0x1;        
                int s2 = (b >> 4) & 0x1;       
                int s3 = (b >> 20) & 0x1;        
                int s4 = (b >> 8) & 0x1;        
                int s5 = (b >> 7) & 0x1;         
                int s6 = (b >> 15) & 0x1;         
                int s7 = (b >> 13) & 0x1;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6 ^s7;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += t;
            } // for
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 5; loop++)
            {
                int k1 = ((b >> 12) & 0x1) ^ ((key1 >> 12 + loop) & 0x1);        
                int k2 = ((b >> 4) & 0x1) ^ ((key1 >> 4 + loop) & 0x1);       
                int k3 = ((b >> 20) & 0x1) ^ ((key1 >> 20 + loop) & 0x1);        
                int k4 = ((b >> 8) & 0x1) ^ ((key1 >> 8 + loop) & 0x1);        
                int k5 = ((b >> 7) & 0x1) ^ ((key1 >> 7 + loop) & 0x1);         
                int k6 = ((b >> 15) & 0x1) ^ ((key1 >> 15 + loop) & 0x1); 
                // Shift and Feedback
                b <<= 1;
                b += k1;
                b <<= 1;
                b += k2;
                b <<= 1;
                b += k3;
                b <<= 1;
                b += k4;
                b <<= 1;
                b += k5;
                b <<= 1;
                b += k6;
            } // for	
            //The output number (as a seed for next shaking) must be positive!
            seed = System.Math.Abs(b);
        } // ShakeAnalysisMINENOR

        private void ShakeDevelopment(ref int seed, int key1)
        {
            int loop;
            int b = seed;                  // b is the output bit

            // Feedback from register bits.
            /* 3-fold XOR FLIP-FLOP
             */
            for (loop = 0; loop < 7; loop++)
            {
                int s1 = (b >> 18) & 0x1;        
                int s2 = (b >> 12) & 0x1;         
                int s3 = (b >> 7) & 0x1;         
                int t = s1 ^ s2 ^ s3;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += t;
            } // for
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 7; loop++)
            {
                int k18 = (key1 >> 18) & 0x1;      
                int k12 = (key1 >> 12) & 0x1;     
                int k7 = (key1 >> 7) & 0x1;    
                // 3-fold XOR FLIP-FLOP
                int s1 = ((b >> 18) ^ k18) & 0x1;    
                int s2 = ((b >> 12) ^ k12) & 0x1;     
                int s3 = ((b >> 7) ^ k7) & 0x1;
                int t = s1 ^ s2 ^ s3;
                // Shift and Feedback
                b <<= 1;
                b += t;
            } // for	
            //The output number (as a seed for next shaking) must be positive!
            seed = System.Math.Abs(b);
        } // ShakeDevelopment

        private void ShakeStaticNetwork(ref int seed, int key1)
        {
            int loop;
            int b = seed;                  // b is the output bit

            // Feedback from register bits.
            for (loop = 0; loop < 8; loop++)
            {
                int s1 = (b >> 24) & 0x1;         
                int s2 = (b >> 3) & 0x1;          
                int s3 = (b >> 15) & 0x1;         
                int s4 = (b >> 12) & 0x1;         
                int s5 = (b >> 6) & 0x1;          
                int s6 = (b >> 21) & 0x1;         
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += t;
            } // for	
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 8; loop++)
            {
                int k24 = (key1 >> 24) & 0x1;       
                int k3 = (key1 >> 3) & 0x1;         
                int k15 = (key1 >> 15) & 0x1;      
                int k12 = (key1 >> 12) & 0x1;      
                int k6 = (key1 >> 6) & 0x1;        
                int k21 = (key1 >> 21) & 0x1;    
                // 6-fold XOR FLIP-FLOP
                int s1 = ((b >> 24) ^ k24) & 0x1;    
                int s2 = ((b >> 3) ^ k3) & 0x1;       
                int s3 = ((b >> 15) ^ k15) & 0x1;      
                int s4 = ((b >> 12) ^ k12) & 0x1;      
                int s5 = ((b >> 6) ^ k6) & 0x1;    
                int s6 = ((b >> 21) ^ k21) & 0x1;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Shift and Feedback
                b <<= 1;
                b += t;
            } // for	
        } // ShakeStaticNetwork

        private void ShakeStaticNetworkMINENOR(ref int seed, int key1)
        {
            int loop;
            int stream;              // output bit
            int b = seed;            // b is the output bit
            /* 6-fold XOR FLIP-FLOP
             */
            for (loop = 0; loop < 6; loop++)
            {
                int s1 = (b >> 7) & 0x1;         
                int s2 = (b >> 1) & 0x1;          
                int s3 = (b >> 4) & 0x1;         
                int s4 = (b >> 13) & 0x1;         
                int s5 = (b >> 5) & 0x1;          
                int s6 = (b >> 22) & 0x1;         
                stream = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += stream;
            } // for
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 6; loop++)
            {
                int k1 = ((b >> 7) & 0x1) ^ ((key1 >> 7 + loop) & 0x1);      
                int k2 = ((b >> 1) & 0x1) ^ ((key1 >> 1 + loop) & 0x1);        
                int k3 = ((b >> 4) & 0x1) ^ ((key1 >> 4 + loop) & 0x1);       
                int k4 = ((b >> 13) & 0x1) ^ ((key1 >> 13 + loop) & 0x1);      
                int k5 = ((b >> 5) & 0x1) ^ ((key1 >> 5 + loop) & 0x1);    
                int k6 = ((b >> 22) & 0x1) ^ ((key1 >> 22 + loop) & 0x1);
                // Shift and Feedback
                b <<= 1;
                b += k1;
                b <<= 1;
                b += k2;
                b <<= 1;
                b += k3;
                b <<= 1;
                b += k4;
                b <<= 1;
                b += k5;
                b <<= 1;
                b += k6;
            } // for	
            //The output number (as a seed for next shaking) must be positive!
            seed = System.Math.Abs(b);
        } // ShakeStaticNetworkMINENOR

        private void ShakeDynamicNetwork(ref int seed, int key1)
        {
            int loop;
            int b = seed;                  // b is the output bit

            // Feedback from register bits.
            for (loop = 0; loop < 9; loop++)
            {
                int s1 = (b >> 23) & 0x1;         
                int s2 = (b >> 4) & 0x1;          
                int s3 = (b >> 14) & 0x1;         
                int s4 = (b >> 13) & 0x1;         
                int s5 = (b >> 5) & 0x1;          
                int s6 = (b >> 22) & 0x1;         
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += t;
            } // for	
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 9; loop++)
            {
                int k23 = (key1 >> 23) & 0x1;       
                int k4 = (key1 >> 4) & 0x1;         
                int k14 = (key1 >> 14) & 0x1;      
                int k13 = (key1 >> 13) & 0x1;      
                int k5 = (key1 >> 5) & 0x1;        
                int k22 = (key1 >> 22) & 0x1;    
                // 6-fold XOR FLIP-FLOP
                int s1 = ((b >> 23) ^ k23) & 0x1;    
                int s2 = ((b >> 4) ^ k4) & 0x1;       
                int s3 = ((b >> 14) ^ k14) & 0x1;      
                int s4 = ((b >> 13) ^ k13) & 0x1;      
                int s5 = ((b >> 5) ^ k5) & 0x1;    
                int s6 = ((b >> 22) ^ k22) & 0x1;
                int t = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Shift and Feedback
                b <<= 1;
                b += t;
            } // for
        } // ShakeDynamicNetwork

        private void ShakeDynamicNetworkMINENOR(ref int seed, int key1)
        {
            int loop;
            int stream;              // output bit
            int b = seed;            // b is the output bit
            /* 6-fold XOR FLIP-FLOP
             */
            for (loop = 0; loop < 6; loop++)
            {
                int s1 = (b >> 23) & 0x1;         
                int s2 = (b >> 4) & 0x1;          
                int s3 = (b >> 14) & 0x1;         
                int s4 = (b >> 13) & 0x1;         
                int s5 = (b >> 5) & 0x1;          
                int s6 = (b >> 22) & 0x1;         
                stream = s1 ^ s2 ^ s3 ^ s4 ^ s5 ^ s6;
                // Clock & Prepare seed for next loop			
                b <<= 1;
                b += stream;
            } // for
            // Apply Hardware code (HWC) as an input signal to feedback circuit.
            for (loop = 0; loop < 6; loop++)
            {
                int k1 = ((b >> 23) & 0x1) ^ ((key1 >> 23 + loop) & 0x1);      
                int k2 = ((b >> 4) & 0x1) ^ ((key1 >> 4 + loop) & 0x1);        
                int k3 = ((b >> 14) & 0x1) ^ ((key1 >> 14 + loop) & 0x1);       
                int k4 = ((b >> 13) & 0x1) ^ ((key1 >> 13 + loop) & 0x1);      
                int k5 = ((b >> 5) & 0x1) ^ ((key1 >> 5 + loop) & 0x1);    
                int k6 = ((b >> 22) & 0x1) ^ ((key1 >> 22 + loop) & 0x1);
                // Shift and Feedback
                b <<= 1;
                b += k1;
                b <<= 1;
                b += k2;
                b <<= 1;
                b += k3;
                b <<= 1;
                b += k4;
                b <<= 1;
                b += k5;
                b <<= 1;
                b += k6;
            } // for	
            //The output number (as a seed for next shaking) must be positive!
            seed = System.Math.Abs(b);
        } // ShakeDynamicNetworkMINENOR

        private int Shake(int key1, int key2)
        {
            // Combine key1 and key2 values.
            int b = key1 ^ key2;
            return (System.Math.Abs(b));
        } // Shake
        #endregion PRIVATE Methods
    }
}
