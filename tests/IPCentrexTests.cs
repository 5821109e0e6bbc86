/*
 * Drives a phone plug-in through IPhoneManager the way a host does. Start writes a user and an
 * encrypted password to an ini file in a temp folder, creates the plug-in and subscribes handlers
 * that append short strings to m_oEvents. It then initializes the plug-in with logging on and, by
 * default, opens the connection. Each test either acts on the plug-in or has the server helper
 * raise calls, hang-ups, logouts or broken connections, then compares the recorded strings. Login
 * counts are read from the plug-in's log file, so logging must stay enabled in Start for those
 * checks to work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BluesOneIPlugins;
using m6350sessionapiLib;
using TelcenLibrary;
using Xunit;

namespace PhoneManagers.Tests
{
    /// <summary>
    /// The IP Centrex plug-in used as a host uses an IPhoneManager, over the soft client stand-in.
    /// </summary>
    public class IPCentrexTests : IDisposable
    {
        /// <summary>
        /// The ini section the plug-in reads its credentials from; the tests write to and read from
        /// the same section to check what it saved.
        /// </summary>
        const string sSECTION = "CustomPhoneManagerIPCentrex";
        readonly TempFolder m_oDir = new TempFolder();
        /// <summary>
        /// Filled by every handler in the order the plug-in raises events. Tests clear it between
        /// steps, so indexes refer only to the latest action.
        /// </summary>
        readonly List<string> m_oEvents = new List<string>();
        IPhoneManager m_oPlugIn;

        public void Dispose() { m_oDir.Dispose(); }

        /// <summary>
        /// Each call makes a new plug-in and rewrites the same ini file. A second Start in one test
        /// replaces m_oPlugIn, while the earlier instance's handlers stay subscribed and still add
        /// to m_oEvents.
        /// </summary>
        IPhoneManager Start(string sUser, bool bOpen = true)
        {
            TlcIni oIni = new TlcIni(m_oDir.File("a.ini"));
            oIni.WriteStringValueToIni(sSECTION, "User", sUser, false);
            // The last argument asks TlcIni to store the value encrypted; the settings test reads
            // it back with the same flag.
            oIni.WriteStringValueToIni(sSECTION, "Password", "pw", true);
            m_oPlugIn = new PhoneManagerIPCentrex.PhoneManagerIPCentrex();
            // StartCall is flattened to "Start <direction> <number> <other>". An empty number and
            // empty extra text therefore leave two trailing spaces, as in "Start tcVERSO_INGRESSO
            // ".
            m_oPlugIn.StartCall += (iLine, oTipo, sNumero, sAltro) => m_oEvents.Add("Start " + oTipo + " " + sNumero + " " + sAltro);
            m_oPlugIn.AnswerCall += iLine => m_oEvents.Add("Answer");
            m_oPlugIn.UnanswerCall += iLine => m_oEvents.Add("Unanswer");
            m_oPlugIn.HoldCallEvt += iLine => m_oEvents.Add("Hold");
            m_oPlugIn.EndCall += (iLine, bTrasferita) => m_oEvents.Add("End");
            // Logging is enabled with the temp folder as the log folder, which is what lets
            // LoginsInLog find the log file later.
            Assert.True(m_oPlugIn.InitializePhoneManager(m_oDir.File("a.ini"), m_oDir.sPath, true, LanguageOption.LO_ITALIANO));
            // Passing false leaves the connection closed, for tests that only check configuration
            // and description.
            if (bOpen)
                Assert.True(m_oPlugIn.OpenPhoneManagerConnection());
            return m_oPlugIn;
        }

        /// <summary>
        /// Counts the login handler's entries in the plug-in's log. One login at start plus one
        /// reconnect gives 2.
        /// </summary>
        int LoginsInLog() { return Regex.Matches(File.ReadAllText(m_oDir.File("PhoneManagerNortelIPCentrex.log")), "m_oPhoneSession_LoggedIn").Count; }

        [Fact]
        public void InitializationWritesTheAdvancedLogEntryAndDescribesThePlugIn()
        {
            IPhoneManager oPlugIn = Start("mario", false);

            // Initialization is expected to add EnableAdvanceLog=0 to the ini file, although Start
            // never writes that key.
            Assert.Equal("0", new TlcIni(m_oDir.File("a.ini")).ReadStringValueFromIni(sSECTION, "EnableAdvanceLog", false));
            Assert.Equal("Plug-in IP Centrex (soft client M6350)", oPlugIn.GetPhoneManagerDescription());
            oPlugIn.SetLanguage(LanguageOption.LO_INGLESE);
            Assert.Equal("IP Centrex plug-in (M6350 soft client)", oPlugIn.GetPhoneManagerDescription());
            Assert.True(oPlugIn.IsConfigured());
            // A second plug-in started with an empty user must report itself as not configured.
            Assert.False(Start("", false).IsConfigured());
        }

        [Fact]
        public void WithNoUserThereIsNoLoginAndNoCall()
        {
            // With an empty user, opening still returns true (Start asserts it), yet
            // IsConnectionOpen stays false and dialing is refused.
            IPhoneManager oPlugIn = Start("");

            Assert.False(oPlugIn.IsConnectionOpen());
            Assert.False(oPlugIn.CallPhoneNumber("123"));
        }

        [Fact]
        public void AnOutgoingCallDialsTheDigitsAndEnds()
        {
            IPhoneManager oPlugIn = Start("mario");
            Assert.True(oPlugIn.IsConnectionOpen());

            Assert.True(oPlugIn.CallPhoneNumber("+39 06 1234"));
            // The first StartCall carries the number as dialed, plus sign and spaces included,
            // with empty extra text.
            Assert.Contains("Start tcVERSO_USCITA +39 06 1234 ", m_oEvents);
            M6350Server.Answer("Rossi");
            // Once the remote side answers, a second StartCall arrives with the number reduced to
            // digits (+39 06 1234 becomes 39061234) and the answering name. It is second to last
            // because one more event follows it.
            Assert.Equal("Start tcVERSO_USCITA 39061234 Rossi", m_oEvents[m_oEvents.Count - 2]);

            m_oEvents.Clear();
            Assert.True(oPlugIn.CloseCall());
            Assert.Equal("End", m_oEvents[m_oEvents.Count - 1]);
            // Closing an answered outgoing call must not be reported as unanswered.
            Assert.DoesNotContain("Unanswer", m_oEvents);
        }

        [Fact]
        public void AnIncomingCallIsAnsweredOnce()
        {
            IPhoneManager oPlugIn = Start("mario");

            M6350Server.IncomingCall("Mario Rossi", "0612345");
            // An incoming call raises StartCall twice: first with an empty number and name, then
            // with the caller's number and name.
            Assert.Equal(new[] { "Start tcVERSO_INGRESSO  ", "Start tcVERSO_INGRESSO 0612345 Mario Rossi" }, m_oEvents);

            m_oEvents.Clear();
            Assert.True(oPlugIn.ResponseToCall());
            // Answering raises Answer exactly once, and nothing else.
            Assert.Equal(new[] { "Answer" }, m_oEvents);

            Assert.True(oPlugIn.HoldCall());
            Assert.True(oPlugIn.IsCommunicationHold());
            Assert.Contains("Hold", m_oEvents);
            m_oEvents.Clear();
            Assert.True(oPlugIn.UnHoldCall());
            Assert.False(oPlugIn.IsCommunicationHold());
            // Taking the call off hold raises Answer again; no separate resume event exists.
            Assert.Contains("Answer", m_oEvents);
        }

        [Fact]
        public void AnIncomingCallThatEndsUnansweredIsReportedSo()
        {
            Start("mario");
            M6350Server.IncomingCall("Mario Rossi", "0612345");
            m_oEvents.Clear();

            M6350Server.HangUp();

            // A hang-up before answering yields Unanswer and then End, in that order and nothing
            // more.
            Assert.Equal(new[] { "Unanswer", "End" }, m_oEvents);
        }

        [Fact]
        public void TransferDialsTheTargetAndClosingTheCallCompletesIt()
        {
            IPhoneManager oPlugIn = Start("mario");
            M6350Server.IncomingCall("Mario Rossi", "0612345");
            oPlugIn.ResponseToCall();
            m_oEvents.Clear();

            // An empty target is accepted but starts nothing, so no event is raised.
            Assert.True(oPlugIn.TransferComunication(""));
            Assert.Empty(m_oEvents);

            // A real target starts an outgoing call to that number, with no name yet.
            Assert.True(oPlugIn.TransferComunication("200"));
            Assert.Equal("Start tcVERSO_USCITA 200 ", m_oEvents[m_oEvents.Count - 1]);
            M6350Server.Answer("Bianchi");
            Assert.Contains(m_oEvents, s => s.EndsWith(" 200 Bianchi"));

            m_oEvents.Clear();
            Assert.True(oPlugIn.CloseCall());
            // Closing during a transfer is expected to raise End three times; only the count is
            // checked, not the order.
            Assert.Equal(3, m_oEvents.FindAll(s => s == "End").Count);
            m_oEvents.Clear();
            // Once the transfer completes, dialing the caller's number again yields Answer before
            // the outgoing StartCall.
            Assert.True(oPlugIn.CallPhoneNumber("0612345"));
            Assert.Equal(new[] { "Answer", "Start tcVERSO_USCITA 0612345 " }, m_oEvents);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ALoginTimeOutOrABrokenConnectionLogsInAgain(bool bTimeOut)
        {
            // Either cause of logout must end with the plug-in logged in again, which shows in the
            // log as a second login entry.
            IPhoneManager oPlugIn = Start("mario");

            if (bTimeOut)
                M6350Server.LogOut(tLogOutReason.LOGOUT_LOGINTIMEOUT);
            else
                M6350Server.BreakConnection();

            Assert.True(oPlugIn.IsConnectionOpen());
            Assert.Equal(2, LoginsInLog());
        }

        [Fact]
        public void TheSettingsControlShowsAndSavesTheCredentialsAndReconnects()
        {
            IPhoneManager oPlugIn = Start("mario");
            int iChanges = 0;
            // The delegate counts the change notifications from the control; each edited text box
            // should notify once.
            Control oCtrl = oPlugIn.GetPhoneManagerControlSettings(() => iChanges++, LanguageOption.LO_INGLESE);
            TextBox oUser = (TextBox)oCtrl.Controls["txtUsername"];

            Assert.Equal("mario", oUser.Text);
            Assert.Equal("pw", oCtrl.Controls["txtPassword"].Text);
            Assert.Equal("User name:", oCtrl.Controls["lblUserName"].Text);

            oUser.Text = "luigi";
            oCtrl.Controls["txtPassword"].Text = "nuova";
            // One edit to the user and one to the password give two notifications.
            Assert.Equal(2, iChanges);
            // Saving writes the new credentials and reconnects, which the log shows as a second
            // login.
            Assert.True(oPlugIn.SavePhoneManagerOptionSettings());

            TlcIni oIni = new TlcIni(m_oDir.File("a.ini"));
            Assert.Equal("luigi", oIni.ReadStringValueFromIni(sSECTION, "User", false));
            Assert.Equal("nuova", oIni.ReadStringValueFromIni(sSECTION, "Password", true));
            // The password is stored encrypted, so its plain text must not appear anywhere in the
            // ini file.
            Assert.DoesNotContain("nuova", File.ReadAllText(m_oDir.File("a.ini")));
            Assert.Equal(2, LoginsInLog());
        }
    }
}
