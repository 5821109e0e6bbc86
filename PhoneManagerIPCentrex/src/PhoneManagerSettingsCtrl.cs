/*
 * A settings panel for the IPCentrex phone manager. Inizializza loads a user name and a password
 * from an INI file into two text boxes, stores the log and phone GUI object, and sets localized
 * captions. Edits in either box report to the host through the settings-changed delegate.
 * SaveOption writes both boxes back to the same section, the password with the same true flag used
 * when reading it. Section names, entry names and language suffixes come from the
 * PhoneManagerIPCentrex class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TelcenLibrary;
using BluesOneIPlugins;

namespace PhoneManagerIPCentrex
{
    public class PhoneManagerSettingsCtrl : UserControl
    {
        /// <summary>
        /// Set only by Inizializza and used only by the advanced-settings click handler, so
        /// Inizializza must run before that button is clicked.
        /// </summary>
        private m6350sessionapiLib.M6350ScGui moPhoneGui = null;
        private TlcLog m_oLog = null;

        private TlcIni m_oIni = null;
        DelegateSettingsChanged m_oDelegateSettingsChange = null;
        /// <summary>
        /// Chooses the resource-name suffix in GetStringResource; it stays at the enum's default
        /// value until Inizializza sets it.
        /// </summary>
        private LanguageOption m_oLanguageOption;

        private IContainer components = null;
        private Label lblUserName;
        private Label lblPassword;
        private Button cmdAdvancedSettings;
        private TextBox txtUsername;
        private TextBox txtPassword;

        public PhoneManagerSettingsCtrl()
        {
            InitializeComponent();
        }

        public void Inizializza(string sFileIni, TlcLog oLog, m6350sessionapiLib.M6350ScGui oPhoneControl, DelegateSettingsChanged oDelegate, LanguageOption oLanguage)
        {
            moPhoneGui = oPhoneControl;
            m_oLanguageOption = oLanguage;
            m_oLog = oLog;

            // The INI object is created only on the first call, so a later call with another file
            // name keeps reading and writing the first file.
            if (m_oIni == null)
            {
                m_oIni = new TlcIni(sFileIni);
            }

            txtUsername.Text = m_oIni.ReadStringValueFromIni(PhoneManagerIPCentrex.sSECTION_PHONE_MANAGER, PhoneManagerIPCentrex.sENTRY_USER, false);
            // Section, key and flag must match the ones used in SaveOption, or the saved value
            // will not read back.
            txtPassword.Text = m_oIni.ReadStringValueFromIni(PhoneManagerIPCentrex.sSECTION_PHONE_MANAGER, PhoneManagerIPCentrex.sENTRY_PWD, true);
            // Assigned only after both boxes are filled, so the TextChanged events raised while
            // loading do not report an edit to the host.
            m_oDelegateSettingsChange = oDelegate;
            // Runs last, so the designer's placeholder captions that start with "$" are replaced
            // once the text boxes have been filled.
            Nazionalizza();
        }

        private void Nazionalizza()
        {
            lblUserName.Text = GetStringResource("ID_LBL_USERNAME", m_oLanguageOption);
            lblPassword.Text = GetStringResource("ID_LBL_PASSWORD", m_oLanguageOption);
            cmdAdvancedSettings.Text = GetStringResource("ID_CMD_ADVANCED", m_oLanguageOption);
        }

        // ritorna la stringa nella opportuna localizzazione
        private string GetStringResource(string sResource, LanguageOption oLanguage)
        {
            // assegno la lingua
            string sLanguageCode = PhoneManagerIPCentrex.sINGLESE;
            // Any value not listed keeps the English suffix.
            switch (oLanguage)
            {
                case LanguageOption.LO_ITALIANO:
                    sLanguageCode = PhoneManagerIPCentrex.sITALIANO;
                    break;
                case LanguageOption.LO_INGLESE:
                    sLanguageCode = PhoneManagerIPCentrex.sINGLESE;
                    break;
                case LanguageOption.LO_SPAGNOLO:
                    sLanguageCode = PhoneManagerIPCentrex.sSPAGNOLO;
                    break;
                case LanguageOption.LO_FRANCESE:
                    sLanguageCode = PhoneManagerIPCentrex.sFRANCESE;
                    break;
                case LanguageOption.LO_TEDESCO:
                    sLanguageCode = PhoneManagerIPCentrex.sTEDESCO;
                    break;
            }

            // applico
            sResource += sLanguageCode;
            // ResourceManager.GetString returns null when no resource has this name.
            return EmbeddedResource.ResourceManager.GetString(sResource);
        }

        /// <summary>
        /// The host calls this after the delegate has reported an edit; true means both entries
        /// were written.
        /// </summary>
        internal bool SaveOption()
        {
            // Needs Inizializza to have run first, since the log and INI fields start null.
            m_oLog.Log(LogType.FILELOG, "SaveOption", "Salvo le impostazioni");

            // Returns at the first failed write, so a false result can leave the user name saved
            // but the password not.
            if (!m_oIni.WriteStringValueToIni(PhoneManagerIPCentrex.sSECTION_PHONE_MANAGER, PhoneManagerIPCentrex.sENTRY_USER, txtUsername.Text, false))
            {
                return false;
            }

            if (!m_oIni.WriteStringValueToIni(PhoneManagerIPCentrex.sSECTION_PHONE_MANAGER, PhoneManagerIPCentrex.sENTRY_PWD, txtPassword.Text, true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The button is created hidden, so this runs only once it is made visible.
        /// </summary>
        private void cmdAdvancedSettings_Click(object sender, EventArgs e)
        {
            moPhoneGui.SoftClientConfigure(1048575u);
        }

        /// <summary>
        /// The null check matters because the TextChanged events raised while Inizializza fills the
        /// boxes fire before the delegate is assigned.
        /// </summary>
        private void txtUsername_TextChanged(object sender, EventArgs e)
        {
            if (m_oDelegateSettingsChange != null)
            {
                m_oDelegateSettingsChange();
            }
        }

        /// <summary>
        /// This handler matches the user-name handler, so a change in either box raises one call to
        /// the host.
        /// </summary>
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            if (m_oDelegateSettingsChange != null)
            {
                m_oDelegateSettingsChange();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The password box masks its text on screen only, since it is read and written as plain
        /// Text. The advanced button starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUserName = new Label();
            this.lblPassword = new Label();
            this.cmdAdvancedSettings = new Button();
            this.txtUsername = new TextBox();
            this.txtPassword = new TextBox();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(4, 4);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(64, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "$Username:";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(4, 32);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(62, 13);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "$Password:";
            // 
            // cmdAdvancedSettings
            // 
            this.cmdAdvancedSettings.Location = new Point(208, 28);
            this.cmdAdvancedSettings.Name = "cmdAdvancedSettings";
            this.cmdAdvancedSettings.Size = new Size(75, 23);
            this.cmdAdvancedSettings.TabIndex = 2;
            this.cmdAdvancedSettings.Text = "$Advanced";
            this.cmdAdvancedSettings.UseVisualStyleBackColor = true;
            this.cmdAdvancedSettings.Visible = false;
            this.cmdAdvancedSettings.Click += new EventHandler(this.cmdAdvancedSettings_Click);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new Point(75, 4);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(123, 20);
            this.txtUsername.TabIndex = 3;
            this.txtUsername.TextChanged += new EventHandler(this.txtUsername_TextChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(75, 30);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(123, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.TextChanged += new EventHandler(this.txtPassword_TextChanged);
            // 
            // PhoneManagerSettingsCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.cmdAdvancedSettings);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUserName);
            this.Name = "PhoneManagerSettingsCtrl";
            this.Size = new Size(320, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
