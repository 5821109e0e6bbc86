using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace TelcenLibrary
{
    public static class TlcSerializeObject
    {
        /// <summary>
        /// Serializza l'oggetto (BinaryFormatter) cifrandolo con DES nel file; chiave e IV sono
        /// gli 8 byte ASCII delle stringhe. false se la scrittura fallisce.
        /// </summary>
        public static bool CryptSerializeObject(object oObject, string sFile, string sKey, string sIV)
        {
            try
            {
                using (DES oDes = DES.Create())
                using (FileStream oFile = new FileStream(sFile, FileMode.Create))
                using (CryptoStream oCrypt = new CryptoStream(oFile, oDes.CreateEncryptor(Encoding.ASCII.GetBytes(sKey), Encoding.ASCII.GetBytes(sIV)), CryptoStreamMode.Write))
                {
                    new BinaryFormatter().Serialize(oCrypt, oObject);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
