using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace HIS_v2.BO
{
    /// <summary>
    /// AES (ECB, PKCS7) with the key of the "SecurityKey" setting, SHA-256-hashed when useHashing is set.
    /// Encrypt gives Base64 text, which Decrypt turns back.
    /// </summary>
    public static class Encription
    {
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] data = Encoding.UTF8.GetBytes(toEncrypt);
            using (Aes aes = CreateCipher(useHashing))
            {
                return Convert.ToBase64String(aes.EncryptEcb(data, PaddingMode.PKCS7));
            }
        }

        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] data = Convert.FromBase64String(cipherString);
            using (Aes aes = CreateCipher(useHashing))
            {
                return Encoding.UTF8.GetString(aes.DecryptEcb(data, PaddingMode.PKCS7));
            }
        }

        private static Aes CreateCipher(bool useHashing)
        {
            byte[] key = Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["SecurityKey"]);
            Aes aes = Aes.Create();
            aes.Key = useHashing ? SHA256.HashData(key) : key;
            return aes;
        }
    }
}
