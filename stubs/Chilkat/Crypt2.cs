// Stands in for Chilkat.Crypt2, the crypt component that LicenseLogic.Decrypt calls. Unlocking is
// that component's own licence check, and no unlock code is valid here: UnlockComponent always
// refuses, so the component stays locked and decrypts nothing.
namespace Chilkat
{
    public class Crypt2
    {
        public string CryptAlgorithm { get; set; }
        public string CipherMode { get; set; }
        public int KeyLength { get; set; }
        public int PaddingScheme { get; set; }
        public string EncodingMode { get; set; }

        /// <summary>
        /// Always false: the component is never unlocked.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        /// <summary>
        /// Does nothing: a locked component takes no IV.
        /// </summary>
        public void SetEncodedIV(string ivStr, string encoding)
        {
        }

        /// <summary>
        /// Does nothing: a locked component takes no key.
        /// </summary>
        public void SetEncodedKey(string keyStr, string encoding)
        {
        }

        /// <summary>
        /// Null: a locked component decrypts nothing.
        /// </summary>
        public string DecryptStringENC(string str)
        {
            return null;
        }
    }
}
