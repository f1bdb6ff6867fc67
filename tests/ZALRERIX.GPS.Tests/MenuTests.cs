// Tests of the main window's menu handlers that run without a modal dialog.
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    /// <summary>
    /// Shares the UI collection, so these tests don't run alongside the other window tests.
    /// </summary>
    [Collection("UI")]
    public class MenuTests : ProgramStateTest
    {
        private readonly frmmain form;

        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own shown window.
        /// </summary>
        public MenuTests()
        {
            form = Shown(new frmmain());
        }

        public override void Dispose()
        {
            // The window is closed before base.Dispose restores Setup and deletes the data folder.
            form.Close();
            base.Dispose();
        }

        private ToolStripMenuItem Item(string name)
        {
            return Item(form.MainMenuStrip.Items, name);
        }

        [Fact]
        public void RawLogWritesReceivedSentencesToGpsLogUntilSwitchedOff()
        {
            JHGPS.gpsDisconnected = false;
            // The first click switches raw logging on. The second click switches it off, so only
            // the first sentence may reach gps.log in the data folder.
            Item("logRawGPSdataToFileToolStripMenuItem").PerformClick();
            Assert.True(Item("logRawGPSdataToFileToolStripMenuItem").Checked);
            form.port_OnRead("$GPTXT,01,01,02,first*00");
            Item("logRawGPSdataToFileToolStripMenuItem").PerformClick();
            form.port_OnRead("$GPTXT,01,01,02,second*00");

            string log = File.ReadAllText(dir + "\\gps.log");
            Assert.Contains("first", log);
            Assert.DoesNotContain("second", log);
        }

        [Fact]
        public void GpsInfoShowsAndHidesTheReceiverPanel()
        {
            Control label = form.Controls.Find("lblGPS1", true)[0];
            // Each click toggles the item's check mark, and lblGPS1's visibility follows it.
            Item("mnuGPSInfo1").PerformClick();
            Assert.True(Item("mnuGPSInfo1").Checked);
            Assert.True(label.Visible);
            Item("mnuGPSInfo1").PerformClick();
            Assert.False(label.Visible);
        }

        [Fact]
        public void ResolutionItemChecksOnlyItself()
        {
            // Checking mnu100m after mnu1m must uncheck mnu1m, as in a radio group.
            Item("mnu1m").PerformClick();
            Item("mnu100m").PerformClick();
            Assert.True(Item("mnu100m").Checked);
            Assert.False(Item("mnu1m").Checked);
        }
    }
}
