// STAND-IN for the M6350 soft client's session library and its IP Centrex server, which these
// machines lack. The session objects raise their events at once, on the caller's thread. The phone
// has two line keys (1, 2) and a transfer key (3); the far end (calls ringing in, answers, hang-ups,
// logouts, a broken connection) is driven by the static members of M6350Server.
using System;

namespace m6350sessionapiLib
{
    public enum tLoginRequestType { LOGIN_REQUEST_NORMAL, LOGIN_REQUEST_JOIN }
    public enum tLogInReason { LOGIN_NORMAL, LOGIN_JOINED }
    public enum tLogOutReason { LOGOUT_JOINED, LOGOUT_LOGINTIMEOUT, LOGOUT_ALARMSILENCED, LOGOUT_CANCELCONFIG }
    public enum tConnected { CON_REASON_BROKEN }
    public enum tDisconnected { DISCON_REASON_BROKEN }
    public enum tPwdResult { }
    public enum tDialDlgEvent { }
    public enum tAudioDlgEvent { }
    /// <summary>
    /// Digits are sent as their own value 0-9.
    /// </summary>
    public enum tKeyCode { K_ASTK = 10, K_POUND = 11 }
    public enum tFeatCode { FEAT_LINE, FEAT_TRANSFER }
    public enum tLampState { LAMP_OFF, LAMP_ON, LAMP_FLASH, LAMP_BROKENFLASH }

#pragma warning disable 67
    /// <summary>
    /// The session with the IP Centrex server. A new session starts with every line idle.
    /// </summary>
    public class M6350Sc
    {
        public event Action SoftClientShutdown;
        public event Action<int> SoftClientConfigureReport;
        public event Action<tPwdResult> PasswordChanged;
        public event Action<tLogOutReason> LoggedOut;
        public event Action<bool> HideClient;
        public event Action<tConnected> Connected;
        public event Action<tDisconnected> Disconnected;
        public event Action<tLogInReason> LoggedIn;

        public M6350Sc()
        {
            M6350Server.s_oSession = this;
            M6350Server.s_aoLines = new tLampState[2];
            M6350Server.s_asDisplay = new string[] { "", "" };
            M6350Server.s_iTransferHeld = -1;
        }

        /// <summary>
        /// Any non-empty user is logged in; an empty one gets no answer.
        /// </summary>
        public void Login(tLoginRequestType oType, string sUser, string sPassword)
        {
            if (!string.IsNullOrEmpty(sUser))
                LoggedIn?.Invoke(oType == tLoginRequestType.LOGIN_REQUEST_JOIN ? tLogInReason.LOGIN_JOINED : tLogInReason.LOGIN_NORMAL);
        }

        internal void OnLoggedOut(tLogOutReason oReason) { LoggedOut?.Invoke(oReason); }
        internal void OnConnectionBroken()
        {
            Disconnected?.Invoke(tDisconnected.DISCON_REASON_BROKEN);
            Connected?.Invoke(tConnected.CON_REASON_BROKEN);
        }
    }

    public class M6350ScGui
    {
        public event Action<int> InternalError;
        public event Action<tDialDlgEvent> DialDlgEvent;
        public event Action<tAudioDlgEvent> AudioDlgEvent;

        /// <summary>
        /// The soft client's configuration window is not there: nothing happens.
        /// </summary>
        public void SoftClientConfigure(uint uFlags) { }
    }

    public class M6350ScAudio
    {
        public event Action<bool> AlertEvent;
        public event Action<bool> RingEvent;

        public M6350ScAudio() { M6350Server.s_oAudio = this; }

        internal void OnRing(bool bOn) { RingEvent?.Invoke(bOn); }
    }

    public class M6350ScAttribs { }

    public class M6350ScIOC { }

    /// <summary>
    /// The phone's keys, lamps and display.
    /// </summary>
    public class M6350ScInput
    {
        public event Action<int> DialpadNotification;
        public event Action HoldNotification;
        public event Action<int, string> UpdateDisplay;
        public event Action<int, string, tFeatCode> UpdateFeatureKey;
        public event Action<int, tLampState> UpdateLamp;
        public event Action ReleaseNotification;
        public event Action<bool> HookNotification;
        public event Action<bool, bool, bool, bool, int, int, int, int, int> UpdateHighlightedField;
        public event Action<bool> UpdateHighlightStatusOnOff;

        public M6350ScInput() { M6350Server.s_oInput = this; }

        public void UpdateState()
        {
            UpdateFeatureKey?.Invoke(1, "Line 1", tFeatCode.FEAT_LINE);
            UpdateFeatureKey?.Invoke(2, "Line 2", tFeatCode.FEAT_LINE);
            UpdateFeatureKey?.Invoke(M6350Server.iTRANSFER_KEY, "Transfer", tFeatCode.FEAT_TRANSFER);
        }

        /// <summary>
        /// A line key takes its line; the transfer key holds the active call and takes the other line.
        /// </summary>
        public void FeatureKeyEvent(int iKey)
        {
            if (iKey == M6350Server.iTRANSFER_KEY)
            {
                int iActive = M6350Server.FindLine(tLampState.LAMP_ON);
                if (iActive >= 0)
                {
                    M6350Server.SetLamp(iActive, tLampState.LAMP_BROKENFLASH);
                    M6350Server.s_iTransferHeld = iActive;
                    M6350Server.TakeLine(1 - iActive);
                }
            }
            else if (iKey == 1 || iKey == 2)
            {
                M6350Server.TakeLine(iKey - 1);
            }
        }

