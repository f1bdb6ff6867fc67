// Base of the test classes that change the program's static state: a temp data folder as Setup.logspath, Setup saved and restored, and helpers they share.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ZALRERIX.GPS.Tests
{
    public abstract class ProgramStateTest : IDisposable
    {
        private static readonly FieldInfo[] setupfields = typeof(Setup).GetFields(BindingFlags.Public | BindingFlags.Static);
        private readonly object[] saved;
        // No dot in the folder name: createshapefilefromDrawPoints cuts the name at its first dot for the .prj file.
        protected readonly string dir;

        protected ProgramStateTest()
        {
            saved = Array.ConvertAll(setupfields, f => f.GetValue(null));
            dir = Path.Combine(Path.GetTempPath(), GetType().Name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Setup.logspath = dir;
        }

        public virtual void Dispose()
        {
            error.closepLOGFile();
            error.closeerrorlog();
            for (int i = 0; i < setupfields.Length; i++)
                setupfields[i].SetValue(null, saved[i]);
            ClearDrawing();
            try
            {
                Directory.Delete(dir, true);
            }
            catch (IOException)
            {
            }
        }

        protected static void ClearDrawing()
        {
            Draw2D.DrawGPSpoint.Clear();
            Draw2D.DrawGPSarraypos = -1;
            Draw2D.DrawShapes.Clear();
            Draw2D.DrawShapePoints.Clear();
            Draw2D.lastlat = 0;
            Draw2D.lastlon = 0;
            Draw2D.DrawEquipment.Clear();
            Draw2D.ABpoints.Clear();
        }

        // A pseudo-terminal pair made by socat, one end linked as link (as stubs/gps-receiver links a receiver) and the other,
        // the device's, as devicelink where one is given; the links are removed on Dispose.
        protected sealed class Pty : IDisposable
        {
            private readonly string link;
            private readonly string devicelink;
            private readonly Process socat;

            public Pty(string link, string devicelink = null)
            {
                this.link = link;
                this.devicelink = devicelink;
                string other = devicelink == null ? "" : ",link=" + devicelink;
                socat = Process.Start(new ProcessStartInfo("socat", "PTY,raw,echo=0,link=" + link + " PTY,raw,echo=0" + other) { UseShellExecute = false });
                for (int i = 0; i < 100 && !(File.Exists(link) && (devicelink == null || File.Exists(devicelink))); i++)
                    System.Threading.Thread.Sleep(50);
            }

            public void Dispose()
            {
                socat.Kill();
                socat.WaitForExit();
                File.Delete(link);
                if (devicelink != null) File.Delete(devicelink);
            }
        }

        protected static T Shown<T>(T frm) where T : Form
        {
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        // A private field of a form, such as one of its controls.
        protected static T Field<T>(Form frm, string name)
        {
            return (T)frm.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        // Calls a private method of the main window.
        protected static object Call(frmmain form, string method, params object[] args)
        {
            return typeof(frmmain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        protected static ToolStripMenuItem Item(ToolStripItemCollection items, string name)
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
    }
}
