/*
 * Implements IPhoneManager by driving a soft phone through the m6350sessionapiLib session, input
 * and GUI objects. Commands such as dialling, answering, hold, release and transfer are sent as
 * emulated line-key presses, dial-pad digits and hook events. Call progress is worked out from the
 * phone's own notifications (line lamps, ringing and the first two display rows), which the
 * handlers turn into StartCall, AnswerCall, HoldCallEvt, UnanswerCall and EndCall events.
 * InitializePhoneManager must run first, since it creates the INI reader and the log used
 * everywhere. The call-state fields are written both by the commands and by the handlers, and
 * ResetCallState returns them to idle when a call ends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BluesOneIPlugins;
using TelcenLibrary;
using System.Windows.Forms;

namespace PhoneManagerIPCentrex
{
    public partial class PhoneManagerIPCentrex : IPhoneManager
    {
        private const string sCLASS_NAME = "PhoneManagerIPCentrex";
        /// <summary>
        /// INI section that holds every entry this class reads or writes: user, password, login
        /// type and the advanced-log flag.
        /// </summary>
        public const string sSECTION_PHONE_MANAGER = "CustomPhoneManagerIPCentrex";
        private const string sTRUE_VALUE = "1";
        private const string sFALSE_VALUE = "0";
        private const string sENTRY_ADVANCE_LOG = "EnableAdvanceLog";
        public const string sENTRY_USER = "User";
        public const string sENTRY_PWD = "Password";
        private const string sENTRY_LOGIN_TYPE = "LoginType";
        private const string sLOG_FILE = "PhoneManagerNortelIPCentrex.log";
        /// <summary>
        /// Suffixes that GetStringResource appends to a resource key to select the string for one
        /// language.
        /// </summary>
        public const string sITALIANO = "_IT";
        public const string sINGLESE = "_EN";
        public const string sFRANCESE = "_FR";
        public const string sSPAGNOLO = "_ES";
        public const string sTEDESCO = "_DE";

        private LanguageOption m_oLanguage;
        private TlcLog m_oLog;
        private bool m_bAbilitaLogPesante;
        private TlcIni m_oIni;
        private bool m_bInitialize;
        private bool m_bEnableLog;
        private PhoneManagerSettingsCtrl m_oPhoneManagerSettingsCtrl;
        private string msUser;
        private string msPwd;
        /// <summary>
        /// Cleared when a login request starts and set only by the LoggedIn handler. Dialling,
        /// answering, hold, resume and release all refuse to act while it is false.
        /// </summary>
        private bool mbLoggedIn;
        private m6350sessionapiLib.M6350Sc m_oPhoneSession;
        private m6350sessionapiLib.M6350ScGui m_oPhoneGui;
        private m6350sessionapiLib.M6350ScInput m_oPhoneInput;
        private m6350sessionapiLib.M6350ScAttribs m_oPhoneAttr;
        private m6350sessionapiLib.M6350ScAudio m_oPhoneAudio;
        private m6350sessionapiLib.M6350ScIOC m_oPhoneIO;
        private bool mbOnHold;
        /// <summary>
        /// 0 = no call, 1 = incoming (set by ringing, a flashing line lamp or ResponseToCall), 2 =
        /// outgoing (set by CallPhoneNumber or by a number shown while still 0).
        /// </summary>
        private int miCurrentCallDirection;
        private bool m_bSetAnswerOnDisplayVariation;
        /// <summary>
        /// Set when a call starts by dialling, by a number on the display or by a flashing lamp;
        /// cleared by ResetCallState.
        /// </summary>
        private bool m_bCallOnProgress;
        /// <summary>
        /// Ensures AnswerCall is raised once for an incoming call, and decides whether UnanswerCall
        /// precedes EndCall when the line lamp goes off.
        /// </summary>
        private bool m_bAnswered;

        #region Metodi di IPhoneManager

        public event StartCallEvent StartCall;
        public event BusyCallEvent BusyCall;
        public event AnswerCallEvent AnswerCall;
        public event UnanswerCallEvent UnanswerCall;
        public event HoldCallEvent HoldCallEvt;
        public event EndCallEvent EndCall;
        public event TrasferCallEvent TrasferCall;
        public event ErrorEventDlg ErrorEvent;

        /// <summary>
        /// Stores the paths, log switch and language, then sets up the INI reader, the log and the
        /// cached user settings. It always returns true; exceptions from the INI or log classes
        /// propagate to the caller.
        /// </summary>
        public bool InitializePhoneManager(string sIniFile, string sLogFolder, bool bEnableLog, LanguageOption oLanguage)
        {
            m_sIniFile = sIniFile;
            m_sLogFolder = sLogFolder;
            m_bEnableLog = bEnableLog;
            m_oLanguage = oLanguage;

            // The INI reader is created only on the first call; later calls reuse it.
            if (m_oIni == null)
            {
                m_oIni = new TlcIni(sIniFile);
            }

            // InitializeLogManager reads and writes m_oIni, so the INI reader has to exist before
            // this call.
            InitializeLogManager();

            ReadSettings();

            return true;
        }

        private void InitializeLogManager()
        {
            if (m_oLog == null)
                m_oLog = new TlcLog();

            // Makes the folder end in a separator before the file name is appended, e.g. "C:\Logs"
            // becomes "C:\Logs\" + m_sLogFile. sLogFolder must not be null, or EndsWith throws.
            if (!m_sLogFolder.EndsWith("\\"))
            {
                m_sLogFolder += "\\";
            }
            m_oLog.EnableLog(m_bEnableLog);
            m_oLog.SetClassName(sCLASS_NAME);
            m_oLog.SetLogFile(m_sLogFolder + m_sLogFile);
            m_oLog.SetLogMode(LogMode.FILE);


            // Writes a default of "0" when the entry is missing, so the key is always present in
            // the INI afterwards.
            if (!m_oIni.IsEntryPresent(sSECTION_PHONE_MANAGER, sENTRY_ADVANCE_LOG))
            {
                m_oIni.WriteStringValueToIni(sSECTION_PHONE_MANAGER, sENTRY_ADVANCE_LOG, sFALSE_VALUE, false);
            }
            m_bAbilitaLogPesante = m_oIni.ReadBoolValueFromIni(sSECTION_PHONE_MANAGER, sENTRY_ADVANCE_LOG, sTRUE_VALUE);

            
        }

        /// <summary>
        /// Brings the call back to idle: no direction, not held, not in progress, not answered, no
        /// incoming or held line.
        /// </summary>
        private void ResetCallState()
        {
            miCurrentCallDirection = 0;

            mbOnHold = false;

            m_bCallOnProgress = false;

            m_bSetAnswerOnDisplayVariation = false;

            m_bAnswered = false;

            m_iCurrentIncomingLine = -1;

            m_iHeldLine = -1;

        }

        public bool OpenPhoneManagerConnection()
        {
            // Settings are reread on every open, so values saved in the INI in the meantime take
            // effect.
            ReadSettings();

            InitIPCentrexObjects();

            // The result only says whether the login request was sent without an exception.
            // Whether login succeeded is reported later through m_oPhoneSession_LoggedIn.
            return LoginToIpCentrex(miLoginType);
        }

        private bool LoginToIpCentrex(m6350sessionapiLib.tLoginRequestType oLoginType)
        {
            try
            {
                // Reset before the request, so until the LoggedIn notification arrives every call
                // command refuses to act.
                mbLoggedIn = false;
                m_oPhoneSession.Login(oLoginType, msUser, msPwd);
                m_oPhoneInput.UpdateState();
            }
            catch (Exception ex)
            {
                m_oLog.LogException(ex);
                return false;
            }

            return true;
        }

        private void ReadSettings()
        {
            msUser = m_oIni.ReadStringValueFromIni(sSECTION_PHONE_MANAGER, sENTRY_USER, false);
            msPwd = m_oIni.ReadStringValueFromIni(sSECTION_PHONE_MANAGER, sENTRY_PWD, true);
            // The stored integer is cast straight to the login type and replaces the field's JOIN
            // default.
            miLoginType = (m6350sessionapiLib.tLoginRequestType)m_oIni.ReadIntValueFromIni(sSECTION_PHONE_MANAGER, sENTRY_LOGIN_TYPE);
        }

        public bool ClosePhoneManagerConnection()
        {
            DestroyIPCentrexObjects();

            return true;
        }

        public string GetPhoneManagerDescription()
        {
            return GetStringResource("IDS_DESCRIZIONE_PLUGIN", m_oLanguage);
        }

        /// <summary>
        /// Carica la stringa del lingua passata
        /// </summary>
        /// <param name="oLanguage"></param>
        /// <returns></returns>
        private string GetStringResource(string sResource, LanguageOption oLanguage)
        {
            // English is the fallback for any LanguageOption not listed below.
            string sSuffisso = sINGLESE;
            switch (oLanguage)
            {
                case LanguageOption.LO_ITALIANO:
                    sSuffisso = sITALIANO;
                    break;
                case LanguageOption.LO_INGLESE:
                    sSuffisso = sINGLESE;
                    break;
                case LanguageOption.LO_FRANCESE:
                    sSuffisso = sFRANCESE;
                    break;
                case LanguageOption.LO_SPAGNOLO:
                    sSuffisso = sSPAGNOLO;
                    break;
                case LanguageOption.LO_TEDESCO:
                    sSuffisso = sTEDESCO;
                    break;
            }

            // For example, "IDS_DESCRIZIONE_PLUGIN" with LO_ITALIANO becomes
            // "IDS_DESCRIZIONE_PLUGIN_IT".
            sResource = sResource + sSuffisso;

            // ResourceManager.GetString returns null when no resource has that name.
            return EmbeddedResource.ResourceManager.GetString(sResource);
        }

        public Control GetPhoneManagerControlSettings(DelegateSettingsChanged oDelegate, LanguageOption oLanguage)
        {
            // The phone objects are initialised first, so the settings control receives the
            // current m_oPhoneGui.
            InitIPCentrexObjects();

             m_oPhoneManagerSettingsCtrl = new PhoneManagerSettingsCtrl();
            // The control uses the language passed in here, not m_oLanguage.
            m_oPhoneManagerSettingsCtrl.Inizializza(m_sIniFile, m_oLog, m_oPhoneGui, oDelegate, oLanguage);

            return m_oPhoneManagerSettingsCtrl;
        }

        private void DestroyIPCentrexObjects()
        {
            // References are dropped only while a session object exists, so calling this twice
            // does nothing the second time.
            if (m_oPhoneSession!=null)
            {
                //Set to null every object.
                m_oPhoneSession = null;
                m_oPhoneGui = null;
                m_oPhoneInput = null;
                m_oPhoneAttr = null;
                m_oPhoneAudio = null;
                m_oPhoneIO = null;
            }
        }

        public bool SavePhoneManagerOptionSettings()
        {
            // Returns false when GetPhoneManagerControlSettings was never called, because there is
            // no control to save.
            if (m_oPhoneManagerSettingsCtrl != null)
            {
                if (m_oPhoneManagerSettingsCtrl.SaveOption())
                {
                    // After a successful save the connection is closed and reopened, so the new
                    // user, password and login type are read and used to log in.
                    ClosePhoneManagerConnection();
                    return OpenPhoneManagerConnection();
                }
                else
                    return false;
            }

            return false;
        }

        public bool CallPhoneNumber(string sNumberToCall)
        {
            if (!mbLoggedIn)
            {
                m_oLog.Log(LogType.LG_ERROR, "CallPhoneNumber", "Client not logged in");

                return false;
            }
            

            mbOnHold = false;
            // Marking the call outgoing before dialling means the display handler later keeps
            // direction 2 and raises AnswerCall immediately.
            miCurrentCallDirection = 2;
            m_oLog.Log(LogType.LG_DEBUG, "CallPhoneNumber", sNumberToCall);

            // Pressing the main line key opens a line, then the thread waits 350 ms before the
            // first digit.
            m_oPhoneInput.FeatureKeyEvent(m_iLineFeatureKey);
            System.Threading.Thread.Sleep(350);

            // Each character becomes one dial-pad event: '*' and '#' map to their key codes and
            // digits pass their numeric value. For example, "+39 02-1" dials 3, 9, 0, 2, 1.
            foreach (char c in sNumberToCall)
            {
                string snumero = string.Format("{0}", c);
                if (snumero == "*")
                {
                    m_oPhoneInput.DialpadEvent((int)m6350sessionapiLib.tKeyCode.K_ASTK);
                }
                else if (snumero == "#")
                {
                    m_oPhoneInput.DialpadEvent((int)m6350sessionapiLib.tKeyCode.K_POUND);
                }
                else if ("0123456789".Contains(snumero))
                {
                    m_oPhoneInput.DialpadEvent(Convert.ToInt32(snumero));
                }
                else
                {
                    // Any other character is skipped without the 80 ms pause that follows each key
                    // that is sent.
                    continue;
                }
                System.Threading.Thread.Sleep(80);
            }
            m_bCallOnProgress = true;
            // The event carries the number as given, including the characters that were not
            // dialled.
            StartCall(0, TIPO_CHIAMATA.tcVERSO_USCITA, sNumberToCall, "");

            return true;
        }

        public bool ResponseToCall()
        {
            if (!mbLoggedIn)
            {
                m_oLog.Log(LogType.LG_ERROR, "ResponseToCall", "Client not logged in");

                return false;
            }

            // A line recorded by a flashing lamp is answered by pressing its key; when none is
            // known, the phone goes off hook instead.
            if (m_iCurrentIncomingLine > -1)
            {
                m_oPhoneInput.FeatureKeyEvent(m_iCurrentIncomingLine);
            }
            else
            {
                m_oPhoneInput.HookEvent(true);
            }
            // No AnswerCall is raised here; it comes from the lamp handler when the answered
            // line's lamp turns ON with direction 1.
            miCurrentCallDirection = 1;

            return true;
        }

        public bool CloseCall()
        {
            if (!mbLoggedIn)
            {
                m_oLog.Log(LogType.LG_ERROR, "CloseCall", "Client not logged in");

                return false;
            }

            // A held call is resumed first, which also raises AnswerCall, before it is released.
            if (mbOnHold)
                UnHoldCall();

            try
            {
                m_oPhoneInput.ReleaseEvent();
            }
            catch (Exception)
            {
                m_oLog.Log(LogType.LG_ERROR, "CloseCall", "ReleaseEvent failed");
            }
            // Call state is reset before EndCall, so anything that handles EndCall sees an idle
            // phone.
            ResetCallState();
            EndCall(0, false);
            return true;
        }

        public bool HoldCall()
        {
            if (!mbLoggedIn)
            {
                m_oLog.Log(LogType.LG_ERROR, "HoldCall", "Client not logged in");

                return false;
            }

            // The hold flag and event are set at once, without waiting for the lamp to report the
            // held line.
            m_oPhoneInput.HoldEvent();
            mbOnHold = true;
            this.HoldCallEvt(0);
            return true;

        }

        public bool UnHoldCall()
        {
            if (!mbLoggedIn)
            {
                m_oLog.Log(LogType.LG_ERROR, "HoldCall", "Client not logged in");

                return false;
            }

            // Resuming presses the key of the line whose lamp reported the hold, or the main line
            // key when none did.
            m_oPhoneInput.FeatureKeyEvent(m_iHeldLine > -1 ? m_iHeldLine : m_iLineFeatureKey);

            mbOnHold = false;
            this.AnswerCall(0);

            return true;
        }

        public bool TransferComunication(string sNumberToTransfer)
        {
            m_oLog.Log(LogType.LG_ERROR, "TransferComunication", sNumberToTransfer);
            // Does nothing when the number is empty or no transfer key has been reported, yet
            // still returns true.
            if (!string.IsNullOrEmpty(sNumberToTransfer) && m_iTranferKey>=0)
            {
                // Dials the target the same way CallPhoneNumber does, but after the transfer key
                // instead of the line key.
                m_oPhoneInput.FeatureKeyEvent(m_iTranferKey);
                System.Threading.Thread.Sleep(350);
                foreach (char c in sNumberToTransfer)
                {
                    string snumero = string.Format("{0}", c);
                    if (snumero == "*")
                    {
                        m_oPhoneInput.DialpadEvent((int)m6350sessionapiLib.tKeyCode.K_ASTK);
                    }
                    else if (snumero == "#")
                    {
                        m_oPhoneInput.DialpadEvent((int)m6350sessionapiLib.tKeyCode.K_POUND);
                    }
                    else if ("0123456789".Contains(snumero))
                    {
                        m_oPhoneInput.DialpadEvent(Convert.ToInt32(snumero));
                    }
                    else
                    {
                        continue;
                    }
                    System.Threading.Thread.Sleep(80);
                }
                // The transfer target is announced as a new outgoing call.
                StartCall(0, TIPO_CHIAMATA.tcVERSO_USCITA, sNumberToTransfer, "");
            }
            return true;
        }

        public bool UnTransferCurrentComunication()
        {
            m_oLog.Log(LogType.LG_ERROR, "UnTransferCurrentComunication","");
            // Cancelling a transfer is not carried out; the request is only logged and reported as
            // failed.
            return false;
        }

        public bool CompleteTransfer()
        {
            m_oLog.Log(LogType.LG_ERROR, "CompleteTransfer", "");
            // Completing a transfer is not carried out; the request is only logged and reported as
            // failed.
            return false;


        }

        public bool IsConnectionOpen()
        {
            // Reflects the logged-in state set by the LoggedIn notification, not merely that a
            // session object exists.
            return this.mbLoggedIn;
        }

        public bool IsCallIN()
        {
            return false;
        }

        public bool IsCommunicationHold()
        {
            return mbOnHold;
        }

        public bool IsConfigured()
        {
            // The manager counts as configured only when a non-empty user name was read from the
            // INI.
            if (String.IsNullOrEmpty(msUser))
                return false;

            return msUser.Length > 0;
        }

        public bool IsConsultCall(ref bool bConsultCallConnected)
        {
            return false;
        }

        public void EnableLog(bool bEnableLog)
        {
            m_oLog.EnableLog(bEnableLog);
        }

        public void SetLanguage(LanguageOption oLanguage)
        {
            m_oLanguage = oLanguage;
        }

        public void SetDeviceFilter(List<string> oDeviceListInclude, List<string> oDeviceListExclude)
        { }

        public PhoneManagerTechnology GetPhoneManagerTechnology()
        {
            return PhoneManagerTechnology.PhoneManagerLegacy;
        }

        public List<string> GetDriverCompatibility()
        {
            return new List<string>();
        }
        public bool SaveDriver(string sDriverName)
        {
            return true;
        }
        #endregion

        #region Metodi di pt_M6350Sc

        /// <summary>
        /// Only logs the key; no call state changes.
        /// </summary>
        void m_oPhoneInput_DialpadNotification(int key)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_DialpadNotification", "key: " + key.ToString());
        }

        void m_oPhoneAudio_AlertEvent(bool on)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneAudio_AlertEvent", "on: " + on.ToString());
        }

        void m_oPhoneAudio_RingEvent(bool on)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneAudio_RingEvent", "on: " + on.ToString()+" - OnProgress:"+ m_bCallOnProgress);
            // Ringing marks the coming call as incoming and not held, so a number shown next on
            // the display is reported as an incoming call.
            if (on)
            {
                miCurrentCallDirection = 1;
                mbOnHold = false;
            }
        }

        void m_oPhoneInput_HoldNotification()
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_HoldNotification", "");
        }

        private string m_sLogFolder = "";
        private string m_sLogFile = sLOG_FILE;
        private string m_sIniFile = "";
        private m6350sessionapiLib.tLoginRequestType miLoginType = m6350sessionapiLib.tLoginRequestType.LOGIN_REQUEST_JOIN;
        /// <summary>
        /// The last texts written to display rows 0 and 1, which UpdateDisplay uses to find the
        /// caller's number.
        /// </summary>
        private string[] mlstLastDisplayRows = new string[2];
        /// <summary>
        /// Index of the display row written most recently; -1 until the first update.
        /// </summary>
        private int miLastUpdatedRow = -1;
        /// <summary>
        /// Main line key, set by UpdateFeatureKey; -1 until the phone reports a line key.
        /// </summary>
        private int m_iLineFeatureKey = -1;
        private int m_iLineFeatureKey2 = -1;
        /// <summary>
        /// Key that starts a transfer; -1 means none was reported and TransferComunication does
        /// nothing.
        /// </summary>
        private int m_iTranferKey = -1;
        /// <summary>
        /// Line whose lamp last flashed for an incoming call; ResponseToCall presses it, and -1
        /// means go off hook instead.
        /// </summary>
        private int m_iCurrentIncomingLine = -1;
        /// <summary>
        /// Line whose lamp last reported a held call; UnHoldCall presses it, and -1 means use the
        /// main line key.
        /// </summary>
        private int m_iHeldLine = -1;
        void m_oPhoneInput_UpdateDisplay(int line, string data)
        {
            // Only rows 0 and 1 are tracked. A call is reported when row 1 is written right after
            // row 0 and row 0 holds more than 2 characters, so both rows are set when they are
            // read below.
            bool bTriggerEvent = false;
            if (line<2)
            {
                // For example, row 0 gets "0212345" and then row 1 gets "MARIO": miLastUpdatedRow
                // is 0, which is less than 1, and the length 7 is greater than 2, so the event
                // fires.
                if (miLastUpdatedRow >= 0 && miLastUpdatedRow<line)
                {
                    if (mlstLastDisplayRows[miLastUpdatedRow].Length>2)
                        bTriggerEvent = true;
                }
                mlstLastDisplayRows[line] = data;
                miLastUpdatedRow = line;
            }
            if (bTriggerEvent)
            {
                string sAltroNumero = "";
                string sNumero = "";
                // Whichever row is a plain number becomes the number and the other row becomes the
                // second text; row 1 is checked first.
                if (IsPhoneNumber(mlstLastDisplayRows[1]))
                {
                    sNumero = mlstLastDisplayRows[1].Trim();
                    sAltroNumero = mlstLastDisplayRows[0].Trim();
                }
                else if (IsPhoneNumber(mlstLastDisplayRows[0]))
                {
                    sNumero = mlstLastDisplayRows[0].Trim();
                    sAltroNumero = mlstLastDisplayRows[1].Trim();
                }
                else 
                {
                    // Neither row is a plain number, so a trailing run of digits is looked for in
                    // a single row: row 0 when row 1 is blank, or row 1 when row 0 starts with
                    // "KEY".
                    string sComposito = "";
                    if (mlstLastDisplayRows[1].Trim().Length == 0 && mlstLastDisplayRows[0].Trim().Length > 0)
                    {
                        sComposito = mlstLastDisplayRows[0].Trim();
                    }
                    else if (mlstLastDisplayRows[0].StartsWith("KEY") && mlstLastDisplayRows[1].Trim().Length > 0)
                    {
                        sComposito = mlstLastDisplayRows[1].Trim();
                    }
                    if (sComposito.Length>0)
                    {
                        // Scans back from the end while the characters are digits. For "MARIO
                        // ROSSI 1234", i stops at 11 (the space), so the number is "1234" and the
                        // other text is "MARIO ROSSI".
                        int i = sComposito.Length-1;
                        for (; i > 0;i-- )
                        {
                            if (sComposito[i] < '0' || sComposito[i] > '9')
                                break;
                        }
                        // Requires at least one trailing digit and a non-digit after position 0;
                        // otherwise nothing is reported.
                        if (i > 0 && i < sComposito.Length-1)
                        {
                            sNumero = sComposito.Substring(i).Trim();
                            sAltroNumero = sComposito.Substring(0, i).Trim();
                            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateDisplay -> internal call", "DIR: " + miCurrentCallDirection + " - " + sAltroNumero + " - " + sNumero);
                        }
                    }
                }
                if (sNumero.Length > 0)
                {
                    // A number shown with no ring and no dial in progress counts as outgoing (2);
                    // for outgoing calls the answer event is raised right after the start event,
                    // since no ring phase is followed here, so the call is not reported as
                    // unanswered when it ends.
                    if (miCurrentCallDirection == 0)
                        miCurrentCallDirection = 2;
                    m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateDisplay -> trigger", "DIR: " + miCurrentCallDirection + " - " + sAltroNumero + " - " + sNumero);
                    m_bCallOnProgress = true;
                    StartCall(0, (miCurrentCallDirection == 2 ? TIPO_CHIAMATA.tcVERSO_USCITA : TIPO_CHIAMATA.tcVERSO_INGRESSO), sNumero, sAltroNumero);
                    if (miCurrentCallDirection == 2)
                    {
                        m_bAnswered = true;
                        AnswerCall(0);
                    }
                }

            }

        }

        private bool IsPhoneNumber(string sNumber)
        {
            // Accepts only digits with an optional leading '+': "+390212345" matches, while "02
            // 1234" and "" do not.
            bool bRet = System.Text.RegularExpressions.Regex.IsMatch(sNumber, @"^[+]?[0-9]+$");
            m_oLog.Log(LogType.LG_DEBUG, "IsPhoneNumber", sNumber + ": " + bRet.ToString());
            return bRet;
        }

        /// <summary>
        /// The lowest-numbered line key the phone reports becomes the main line key that dialling
        /// presses, and resume when no held line is known. Any later line key with a higher number
        /// is stored as the second line; one with a lower number replaces the main key without
        /// moving the old main key to the second slot.
        /// </summary>
        void m_oPhoneInput_UpdateFeatureKey(int key, string label, m6350sessionapiLib.tFeatCode feature)
        {
            if (feature == m6350sessionapiLib.tFeatCode.FEAT_LINE)
            {
                if (m_iLineFeatureKey < 0 || m_iLineFeatureKey > key)
                {
                    m_iLineFeatureKey = key;
                    m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateFeatureKey", "Line feature key = " + key + " " + label);
                }
                else
                {
                    m_iLineFeatureKey2 = key;
                    m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateFeatureKey2", "Line feature key2 = " + key + " " + label);
                }
            }

            // Each transfer key reported overwrites the previous one.
            if (feature == m6350sessionapiLib.tFeatCode.FEAT_TRANSFER)
            {
                m_iTranferKey = key;
                m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateFeatureKey", "Transfer feature key = " + key + " " + label);
            }

        }


        void m_oPhoneInput_UpdateLamp(int lamp, m6350sessionapiLib.tLampState state)
        {
            // Lamps other than the two recorded line keys are ignored.
            if (lamp == m_iLineFeatureKey || lamp == m_iLineFeatureKey2)
            {
                m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateLamp", "UpdateLamp " + lamp + " - " + state);
                if (state == m6350sessionapiLib.tLampState.LAMP_OFF)
                {

                    m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateLamp", "End Call");
                    // A call that ends before it was answered (an incoming call whose lamp never
                    // turned ON, an outgoing one whose called party never showed on the display)
                    // is reported as unanswered first, then as ended.
                    if (!m_bAnswered)
                        UnanswerCall(0);
                    // EndCall is raised before ResetCallState, while direction and hold still
                    // describe the call that ended.
                    this.EndCall(0, false);
                    ResetCallState();
                }

                // A broken flash means the line is held; the line is stored so UnHoldCall presses
                // the same key.
                if (state == m6350sessionapiLib.tLampState.LAMP_BROKENFLASH)
                {
                    mbOnHold = true;
                    m_iHeldLine = lamp;
                    this.HoldCallEvt(0);
                    
                }

                // A steady lamp either resumes a held call or confirms a connected call. Incoming
                // calls raise AnswerCall once, guarded by m_bAnswered.
                if (state == m6350sessionapiLib.tLampState.LAMP_ON)
                {
                    if (mbOnHold)
                    {
                        mbOnHold = false;
                        this.AnswerCall(0);
                    }
                    else
                    {
                        if (miCurrentCallDirection == 1 && !m_bAnswered)
                        {
                            m_bAnswered = true;
                            this.AnswerCall(0);
                        }
                        // For outgoing calls AnswerCall is raised on every ON report, without the
                        // guard.
                        if (miCurrentCallDirection == 2)
                            this.AnswerCall(0);
                    }

                }
                // A flashing lamp is an incoming call whose number is not known yet. The line is
                // stored so ResponseToCall answers with its key.
                if (state == m6350sessionapiLib.tLampState.LAMP_FLASH)
                {
                    m_bCallOnProgress = true;
                    miCurrentCallDirection = 1;
                    m_iCurrentIncomingLine = lamp;
                    this.StartCall(0, TIPO_CHIAMATA.tcVERSO_INGRESSO, "", "");
                }
            }
        }

        void m_oPhoneInput_ReleaseNotification()
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_ReleaseNotification", "");
        }

        void m_oPhoneInput_HookNotification(bool off)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_HookNotification", "");
        }

        void m_oPhoneGui_InternalError(int hresult)
        {
            m_oLog.Log(LogType.LG_ERROR, "m_oPhoneGui_InternalError", "hresult: " + hresult);
        }

        void m_oPhoneGui_DialDlgEvent(m6350sessionapiLib.tDialDlgEvent @event)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneGui_DialDlgEvent", "event: " + @event.ToString());
        }

        void m_oPhoneGui_AudioDlgEvent(m6350sessionapiLib.tAudioDlgEvent @event)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneGui_AudioDlgEvent", "event: " + @event);
        }

        void m_oPhoneSession_SoftClientShutdown()
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_SoftClientShutdown", "");
        }

        void m_oPhoneSession_SoftClientConfigureReport(int hr)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_SoftClientConfigureReport", "hr = " + hr);
        }

        void m_oPhoneSession_PasswordChanged(m6350sessionapiLib.tPwdResult result)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_PasswordChanged", "result = " + result);
        }

        void m_oPhoneSession_LoggedOut(m6350sessionapiLib.tLogOutReason reason)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_LoggedOut", "reason: " + reason);

            // For these three reasons the whole connection is rebuilt: settings are reread, the
            // objects are recreated and login is sent with the configured type.
            if (reason == m6350sessionapiLib.tLogOutReason.LOGOUT_ALARMSILENCED || reason == m6350sessionapiLib.tLogOutReason.LOGOUT_CANCELCONFIG || reason == m6350sessionapiLib.tLogOutReason.LOGOUT_LOGINTIMEOUT)
            {
                ClosePhoneManagerConnection();
                OpenPhoneManagerConnection();
            }

            // A JOINED logout is followed by a new JOIN login on the existing objects, whatever
            // login type is configured.
            if (reason == m6350sessionapiLib.tLogOutReason.LOGOUT_JOINED)
            {
                m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_LoggedOut", "Renew login with join");
                LoginToIpCentrex(m6350sessionapiLib.tLoginRequestType.LOGIN_REQUEST_JOIN);
            }
        }

        void m_oPhoneSession_HideClient(bool bHide)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_HideClient", "hide = " + bHide);
        }

        void m_oPhoneSession_Connected(m6350sessionapiLib.tConnected reason)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_Connected", "reason = " + reason);

            // After a broken connection, login is requested again with the configured type.
            if (reason == m6350sessionapiLib.tConnected.CON_REASON_BROKEN)
            {
                LoginToIpCentrex(miLoginType);
            }
        }

        void m_oPhoneSession_Disconnected(m6350sessionapiLib.tDisconnected reason)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_Disconnected", "reason = " + reason);
        }

        void m_oPhoneSession_LoggedIn(m6350sessionapiLib.tLogInReason reason)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneSession_LoggedIn", "reason = " + reason);

            // Only normal and joined logins unlock the call commands; any other reason leaves
            // mbLoggedIn false.
            if (reason == m6350sessionapiLib.tLogInReason.LOGIN_NORMAL ||
                reason == m6350sessionapiLib.tLogInReason.LOGIN_JOINED)
            {
                mbLoggedIn = true;
            }
        }

        void m_oPhoneInput_UpdateHighlightedField(bool bNumeric, bool bContext, bool bLine, bool bSoftkey, int softkey, int startpos, int startline, int stoppos, int stopline)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateHighlightedField", string.Format("bNumeric {0}, bContext {1}, bLine {2}, bSoftkey {3}, softkey {4}, startpos {5}, startline {6}, stoppos {7}, stopline {8}", bNumeric, bContext, bLine, bSoftkey, softkey, startpos, startline, stoppos, stopline));
        }

        void m_oPhoneInput_UpdateHighlightStatusOnOff(bool bOn)
        {
            m_oLog.Log(LogType.LG_DEBUG, "m_oPhoneInput_UpdateHighlightStatusOnOff", "bOn: " + bOn);
        }

        #endregion
    }
}
