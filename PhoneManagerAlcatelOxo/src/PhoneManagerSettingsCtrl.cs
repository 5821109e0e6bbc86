/*
 * Provides a settings panel where the user picks a TAPI line device from a list and can open that
 * line's configuration dialog, with the choice kept in an INI file. Inizializza must run before
 * anything else, since it stores the file path, log, TAPI control, change callback and language
 * that every other method uses. It opens the INI, moves a device name saved under the legacy key
 * into the current section, then localises the captions and fills the combo. Selecting a device
 * records its name and notifies the host through the delegate, and SaveOption writes that recorded
 * name back.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BluesOneIPlugins;
using TelcenLibrary;
using TAPIEx;


namespace PhoneManagerAlcatelOxo
{
    public partial class PhoneManagerSettingsCtrl : UserControl
    {
        #region Costanti per la stringa delle risorse

        /// <summary>
        /// Suffixes appended to a resource name by GetStringResource to pick the variant for one
        /// language.
        /// </summary>
        private const String sITALIANO = "_IT";
        private const String sINGLESE = "_EN";
        private const String sFRANCESE = "_FR";
        private const String sSPAGNOLO = "_ES";
        private const String sTEDESCO = "_DE";

        /// <summary>
        /// Legacy location of the saved device, read and then removed by ChackOldSettingDevice.
        /// </summary>
        private const String sOLD_SECTION_TAPI = "General";
        private const String sOLD_ENTRY_DEVICE = "Device";

        // Sezione e Voci
        private const String sSECTION_TAPI_MANAGER = "TapiPhoneManager";
        /// <summary>
        /// Current location of the saved device name, read when filling the combo and written by
        /// SaveOption.
        /// </summary>
        private const String sENTRY_TAPI_DEVICE = "TapiDevice";

        #endregion

        #region Variabili di classe

        private String m_sFileIni = "";
        /// <summary>
        /// Name of the selected device, set only by the selection handler; it stays empty if no
        /// selection event ever happens.
        /// </summary>
        private String m_sDispositivo = "";

        /// <summary>
        /// Invoked on every selection change so the host learns that the settings changed.
        /// </summary>
        private DelegateSettingsChanged m_oDelegateSettingsChange;
        private LanguageOption m_oLanguageOption;
        private TlcIni m_oIni;
        private TAPIExCtl m_oTapiCtrl;
        private TlcLog m_oLog;

        #endregion

        #region Costruttore

        /// <summary>
        /// Costruttore della classe
        /// </summary>
        public PhoneManagerSettingsCtrl()
        {
            InitializeComponent();
        }

        #endregion

        #region Funzioni publiche

        /// <summary>
        /// Init del control
        /// </summary>
        public void Inizializza(String sFileIni, TlcLog oLog, TAPIExCtl oTapiControl, DelegateSettingsChanged oDelegate, LanguageOption oLanguage)
        {
            m_sFileIni = sFileIni;
            m_oLog = oLog;
            m_oTapiCtrl = oTapiControl;
            m_oDelegateSettingsChange = oDelegate;
            m_oLanguageOption = oLanguage;

            m_oLog.Log(LogType.FILE, "Inizializza", "Inizializzo la classe PhoneManagerSettingsCtrl");

            // Apro il file Ini
            if (m_oIni == null)
                m_oIni = new TlcIni(sFileIni);

            // Controllo che la chiave vecchia di salvataggio non ci sia, in caso contratio la salvo sulla nuova chiave
            ChackOldSettingDevice();

            // Runs after the migration so the saved-device lookup reads a value moved from the
            // legacy key.
            InizializzaSettingsForm();
        }

        /// <summary>
        /// Salvataggio delle Settings
        /// </summary>
        public bool SaveOption()
        {
            m_oLog.Log(LogType.FILE, "SaveOption", "Salvo le impostazioni");
            // Writes the name last recorded by the selection handler; the method returns true once
            // this call returns.
            m_oIni.WriteStringValueToIni(sSECTION_TAPI_MANAGER, sENTRY_TAPI_DEVICE, m_sDispositivo, false);
            return true;
        }
        #endregion

        #region Funzioni private

        /// <summary>
        /// Metodo che inizializza la Form
        /// </summary>
        private void InizializzaSettingsForm()
        {
            m_oLog.Log(LogType.FILE, "InizializzaSettingsForm", "Inizializzo la form delle settings");

            // Nazionalizzazione
            Nazionalizza();

            // Stays disabled until a device is selected, either the saved one restored below or
            // one the user picks.
            m_cmdConfiguraTapi.Enabled=false;

            // An exception while enumerating lines or reading the INI is logged, and the combo
            // keeps whatever items were added before it.
            try
            {
                // Leggo dal controllo Tapi tutti i dispositivi disponibili
                for (int i = 0; i < m_oTapiCtrl.Lines.Length; i++)
                {
                    // Riempio la lista con i nomi dei vari dispositivi disponibili
                    m_cboListaDispositivi.Items.Add(m_oTapiCtrl.Lines[i].DeviceName);
                }

                m_oLog.Log(LogType.FILE, "InizializzaSettingsForm", "Ho inserito i dispositivi nella combo");

                // Cerco il dispositivo nella combo
                int iIndex = m_cboListaDispositivi.FindStringExact(m_oIni.ReadStringValueFromIni(sSECTION_TAPI_MANAGER, sENTRY_TAPI_DEVICE, false));

                // FindStringExact gives -1 when the saved name matches none of the listed device
                // names.
                if (iIndex != -1)
                {
                    // Se il dispositivo c'è lo seleziono nella combo
                    m_cboListaDispositivi.SelectedIndex = iIndex;

                    // Abilito il pulsante delle configurazioni
                    m_cmdConfiguraTapi.Enabled = true;

                    // Setting SelectedIndex above raised SelectedIndexChanged, which already
                    // stored the name in m_sDispositivo and called the host delegate.
                    m_oLog.Log(LogType.FILE, "InizializzaSettingsForm", "Ho selezionato il dispositivo precedentemente salvato");
                }
                else
                {
                    // Leaves the combo with no selection, so the configure button stays disabled.
                    m_cboListaDispositivi.SelectedIndex= -1;
                }
            }
            catch (System.Exception ex)
            {
                m_oLog.Log(LogType.ERROR, "InizializzaSettingsForm", "Errore nella inizializzazione dei device. Errore:" + ex.Message);
                m_oLog.LogException(ex);
            }

        }

        /// <summary>
        /// Acquisizione dell'index del device tramite nome
        /// </summary>
        private int GetDeviceIndexFromName(String sDeviceName)
        {
            try
            {
                m_oLog.Log(LogType.FILE, "GetDeviceIndexFromName", "GetDeviceIndexFromName di " + sDeviceName);
                // The combo is sorted, so a combo index need not match a position in Lines; the
                // line is found by comparing names and the first match wins.
                for (int i = 0; i < m_oTapiCtrl.Lines.Length; i++)
                {
                    if (m_oTapiCtrl.Lines[i].DeviceName == sDeviceName)
                        return i;
                } 
            }
            catch (System.Exception ex)
            {
                m_oLog.Log(LogType.ERROR, "GetDeviceIndexFromName", "Errore nella GetDeviceIndexFromName. Errore:" + ex.Message);
                m_oLog.LogException(ex);
            }
            
            // Reached when no line carries the name or the scan threw.
            return -1;
        }

        /// <summary>
        /// Controllo che la vecchia chiave di salvataggio non ci sia, in caso contratio la salvo sulla nuova chiave
        /// </summary>
        private void ChackOldSettingDevice()
        {
            try
            {
                // Runs only while the legacy entry exists; the steps are read, remove, then write,
                // so later initialisations skip the migration.
                if (m_oIni.IsEntryPresent(sOLD_SECTION_TAPI, sOLD_ENTRY_DEVICE))
                {
                    m_oLog.Log(LogType.FILE, "ChackOldSettingDevice", "Aggiusto il dispositivo salvato nella vecchia versione");

                    // Leggo la chiave vecchia
                    String sOldDevice = m_oIni.ReadStringValueFromIni(sOLD_SECTION_TAPI, sOLD_ENTRY_DEVICE, false);

                    // Rimuovo la vecchia chiave
                    m_oIni.RemoveEntryFromIniFile(sOLD_SECTION_TAPI, sOLD_ENTRY_DEVICE);

                    // Salvo la nuova chiaver con il device salvato
                    m_oIni.WriteStringValueToIni(sSECTION_TAPI_MANAGER, sENTRY_TAPI_DEVICE, sOldDevice, false);
                }
            }
            catch (System.Exception ex)
            {
                // A failure is only logged, and initialisation goes on with the INI as it stands.
                m_oLog.Log(LogType.ERROR, "ChackOldSettingDevice", "Errore nella funzione ChackOldSettingDevice. Errore: " + ex.Message);
                m_oLog.LogException(ex);
            }
        }

        /// <summary>
        /// Mostra la form di configurazione di Tapi Ex
        /// </summary>
        private int ShowTapiConfig(String sDispositivo)
        {
            try
            {
                m_oLog.Log(LogType.ERROR, "ShowTapiConfig", "Apro la configurazione del dispositivo " + sDispositivo);
                // The name is mapped back to a line index; a true result from ConfigDlg gives 1,
                // while false or an exception gives -1.
                if (m_oTapiCtrl.Lines[GetDeviceIndexFromName(sDispositivo)].ConfigDlg(0, ""))
                    return 1;
            }
            catch (System.Exception ex)
            {
                m_oLog.Log(LogType.ERROR, "ShowTapiConfig", "Errore nella ShowTapiConfig. Errore:" + ex.Message);
                m_oLog.LogException(ex);
            }
            return -1;
        }

        /// <summary>
        /// Nazionalizza le stringhe della form
        /// </summary>
        private void Nazionalizza()
        {
            // Each caption comes from a language-specific resource name built by
            // GetStringResource.
            m_lblDispositivoTapi.Text = GetStringResource("ID_LBL_DISPOSITIVO_TAPI", m_oLanguageOption);
            m_cmdConfiguraTapi.Text = GetStringResource("ID_CMD_CONFIGURA_TAPI", m_oLanguageOption);
        }

        /// <summary>
        /// Restituisco la stringa di risorsa
        /// </summary>
        private String GetStringResource(String sResource, LanguageOption oLanguage)
        {
            // English is used when the option is none of the five languages handled below.
            String sLang = sINGLESE;

            // Scelgo la lingua
            switch (oLanguage)
            {
                case LanguageOption.LO_ITALIANO:
                    sLang = sITALIANO;
                    break;
                case LanguageOption.LO_INGLESE:
                    sLang = sINGLESE;
                    break;
                case LanguageOption.LO_FRANCESE:
                    sLang = sFRANCESE;
                    break;
                case LanguageOption.LO_SPAGNOLO:
                    sLang = sSPAGNOLO;
                    break;
                case LanguageOption.LO_TEDESCO:
                    sLang = sTEDESCO;
                    break;
                default:
                    break;
            }

            // For example, "ID_LBL_DISPOSITIVO_TAPI" with LO_ITALIANO gives
            // "ID_LBL_DISPOSITIVO_TAPI_IT". ResourceManager.GetString returns null when the name
            // is missing.
            sResource = sResource + sLang;

            return EmbeddedResource.ResourceManager.GetString(sResource);
        }

        private void m_cmdConfiguraTapi_Click(object sender, EventArgs e)
        {
            // Passes the displayed device name; the result of ShowTapiConfig is not used.
            ShowTapiConfig(m_cboListaDispositivi.SelectedItem.ToString());
        }


        private void m_cboListaDispositivi_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Called before any check, on every change, including the one made while restoring the
            // saved device during initialisation.
            m_oDelegateSettingsChange();

            // This handler only ever enables the button and never disables it.
            if (m_cboListaDispositivi.SelectedIndex != -1)
                m_cmdConfiguraTapi.Enabled = true;
            
            // Records the name that SaveOption later writes to the INI.
            m_sDispositivo = m_cboListaDispositivi.SelectedItem.ToString();
        }
        #endregion
    }
}
