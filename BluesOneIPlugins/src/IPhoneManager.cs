/*
 * Defines the contract between the host and its telephony plug-ins. It holds the IPhoneManager
 * interface, the enums that interface exchanges, and one delegate type for each call event.
 * Plug-ins report call progress through the events, each keyed by the line number iLine. The host
 * drives them through methods that mostly return bool. InitializePhoneManager receives the ini
 * file, log folder, log flag and language.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BluesOneIPlugins
{
    /// <summary>
    /// Direction of a call, passed with StartCall as oTipoChiamata.
    /// </summary>
    public enum TIPO_CHIAMATA
    {
        tcVERSO_INGRESSO,
        tcVERSO_USCITA
    }

    public enum PhoneManagerTechnology
    {
        PhoneManagerLegacy,
        PhoneManagerTapi
    }

    /// <summary>
    /// Given to InitializePhoneManager, SetLanguage and GetPhoneManagerControlSettings.
    /// </summary>
    public enum LanguageOption
    {
        LO_ITALIANO,
        LO_INGLESE,
        LO_FRANCESE,
        LO_SPAGNOLO,
        LO_TEDESCO
    }

    public delegate void StartCallEvent(int iLine, TIPO_CHIAMATA oTipoChiamata, string sNumero, string sAltroNumero);
    public delegate void BusyCallEvent(int iLine);
    public delegate void AnswerCallEvent(int iLine);
    public delegate void UnanswerCallEvent(int iLine);
    public delegate void HoldCallEvent(int iLine);
    public delegate void EndCallEvent(int iLine, bool bTrasferita);
    public delegate void TrasferCallEvent(int iLine);
    public delegate void ErrorEventDlg(int iLine);
    public delegate void DelegateSettingsChanged();

    /// <summary>
    /// Interfaccia comune dei plug-in telefonici
    /// </summary>
    public interface IPhoneManager
    {
        event StartCallEvent StartCall;
        event BusyCallEvent BusyCall;
        event AnswerCallEvent AnswerCall;
        event UnanswerCallEvent UnanswerCall;
        event HoldCallEvent HoldCallEvt;
        event EndCallEvent EndCall;
        event TrasferCallEvent TrasferCall;
        event ErrorEventDlg ErrorEvent;

        bool InitializePhoneManager(string sIniFile, string sLogFolder, bool bEnableLog, LanguageOption oLanguage);
        bool OpenPhoneManagerConnection();
        bool ClosePhoneManagerConnection();
        string GetPhoneManagerDescription();
        /// <summary>
        /// The callback has no parameters, so the host learns only that a setting changed, not
        /// which one.
        /// </summary>
        Control GetPhoneManagerControlSettings(DelegateSettingsChanged oDelegate, LanguageOption oLanguage);
        bool SavePhoneManagerOptionSettings();
        bool CallPhoneNumber(string sNumberToCall);
        bool ResponseToCall();
        bool CloseCall();
        bool HoldCall();
        bool UnHoldCall();
        bool TransferComunication(string sNumberToTransfer);
        bool UnTransferCurrentComunication();
        bool CompleteTransfer();
        bool IsConnectionOpen();
        bool IsCallIN();
        bool IsCommunicationHold();
        bool IsConfigured();
        /// <summary>
        /// Returns one flag directly and a second through bConsultCallConnected. Because that
        /// argument is passed by ref, the caller must initialise it first.
        /// </summary>
        bool IsConsultCall(ref bool bConsultCallConnected);
        void EnableLog(bool bEnableLog);
        void SetLanguage(LanguageOption oLanguage);
        void SetDeviceFilter(List<string> oDeviceListInclude, List<string> oDeviceListExclude);
        PhoneManagerTechnology GetPhoneManagerTechnology();
        List<string> GetDriverCompatibility();
        bool SaveDriver(string sDriverName);
    }
}
