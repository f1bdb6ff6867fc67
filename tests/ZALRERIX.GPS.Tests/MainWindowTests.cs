// Tests of the main window (issue 8): created and loaded as Program starts it, and the first start with an empty data folder.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    [Collection("UI")]
    public class MainWindowTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mainwindowtest-" + Guid.NewGuid().ToString("N"));
        private readonly FieldInfo[] fields = typeof(Setup).GetFields(BindingFlags.Public | BindingFlags.Static);
        private readonly object[] saved;

        public MainWindowTests()
        {
            saved = Array.ConvertAll(fields, f => f.GetValue(null));
            Directory.CreateDirectory(dir);
            Setup.logspath = dir;
        }

        public void Dispose()
        {
            error.closeerrorlog();
            for (int i = 0; i < fields.Length; i++)
                fields[i].SetValue(null, saved[i]);
            Directory.Delete(dir, true);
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
        public void WindowLoadsWithMenuFieldAndEquipmentListsAndMap()
        {
            Setup.fieldsfile = dir + "\\fields.txt";
            Setup.writefields(new ArrayList { new fieldstruc("North", 12.5) });
            frmmain form = new frmmain();
            form.Show();
            Application.DoEvents();

            Assert.Equal("mnuFile", form.MainMenuStrip.Items[0].Name);
            Assert.NotNull(Item(form.MainMenuStrip.Items, "mnuExit"));
            ToolStrip bar = (ToolStrip)form.Controls.Find("toolStrip1", true)[0];
            ToolStripComboBox fieldlist = (ToolStripComboBox)bar.Items["cmbField1"];
            Assert.Equal("North", fieldlist.Items[0]);
            Assert.IsType<ComboBox>(form.Controls.Find("cmbEquipment1", true)[0]);
            Control map = form.Controls.Find("xnactl", true)[0];
            Assert.IsType<XNARender>(map);
            Assert.True(map.Visible);
            form.Close();
        }

        [Fact]
        public void FirstStartWithEmptyFolderWritesDefaultSettings()
        {
            string settingsfile = dir + "\\" + Setup.appname + ".xml";
            Assert.False(File.Exists(settingsfile));
            frmmain form = new frmmain();
            form.Show();
            Application.DoEvents();

            Assert.True(File.Exists(settingsfile));
            Assert.True(File.Exists(dir + "\\Menu.xml"));
            form.Close();
        }
    }
}
