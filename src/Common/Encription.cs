using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace HIS_v2.BO
{
    /// <summary>
    /// Triple DES (ECB, PKCS7) with the key of the "SecurityKey" setting, MD5-hashed when useHashing is set.
    /// Encrypt gives Base64 text, which Decrypt turns back.
    /// </summary>
    public static class Encription
    {
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] data = Encoding.UTF8.GetBytes(toEncrypt);
            using (TripleDES des = CreateCipher(useHashing))
            {
                return Convert.ToBase64String(des.EncryptEcb(data, PaddingMode.PKCS7));
            }
        }

        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] data = Convert.FromBase64String(cipherString);
            using (TripleDES des = CreateCipher(useHashing))
            {
                return Encoding.UTF8.GetString(des.DecryptEcb(data, PaddingMode.PKCS7));
            }
        }

        private static TripleDES CreateCipher(bool useHashing)
        {
            byte[] key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["SecurityKey"]);
            TripleDES des = TripleDES.Create();
            des.Key = useHashing ? MD5.HashData(key) : key;
            return des;
        }
    }
}
