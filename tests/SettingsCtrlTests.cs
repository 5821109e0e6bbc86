/*
 * Hosts two TAPI settings controls directly; each test creates one shared TAPIExCtl and one TlcLog
 * for both. The constructor sets three TAPI lines before Initialize so the controls can see them:
 * two share one provider and the third has another. Ini writes a fresh a.ini. Each helper builds a
 * control, calls Inizializza with the ini, log, TAPI object, a counting delegate and a language,
 * and returns it. Tests find child controls by name, change the selection, and check the ini file,
 * the label texts and the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BluesOneIPlugins;
using TAPIEx;
using TelcenLibrary;
using Xunit;

namespace PhoneManagers.Tests
{
    /// <summary>
    /// The Alcatel OXO and Elmeg settings controls, hosted as a plug-in hosts them.
    /// </summary>
    public class SettingsCtrlTests : IDisposable
    {
        readonly TempFolder m_oDir = new TempFolder();
        /// <summary>
        /// Shared by both controls and uninitialized in Dispose before the folder is removed.
        /// </summary>
        readonly TAPIExCtl m_oTapi = new TAPIExCtl();
        readonly TlcLog m_oLog = new TlcLog();
        int m_iChanges;

        public SettingsCtrlTests()
        {
            // The lines are given out of alphabetical order, so the tests also show that the
            // controls sort them.
            m_oDir.SetTapiLines("Line 2\tElmeg TSP", "Alcatel 1\tOXO TSP", "Line 1\tElmeg TSP");
            m_oTapi.Initialize();
            m_oLog.SetLogFile(m_oDir.File("ctrl.log"));
            m_oLog.EnableLog(true);
        }

        /// <summary>
        /// TAPI is shut down first, then the folder holding lines.txt and the log is deleted.
        /// </summary>
        public void Dispose() { m_oTapi.Uninitialize(); m_oDir.Dispose(); }

        string Ini(string sText) { File.WriteAllText(m_oDir.File("a.ini"), sText); return m_oDir.File("a.ini"); }

        /// <summary>
        /// Finds a direct child by name and casts it. A missing name gives null, and a child of
        /// another type throws InvalidCastException.
        /// </summary>
        T Part<T>(Control oCtrl, string sName) where T : Control { return (T)oCtrl.Controls[sName]; }

        Control Oxo(string sIni, LanguageOption oLanguage)
        {
            PhoneManagerAlcatelOxo.PhoneManagerSettingsCtrl oCtrl = new PhoneManagerAlcatelOxo.PhoneManagerSettingsCtrl();
            // The delegate increments m_iChanges, which tests reset before counting.
            oCtrl.Inizializza(sIni, m_oLog, m_oTapi, () => m_iChanges++, oLanguage);
            return oCtrl;
        }

        Control Elmeg(string sIni, List<string> oInclude, List<string> oExclude)
        {
            PhoneManagerElmeg.PhoneManagerSettingsCtrl oCtrl = new PhoneManagerElmeg.PhoneManagerSettingsCtrl();
            oCtrl.Inizializza(sIni, m_oLog, m_oTapi, () => m_iChanges++, LanguageOption.LO_INGLESE, oInclude, oExclude);
            return oCtrl;
        }

        [Fact]
        public void OxoMovesTheOldDeviceSelectsItAndConfiguresIt()
        {
            string sIni = Ini("[General]\nDevice=Line 2\n");
            Control oCtrl = Oxo(sIni, LanguageOption.LO_ITALIANO);
            ComboBox oCombo = Part<ComboBox>(oCtrl, "m_cboListaDispositivi");

            // All three lines are listed, sorted, whatever their provider.
            Assert.Equal(new[] { "Alcatel 1", "Line 1", "Line 2" }, oCombo.Items.Cast<string>());
            Assert.Equal("Line 2", oCombo.SelectedItem);
            Assert.True(Part<Button>(oCtrl, "m_cmdConfiguraTapi").Enabled);
            TlcIni oIni = new TlcIni(sIni);
            // An old General/Device entry is expected to be moved: removed there and written as
            // TapiDevice under TapiPhoneManager.
            Assert.False(oIni.IsEntryPresent("General", "Device"));
            Assert.Equal("Line 2", oIni.ReadStringValueFromIni("TapiPhoneManager", "TapiDevice", false));
            Assert.Equal("Dispositivo TAPI:", Part<Label>(oCtrl, "m_lblDispositivoTapi").Text);

            // The click handler is private, so it is invoked by reflection with a null sender. The
            // log must then show the configuration opening for the selected line, with no error
            // entry.
            oCtrl.GetType().GetMethod("m_cmdConfiguraTapi_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(oCtrl, new object[] { null, EventArgs.Empty });
            string sLog = File.ReadAllText(m_oDir.File("ctrl.log"));
            Assert.Contains("Apro la configurazione del dispositivo Line 2", sLog);
            Assert.DoesNotContain("Errore", sLog);
        }

        [Fact]
        public void OxoSavesThePickedLineAndCallsTheHost()
        {
            // A saved device that no longer exists leaves nothing selected and the configure
            // button disabled.
            string sIni = Ini("[TapiPhoneManager]\nTapiDevice=Gone\n");
            PhoneManagerAlcatelOxo.PhoneManagerSettingsCtrl oCtrl = (PhoneManagerAlcatelOxo.PhoneManagerSettingsCtrl)Oxo(sIni, LanguageOption.LO_TEDESCO);
            ComboBox oCombo = Part<ComboBox>(oCtrl, "m_cboListaDispositivi");

            Assert.Equal(-1, oCombo.SelectedIndex);
            Assert.False(Part<Button>(oCtrl, "m_cmdConfiguraTapi").Enabled);
            Assert.Equal("Konfigurieren", Part<Button>(oCtrl, "m_cmdConfiguraTapi").Text);

            m_iChanges = 0;
            // Picking a line fires the change delegate once and enables the button.
            oCombo.SelectedIndex = 0;
            Assert.Equal(1, m_iChanges);
            Assert.True(Part<Button>(oCtrl, "m_cmdConfiguraTapi").Enabled);
            Assert.True(oCtrl.SaveOption());
            Assert.Equal("Alcatel 1", new TlcIni(sIni).ReadStringValueFromIni("TapiPhoneManager", "TapiDevice", false));
        }

        [Fact]
        public void ElmegListsOnlyIncludedAndNotExcludedLinesAndSavesTheChoice()
        {
            string sIni = Ini("[General]\nDevice=Line 1\n");
            // The include entry is in upper case; the two lines named Line still match it and the
            // third line is dropped.
            PhoneManagerElmeg.PhoneManagerSettingsCtrl oCtrl = (PhoneManagerElmeg.PhoneManagerSettingsCtrl)Elmeg(sIni, new List<string> { "LINE" }, new List<string>());
            ComboBox oCombo = Part<ComboBox>(oCtrl, "m_cboListaDispositivi");

            Assert.Equal(new[] { "Line 1", "Line 2" }, oCombo.Items.Cast<string>());
            Assert.Equal("Line 1", oCombo.SelectedItem);
            Assert.Equal("TAPI device:", Part<Label>(oCtrl, "m_lblDispositivoTapi").Text);
            oCombo.SelectedItem = "Line 2";
            Assert.True(oCtrl.SaveOption());
            // This control saves under its own section, separate from the TapiPhoneManager section
            // the other control uses.
            Assert.Equal("Line 2", new TlcIni(sIni).ReadStringValueFromIni("TapiPhoneManagerElmeg", "TapiDevice", false));
            // Empty include and exclude lists leave all three lines in the list.
            Assert.Equal(3, Part<ComboBox>(Elmeg(Ini(""), new List<string>(), new List<string>()), "m_cboListaDispositivi").Items.Count);
            Assert.Equal(new[] { "Alcatel 1", "Line 1" }, Part<ComboBox>(Elmeg(Ini(""), new List<string>(), new List<string> { "line 2" }), "m_cboListaDispositivi").Items.Cast<string>());
        }
    }
}
