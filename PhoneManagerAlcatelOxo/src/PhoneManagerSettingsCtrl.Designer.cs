namespace PhoneManagerAlcatelOxo
{
    partial class PhoneManagerSettingsCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
            this.Size = new System.Drawing.Size(320, 65 );
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox m_cboListaDispositivi;
        private System.Windows.Forms.Button m_cmdConfiguraTapi;
        private System.Windows.Forms.Label m_lblDispositivoTapi;
    }
}
