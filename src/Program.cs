// Program start: sets the main window's exception handlers and runs the main window frmmain.
using System;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            frmmain mainform = new frmmain();
            mainform.SetExceptionHandlers();
            Application.Run(mainform);
        }
    }
}
