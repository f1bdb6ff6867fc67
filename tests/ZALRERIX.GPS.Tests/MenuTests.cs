// Tests of the main window's menu handlers of issue 12 that run without a modal dialog.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    [Collection("UI")]
    public class MenuTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "menutest-" + Guid.NewGuid().ToString("N"));
        private readonly FieldInfo[] fields = typeof(Setup).GetFields(BindingFlags.Public | BindingFlags.Static);
        private readonly object[] saved;
        private readonly frmmain form;

        public MenuTests()
        {
            saved = Array.ConvertAll(fields, f => f.GetValue(null));
            Directory.CreateDirectory(dir);
            Setup.logspath = dir;
            form = new frmmain();
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            error.closepLOGFile();
            error.closeerrorlog();
            for (int i = 0; i < fields.Length; i++)
                fields[i].SetValue(null, saved[i]);
            Directory.Delete(dir, true);
        }

        private ToolStripMenuItem Item(string name)
        {
            return Item(form.MainMenuStrip.Items, name);
        }

        private static ToolStripMenuItem Item(ToolStripItemCollection items, string name)
        {
            // ToolStripItemCollection.Find does not search sub-menus under Mono.
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuitem = item as ToolStripMenuItem;
                if (menuitem == null)
                    continue;
                if (menuitem.Name == name)
                    return menuitem;
                ToolStripMenuItem found = Item(menuitem.DropDownItems, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void RawLogWritesReceivedSentencesToGpsLogUntilSwitchedOff()
        {
            JHGPS.gpsDisconnected = false;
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
            Item("mnuGPSInfo1").PerformClick();
            Assert.True(Item("mnuGPSInfo1").Checked);
            Assert.True(label.Visible);
            Item("mnuGPSInfo1").PerformClick();
            Assert.False(label.Visible);
        }

        [Fact]
        public void ResolutionItemChecksOnlyItself()
        {
            Item("mnu1m").PerformClick();
            Item("mnu100m").PerformClick();
            Assert.True(Item("mnu100m").Checked);
            Assert.False(Item("mnu1m").Checked);
        }
    }
}
