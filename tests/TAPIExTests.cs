/*
 * Checks that TAPIExCtl.Initialize builds one line per entry of the file named by TAPIEX_LINES,
 * with the device name before the tab and the provider after it. Uninitialize then sets Lines back
 * to null.
 */
using TAPIEx;
using Xunit;

namespace PhoneManagers.Tests
{
    public class TAPIExTests
    {
        [Fact]
        public void InitializeReadsTheEngineLinesAndTheDialogsReachTheEngine()
        {
            using (TempFolder oDir = new TempFolder())
            {
                oDir.SetTapiLines("Line 1\tOXO TSP", "Modem");
                TAPIExCtl oTapi = new TAPIExCtl();
                oTapi.Initialize();

                Assert.Equal(2, oTapi.Lines.Length);
                Assert.Equal("Line 1", oTapi.Lines[0].DeviceName);
                Assert.Equal("OXO TSP", oTapi.Lines[0].Caps.Provider_Info);
                // A line with no tab gets an empty provider, not null.
                Assert.Equal("", oTapi.Lines[1].Caps.Provider_Info);
                Assert.True(oTapi.Lines[1].ConfigDlg(0, ""));
                // Both configure dialogs are expected to return -1, while the line's own config
                // dialog returns true.
                Assert.Equal(-1, oTapi.ShowTTSConfigureDialog());
                Assert.Equal(-1, oTapi.ShowSRConfigureDialog());

                oTapi.Uninitialize();
                Assert.Null(oTapi.Lines);
            }
        }
    }
}