        public void DialpadEvent(int iKey)
        {
            string sKey = iKey == (int)tKeyCode.K_ASTK ? "*" : iKey == (int)tKeyCode.K_POUND ? "#" : iKey.ToString();
            M6350Server.SetDisplay(0, M6350Server.s_asDisplay[0] + sKey);
        }

        /// <summary>
        /// Off hook answers the ringing line, or takes line 1.
        /// </summary>
        public void HookEvent(bool bOffHook)
        {
            int iLine = M6350Server.FindLine(tLampState.LAMP_FLASH);
            M6350Server.TakeLine(iLine >= 0 ? iLine : 0);
        }

        /// <summary>
        /// Releases the active line. While the transfer key holds the other line, the release
        /// completes the transfer: the server joins the held and the dialled party, both lines free.
        /// </summary>
        public void ReleaseEvent()
        {
            int iLine = M6350Server.FindLine(tLampState.LAMP_ON);
            int iHeld = M6350Server.s_iTransferHeld;
            M6350Server.s_iTransferHeld = -1;
            if (iLine >= 0)
                M6350Server.SetLamp(iLine, tLampState.LAMP_OFF);
            if (iLine >= 0 && iHeld >= 0 && M6350Server.s_aoLines[iHeld] == tLampState.LAMP_BROKENFLASH)
                M6350Server.SetLamp(iHeld, tLampState.LAMP_OFF);
        }

        public void HoldEvent()
        {
            int iLine = M6350Server.FindLine(tLampState.LAMP_ON);
            if (iLine >= 0)
                M6350Server.SetLamp(iLine, tLampState.LAMP_BROKENFLASH);
        }

        internal void OnLamp(int iKey, tLampState oState) { UpdateLamp?.Invoke(iKey, oState); }
        internal void OnDisplay(int iRow, string sText) { UpdateDisplay?.Invoke(iRow, sText); }
    }
#pragma warning restore 67

    /// <summary>
    /// The far end: the IP Centrex server and the other party of the call.
    /// </summary>
    public static class M6350Server
    {
        internal const int iTRANSFER_KEY = 3;
        internal static M6350Sc s_oSession;
        internal static M6350ScInput s_oInput;
        internal static M6350ScAudio s_oAudio;
        internal static tLampState[] s_aoLines = new tLampState[2];
        internal static string[] s_asDisplay = { "", "" };
        /// <summary>
        /// The line that the transfer key holds until the release completes the transfer; -1 for none.
        /// </summary>
        internal static int s_iTransferHeld = -1;

        /// <summary>
        /// A call rings in on a free line: display row 0 the caller's name, row 1 the number.
        /// </summary>
        public static void IncomingCall(string sName, string sNumber)
        {
            s_oAudio.OnRing(true);
            SetLamp(FindLine(tLampState.LAMP_OFF), tLampState.LAMP_FLASH);
            SetDisplay(0, sName);
            SetDisplay(1, sNumber);
        }

        /// <summary>
        /// The called party answers: its name on display row 1.
        /// </summary>
        public static void Answer(string sName)
        {
            SetDisplay(1, sName);
        }

        /// <summary>
        /// The other party hangs up the ringing or the active call.
        /// </summary>
        public static void HangUp()
        {
            int iLine = FindLine(tLampState.LAMP_FLASH);
            if (iLine >= 0)
                s_oAudio.OnRing(false);
            else
                iLine = FindLine(tLampState.LAMP_ON);
            if (iLine >= 0)
                SetLamp(iLine, tLampState.LAMP_OFF);
        }

        public static void LogOut(tLogOutReason oReason)
        {
            s_oSession.OnLoggedOut(oReason);
        }

        /// <summary>
        /// The connection to the server breaks and comes back.
        /// </summary>
        public static void BreakConnection()
        {
            s_oSession.OnConnectionBroken();
        }

        internal static int FindLine(tLampState oState)
        {
            return Array.IndexOf(s_aoLines, oState);
        }

        internal static void SetLamp(int iLine, tLampState oState)
        {
            s_aoLines[iLine] = oState;
            s_oInput.OnLamp(iLine + 1, oState);
        }

        internal static void SetDisplay(int iRow, string sText)
        {
            s_asDisplay[iRow] = sText;
            s_oInput.OnDisplay(iRow, sText);
        }

        /// <summary>
        /// An idle line starts with an empty display; a ringing one stops ringing.
        /// </summary>
        internal static void TakeLine(int iLine)
        {
            if (s_aoLines[iLine] == tLampState.LAMP_OFF)
                SetDisplay(0, "");
            if (s_aoLines[iLine] == tLampState.LAMP_FLASH)
                s_oAudio.OnRing(false);
            if (s_aoLines[iLine] != tLampState.LAMP_ON)
                SetLamp(iLine, tLampState.LAMP_ON);
        }
    }
}
