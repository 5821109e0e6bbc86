/*
 * Shared fixtures for the tests. TempFolder gives each test its own folder under the system temp
 * path and deletes it, with everything in it, on Dispose. It can also write a list of TAPI lines
 * to lines.txt and point the TAPIEX_LINES environment variable at that file. FakePlugIn implements
 * IPhoneManager with public fields for the provider list, the technology and the last saved
 * driver. A test can therefore set what the plug-in manager sees and check what the manager
 * stored. Parallel test runs are off for the whole assembly, so tests that set the process-wide
 * TAPIEX_LINES variable cannot interleave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BluesOneIPlugins;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhoneManagers.Tests
{
    /// <summary>
    /// A temporary folder for a test, and the TAPI lines that the engine stand-in reports.
    /// </summary>
    public class TempFolder : IDisposable
    {
        /// <summary>
        /// A GUID in N format (32 hex digits, no dashes) gives each instance its own folder name,
        /// so folders from different tests do not collide.
        /// </summary>
        public readonly string sPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TempFolder() { Directory.CreateDirectory(sPath); }

        /// <summary>
        /// Only joins the name to the folder. It creates neither the file nor any subfolder, so a
        /// caller using a nested name must create the directory itself, as Contact in
        /// SerializerTests does.
        /// </summary>
        public string File(string sName) { return Path.Combine(sPath, sName); }

        /// <summary>
        /// Each argument becomes one line of lines.txt, and a later call overwrites the file. The
        /// variable is set after the write, so the path it names already holds the list.
        /// </summary>
        public void SetTapiLines(params string[] asLines)
        {
            // The type name is fully qualified because this class's own File method hides
            // System.IO.File inside the class.
            System.IO.File.WriteAllLines(File("lines.txt"), asLines);
            Environment.SetEnvironmentVariable("TAPIEX_LINES", File("lines.txt"));
        }

        public void Dispose()
        {
            // The variable is cleared first, so nothing is left pointing at a file that is about
            // to be deleted. The recursive delete then removes logs, ini files and lines.txt
            // together.
            Environment.SetEnvironmentVariable("TAPIEX_LINES", null);
            Directory.Delete(sPath, true);
        }
    }

    /// <summary>
    /// A plug-in as a host hands it to the plug-in manager: it names the providers it supports.
    /// </summary>
    public class FakePlugIn : IPhoneManager
    {
        /// <summary>
        /// GetDriverCompatibility returns this same list instance, so entries added by a test's
        /// collection initializer are exactly what the manager receives.
        /// </summary>
        public List<string> oProviders = new List<string>();
        public PhoneManagerTechnology oTechnology;
        public string sSavedDriver;

        public List<string> GetDriverCompatibility() { return oProviders; }
        public PhoneManagerTechnology GetPhoneManagerTechnology() { return oTechnology; }
        /// <summary>
        /// Records the last driver name and reports success, so a test can check that a call
        /// reached this plug-in.
        /// </summary>
        public bool SaveDriver(string sDriverName) { sSavedDriver = sDriverName; return true; }

#pragma warning disable 67
        public event StartCallEvent StartCall;
        public event BusyCallEvent BusyCall;
        public event AnswerCallEvent AnswerCall;
        public event UnanswerCallEvent UnanswerCall;
        public event HoldCallEvent HoldCallEvt;
        public event EndCallEvent EndCall;
        public event TrasferCallEvent TrasferCall;
        public event ErrorEventDlg ErrorEvent;
#pragma warning restore 67
        /// <summary>
        /// Every remaining member throws NotSupportedException, so a test fails at once if the code
        /// under test calls something this fake does not model.
        /// </summary>
        public bool InitializePhoneManager(string sIniFile, string sLogFolder, bool bEnableLog, LanguageOption oLanguage) { throw new NotSupportedException(); }
        public bool OpenPhoneManagerConnection() { throw new NotSupportedException(); }
        public bool ClosePhoneManagerConnection() { throw new NotSupportedException(); }
        public string GetPhoneManagerDescription() { throw new NotSupportedException(); }
        public Control GetPhoneManagerControlSettings(DelegateSettingsChanged oDelegate, LanguageOption oLanguage) { throw new NotSupportedException(); }
        public bool SavePhoneManagerOptionSettings() { throw new NotSupportedException(); }
        public bool CallPhoneNumber(string sNumberToCall) { throw new NotSupportedException(); }
        public bool ResponseToCall() { throw new NotSupportedException(); }
        public bool CloseCall() { throw new NotSupportedException(); }
        public bool HoldCall() { throw new NotSupportedException(); }
        public bool UnHoldCall() { throw new NotSupportedException(); }
        public bool TransferComunication(string sNumberToTransfer) { throw new NotSupportedException(); }
        public bool UnTransferCurrentComunication() { throw new NotSupportedException(); }
        public bool CompleteTransfer() { throw new NotSupportedException(); }
        public bool IsConnectionOpen() { throw new NotSupportedException(); }
        public bool IsCallIN() { throw new NotSupportedException(); }
        public bool IsCommunicationHold() { throw new NotSupportedException(); }
        public bool IsConfigured() { throw new NotSupportedException(); }
        public bool IsConsultCall(ref bool bConsultCallConnected) { throw new NotSupportedException(); }
        public void EnableLog(bool bEnableLog) { throw new NotSupportedException(); }
        public void SetLanguage(LanguageOption oLanguage) { throw new NotSupportedException(); }
        public void SetDeviceFilter(List<string> oDeviceListInclude, List<string> oDeviceListExclude) { throw new NotSupportedException(); }
    }
}
