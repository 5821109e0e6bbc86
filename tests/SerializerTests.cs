/*
 * Runs the contact serializer as a separate process under mono. Its arguments are an ini path, a
 * log folder and a data folder, and MAPIEX_STORE names a folder tree of .contact files. Contact
 * writes one key=value file per contact and creates any subfolders. Run waits for the process and
 * expects exit code 0 even when nothing is written. The output is decrypted and deserialized with
 * TelcenLibraryTests.ReadCrypt, so the key and IV there must match the ones the serializer writes
 * with.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BluesOneIPlugins;
using Xunit;

namespace PhoneManagers.Tests
{
    /// <summary>
    /// SerializerOutlookContacts.exe run as its user runs it, over the message store stand-in.
    /// </summary>
    public class SerializerTests : IDisposable
    {
        readonly TempFolder m_oDir = new TempFolder();

        public void Dispose() { m_oDir.Dispose(); }

        void Contact(string sFile, string sText)
        {
            // Subfolders under store give the serializer nested folders to walk.
            Directory.CreateDirectory(Path.GetDirectoryName(m_oDir.File(sFile)));
            File.WriteAllText(m_oDir.File(sFile), sText);
        }

        void Run(string sIni, string sStore)
        {
            // Both output folders exist before the run, so a missing file afterwards reflects what
            // the serializer did rather than a missing folder.
            Directory.CreateDirectory(m_oDir.File("log"));
            Directory.CreateDirectory(m_oDir.File("data"));
            // Every argument is quoted so that paths with spaces stay single arguments.
            ProcessStartInfo oInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SerializerOutlookContacts.exe"), m_oDir.File(sIni), m_oDir.File("log"), m_oDir.File("data")));
            oInfo.UseShellExecute = false;
            // MONO_IOMAP=all lets mono resolve paths regardless of case and slash style.
            oInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The failed-login test passes an empty store to provoke the login error.
            oInfo.EnvironmentVariables["MAPIEX_STORE"] = sStore;
            using (Process oProcess = Process.Start(oInfo))
            {
                oProcess.WaitForExit();
                // Exit code 0 is required even when the run fails, so failures must show up in the
                // log and the missing output instead.
                Assert.Equal(0, oProcess.ExitCode);
            }
        }

        bool Written(string sFile) { return File.Exists(m_oDir.File(sFile)); }

        [Fact]
        public void ExportsOneContactPerNumberFromEveryFolder()
        {
            // One contact with two numbers should yield two entries.
            Contact("store/mario.contact", "GIVEN_NAME=Mario\nSURNAME=Rossi\nCOMPANY=ACME\nWORK_TELEPHONE=0612345\nMOBILE_TELEPHONE=3331234\n");
            Contact("store/Sub/anna.contact", "GIVEN_NAME=Anna\nMIDDLE_NAME=Maria\nHOME_TELEPHONE=0287654\n");
            // A contact without any number yields no entry.
            Contact("store/Sub/nonumber.contact", "GIVEN_NAME=Nobody\n");
            Contact("store/Sub/Deep/verdi.contact", "SURNAME=Verdi\nPAGER_TELEPHONE=555\n");
            Contact("a.ini", "[General]\nEnableLog=0\n");

            Run("a.ini", m_oDir.File("store"));

            Dictionary<string, OutLookContact> oData = (Dictionary<string, OutLookContact>)TelcenLibraryTests.ReadCrypt(m_oDir.File("data/OutlookContacts.dat"));
            // Each key is the number, a space, then the display name. The name keeps a trailing
            // space even when only a surname is given, as in the pager entry.
            Assert.Equal(new[] { "0287654 Anna Maria ", "0612345 Mario Rossi ", "3331234 Mario Rossi ", "555 Verdi " }, oData.Keys.OrderBy(s => s));
            OutLookContact oMobile = oData["3331234 Mario Rossi "];
            // The contact id is expected to be the file name without its extension, and a mobile
            // number maps to CELLULARE.
            Assert.Equal(new[] { "Mario Rossi ", "ACME", "mario", "3331234", "CELLULARE" }, new[] { oMobile.sContact, oMobile.sCompany, oMobile.sIDContatto, oMobile.sPhoneNumber, oMobile.oNumType.ToString() });
            Assert.Equal(PhoneNumberType.UFFICIO, oData["0612345 Mario Rossi "].oNumType);
            Assert.Equal(PhoneNumberType.CASA, oData["0287654 Anna Maria "].oNumType);
            Assert.Equal(PhoneNumberType.PAGER, oData["555 Verdi "].oNumType);
            // EnableLog=0 in the ini means no log file is created at all.
            Assert.False(Written("log/SerializerOutlookContacts.log"));
        }

        [Fact]
        public void WithoutTheIniNothingIsWritten()
        {
            Contact("store/mario.contact", "GIVEN_NAME=Mario\nWORK_TELEPHONE=0612345\n");

            Run("missing.ini", m_oDir.File("store"));

            // Without the ini, the run writes neither data nor log, yet still exits with 0.
            Assert.False(Written("data/OutlookContacts.dat"));
            Assert.False(Written("log/SerializerOutlookContacts.log"));
        }

        [Fact]
        public void AFailedLoginIsLoggedAndWritesNoData()
        {
            Contact("a.ini", "[General]\nEnableLog=1\n");

            Run("a.ini", "");

            Assert.False(Written("data/OutlookContacts.dat"));
            // With logging on, the failed login appears in the log as an ERROR entry.
            Assert.Contains("ERROR", File.ReadAllText(m_oDir.File("log/SerializerOutlookContacts.log")));
        }
    }
}
