/*
 * Provides a settings panel where the user picks one TAPI line device from a filtered, sorted
 * drop-down, keeps that choice in an INI file and can open the chosen line's own configuration
 * dialog. Inizializza must run before anything else: it stores the log, TAPI control, change
 * callback and language, opens the INI, copies the name filters, moves a device saved under the
 * older INI keys to the current ones, then localizes the labels and fills the list. Changing the
 * selection raises the callback and records the device name in m_sDispositivo, and SaveOption
 * later writes that name back to the INI.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelcenLibrary;
using TAPIEx;
using BluesOneIPlugins;

namespace PhoneManagerElmeg
{
    public class PhoneManagerSettingsCtrl : UserControl
    {
        #region Const
        /// <summary>
        /// Suffixes appended to resource keys by GetStringResource to pick the string for one
        /// language.
        /// </summary>
        private const string sITALIANO = "_IT";
        private const string sINGLESE = "_EN";
        private const string sFRANCESE = "_FR";
        private const string sSPAGNOLO = "_ES";
        private const string sTEDESCO = "_DE";

        /// <summary>
        /// Older INI location of the saved device; ChackOldSettingDevice moves any value found here
        /// to the section and entry below.
        /// </summary>
        private const string sOLD_SECTION_TAPI = "General";
        private const string sOLD_ENTRY_DEVICE = "Device";
        private const string sSECTION_TAPI_MANAGER = "TapiPhoneManagerElmeg";
        private const string sENTRY_TAPI_DEVICE = "TapiDevice";
        #endregion

        #region Delegati

        /// <summary>
        /// Called on each selection change in the device list, before m_sDispositivo is updated.
        /// </summary>
        private DelegateSettingsChanged m_oDelegateSettingsChange;

        #endregion
        #region Private

        private string m_sFileIni = "";
        private LanguageOption m_oLanguageOption;
        private TlcIni m_oIni;
        private TAPIExCtl m_oTapiCtrl = null;
        private TlcLog m_oLog;
        /// <summary>
        /// Name of the selected device as shown in the list; empty until a selection is made, and
        /// SaveOption writes it as is.
        /// </summary>
        private string m_sDispositivo = "";

        /// <summary>
        /// Case-insensitive substrings matched against TAPI device names when the list is filled.
        /// </summary>
        private List<string> m_oDeviceListInclude = new List<string>();
        private List<string> m_oDeviceListExclude = new List<string>();

        private System.ComponentModel.IContainer components = null;
        private ComboBox m_cboListaDispositivi;
        private Button m_cmdConfiguraTapi;
        private Label m_lblDispositivoTapi;
        #endregion

        #region Metodi
        public PhoneManagerSettingsCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call appends to the filter lists and the combo, and the INI object is created only
        /// on the first call, so later calls keep the first file path.
        /// </summary>
        public void Inizializza(string sFileIni, TlcLog oLog, TAPIExCtl oTapiControl, DelegateSettingsChanged oDelegate, LanguageOption oLanguage, List<string> oDeviceListInclude, List<string> oDeviceListExclude)
        {
            m_sFileIni = sFileIni;
            m_oLog = oLog;
            m_oTapiCtrl = oTapiControl;
            m_oDelegateSettingsChange = oDelegate;
			m_oLanguageOption = oLanguage;
			
			m_oLog.Log(LogType.FILE, "Inizializza", "Inizializzo la classe PhoneManagerSettingsCtrl");

            if (m_oIni == null)
            {
                m_oIni = new TlcIni(sFileIni);
            }
            
            m_oDeviceListInclude.AddRange(oDeviceListInclude);
            m_oDeviceListExclude.AddRange(oDeviceListExclude);

            // The migration runs before the list is filled so that the moved value is the one read
            // back for the initial selection.
            ChackOldSettingDevice();    
            InizializzaSettingsForm();
        }

        public bool SaveOption()
        {
            m_oLog.Log(LogType.FILE, "SaveOption", "Salvo le impostazioni");
            // Writes whatever m_sDispositivo holds, including an empty string when nothing was
            // ever selected; the method returns true in every case.
            m_oIni.WriteStringValueToIni(sSECTION_TAPI_MANAGER, sENTRY_TAPI_DEVICE, m_sDispositivo, false);
            return true;
        }

        private void InizializzaSettingsForm()
        {
            m_oLog.Log(LogType.FILE, "InizializzaSettingsForm", "Inizializzo la form delle settings");
            Nazionalizza();
            // The configure button stays disabled until a device is selected, either here from the
            // saved value or by the user.
            m_cmdConfiguraTapi.Enabled = false;

            try
            {
                for (int i = 0; i < m_oTapiCtrl.Lines.Length; i++)
                {
                    // A device is listed when both lists are empty, or when its name contains any
                    // include entry and no exclude entry, ignoring case; an empty include list lets
                    // every line that is not excluded through.
                    if ((m_oDeviceListInclude.Count == 0 && m_oDeviceListExclude.Count == 0) || (IsDeviceNameIncluded(m_oTapiCtrl.Lines[i].DeviceName) && !IsDeviceNameExcluded(m_oTapiCtrl.Lines[i].DeviceName)))
                    {
                        m_cboListaDispositivi.Items.Add(m_oTapiCtrl.Lines[i].DeviceName);
                    }
                }
              
                m_oLog.Log(LogType.FILE, "InizializzaSettingsForm", "Ho inserito i dispositivi nella combo");

                // FindStringExact matches the whole item text ignoring case; a saved device that
                // was filtered out or is no longer present gives -1 and leaves nothing selected.
                int iIndex = m_cboListaDispositivi.FindStringExact(m_oIni.ReadStringValueFromIni(sSECTION_TAPI_MANAGER, sENTRY_TAPI_DEVICE, false));
                if (iIndex != -1)
                {
                    // Setting the index raises SelectedIndexChanged, which also invokes the change
                    // callback and fills m_sDispositivo.
                    m_cboListaDispositivi.SelectedIndex = iIndex;
                    m_cmdConfiguraTapi.Enabled = true;
                    m_oLog.Log(LogType.FILE, "InizializzaSettingsForm", "Ho selezionato il dispositivo precedentemente salvato");
                }
                else
                {
                    m_cboListaDispositivi.SelectedIndex = -1;
                }
                

            }
            catch (Exception e)
            {
                m_oLog.Log(LogType.ERROR, "InizializzaSettingsForm", "Errore nella inizializzazione dei device. Errore:" + e.Message);
                m_oLog.LogException(e);
            }
        }

        /// <summary>
        /// An empty include list accepts every name; otherwise a name passes if it contains any
        /// entry, e.g. include "elmeg" accepts "Elmeg T444".
        /// </summary>
        bool IsDeviceNameIncluded(string sDeviceName)
        {
            if (m_oDeviceListInclude.Count == 0)
            {
                return true;
            }

            foreach (string sDeviceNameInclude in m_oDeviceListInclude)
            {
                if (sDeviceName.ToLower().Contains(sDeviceNameInclude.ToLower()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An empty exclude list rejects nothing; with exclude "fax", "Elmeg Fax" is rejected even
        /// when it also matches an include entry.
        /// </summary>
        bool IsDeviceNameExcluded(string sDeviceName)
        {
            foreach (string sDeviceNameExclude in m_oDeviceListExclude)
            {
                if (sDeviceName.ToLower().Contains(sDeviceNameExclude.ToLower()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The combo is sorted, so its indices do not follow the order of Lines; this maps a
        /// displayed name back to its position using an exact, case-sensitive comparison, returning
        /// the first match or -1.
        /// </summary>
        int GetDeviceIndexFromName(string sDeviceName)
        {
            try
            {
                m_oLog.Log(LogType.FILE, "GetDeviceIndexFromName", "GetDeviceIndexFromName di " + sDeviceName);
                for (int i = 0; i < m_oTapiCtrl.Lines.Length; i++)
                {
                    if (m_oTapiCtrl.Lines[i].DeviceName == sDeviceName)
                    {
                        return i;
                    }
                }
            }
            catch (Exception e)
            {
                m_oLog.Log(LogType.ERROR, "GetDeviceIndexFromName", "Errore nella GetDeviceIndexFromName. Errore:" + e.Message);
                m_oLog.LogException(e);
            }
            
            return -1;
        }

        private void ChackOldSettingDevice()
        {
            try
            {
                if (m_oIni.IsEntryPresent(sOLD_SECTION_TAPI, sOLD_ENTRY_DEVICE))
                {
                    m_oLog.Log(LogType.FILE, "ChackOldSettingDevice", "Aggiusto il dispositivo salvato nella vecchia versione");
                    
                    string sDevice = m_oIni.ReadStringValueFromIni(sOLD_SECTION_TAPI, sOLD_ENTRY_DEVICE, false);
                    // The old entry is removed before the new one is written, and any value
                    // already under the new section is overwritten.
                    m_oIni.RemoveEntryFromIniFile(sOLD_SECTION_TAPI, sOLD_ENTRY_DEVICE);
                    m_oIni.WriteStringValueToIni(sSECTION_TAPI_MANAGER, sENTRY_TAPI_DEVICE, sDevice, false);
                }
            }
            catch (Exception ex)
            {
                m_oLog.Log(LogType.ERROR, "ChackOldSettingDevice", "Errore nella funzione ChackOldSettingDevice. Errore: " + ex.Message);
                m_oLog.LogException(ex);
            }
        }

        /// <summary>
        /// Returns 1 when the line's dialog reports success and -1 otherwise; an unmatched name
        /// gives index -1, the array access throws, and the catch logs it.
        /// </summary>
        private int ShowTapiConfig(string sDispositivo)
        {
            try
            {
                m_oLog.Log(LogType.ERROR, "ShowTapiConfig", "Apro la configurazione del dispositivo " + sDispositivo);
                if (m_oTapiCtrl.Lines[GetDeviceIndexFromName(sDispositivo)].ConfigDlg(0, ""))
                    return 1;
            }
            catch (Exception e)
            {
                m_oLog.Log(LogType.ERROR, "ShowTapiConfig", "Errore nella ShowTapiConfig. Errore:" + e.Message);
                m_oLog.LogException(e);
            }
            return -1;
        }
        #endregion

        #region Nazionalizzazione

        private void Nazionalizza()
        {
            //Label
            m_lblDispositivoTapi.Text = GetStringResource("ID_LBL_DISPOSITIVO_TAPI", m_oLanguageOption);

            //Button
            m_cmdConfiguraTapi.Text = GetStringResource("ID_CMD_CONFIGURA_TAPI", m_oLanguageOption);
        }

        /// <summary>
        /// Builds the key from the base name and a language suffix, e.g. "ID_LBL_DISPOSITIVO_TAPI"
        /// with LO_ITALIANO becomes "ID_LBL_DISPOSITIVO_TAPI_IT"; an unlisted language uses the
        /// English suffix.
        /// </summary>
        private string GetStringResource(string sResource, LanguageOption oLanguage)
        {
            string sNazionalizza = sINGLESE;
            switch (oLanguage)
            {
                case LanguageOption.LO_ITALIANO:
                    sNazionalizza = sITALIANO;
                    break;
                case LanguageOption.LO_INGLESE:
                    sNazionalizza = sINGLESE;
                    break;
                case LanguageOption.LO_FRANCESE:
                    sNazionalizza = sFRANCESE;
                    break;
                case LanguageOption.LO_SPAGNOLO:
                    sNazionalizza = sSPAGNOLO;
                    break;
                case LanguageOption.LO_TEDESCO:
                    sNazionalizza = sTEDESCO;
                    break;
                default:
                    break;
            }
            sResource += sNazionalizza;
            return EmbeddedResource.ResourceManager.GetString(sResource);
        }

        #endregion

        #region Eventi

        /// <summary>
        /// Reached only after a selection has enabled the button, so SelectedItem holds a device
        /// name.
        /// </summary>
        private void m_cmdConfiguraTapi_Click(object sender, EventArgs e)
        {
            ShowTapiConfig(m_cboListaDispositivi.SelectedItem.ToString());
        }

        private void m_cboListaDispositivi_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_oDelegateSettingsChange();
            if (m_cboListaDispositivi.SelectedIndex != -1)
            {
                m_cmdConfiguraTapi.Enabled = true;
            }

            m_sDispositivo = m_cboListaDispositivi.SelectedItem.ToString();
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList keeps the user to listed devices only; the "$" texts are placeholders
        /// replaced by Nazionalizza during Inizializza.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_cboListaDispositivi = new System.Windows.Forms.ComboBox();
            this.m_cmdConfiguraTapi = new System.Windows.Forms.Button();
            this.m_lblDispositivoTapi = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cboListaDispositivi
            // 
            this.m_cboListaDispositivi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboListaDispositivi.FormattingEnabled = true;
            this.m_cboListaDispositivi.Location = new System.Drawing.Point(101, 7);
            this.m_cboListaDispositivi.Name = "m_cboListaDispositivi";
            this.m_cboListaDispositivi.Size = new System.Drawing.Size(212, 21);
            this.m_cboListaDispositivi.Sorted = true;
            this.m_cboListaDispositivi.TabIndex = 0;
            this.m_cboListaDispositivi.SelectedIndexChanged += new System.EventHandler(this.m_cboListaDispositivi_SelectedIndexChanged);
            // 
            // m_cmdConfiguraTapi
            // 
            this.m_cmdConfiguraTapi.Location = new System.Drawing.Point(238, 34);
            this.m_cmdConfiguraTapi.Name = "m_cmdConfiguraTapi";
            this.m_cmdConfiguraTapi.Size = new System.Drawing.Size(75, 23);
            this.m_cmdConfiguraTapi.TabIndex = 11;
            this.m_cmdConfiguraTapi.Text = "$Configura";
            this.m_cmdConfiguraTapi.UseVisualStyleBackColor = true;
            this.m_cmdConfiguraTapi.Click += new System.EventHandler(this.m_cmdConfiguraTapi_Click);
            // 
            // m_lblDispositivoTapi
            // 
            this.m_lblDispositivoTapi.AutoSize = true;
            this.m_lblDispositivoTapi.Location = new System.Drawing.Point(-3, 10);
            this.m_lblDispositivoTapi.Name = "m_lblDispositivoTapi";
            this.m_lblDispositivoTapi.Size = new System.Drawing.Size(91, 13);
            this.m_lblDispositivoTapi.TabIndex = 12;
            this.m_lblDispositivoTapi.Text = "$Dispositivo Tapi:";
            // 
            // PhoneManagerSettingsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblDispositivoTapi);
            this.Controls.Add(this.m_cmdConfiguraTapi);
            this.Controls.Add(this.m_cboListaDispositivi);
            this.Name = "PhoneManagerSettingsCtrl";
            this.Size = new System.Drawing.Size(320, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
