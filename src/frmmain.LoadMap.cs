/*
 * Part of the main form: it loads maps and redraws shapes through the xnactl control, deletes
 * files and subdirectories that match a pattern, and sets the toolbar's starting state. LoadMap
 * loads map n and then resets the camera to the origin, keeping the current Draw2D rotation angle.
 * DeleteNetFiles works in two passes, first over matching files in the directory and then over
 * matching subdirectories. Each pass is retried after a 100 ms pause while any delete in it fails.
 * setstartscreen shows or hides toolbar controls according to Setup flags.
 */
using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Security;
using System.Net.NetworkInformation;

namespace ZALRERIX.GPS
{
    public partial class frmmain : System.Windows.Forms.Form
    {
        public void LoadMap(int n)
        {
            xnactl.loadOldMap(n, 0, false);
            // This runs after the load so the new map is viewed from the origin at the rotation
            // angle already held in Draw2D.
            xnactl.MoveCamera(0.0f, 0.0f, 0.0f, (float)Draw2D.rotationangle, 0f);
        }

        public void LoadShapes()
        {
            xnactl.DrawShapes();
            // Refresh follows DrawShapes so the control repaints with the shapes just drawn.
            xnactl.Refresh();
        }
        /// <summary>
        /// Deletes entries of dirnet1 that match the pattern netfile. When time is above zero, only
        /// entries last written more than that many hours ago are removed; zero or less removes
        /// every match. Exceptions are logged, not thrown.
        /// </summary>
        private void DeleteNetFiles(DirectoryInfo dirnet1, int time, string netfile)
        {
            try
            {
                error.log("DeleteNetFiles(" + dirnet1.FullName + " ," + time + " ," + netfile + " )");
                // Nothing is deleted when the logs directory is passed in.
                if (dirnet1.FullName == Setup.logspath) return;
                bool flag = false;
                int n = 0;
                // breakout starts true so that, with time at zero or less, every match is deleted;
                // only the age check below changes it.
                bool breakout = true;
                // There are up to 80 attempts, about 8 seconds of sleeps at most. The loop stops
                // after the first pass in which no delete fails.
                while (n < 80)
                {
                    FileInfo[] netfiles = dirnet1.GetFiles(netfile);

                    int netno = netfiles.GetLength(0);
                    n = n + 1;
                    flag = false;
                    if (netno > 0)
                    {
                        for (int n1 = 0; n1 < netno; n1++)
                        {
                            string edesc = netfiles[n1].FullName;

                            if (time > 0)
                            {
                                TimeSpan span = DateTime.Now - netfiles[n1].LastWriteTime;
                                // For example, with time 24, a file written 30 hours ago gives 30
                                // > 24 and is deleted, while one written 10 hours ago is kept.
                                if (span.TotalHours > time)
                                {
                                    breakout = true;
                                }
                                else breakout = false;

                            }
                            if (breakout)
                            {
                                try
                                {
                                    System.IO.File.Delete(edesc);
                                }
                                catch
                                {
                                    // A failed delete leaves flag true, so the whole pass runs
                                    // again after the pause.
                                    flag=true;
                                }
                            }
                        }

                    }
                    if(flag==false)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
                n = 0;
                flag = false;
                // The second pass has up to 20 attempts and handles subdirectories whose names
                // match the same pattern; inside each one, only files matching the pattern are
                // age-checked.
                while (n < 20)
                {
                    n = n + 1;
                    flag = false;
                    System.IO.DirectoryInfo[] dirnets = dirnet1.GetDirectories(netfile);

                    int dirno = dirnets.GetLength(0);
                    if (dirno > 0)
                    {
                        for (int n1 = 0; n1 < dirno; n1++)
                        {
                            string edesc = dirnets[n1].FullName;

                            try
                            {
                                FileInfo[] netfiles = dirnets[n1].GetFiles(netfile);

                                int netno = netfiles.GetLength(0);
                                // A directory is removed only if none of its matching files is
                                // newer than the age limit.
                                bool rmdirflag = true;
                                if (netno > 0)
                                {
                                    for (int n2 = 0; n2 < netno; n2++)
                                    {
                                        string edesc1 = netfiles[n2].FullName;

                                        if (time > 0)
                                        {
                                            TimeSpan span = DateTime.Now - netfiles[n2].LastWriteTime;
                                            if (span.TotalHours > time)
                                            {
                                                breakout = true;
                                            }
                                            else
                                            {
                                                breakout = false;
                                                rmdirflag = false;
                                            }

                                        }
                                        if (breakout)
                                        {
                                            try
                                            {
                                                System.IO.File.Delete(edesc1);
                                            }
                                            catch
                                            {
                                                flag=true;
                                            }
                                        }
                                    }

                                }
                                // A recursive delete also removes non-matching contents. It is
                                // skipped once any delete earlier in this pass has failed.
                                if(!flag && rmdirflag)System.IO.Directory.Delete(edesc, true);
                            }
                            catch
                            {
                                // Failures from listing, file deletes or the directory delete all
                                // mark the pass for retry.
                                flag = true;
                            }

                        }
                    }
                    if(flag==false)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                error.log("DeleteNetFiles(" + dirnet1.FullName + " ," + time + " ," + netfile + " )" + ex.Message + ex.StackTrace);
            }


        }
        /// <summary>
        /// Hides the field selector and its label. The equipment selector is shown only when
        /// Setup.equipdrop is nonzero.
        /// </summary>
        public void setstartscreen()
        {
            
            tbClear1.Enabled = false;
            tbClear1.Visible =false;
            cmbField1.Enabled = false;
            cmbField1.Visible = false;
            toolStripSeparator6.Visible = false;
            toolStripLabel2.Visible = false;
            if (Setup.equipdrop == 0)
            {
                cmbEquipment1.Enabled = false;
                cmbEquipment1.Visible = false;
                toolStriplblEquip.Visible = false;
            }
            else
            {
                cmbEquipment1.Enabled = true;
                cmbEquipment1.Visible = true;
                toolStriplblEquip.Visible = true;
            }
            // With touch start enabled on a touch screen, only the touch-start button's image
            // changes. Otherwise the start button is hidden and the stop button is shown and
            // enabled.
            if (Setup.touchStart == 1 && Setup.touchscreen == 1)
            {
                btntouchStart.Image = imageListIcon.Images[30];
            }
            else
            {
                tbStart1.Visible = false;
                tbStop1.Enabled = true;
                tbStop1.Visible = true;
            }
            // Playback is switched off and the Read menu disabled in every case.
            ShowPlayBack = false;
            mnuRead.Enabled = false;
           
        }
    }
}
