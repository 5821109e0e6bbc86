/*
 * Works on the INI file without any cache. Every call reads all its lines into a list and finds
 * the entry with FindEntry, and each write rewrites the whole file. FindEntry also reports where a
 * new entry of the section belongs, which lets the writer choose between replacing, inserting and
 * appending. Encrypted values use the two static key and IV fields in both directions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TelcenLibrary
{
    /// <summary>
    /// File INI come lo legge Windows: [Sezione], Voce=Valore, nomi senza distinzione di maiuscole.
    /// I valori scritti con bCrypt sono cifrati DES e salvati in Base64.
    /// </summary>
    public class TlcIni
    {
        private static readonly byte[] m_abCRYPT_KEY = Encoding.ASCII.GetBytes("TlcIniK1");
        private static readonly byte[] m_abCRYPT_IV = Encoding.ASCII.GetBytes("TlcIniV1");

        private string m_sFileIni;

        public TlcIni(string sFileIni)
        {
            m_sFileIni = sFileIni;
        }

        public string ReadStringValueFromIni(string sSection, string sEntry, bool bCrypt)
        {
            List<string> oRighe = ReadLines();
            int iFineSezione;
            int iRiga = FindEntry(oRighe, sSection, sEntry, out iFineSezione);
            // A missing file, section or entry gives "", the same result as an empty value.
            // IsEntryPresent tells these cases apart.
            if (iRiga == -1)
                return "";

            // The value is everything after the first '=', trimmed: "Port = 5060 " gives "5060",
            // and "A=b=c" gives "b=c".
            string sValue = oRighe[iRiga].Substring(oRighe[iRiga].IndexOf('=') + 1).Trim();
            // An empty value is returned without decrypting. Text that is not Base64, or that does
            // not decrypt, throws to the caller.
            if (bCrypt && sValue.Length > 0)
            {
                using (DES oDes = DES.Create())
                {
                    byte[] abCifrato = Convert.FromBase64String(sValue);
                    byte[] abChiaro = oDes.CreateDecryptor(m_abCRYPT_KEY, m_abCRYPT_IV).TransformFinalBlock(abCifrato, 0, abCifrato.Length);
                    sValue = Encoding.UTF8.GetString(abChiaro);
                }
            }
            return sValue;
        }

        /// <summary>
        /// Crea file, sezione e voce se mancano; false se il file non si può scrivere
        /// </summary>
        public bool WriteStringValueToIni(string sSection, string sEntry, string sValue, bool bCrypt)
        {
            try
            {
                // Encrypting first means every branch below writes the Base64 text. A null sValue
                // throws here and ends in false; without bCrypt, a null value is written as empty.
                if (bCrypt)
                {
                    using (DES oDes = DES.Create())
                    {
                        byte[] abChiaro = Encoding.UTF8.GetBytes(sValue);
                        sValue = Convert.ToBase64String(oDes.CreateEncryptor(m_abCRYPT_KEY, m_abCRYPT_IV).TransformFinalBlock(abChiaro, 0, abChiaro.Length));
                    }
                }

                List<string> oRighe = ReadLines();
                int iFineSezione;
                int iRiga = FindEntry(oRighe, sSection, sEntry, out iFineSezione);
                // If the entry exists, its line is replaced and loses its original spacing.
                // Otherwise the entry goes after the section's last non-blank line, or a new
                // section is appended at the end.
                if (iRiga != -1)
                {
                    oRighe[iRiga] = sEntry + "=" + sValue;
                }
                else if (iFineSezione != -1)
                {
                    oRighe.Insert(iFineSezione, sEntry + "=" + sValue);
                }
                else
                {
                    oRighe.Add("[" + sSection + "]");
                    oRighe.Add(sEntry + "=" + sValue);
                }
                // Creates the file if it is missing. A missing folder or denied access ends in the
                // catch.
                File.WriteAllLines(m_sFileIni, oRighe.ToArray());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsEntryPresent(string sSection, string sEntry)
        {
            int iFineSezione;
            return FindEntry(ReadLines(), sSection, sEntry, out iFineSezione) != -1;
        }

        public bool RemoveEntryFromIniFile(string sSection, string sEntry)
        {
            List<string> oRighe = ReadLines();
            int iFineSezione;
            int iRiga = FindEntry(oRighe, sSection, sEntry, out iFineSezione);
            if (iRiga == -1)
                return false;

            oRighe.RemoveAt(iRiga);
            // Unlike the writer, this method lets read and write errors reach the caller.
            File.WriteAllLines(m_sFileIni, oRighe.ToArray());
            return true;
        }

        /// <summary>
        /// Exact, case-sensitive match on the trimmed value: with sTrueValue "1", the value "1"
        /// gives true, while "01" gives false.
        /// </summary>
        public bool ReadBoolValueFromIni(string sSection, string sEntry, string sTrueValue)
        {
            return ReadStringValueFromIni(sSection, sEntry, false) == sTrueValue;
        }

        /// <summary>
        /// 0 se la voce manca o non è un numero
        /// </summary>
        public int ReadIntValueFromIni(string sSection, string sEntry)
        {
            int iValue;
            // A value beyond int's range, such as 3000000000, also gives 0.
            int.TryParse(ReadStringValueFromIni(sSection, sEntry, false), out iValue);
            return iValue;
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(m_sFileIni))
                return new List<string>();
            return new List<string>(File.ReadAllLines(m_sFileIni));
        }

        /// <summary>
        /// Indice della riga della voce, -1 se manca. iFineSezione è la riga dopo l'ultima voce
        /// della sezione, -1 se la sezione manca.
        /// </summary>
        private int FindEntry(List<string> oRighe, string sSection, string sEntry, out int iFineSezione)
        {
            bool bInSezione = false;
            iFineSezione = -1;
            for (int i = 0; i < oRighe.Count; i++)
            {
                string sRiga = oRighe[i].Trim();
                // A header is any trimmed line framed by brackets. A repeated section name
                // re-enters the section, so lookups search every copy and iFineSezione ends in the
                // last one.
                if (sRiga.StartsWith("[") && sRiga.EndsWith("]"))
                {
                    bInSezione = string.Equals(sRiga.Substring(1, sRiga.Length - 2).Trim(), sSection, StringComparison.OrdinalIgnoreCase);
                    if (bInSezione)
                        iFineSezione = i + 1;
                }
                else if (bInSezione && sRiga.Length > 0)
                {
                    iFineSezione = i + 1;
                    int iUguale = sRiga.IndexOf('=');
                    // iUguale > 0 skips lines with no '=' or a leading '='. Such lines still move
                    // the section's end but never match.
                    if (iUguale > 0 && string.Equals(sRiga.Substring(0, iUguale).Trim(), sEntry, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }
            return -1;
        }
    }
}
