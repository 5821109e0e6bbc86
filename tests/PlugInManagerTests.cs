/*
 * Checks TelePhonePlugInManager against three FakePlugIn instances: two TAPI plug-ins that each
 * name a provider, and one legacy plug-in with no providers. Start writes three TAPI lines and
 * initializes the manager with a map from file name to plug-in. One line's provider differs from a
 * plug-in's only in case, one matches exactly and one matches none. The tests check which plug-in
 * each line maps to, that saving a driver reaches the right plug-in, and that the log file exists
 * only when logging is enabled.
 */
using System.Collections.Generic;
using System.IO;
using BluesOneIPlugins;
using PhonePlugInManager;
using Xunit;

namespace PhoneManagers.Tests
{
    public class PlugInManagerTests : System.IDisposable
    {
        readonly TempFolder m_oDir = new TempFolder();
        /// <summary>
        /// The object initializer adds to the list oProviders already holds rather than replacing
        /// it.
        /// </summary>
        readonly FakePlugIn m_oOxo = new FakePlugIn { oProviders = { "Alcatel OXO TSP" }, oTechnology = PhoneManagerTechnology.PhoneManagerTapi };
        readonly FakePlugIn m_oElmeg = new FakePlugIn { oProviders = { "Elmeg TSP" }, oTechnology = PhoneManagerTechnology.PhoneManagerTapi };
        readonly FakePlugIn m_oCentrex = new FakePlugIn { oTechnology = PhoneManagerTechnology.PhoneManagerLegacy };

        public void Dispose() { m_oDir.Dispose(); }

        TelePhonePlugInManager Start(bool bEnableLog)
        {
            m_oDir.SetTapiLines("Line 1\talcatel oxo tsp", "Line 2\tElmeg TSP", "Modem\tUnimodem");
            TelePhonePlugInManager oManager = new TelePhonePlugInManager { LogFilePath = m_oDir.sPath, EnableLog = bEnableLog };
            // The dictionary keys are the file names that GetPhoneManagerToUse and GetListaPlugIn
            // report back.
            Assert.True(oManager.Initialize(new Dictionary<string, IPhoneManager> { { "Oxo.dll", m_oOxo }, { "Elmeg.dll", m_oElmeg }, { "Centrex.dll", m_oCentrex } }));
            return oManager;
        }

        [Fact]
        public void ListsTheLinesAndPicksThePlugInByProvider()
        {
            TelePhonePlugInManager oManager = Start(false);

            Assert.Equal(new[] { "Line 1", "Line 2", "Modem" }, oManager.GetDriverTapiList());
            Assert.Equal("Oxo.dll", oManager.GetPhoneManagerToUse("Line 1"));
            Assert.Equal("Elmeg.dll", oManager.GetPhoneManagerToUse("Line 2"));
            // A line whose provider no plug-in supports, and a line that does not exist, both fall
            // back to the default plug-in.
            Assert.Equal(oManager.GetDefaultPhoneManagerPlugin(), oManager.GetPhoneManagerToUse("Modem"));
            Assert.Equal(oManager.GetDefaultPhoneManagerPlugin(), oManager.GetPhoneManagerToUse("No such line"));
            Assert.Equal(new[] { "Oxo.dll", "Elmeg.dll", "Centrex.dll" }, oManager.GetListaPlugIn());
            Assert.Equal(2, oManager.GetPhonePlugInTypology());
            oManager.Uninitialize();
        }

        [Fact]
        public void SaveDriverTapiReachesThePlugInAndRefusesAnUnknownOne()
        {
            TelePhonePlugInManager oManager = Start(false);

            Assert.True(oManager.SaveDriverTapi("Elmeg.dll", "Line 2"));
            Assert.Equal("Line 2", m_oElmeg.sSavedDriver);
            // An unknown file name returns false rather than throwing.
            Assert.False(oManager.SaveDriverTapi("Missing.dll", "Line 2"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void WritesTheLogOnlyWhenEnabled(bool bEnableLog)
        {
            Start(bEnableLog).GetDriverTapiList();

            // Both cases make the same call, so whether the file exists depends on the logging
            // flag alone.
            Assert.Equal(bEnableLog, File.Exists(m_oDir.File("PhonePlugInManager.log")));
        }
    }
}
