/*
 * Tests the ini, log and encrypted-serialization helpers against files in a temp folder. The ini
 * test reads, writes and removes entries, then opens a second TlcIni on the same file to show the
 * changes reached the disk. ReadCrypt reverses CryptSerializeObject: DES with the same key and IV,
 * then BinaryFormatter. SerializerTests uses it too, so its key and IV must stay in step with the
 * writer's.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using TelcenLibrary;
using Xunit;

namespace PhoneManagers.Tests
{
    public class TelcenLibraryTests : System.IDisposable
    {
        readonly TempFolder m_oDir = new TempFolder();

        public void Dispose() { m_oDir.Dispose(); }

        [Fact]
        public void IniReadsWritesAndRemovesEntriesIgnoringCase()
        {
            File.WriteAllText(m_oDir.File("a.ini"), "[General]\nDevice=Line 1\nEnableLog=1\nCount=12\nBad=x\n\n[Other]\nKey=v\n");
            TlcIni oIni = new TlcIni(m_oDir.File("a.ini"));

            // Section and key lookups ignore case.
            Assert.Equal("Line 1", oIni.ReadStringValueFromIni("general", "DEVICE", false));
            // A missing key or a missing section both read as an empty string.
            Assert.Equal("", oIni.ReadStringValueFromIni("General", "Missing", false));
            Assert.Equal("", oIni.ReadStringValueFromIni("Missing", "Device", false));
            Assert.True(oIni.ReadBoolValueFromIni("General", "EnableLog", "1"));
            Assert.False(oIni.ReadBoolValueFromIni("General", "Device", "1"));
            Assert.Equal(12, oIni.ReadIntValueFromIni("General", "Count"));
            // A non-numeric value reads as 0, and so does a missing key.
            Assert.Equal(0, oIni.ReadIntValueFromIni("General", "Bad"));
            Assert.Equal(0, oIni.ReadIntValueFromIni("General", "Missing"));

            Assert.True(oIni.WriteStringValueToIni("General", "Device", "Line 2", false));
            Assert.True(oIni.WriteStringValueToIni("General", "New", "n", false));
            Assert.True(oIni.WriteStringValueToIni("Added", "Entry", "e", false));
            // Removal also matches the key regardless of case.
            Assert.True(oIni.RemoveEntryFromIniFile("Other", "key"));

            // A fresh instance shows that the writes reached the file instead of staying in
            // memory.
            TlcIni oAgain = new TlcIni(m_oDir.File("a.ini"));
            Assert.Equal("Line 2", oAgain.ReadStringValueFromIni("General", "Device", false));
            Assert.Equal("n", oAgain.ReadStringValueFromIni("General", "New", false));
            Assert.Equal("e", oAgain.ReadStringValueFromIni("Added", "Entry", false));
            Assert.False(oAgain.IsEntryPresent("Other", "Key"));
            Assert.True(oAgain.IsEntryPresent("General", "Count"));
        }

        [Fact]
        public void IniCreatesTheFileAndKeepsEncryptedValuesOutOfPlainText()
        {
            TlcIni oIni = new TlcIni(m_oDir.File("new.ini"));

            // The final true stores the value encrypted, and reading with true decrypts it.
            Assert.True(oIni.WriteStringValueToIni("Section", "Password", "segreta", true));

            Assert.DoesNotContain("segreta", File.ReadAllText(m_oDir.File("new.ini")));
            Assert.Equal("segreta", oIni.ReadStringValueFromIni("Section", "Password", true));
            // Writing into a folder that does not exist returns false rather than creating the
            // folder or throwing.
            Assert.False(new TlcIni(Path.Combine(m_oDir.File("none"), "x.ini")).WriteStringValueToIni("S", "E", "v", false));
        }

        [Fact]
        public void CircularLogStartsTheFileAgainPastItsSize()
        {
            TlcLog oLog = new TlcLog();
            oLog.SetLogFile(m_oDir.File("c.log"));
            oLog.SetLogMode(LogMode.FILECIRCULAR);
            oLog.EnableLog(true);
            // Forty 64 KB messages make 2560 KB in all, well past the 1 MB size the assertions
            // below expect.
            string sBig = new string('x', 64 * 1024);
            long lMax = 0;
            for (int i = 0; i < 40; i++)
            {
                oLog.Log(LogType.INFO, "Test", sBig);
                lMax = System.Math.Max(lMax, new FileInfo(m_oDir.File("c.log")).Length);
            }

            // The largest size seen must lie between 1048576 bytes (1 MB) and 1179648 bytes (1 MB
            // plus two messages).
            Assert.InRange(lMax, 1024 * 1024, 1024 * 1024 + 2 * 64 * 1024);
            // A final size below that peak shows the file was started again.
            Assert.True(new FileInfo(m_oDir.File("c.log")).Length < lMax);
        }

        [Fact]
        public void CryptSerializeObjectWritesWhatDesAndBinaryFormatterReadBack()
        {
            Dictionary<string, string> oData = new Dictionary<string, string> { { "a", "b" } };

            Assert.True(TlcSerializeObject.CryptSerializeObject(oData, m_oDir.File("d.dat"), "CHANGEME", "CHANGEIV"));
            Assert.Equal(oData, ReadCrypt(m_oDir.File("d.dat")));
            // A target in a missing folder makes the call return false.
            Assert.False(TlcSerializeObject.CryptSerializeObject(oData, Path.Combine(m_oDir.File("none"), "d.dat"), "CHANGEME", "CHANGEIV"));
        }

        public static object ReadCrypt(string sFile)
        {
            // The key and IV are the ASCII bytes of 8-character strings, matching the 8-byte key
            // and block size DES uses.
            using (DES oDes = DES.Create())
            using (FileStream oFile = File.OpenRead(sFile))
            using (CryptoStream oCrypt = new CryptoStream(oFile, oDes.CreateDecryptor(Encoding.ASCII.GetBytes("CHANGEME"), Encoding.ASCII.GetBytes("CHANGEIV")), CryptoStreamMode.Read))
            {
                // BinaryFormatter rebuilds the object with its original type, so callers cast the
                // result, as SerializerTests does.
                return new BinaryFormatter().Deserialize(oCrypt);
            }
        }
    }
}
