/*
 * A dialog that copies log files into a backup folder the user picks. Clicking Backup stores the
 * path in Setup.Backuppath and runs backup on the UI thread, then closes the form. backup first
 * archives oversized logs in the logs folder, then refreshes the compressed .logz archives from
 * matching temp .log files, then copies every file of the logs folder to the destination, skipping
 * files that are already there unchanged. The progress bar and label repaint through
 * Application.DoEvents while this runs. Copy failures are gathered into one dialog, and other
 * errors go to the error log and a dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;


namespace ZALRERIX.GPS
{
    public partial class frmBackup : Form
    {
        public frmBackup()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The picker starts at the path currently typed, and the choice is written back only when
        /// the user confirms with OK.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = this.txtBackuppath.Text;
            this.folderBrowserDialog1.Description = Setup.Getrmstring("SelBackup", "Select Backup folder");
            this.folderBrowserDialog1.ShowNewFolderButton = true;
            DialogResult dr = this.folderBrowserDialog1.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                this.txtBackuppath.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        /// <summary>
        /// The path is stored before backup runs, and the form closes whether or not the backup
        /// succeeded, because backup shows its own errors.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            Setup.Backuppath = txtBackuppath.Text;
            backup(Setup.Backuppath);
            this.Close();
        }

        /// <summary>
        /// Runs in three stages: archive oversized logs, refresh the .logz archives from temp logs,
        /// then copy the logs folder into destfolder. Any exception outside the per-file handlers
        /// ends the run in the outer catch.
        /// </summary>
        private int backup(string destfolder)
        {
            int filesExported = 0;
            try
            {
                System.IO.Directory.CreateDirectory(Setup.Backuppath);
                lblProgress.Text = "Checking files against temp folder ";
                // A backup.log larger than 500000 bytes is deleted, so the header written next
                // starts a fresh log.
                if (System.IO.File.Exists(Setup.logspath+ "\\backup.log"))
                {
                    FileInfo fi = new FileInfo(Setup.logspath + "\\backup.log");
                    if (fi.Length > 500000)
                    {
                        System.IO.File.Delete(Setup.logspath + "\\backup.log");
                    }
                }
                error.glog("====================== PCName: " + Environment.MachineName + " ====================", "backup.log");
                error.glog(DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString(), "backup.log");
                error.glog("====================== OS: " + Environment.OSVersion + " =====================", "backup.log");
                DirectoryInfo tempinfo = new System.IO.DirectoryInfo(Setup.logspath);
                // Error logfile is locked and needs to be handled in a different way
                string nam = Setup.logspath + "\\error.log";
                string zip;
                error.closeerrorlog(); // ensure that the file is unlocked
                try
                {
                    if (System.IO.File.Exists(nam))
                    {
                        FileInfo fi = new FileInfo(nam);

                        // An error.log over 500000 bytes is put at the root of error.zip,
                        // replacing any entry of the same name, and then deleted. Any failure here
                        // is swallowed so the backup goes on.
                        if (fi.Length > 500000)
                        {
                            zip = Setup.logspath + "\\error.zip";
                            using (ZipFile zipfile = new ZipFile(zip))
                            {

                                zipfile.UpdateFile(nam, "");
                                zipfile.Save();
                            }
                            System.IO.File.Delete(nam);
                        }
                    }
                    // clear also other logfiles
                }
                catch
                { }
                // microtrak.log and raven.log get the same treatment, with a 200000-byte limit.
                nam = Setup.logspath + "\\microtrak.log";
                try
                {
                    zip = Setup.logspath + "\\microtrak.zip";
                    if (System.IO.File.Exists(nam))
                    {
                        FileInfo fi = new FileInfo(nam);
                        if (fi.Length > 200000)
                        {
                            using (ZipFile zipfile = new ZipFile(zip))
                            {
                                zipfile.UpdateFile(nam, "");
                                zipfile.Save();
                            }
                            System.IO.File.Delete(nam);
                        }
                    }
                }
                catch
                { }
                nam = Setup.logspath + "\\raven.log";
                zip = Setup.logspath + "\\raven.zip";
                try
                {
                    if (System.IO.File.Exists(nam))
                    {
                        FileInfo fi = new FileInfo(nam);
                        if (fi.Length > 200000)
                        {
                            using (ZipFile zipfile = new ZipFile(zip))
                            {
                                zipfile.UpdateFile(nam, "");
                                zipfile.Save();
                            }
                            System.IO.File.Delete(nam);
                        }
                    }
                }
                catch
                { }
                DirectoryInfo info = new System.IO.DirectoryInfo(Setup.temppath); 
                FileInfo[] logfiles = info.GetFiles("*.log"); // logfiles - comes from temp
                DirectoryInfo logsinfo = new System.IO.DirectoryInfo(Setup.logspath); // logz - compressed log files
                progressBar1.Value = 2;
                FileInfo[] logfilesz = logsinfo.GetFiles("*.logz");
                // step is 35/cnt, and progr is raised before use, so with 7 temp logs the bar
                // shows 15, 20, ... 45. With no temp logs step becomes infinity, but the loop does
                // not run.
                int cnt = logfiles.GetLength(0);
                double pbheight = 35;
                double step = pbheight / cnt;
                double progr = 5 + step;
                for (int i = 0; i < cnt; i++)
                {
                    progr += step;
                    // Values at or above Maximum are skipped because ProgressBar.Value throws when
                    // set beyond Maximum. DoEvents lets the bar and label repaint while this
                    // handler is busy.
                    if (progr < this.progressBar1.Maximum)
                    {
                        this.progressBar1.Value = (int)progr;
                        this.progressBar1.Refresh();
                        Application.DoEvents();
                    }
                    FileInfo fi = logfiles[i];
                    for (int lf = 0; lf < logfilesz.GetLength(0); lf++)
                    {
                        FileInfo lfi = logfilesz[lf];
                        // TrimEnd removes trailing 'z' characters, so a.logz is matched against
                        // the temp file a.log.
                        string check = lfi.Name.TrimEnd('z');
                        if (fi.Name == check)
                        {
                            error.glog("Checking " + fi.Name, "backup.log");
                            lblProgress.Text = "Checking " + fi.Name;
                            TimeSpan fdiff = lfi.LastWriteTime - fi.LastWriteTime;
                            // The archive is refreshed unless it was written at least one second
                            // after the temp log. For example, a .logz at 10:00:05 and a .log at
                            // 10:00:30 give fdiff = -25 s, so the temp log is zipped into the
                            // archive.
                            if (fdiff.TotalSeconds < 1)
                            {
                                lblProgress.Text = "Compressing " + fi.Name;
                                error.glog("Compressing " + fi.FullName + " to " + lfi.FullName + " fdiff=" + fdiff.TotalMinutes.ToString("0.0"), "backup.log");
                                using (ZipFile zipfile = new ZipFile(lfi.FullName))
                                {
                                    zipfile.UpdateFile(fi.FullName, "");
                                    zipfile.Save();
                                }
                            }
                        }
                    }
                }
                logsinfo.Refresh();
                // The second stage takes every file in the logs folder, archives included. With 11
                // files the step is 5, so the bar shows 50, 55, ... 95; the last value of 100 is
                // skipped by the Maximum check.
                logfilesz = logsinfo.GetFiles("*.*");
                cnt = logfilesz.GetLength(0);
                double pbheight2= 55;
                step = pbheight2 / cnt;
                double progr2 = 40 + step; 
                // Files that could not be copied are named to the user after the loop.
                string copyerrors = "";
                for (int i = 0; i < cnt; i++)
                {
                    progr2 += step;
                    if (progr2 < this.progressBar1.Maximum)
                    {
                        this.progressBar1.Value = (int)progr2;
                        this.progressBar1.Refresh();
                        Application.DoEvents();
                    }
                    FileInfo fi = logfilesz[i];
                    bool replace = true;
                    // A destination file with exactly the same last write time counts as already
                    // backed up. Otherwise it is deleted so that the copy below, which does not
                    // overwrite, can succeed.
                    if (System.IO.File.Exists(destfolder + "\\" + fi.Name))
                    {
                        DateTime l = System.IO.File.GetLastWriteTime(destfolder + "\\" + fi.Name);
                        if (l == fi.LastWriteTime)
                        {
                            replace = false;
                            error.glog(destfolder + "\\" + fi.Name + " exists. Skip file!", "backup.log");
                        }
                        else
                        {
                            error.glog("Delete " + destfolder + "\\" + fi.Name, "backup.log");
                            try
                            {
                                System.IO.File.Delete(destfolder + "\\" + fi.Name);
                            }
                            catch (Exception ex)
                            {
                                // If the delete fails, the copy below throws because the file
                                // still exists, and that failure lands in copyerrors.
                                error.glog("Delete ERROR " + destfolder + "\\" + fi.Name + " \r\n" + ex.Message, "backup.log"); 
                            }

                        }
                    }
                    if (replace)
                    {
                        lblProgress.Text = "Copy " + fi.FullName;
                        try
                        {
                            System.IO.File.Copy(fi.FullName, destfolder + "\\" + fi.Name);
                            error.glog("Copy " + fi.FullName + " to " + destfolder + "\\" + fi.Name, "backup.log");
                        }
                        catch (System.IO.DirectoryNotFoundException ) {
                            error.glog("DirectoryNotFoundException " + destfolder + "\\" + fi.Name, "backup.log");
                            // A missing destination folder stops the whole copy loop, because the
                            // rethrow reaches the outer catch, which logs it and shows a single
                            // error dialog.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            error.glog("Copy ERROR " + fi.FullName + " to " + destfolder + "\\" + fi.Name + " \r\n" + ex.Message, "backup.log");
                            // Other copy failures are collected so that the remaining files are
                            // still tried.
                            copyerrors += fi.Name + ": " + ex.Message + "\r\n";
                        }
                    }
                }
                if (copyerrors.Length > 0)
                    DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), "Error in backup!", copyerrors, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                error.log(e.Message + ", " + destfolder + e.StackTrace);
                // error.log is closed again right after this entry is written, as it was before
                // the archiving step.
                error.closeerrorlog();
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), "Error in backup!", e.Message, "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);

            }
            return filesExported;

        }
        private void frmBackup_Load(object sender, EventArgs e)
        {
            this.txtBackuppath.Text = Setup.Backuppath;
            // Centres the form on the primary screen's working area. For example, a
            // 1920-pixel-wide area and a 652-pixel form give Left = 960 - 326 = 634.
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2);
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2);
            this.UpdateUI();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UpdateUI()
        {
            btnCancel.Text = Setup.Getrmstring("Cancel", "Cancel");
            // Browse and label1 pass their current designer text as the second argument, while the
            // other texts pass fixed English strings.
            btnBrowse.Text = Setup.Getrmstring("Browse", btnBrowse.Text);
            btnBackup.Text = Setup.Getrmstring("Backup", "Backup");
            label1.Text = Setup.Getrmstring("File", label1.Text);
            this.Text = Setup.Getrmstring("Backup", "Backup");
        }
    }
}
