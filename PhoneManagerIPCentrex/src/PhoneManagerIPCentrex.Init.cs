/*
 * Connects the IP Centrex plug-in to the m6350sessionapiLib library. Six library objects are
 * created together, and their events are routed to handler methods of this class. Session, GUI,
 * keypad, lamp, display and audio notifications reach the plug-in this way.
 */
namespace PhoneManagerIPCentrex
{
    public partial class PhoneManagerIPCentrex
    {
        /// <summary>
        /// Creates the soft client's session objects once (while m_oPhoneSession is null) and
        /// subscribes every handler of this class to its event.
        /// </summary>
        private void InitIPCentrexObjects()
        {
            // Returns early on every call after the first, so each handler is attached only once.
            // A handler attached twice would run twice for each event.
            if (m_oPhoneSession != null)
                return;

            // All six objects are built before any handler is attached. They are kept in fields so
            // that they and their subscriptions last as long as this instance.
            m_oPhoneSession = new m6350sessionapiLib.M6350Sc();
            m_oPhoneGui = new m6350sessionapiLib.M6350ScGui();
            m_oPhoneInput = new m6350sessionapiLib.M6350ScInput();
            m_oPhoneAttr = new m6350sessionapiLib.M6350ScAttribs();
            m_oPhoneAudio = new m6350sessionapiLib.M6350ScAudio();
            m_oPhoneIO = new m6350sessionapiLib.M6350ScIOC();

            m_oPhoneSession.SoftClientShutdown += m_oPhoneSession_SoftClientShutdown;
            m_oPhoneSession.SoftClientConfigureReport += m_oPhoneSession_SoftClientConfigureReport;
            m_oPhoneSession.PasswordChanged += m_oPhoneSession_PasswordChanged;
            m_oPhoneSession.LoggedOut += m_oPhoneSession_LoggedOut;
            m_oPhoneSession.HideClient += m_oPhoneSession_HideClient;
            m_oPhoneSession.Connected += m_oPhoneSession_Connected;
            m_oPhoneSession.Disconnected += m_oPhoneSession_Disconnected;
            m_oPhoneSession.LoggedIn += m_oPhoneSession_LoggedIn;
            // The GUI object reports internal errors and dialog events. The input object below
            // reports keys, hold, release, hook, lamp and display changes.
            m_oPhoneGui.InternalError += m_oPhoneGui_InternalError;
            m_oPhoneGui.DialDlgEvent += m_oPhoneGui_DialDlgEvent;
            m_oPhoneGui.AudioDlgEvent += m_oPhoneGui_AudioDlgEvent;
            m_oPhoneInput.DialpadNotification += m_oPhoneInput_DialpadNotification;
            m_oPhoneInput.HoldNotification += m_oPhoneInput_HoldNotification;
            m_oPhoneInput.UpdateDisplay += m_oPhoneInput_UpdateDisplay;
            m_oPhoneInput.UpdateFeatureKey += m_oPhoneInput_UpdateFeatureKey;
            m_oPhoneInput.UpdateLamp += m_oPhoneInput_UpdateLamp;
            m_oPhoneInput.ReleaseNotification += m_oPhoneInput_ReleaseNotification;
            m_oPhoneInput.HookNotification += m_oPhoneInput_HookNotification;
            m_oPhoneInput.UpdateHighlightedField += m_oPhoneInput_UpdateHighlightedField;
            m_oPhoneInput.UpdateHighlightStatusOnOff += m_oPhoneInput_UpdateHighlightStatusOnOff;
            m_oPhoneAudio.AlertEvent += m_oPhoneAudio_AlertEvent;
            m_oPhoneAudio.RingEvent += m_oPhoneAudio_RingEvent;
        }
    }
}
