/*
 * Matches each TAPI line on the PC with a phone plug-in that declares support for that line's
 * provider, and saves a chosen driver through the plug-in. The constructor creates the TAPI
 * control. LogFilePath and EnableLog must be set before Initialize, which must run next: it builds
 * the log that most other methods write to, fills the driver list from the line device names and
 * copies the caller's plug-ins keyed by DLL name. A lookup turns a device name into a line index,
 * reads that line's provider and searches the plug-ins, falling back to the default plug-in name.
 * Uninitialize releases the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BluesOneIPlugins;

namespace PhonePlugInManager
{
    public class TelePhonePlugInManager
    {
        #region VAR
        /// <summary>
        /// Defaults to the application folder; InitializeLogManager appends a trailing backslash to
        /// this field in place, so the property reads back with the separator after Initialize.
        /// </summary>
        private string m_oLogFilePath = Application.StartupPath;
        private const string sLOG_FILE_NAME = "PhonePlugInManager.log";
        private const string sCLASS_NAME = "TelePhonePlugInManager";
        private const string sDEFAULT_PLUGIN = "PhoneManager.dll";

        /// <summary>
        /// Created in the constructor and set to null by Uninitialize; indexes returned by
        /// GetDeviceIndexFromName refer to its Lines.
        /// </summary>
        private TAPIEx.TAPIExCtl m_oTapi;
                
        /// <summary>
        /// Keyed by plug-in DLL name; these keys are what GetPhoneManagerToUse and GetListaPlugIn
        /// return and what SaveDriverTapi expects.
        /// </summary>
        private Dictionary<string, IPhoneManager> m_oListaPlugInTelefonici = new Dictionary<string, IPhoneManager>();
        private List<string> m_oListaDriverTapi = new List<string>();
        private TelcenLibrary.TlcLog m_oLog;
        private Exception m_oTapiException;

        #endregion
        
        #region Proprietà

        public string LogFilePath
        {
            get { return m_oLogFilePath; }
            set { m_oLogFilePath = value; }
        }

        /// <summary>
        /// Read only when Initialize sets up the log, so changing EnableLog afterwards has no
        /// effect until Initialize runs again.
        /// </summary>
        private bool m_bAbilitaLog;

        public bool EnableLog { 
            get { return m_bAbilitaLog; }
            set { m_bAbilitaLog = value; }
        }
        #endregion

        /// <summary>
        /// Classe di gestione del plug in manager
        /// </summary>
        public TelePhonePlugInManager()
        {
            try
            {                
                if (m_oTapi == null)
                {
                    m_oTapi = new TAPIEx.TAPIExCtl();
                }
                m_oTapi.AboutSerialNumber = "YOUR-TAPIEX-SERIAL-NUMBER";     
                
            }
            // There is no log yet: the error is kept and logged if Initialize fails.
            catch (Exception oEx) { m_oTapiException = oEx; }
        }

        /// <summary>
        /// Metodi di inizializzazione
        /// </summary>
        /// <returns></returns>
        public bool Initialize(Dictionary<string, IPhoneManager> oPhoneManagerList)
        {
            bool bReturn = true;            

            // The log must exist first because the catch below writes to it; if it cannot be set
            // up, Initialize returns false without touching TAPI.
            if (!InitializeLogManager())
            {
                return false;
            }
            try
            {
                m_oLog.Log(TelcenLibrary.LogType.INFORMATION, "Initialize", "Inizializzo il controllo");

                m_oTapi.Initialize();

                // The driver list is rebuilt from the TAPI lines on each call.
                m_oListaDriverTapi.Clear();
                for (int i = 0; i < m_oTapi.Lines.Length; i++)
                {
                    m_oListaDriverTapi.Add(m_oTapi.Lines[i].DeviceName);
                }

                // The caller's entries are copied into a cleared dictionary, so later additions or
                // removals in the caller's dictionary do not change this one, though the plug-in
                // objects themselves are shared.
                m_oListaPlugInTelefonici.Clear();
                
                foreach (string sKey in oPhoneManagerList.Keys)
                {
                    if (!m_oListaPlugInTelefonici.ContainsKey(sKey))
                    {
                        m_oListaPlugInTelefonici.Add(sKey, oPhoneManagerList[sKey]);
                    }
                }                
            }
            catch (Exception oEx)
            {                
                // If the constructor failed, m_oTapi is null and the Initialize call above throws;
                // the stored constructor error is logged before that follow-on exception.
                m_oLog.Log(TelcenLibrary.LogType.ERROR, "Initialize", "E' fallita la fase di inizializzazione della classe");
                if (m_oTapiException != null)
                    m_oLog.LogException(m_oTapiException);
                m_oLog.LogException(oEx);

                bReturn = false;
            }            
            return bReturn;
        }

        /// <summary>
        /// Metodi di uninitialize
        /// </summary>
        public void Uninitialize()
        {
            m_oLog.Log(TelcenLibrary.LogType.INFORMATION, "Uninitialize", "Chiama la funzione di Uninitialize");

            m_oTapi.Uninitialize();
             m_oTapi = null;            
        }

        /// <summary>
        /// Metodo per ottenere la lista dei driver TAPI presenti nel PC
        /// </summary>
        /// <returns></returns>
        public List<string> GetDriverTapiList()
        {
            m_oLog.Log(TelcenLibrary.LogType.INFORMATION, "GetDriverTapiList", "Restituisco la lista");

            // Returns the list object itself, as filled by the last Initialize.
            return m_oListaDriverTapi;
        }

        /// <summary>
        /// Chooses the plug-in for a device: the device name is matched to a line, the line's
        /// provider info is compared without regard to case against each plug-in's supported
        /// drivers, and the first matching key is returned. An unknown device, no match or any
        /// exception gives the default plug-in name. For example, a line whose provider reads "ABC"
        /// matches a plug-in listing "abc".
        /// </summary>
        public string GetPhoneManagerToUse(string sDriverTapi)
        {
            string sProviderName = "";
            int nIndexLine = -1;

            nIndexLine = GetDeviceIndexFromName(sDriverTapi);

            if (nIndexLine == -1)
            {
                return sDEFAULT_PLUGIN;
            }
            

            try
            {
                sProviderName = m_oTapi.Lines[nIndexLine].Caps.Provider_Info;

                // Dictionary enumeration order decides which plug-in wins when several list the
                // same provider.
                foreach (string sKey in m_oListaPlugInTelefonici.Keys)
                {
                    List<string> oListaProviderSupported = new List<string>();
                    oListaProviderSupported.AddRange( m_oListaPlugInTelefonici[sKey].GetDriverCompatibility());

                    foreach (string sProviderSupported in oListaProviderSupported)
                    {
                        if (sProviderSupported.ToLower() == sProviderName.ToLower())
                        {
                            return sKey;
                        }
                    }                    
                }
            }
            catch (Exception oEx)
            {
                m_oLog.Log(TelcenLibrary.LogType.ERROR, "GetPhoneManagerToUse", "Errore nel reperire il plug-in da utilizzare");
                m_oLog.LogException(oEx);
            }

            return sDEFAULT_PLUGIN;
        }


        //Restituiscoil numero di tipologie differenti di plug in esistenti
        public int GetPhonePlugInTypology()
        {
            // Distinct technologies are collected by equality. For plug-ins with technologies A, A
            // and B the result is 2, and with no plug-ins it is 0.
            List<PhoneManagerTechnology> oTipoPlugIn = new List<PhoneManagerTechnology>();

            foreach (string sKey in m_oListaPlugInTelefonici.Keys)
            {
                if (!oTipoPlugIn.Contains(m_oListaPlugInTelefonici[sKey].GetPhoneManagerTechnology()))
                {
                    oTipoPlugIn.Add(m_oListaPlugInTelefonici[sKey].GetPhoneManagerTechnology());
                }
            }

            return oTipoPlugIn.Count;
        }

        public List<string> GetListaPlugIn()
        {
            // The keys are copied into a new list, so callers can change it without affecting the
            // registered plug-ins.
            List<string> oReturn = new List<string>();

            foreach (string sKey in m_oListaPlugInTelefonici.Keys)
            {
                oReturn.Add(sKey);
            }

            return oReturn;
        }

        public string GetDefaultPhoneManagerPlugin()
        {
            return sDEFAULT_PLUGIN;
        }

        /// <summary>
        /// Metodo per salvare il Driver TAPi
        /// </summary>
        /// <param name="sPlugInDLL"></param>
        /// <param name="sDriverTAPI"></param>
        /// <returns></returns>
        public bool SaveDriverTapi(string sPlugInDLL, string sDriverTAPI)
        {
            try
            {
                // A DLL name not registered by Initialize makes the indexer throw
                // KeyNotFoundException. That exception is logged and turned into false, as is any
                // exception from the plug-in's SaveDriver.
                return m_oListaPlugInTelefonici[sPlugInDLL].SaveDriver(sDriverTAPI);
            }
            catch (Exception oEx)
            {                
                m_oLog.Log(TelcenLibrary.LogType.ERROR, "SaveDriverTapi", "Errore nella funzione di salvataggio del driver TAPI nel plug-in");
                m_oLog.LogException(oEx);
            }
            return false;
        }

        #region private function

        /// <summary>
        /// Reuses an existing log object, so a second Initialize only reapplies the enable flag and
        /// the file settings.
        /// </summary>
        private bool InitializeLogManager()
        {
            bool bReturn = true;
            try
            {
                if (m_oLog == null)
                {
                    m_oLog = new TelcenLibrary.TlcLog();
                }

                // Ensures a separator before the file name: a path of Logs becomes Logs\ and the
                // log file Logs\PhonePlugInManager.log. The EndsWith check stops a second call
                // from adding another backslash.
                if (!m_oLogFilePath.EndsWith("\\")) m_oLogFilePath += "\\";

                m_oLog.EnableLog(m_bAbilitaLog);
                m_oLog.SetClassName(sCLASS_NAME);
                m_oLog.SetLogFile(m_oLogFilePath + sLOG_FILE_NAME);
                m_oLog.SetLogMode(TelcenLibrary.LogMode.FILECIRCULAR);
            }
            catch (Exception)
            {
                // Any failure here makes Initialize return false; nothing is logged because the
                // log may not be usable.
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Metodo per visualizzare la configurazione del driver TAPI
        /// </summary>
        /// <returns></returns>
        private int ShowTapiConfig(string sDispositivo)
        {
            try
            {
                m_oLog.Log(TelcenLibrary.LogType.INFORMATION, "ShowTapiConfig", "Visualizzo la configurazione del driver TAPI");

                if (m_oTapi.Lines[GetDeviceIndexFromName(sDispositivo)].ConfigDlg(0, ""))
                {
                    return 1;
                }
            }
            catch (Exception oEx)
            {
                m_oLog.Log(TelcenLibrary.LogType.ERROR, "ShowTapiConfig", "Fallita l'apertura della configurazione del driver tapi " + sDispositivo);
                m_oLog.LogException(oEx);
            }
            m_oLog.Log(TelcenLibrary.LogType.INFORMATION, "GetDeviceIndexFromName", "NON sono riuscito a visualizzare la configurazione del driver :" + sDispositivo);

            return -1;
        }

        /// <summary>
        /// Returns the index of the first line whose device name equals the argument exactly, case
        /// included. It returns -1 when none matches or when reading the lines throws, and both
        /// outcomes are logged.
        /// </summary>
        private int GetDeviceIndexFromName(string sDeviceName)
        {
            try
            {
                m_oLog.Log(TelcenLibrary.LogType.INFORMATION, "GetDeviceIndexFromName", "Prendo l'indice della linea dal nome del driver :" + sDeviceName);
                for (int i = 0; i < m_oTapi.Lines.Length; i++)
                {
                    if (m_oTapi.Lines[i].DeviceName == sDeviceName)
                    {
                        return i;
                    }
                }
            }
            catch (Exception oEx)
            {
                m_oLog.Log(TelcenLibrary.LogType.ERROR, "GetDeviceIndexFromName", "Fallita la funzione per il driver " + sDeviceName);
                m_oLog.LogException(oEx);
            }
            m_oLog.Log(TelcenLibrary.LogType.INFORMATION, "GetDeviceIndexFromName", "NON ho trovato l'indice della linea dal nome del driver :" + sDeviceName);

            return -1;
        }
        #endregion



    }
}
