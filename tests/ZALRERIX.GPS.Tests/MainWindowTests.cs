// Tests of the main window: created and loaded as Program starts it, the first start with an empty data folder, and Menu.xml applied.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    /// <summary>
    /// The UI collection makes xUnit run these classes one after another instead of in parallel.
    /// The base class gives each test a fresh temp folder as Setup.logspath and restores Setup's
    /// public static fields on Dispose.
    /// </summary>
    [Collection("UI")]
    public class MainWindowTests : ProgramStateTest
    {
        [Fact]
        public void WindowLoadsWithMenuFieldAndEquipmentListsAndMap()
        {
            // The fields file is pointed into this test's folder and written before the window is
            // created, so the window's field list can only be filled from this one entry.
            Setup.fieldsfile = dir + "\\fields.txt";
            Setup.writefields(new ArrayList { new fieldstruc("North", 12.5) });
            // Shown shows the form and pumps messages once with DoEvents, so the Load handlers
            // have run before the asserts.
            frmmain form = Shown(new frmmain());

            Assert.Equal("mnuFile", form.MainMenuStrip.Items[0].Name);
            // Item searches sub-menus recursively, so mnuExit is found even if it sits under
            // mnuFile.
            Assert.NotNull(Item(form.MainMenuStrip.Items, "mnuExit"));
            // Passing true makes Find search nested containers; [0] throws when nothing is found,
            // which fails the test.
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
            // The settings file is named after Setup.appname. Checking that it is absent first
            // shows that the start, not an earlier test, writes it.
            string settingsfile = dir + "\\" + Setup.appname + ".xml";
            Assert.False(File.Exists(settingsfile));
            frmmain form = Shown(new frmmain());

            Assert.True(File.Exists(settingsfile));
            Assert.True(File.Exists(dir + "\\Menu.xml"));
            form.Close();
        }

        // Mono raises Application.ThreadException with a null sender: the handler the start hooks logs the exception and returns.
        [Fact]
        public void ThreadExceptionWithoutSenderIsLoggedAndTheProgramGoesOn()
        {
            frmmain form = Shown(new frmmain());
            form.SetExceptionHandlers();
            // A modal message box runs its own message loop, so this Forms timer still ticks and
            // closes every modal form, keeping the test from blocking.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            closer.Start();
            try
            {
                Application.OnThreadException(new InvalidOperationException("job failed"));
            }
            finally
            {
                closer.Dispose();
                // These events are static and outlive the form, so the handlers are unhooked here.
                // Each delegate is rebuilt on the same form and method name, so -= matches the
                // hooked one.
                Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), form, "OnThreadException");
                AppDomain.CurrentDomain.UnhandledException -= (UnhandledExceptionEventHandler)Delegate.CreateDelegate(typeof(UnhandledExceptionEventHandler), form, "OnUnhandledException");
                form.Close();
            }
            // The error log is closed before error.log is read; the message is expected inside "[
            // ]".
            error.closeerrorlog();
            Assert.Contains("[ job failed ]", File.ReadAllText(dir + "\\error.log"));
        }

        [Fact]
        public void ZeroInMenuXmlHidesItsEntry()
        {
            // Menu.xml is written before the window starts, so the 0 for mnuExportExcel is applied
            // at load.
            File.WriteAllText(dir + "\\Menu.xml", "<MenuSettings><FormSettings><mnuExportExcel>0</mnuExportExcel></FormSettings></MenuSettings>");
            frmmain form = Shown(new frmmain());
            // The base class restores only Setup, so the static menu value is set back by hand for
            // later tests.
            menu.mnuExportExcel = 1;

            // Available, not Visible, is checked because Visible is false for any item whose
            // drop-down isn't open. Only the Excel report is hidden; the Calc export stays.
            Assert.False(Item(form.MainMenuStrip.Items, "mnuExcelFieldreport").Available);
            Assert.True(Item(form.MainMenuStrip.Items, "mnuExportCalc").Available);
            form.Close();
        }
    }
}
