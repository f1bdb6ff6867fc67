/*
 * Writes diagnostic text to files under Setup.logspath and field records under Setup.recordspath,
 * and declares enums, delegates and interop structs. log and hlog share one error.log writer that
 * is opened when first needed and tracked by errorlogfileOpen. Once error.log passes 500000 bytes
 * they rotate it into at most three numbered copies, and they close the writer after any write
 * that follows more than five minutes of silence. glog, avlog, savefieldlog and writetolog instead
 * open and close their own writer on every call. The debug and gps.log writers open on their first
 * write and stay open until their close method nulls them, and log reports its own failures
 * through the debug writer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ZALRERIX.GPS
{		
    /// <summary>
    /// Every member is static, so all callers share the same writers, open flags and LastError
    /// time, and nothing here needs an instance.
    /// </summary>
    public class error
    {
        /// <summary>
        /// Error log
        /// </summary>
        public static int FatalError = 0; // if a critical error has occurred, no more logging

        /// <summary>
        /// Holds 1 while errorlogfile is open and 0 otherwise; log, hlog and closeerrorlog use it
        /// to decide whether to create a new writer or close the current one.
        /// </summary>
        private static int errorlogfileOpen = 0; //0=closed
        public static  StreamWriter debugfile;
        public static StreamWriter pLOGfile;
        public static StreamWriter genlogfile;
        /// <summary>
        /// Time of the previous log or hlog entry. It starts at DateTime.MinValue, so the first
        /// entry after start-up always sees a gap of more than five minutes and closes the writer
        /// once written.
        /// </summary>
        private static DateTime LastError;
        /// <summary>
        /// Shared by log and hlog and also used as their lock object, so it must be assigned before
        /// their lock statements run.
        /// </summary>
        private static StreamWriter errorlogfile;

        #region public static int opengenlog(string filename, bool append) {
        /// <summary>
        /// Returns 0 when the writer was opened or was already open. Returns 1 when the
        /// StreamWriter constructor threw, after reporting the filename, append flag and exception
        /// message through log. While a writer is open, a second call ignores its filename and
        /// append arguments.
        /// </summary>
        public static int opengenlog(string filename, bool append)
        {
            int res = 0;
            try
            {
                if (!error.genlogfileIsOpen)
                {
                    // append true adds to an existing file; false truncates it.
                    error.genlogfile = new StreamWriter(filename, append);
                    error.genlogfileIsOpen = true;
                }
            }
            catch (Exception e)
            {
                res = 1;
                error.log("opengenlog " + filename + " , append=" + append + "\r\n" + e.Message);
            }
            return res;
        }
        #endregion

        #region public static void writetogenlog( string text ) {
        /// <summary>
        /// Text is dropped silently when no general log is open, and write failures are swallowed.
        /// </summary>
        public static void writetogenlog(string text)
        {
            try
            {
                if (error.genlogfileIsOpen)
                   error.genlogfile.WriteLine(text);
            }
            catch { }
        }
        #endregion

        #region public static void closelog() {
        /// <summary>
        /// Must follow a successful opengenlog, since genlogfile is used directly and any exception
        /// reaches the caller. Clearing the flag lets opengenlog open a file again later.
        /// </summary>
        public static void closegenlog()
        {
            error.genlogfile.Close();
            error.genlogfileIsOpen = false;
        }
        #endregion

        #region public static void closelog() {
        /// <summary>
        /// Exceptions from Close, including the case where no writer was ever created, are
        /// swallowed, and the flag is reset only when Close succeeds.
        /// </summary>
        public static void closeerrorlog()
        {
            try
            {
                errorlogfile.Close();
                error.errorlogfileOpen=0;
            }
            catch { }
        }
        #endregion

        #region public static void log( string errortxt ) {
        /// <summary>
        /// Appends one entry to error.log: a separator line with app version and hwid, the selected
        /// equipment and device, the long date and time, then errortxt. Before writing, it makes
        /// sure the logs folder exists and rotates an oversized file. Afterwards it may close the
        /// writer, depending on the gap since the previous entry. Any failure is written to
        /// errorERR.log instead, and a missing-path failure triggers folder re-creation or a switch
        /// of the log paths to a fixed folder.
        /// </summary>
        public static void log(string errortxt)
        {
            string path;
            String filename;
            try
            {
                path = Setup.logspath;
                try
                {
                    if (!(Directory.Exists(path)))
                        Directory.CreateDirectory(path);
                }
                catch
                {
                    error.FatalError = 1;
                }

                // Paths are joined with a backslash, so logspath is expected without a trailing
                // separator.
                filename = path + "\\error.log";
                // rotate the old error logs
                if (File.Exists(filename))
                {
                    FileInfo fi = new FileInfo(filename);
                    // Over 500000 bytes the file is moved aside. The shared writer is closed first
                    // because it holds error.log open.
                    if (fi.Length > 500000)
                    {
                        if (error.errorlogfileOpen == 1)
                        {
                            errorlogfile.Close();
                            error.errorlogfileOpen = 0;
                        }

                        try
                        {   // find 1st vacant error_n.log file name
                            // Picks the first free name in the order error1, error2, error3.
                            // Trace: with error1.log present and error2.log absent, the copy goes
                            // to error2.log. With all three present, all three are deleted and the
                            // copy goes to error1.log, so history restarts rather than shifting
                            // down. Any failure here is swallowed, and the entry is then appended
                            // to the unrotated file.
                            string rotatedfile = Setup.logspath + "\\error1.log";
                            if (File.Exists(rotatedfile))
                                rotatedfile = Setup.logspath + "\\error2.log";
                            if (File.Exists(rotatedfile))
                                rotatedfile = Setup.logspath + "\\error3.log";
                            if (File.Exists(rotatedfile))
                            {   // all taken - delete them and start again from error1.log
                                File.Delete(rotatedfile);
                                rotatedfile = Setup.logspath + "\\error2.log";
                                File.Delete(rotatedfile);
                                rotatedfile = Setup.logspath + "\\error1.log";
                                File.Delete(rotatedfile);
                            }
                            File.Copy(path + "\\error.log", rotatedfile);
                            File.Delete(path + "\\error.log");
                        }
                        catch { }
                    }
                }

                // After rotation the flag is 0, so this reopens error.log in append mode, which
                // creates an empty file when the old one was deleted.
                if (error.errorlogfileOpen == 0)
                {
                    errorlogfile = new StreamWriter(filename, true);
                    error.errorlogfileOpen = 1;
                }
                // Serialises writes from concurrent callers on the shared writer so the lines of
                // different entries do not interleave.
                lock (errorlogfile)
                { 
                    errorlogfile.WriteLine("----------------- " + AppLicense.appversion + " ---- " + AppLicense.hwid + " ---");
                    errorlogfile.WriteLine("Equip:" + equipment.selequip.name + " " + equipment.selequip.equipsize + " " + equipment.selequip.wiredmain + " " + Setup.device);
                    errorlogfile.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                    errorlogfile.WriteLine(errortxt);
                    // Flushing here puts each entry on disk even while the writer stays open
                    // between calls.
                    errorlogfile.Flush();
                    TimeSpan sinceLast = System.DateTime.Now - LastError;
                    // The writer is kept open only during bursts. Example: after an hour with no
                    // errors, an entry at 10:00 is written and the file closed. One at 10:01
                    // reopens it and leaves it open, and one at 10:03 goes to the open writer. If
                    // the next comes at 10:09, six minutes later, it is written and the file
                    // closed.
                    if (sinceLast.TotalMinutes > 5)
                    {
                        errorlogfile.Close();
                        error.errorlogfileOpen = 0;
                    }
                }
                // Set after the check, so the next call measures its gap from this entry,
                // including when this call reopened the file.
                LastError = System.DateTime.Now;
            }
            catch (Exception e)
            {
                // changed to tell the user of errors
                if(Setup.debug > 0 || Setup.tempdebug > 0)
                    MessageBox.Show("error.log(" + errortxt + "\r\n" + e.Message);
                try
                {
                    // opendebug, writedebug and closedebug share debugfile. This block points
                    // debugfile at errorERR.log, and closedebug then nulls it, so a later
                    // writedebug opens debug.log afresh.
                    opendebug("errorERR.log");
                    writedebug(e.Message + e.StackTrace + "\r\nError:" + errortxt);
                    closedebug();

                    // missing log folder or other err
                    if (e.Message.IndexOf("Could not find a part of") > -1)
                    {
                        try
                        {
                            // Recreates the logs folder and its temp subfolder, then writes a
                            // fresh header through the shared writer; errortxt itself is already
                            // in errorERR.log.
                            Directory.CreateDirectory(Setup.logspath);
                            path = Setup.logspath;
                            Directory.CreateDirectory(path + "\\temp");
                            filename = path + "\\error.log";
                            lock (errorlogfile)
                            {
                                errorlogfile.WriteLine("----------------- " + AppLicense.appversion + " ---- " + AppLicense.hwid + " ---");
                                errorlogfile.WriteLine("Equip:" + equipment.selequip.name + " " + equipment.selequip.equipsize + " " + equipment.selequip.wiredmain + " " + Setup.device);
                                errorlogfile.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                                errorlogfile.Flush();
                            }
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message, "Error");
                            if (exc.Message.IndexOf("Could not find a part of") > -1)
                            {
                                // When the folder cannot be created either, logspath and the
                                // fields, equipment, gpstrace and temp paths built from it are
                                // repointed to a fixed folder on drive C. Every later log call
                                // then uses that folder, and the next call creates it.
                                Setup.logspath = "C:\\gpslog";
                                Setup.fieldsfile = Setup.logspath + "\\fields.txt";
                                Setup.equipmentfile = Setup.logspath + "\\equipment.txt";
                                Setup.gpstracefile = Setup.logspath + "\\gpstrace.txt";
                                Setup.temppath = Setup.logspath + "\\temp";
                            }
                        }
                    }

                    if (e.Message.IndexOf("The process cannot access") > -1)
                    {
                        // File in use - ignore
                    }
                    // Closing and clearing the flag makes the next call reopen error.log; an
                    // exception here ends the handler silently.
                    errorlogfile.Close();
                    error.errorlogfileOpen = 0;
                }
                catch { }
            }
            finally { }
        }
        #endregion

        #region public static void hlog( string errortxt, bool withheader ) {
        /// <summary>
        /// Same steps as log, including rotation, the five-minute close and the failure handling.
        /// withheader false writes errortxt alone, so a caller can add lines under an entry written
        /// earlier. The failure path writes the header whatever withheader is.
        /// </summary>
        public static void hlog(string errortxt, bool withheader)
        {
            string path;
            String filename;
            try
            {
                path = Setup.logspath;
                try
                {
                    if (!(Directory.Exists(path)))
                        Directory.CreateDirectory(path);
                }
                catch
                {
                    error.FatalError = 1;
                }

                filename = path + "\\error.log";
                // rotate the old error logs
                if (File.Exists(filename))
                {
                    FileInfo fi = new FileInfo(filename);
                    // Uses the same file and threshold as log, so entries from either method count
                    // toward one rotation.
                    if (fi.Length > 500000)
                    {
                        if (error.errorlogfileOpen == 1)
                        {
                            errorlogfile.Close();
                            error.errorlogfileOpen = 0;
                        }

                        try
                        {   // find 1st vacant error_n.log file name
                            string rotatedfile = Setup.logspath + "\\error1.log";
                            if (File.Exists(rotatedfile))
                                rotatedfile = Setup.logspath + "\\error2.log";
                            if (File.Exists(rotatedfile))
                                rotatedfile = Setup.logspath + "\\error3.log";
                            if (File.Exists(rotatedfile))
                            {   // all taken - delete them and start again from error1.log
                                File.Delete(rotatedfile);
                                rotatedfile = Setup.logspath + "\\error2.log";
                                File.Delete(rotatedfile);
                                rotatedfile = Setup.logspath + "\\error1.log";
                                File.Delete(rotatedfile);
                            }
                            File.Copy(path + "\\error.log", rotatedfile);
                            File.Delete(path + "\\error.log");
                        }
                        catch { }
                    }
                }

                if (error.errorlogfileOpen == 0)
                {
                    errorlogfile = new StreamWriter(filename, true);
                    error.errorlogfileOpen = 1;
                }
                lock (errorlogfile)
                {
                    if (withheader)
                    {
                        errorlogfile.WriteLine("----------------- " + AppLicense.appversion + " ---- " + AppLicense.hwid + " ---");
                        errorlogfile.WriteLine("Equip:" + equipment.selequip.name + " " + equipment.selequip.equipsize + " " + equipment.selequip.wiredmain + " " + Setup.device);
                        errorlogfile.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                    }
                    errorlogfile.WriteLine(errortxt);
                    errorlogfile.Flush();
                    TimeSpan sinceLast = System.DateTime.Now - LastError;
                    // LastError is shared with log, so a log call followed by an hlog call within
                    // five minutes keeps the writer open for the hlog line.
                    if (sinceLast.TotalMinutes > 5)
                    {
                        errorlogfile.Close();
                        error.errorlogfileOpen = 0;
                    }
                }
                LastError = System.DateTime.Now;
            }
            catch (Exception e)
            {
                // changed to tell the user of errors
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                    MessageBox.Show("error.log(" + errortxt + "\r\n" + e.Message);
                try
                {
                    opendebug("errorERR.log");
                    writedebug(e.Message + e.StackTrace + "\r\nError:" + errortxt);
                    closedebug();

                    // missing log folder or other err
                    if (e.Message.IndexOf("Could not find a part of") > -1)
                    {
                        try
                        {
                            Directory.CreateDirectory(Setup.logspath);
                            path = Setup.logspath;
                            Directory.CreateDirectory(path + "\\temp");
                            filename = path + "\\error.log";
                            lock (errorlogfile)
                            {
                                errorlogfile.WriteLine("----------------- " + AppLicense.appversion + " ---- " + AppLicense.hwid + " ---");
                                errorlogfile.WriteLine("Equip:" + equipment.selequip.name + " " + equipment.selequip.equipsize + " " + equipment.selequip.wiredmain + " " + Setup.device);
                                errorlogfile.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                                errorlogfile.Flush();
                            }
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message, "Error");
                            if (exc.Message.IndexOf("Could not find a part of") > -1)
                            {
                                Setup.logspath = "C:\\gpslog";
                                Setup.fieldsfile = Setup.logspath + "\\fields.txt";
                                Setup.equipmentfile = Setup.logspath + "\\equipment.txt";
                                Setup.gpstracefile = Setup.logspath + "\\gpstrace.txt";
                                Setup.temppath = Setup.logspath + "\\temp";
                            }
                        }
                    }

                    if (e.Message.IndexOf("The process cannot access") > -1)
                    {
                        // File in use - ignore
                    }
                    errorlogfile.Close();
                    error.errorlogfileOpen = 0;
                }
                catch { }
            }
            finally { }
        }
        #endregion

        #region public static void glog( string errortxt, string filename ) {
        /// <summary>
        /// Appends errortxt to a caller-named file with its own writer opened and closed on each
        /// call, so it does not touch errorlogfile, the rotation or LastError. An empty name
        /// becomes errorfilename.log. A null name throws at the Length check and is reported
        /// through log like any other failure.
        /// </summary>
        public static void glog(string errortxt, string filename)
        {
            try
            {
                if (filename.Length == 0)
                    filename = "errorfilename.log";
                string path = Setup.logspath;
                try
                {
                    if (!(Directory.Exists(path)))
                        Directory.CreateDirectory(path);
                }
                catch
                {
                    FatalError = 1;
                }

                String fullpath = path + "\\" + filename;
                // A backslash after the first character, or a leading "/" (a rooted path under
                // Mono), marks filename as a full path, and Setup.logspath is ignored. A name that
                // starts with a backslash is still joined to logspath.
                if (filename.IndexOf("\\") > 0 || filename.StartsWith("/"))
                {
                    fullpath = filename;
                }
                // The using block disposes the writer even when a write throws, and append mode
                // creates the file if it is missing.
                using (StreamWriter fs = new StreamWriter(fullpath, true))
                {
                    // Compares the filename as passed, so a header is added only for exactly
                    // "error.log", not for a full path ending in it.
                    if (filename == "error.log")
                    {
                        fs.WriteLine("----------------- " + AppLicense.appversion + " ---- " + AppLicense.hwid + " ---");
                        fs.WriteLine("Equip:" + equipment.selequip.name + " " + equipment.selequip.equipsize + " " + equipment.selequip.wiredmain + " " + Setup.device);
                        fs.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                    }
                    // Entries in the network log file get a timestamp line but no separator.
                    if (filename == network.netlogfile)
                        fs.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                    fs.WriteLine(errortxt);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception e)
            {
                // Failures go to error.log through log, with the stack trace appended.
                log("glog(" + errortxt + " ) " + e.Message + e.StackTrace);
            }
        }
        #endregion

        #region public static void avlog( string errortxt ) {
        /// <summary>
        /// Opens, writes and closes accuracy.log under logspath on every call. Nothing here
        /// catches, so a missing folder or a locked file raises the exception to the caller.
        /// </summary>
        public static void avlog(string errortxt)
        {
            // log for accuracy testing
            string path = Setup.logspath;
            string filename = path + "\\accuracy.log";
            StreamWriter fs = new StreamWriter(filename, true);
            fs.WriteLine("------------------------------------");
            fs.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
            fs.WriteLine(errortxt);
            fs.Close();
        }

        #endregion

        #region public static void readfieldlog( string fieldname ) {
        /// <summary>
        /// Returns the whole text of recordspath\fieldname.ext with trailing whitespace removed. It
        /// returns an empty string when the file is missing or reading it throws. Example: a file
        /// holding "a\r\nb\r\n" yields "a\r\nb".
        /// </summary>
        public static string readfieldlog(string fieldname)
        {
            string text = "";
            string path = Setup.recordspath;
            string filename = path + "\\" + fieldname + "." + Setup.recordsfileextension;
            System.IO.FileInfo fi = new System.IO.FileInfo(filename);
            if (fi.Exists)
            {
                try
                {
                    System.IO.StreamReader fs = new StreamReader(filename);
                    text = fs.ReadToEnd();  // read whole file
                    fs.Close();
                }
                catch { }
            }
            // Strips the line ending that savefieldlog's WriteLine adds, so a save followed by a
            // read returns the text as saved, provided it had no trailing whitespace of its own.
            text = text.TrimEnd();
            return text;
        }
        #endregion

        #region public static void savefieldlog( string txt, string fieldname, bool autorecord ) {
        /// <summary>
        /// Writes txt plus a line ending under recordspath. With autorecord true, every call goes
        /// to records.ext and fieldname is ignored. Otherwise the file is fieldname.ext, the same
        /// name readfieldlog reads. append false replaces the file's contents.
        /// </summary>
        public static void savefieldlog(string txt, string fieldname, bool autorecord, bool append)
        {
            string path = Setup.recordspath;
            try
            {
                // Folder creation errors are swallowed; the StreamWriter below then throws to the
                // caller if the folder is still missing.
                Directory.CreateDirectory(path);
            }
            catch { }
            string filename = path + "\\records." + Setup.recordsfileextension;

            if (!autorecord)
            {
                filename = path + "\\" + fieldname + "." + Setup.recordsfileextension;
            }
            StreamWriter fs = new StreamWriter(filename, append);
            fs.WriteLine(txt);
            fs.Close();
        }
        #endregion

        #region 	public static void writetolog( string text, bool withdate ) {
        /// <summary>
        /// Appends to logspath\filename, always joining the two, without glog's full-path detection
        /// and without creating the folder. withdate adds a separator line and the long date and
        /// time before the text. Exceptions reach the caller.
        /// </summary>
        public static void writetolog(string filename, string text, bool withdate)
        {
            string path = Setup.logspath;
            String fullpath = path + "\\" + filename;
            using (StreamWriter fs = new StreamWriter(fullpath, true))
            {
                if (withdate)
                {
                    fs.WriteLine("------------------------------------");
                    fs.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                }
                fs.WriteLine(text);
                fs.Close();
            }

        }

        #endregion

        #region debug helper
        /// <summary>
        /// True only while opendebug is reporting an open failure through log.
        /// </summary>
        private static bool debugopenfailing = false;
        /// <summary>
        /// Points debugfile at a new append-mode writer for logspath\filename and writes the date,
        /// time and OS version string as a session header. AutoFlush makes each later writedebug
        /// line reach disk without a close.
        /// </summary>
        public static void opendebug(string filename)
        {
            try
            {
                string path = Setup.logspath;
                String fullpath = path + "\\" + filename;
                error.debugfile = new StreamWriter(fullpath, true);
                error.debugfile.AutoFlush = true;
                error.debugfile.WriteLine(System.DateTime.Now.ToLongDateString() + " " + System.DateTime.Now.ToLongTimeString());
                error.debugfile.WriteLine(System.Environment.OSVersion.VersionString); // 4.2SP4 identify OS
            }
            catch (Exception e)
            {
                // A failed open leaves debugfile unchanged, and the failure goes to the error log.
                // While that report is being written, a failed open is not reported again: log's
                // own failure opens errorERR.log, which would call log again without end.
                if (!debugopenfailing)
                {
                    debugopenfailing = true;
                    error.log(e.Message + "\n" + e.StackTrace);
                    debugopenfailing = false;
                }
            }
        }
        #endregion

        #region debug pLOGFile helper
        /// <summary>
        /// Points pLOGfile at an append-mode writer with AutoFlush and no header. A failed open
        /// leaves pLOGfile unchanged and is reported through log.
        /// </summary>
        public static void openpLOGFile(string filename)
        {
            try
            {
                string path = Setup.logspath;
                String fullpath = path + "\\" + filename;
                error.pLOGfile = new StreamWriter(fullpath, true);
                error.pLOGfile.AutoFlush = true;
            }
            catch (Exception e)
            {
                error.log(e.Message + "\n" + e.StackTrace);
            }
        }
        /// <summary>
        /// Opens gps.log on the first write when no pLOG file is open. If that open fails, the line
        /// is dropped and every later call tries the open again, each failure adding an entry to
        /// error.log.
        /// </summary>
        public static void writepLOGFile(string text)
        {
            try
            {
                if (error.pLOGfile == null)
                {
                    error.openpLOGFile("gps.log");
                }
                if (error.pLOGfile != null)
                    error.pLOGfile.WriteLine(text);
            }
            catch { }
        }
        /// <summary>
        /// Nulling the field lets the next writepLOGFile reopen gps.log; with nothing open, the
        /// call does nothing.
        /// </summary>
        public static void closepLOGFile()
        {
            try
            {
                if (error.pLOGfile != null)
                {
                    error.pLOGfile.Close();
                    error.pLOGfile = null;
                }
            }
            catch { }
        }
        #endregion

        #region 	public static void writedebug( string text ) {
        /// <summary>
        /// Opens debug.log on first use when no debug file is open. Each line carries only the long
        /// time, since the date is in the header opendebug wrote. Failures drop the line silently.
        /// </summary>
        public static void writedebug(string text)
        {
            try
            {
                if (error.debugfile == null)
                {
                    error.opendebug("debug.log");
                }
                if (error.debugfile != null)
                    error.debugfile.WriteLine(System.DateTime.Now.ToLongTimeString() + " - " + text);
            }
            catch { }
        }
        /// <summary>
        /// Setting debugfile to null is what makes writedebug reopen debug.log next time; with
        /// nothing open, the call does nothing.
        /// </summary>
        public static void closedebug()
        {
            try
            {
                if (error.debugfile != null)
                {
                    error.debugfile.Close();
                    error.debugfile = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// Guards opengenlog against replacing an open writer and writetogenlog against writing
        /// with none; closegenlog resets it.
        /// </summary>
        private static bool genlogfileIsOpen = false;
        #endregion
    }

}





// grrr this is the global storage for appconfig colour settings which is live, but doesnt need to be written to file unless they hit save
class d   // default global colour dictionary since passed bt reference, so don't have to change setup
{
    internal static Dictionary<string, int> bh;
    internal static Dictionary<string, int> bi;
    internal static Dictionary<string, int> bj;
    internal static Dictionary<string, int> bk;
    internal static Dictionary<string, int> bl;
    internal static Dictionary<string, int> bm;
}


namespace ZALRERIX.GPS
{
    /// <summary>
    /// Explicit values fix the integer each style converts to, from 0 for solid to 4 for
    /// dash-dot-dot, so reordering the members would not change them.
    /// </summary>
    public enum PenStyles
    {
        PS_SOLID = 0,
        PS_DASH = 1,
        PS_DOT = 2,
        PS_DASHDOT = 3,
        PS_DASHDOTDOT = 4
    }

    #region mWeatherBug.cs class
    
    /// <summary>
    /// Signature for handlers of weather data arrivals; the error delegate below follows the same
    /// sender-plus-arguments pattern.
    /// </summary>
    public delegate void WeatherBug_ReceivedDlgte(object sender, WeatherBug_DataEventArgs args);
    public delegate void WeatherBug_ErrorDlgte(object sender, WeatherBug_ErrorEventArgs args);

    #endregion
}

namespace ZALRERIX.GPS
{ 
    /// <summary>
            /// Equipment bluetooth functions
            /// </summary>

    public enum btType { GPS = 1, Equipment = 2, AutoSteer = 3, Weather = 4, EquipmentWrite = 5 };
    /// <summary>
    /// Like btType, the members start at 1, so a default-initialised field of either type holds 0,
    /// which matches no named member.
    /// </summary>
    public enum btStatus { Disconnected = 1, Setup = 2, Connecting = 3, Listening = 4 };
}

namespace ZALRERIX.GPS
{	/// <summary>
    /// To add custom buttons to mToolbox, implement this delegate
	/// </summary>
		  public delegate void mToolBoxDelegate(object sender, myEventArgs e);

}


namespace Peak.Can.Basic
{
    #region Enumerations

    /// <summary>
    /// Represents a PCAN baud rate register value
    /// </summary>
    public enum TPCANBaudrate : ushort
    {
        /// <summary>
        /// 1 MBit/sec
        /// </summary>
        PCAN_BAUD_1M    = 0x0014,   
        
        /// <summary>
        /// 500 kBit/sec
        /// </summary>
        PCAN_BAUD_500K  = 0x001C,   
        
        /// <summary>
        /// 250 kBit/sec
        /// </summary>
        PCAN_BAUD_250K  = 0x011C,   
        
        /// <summary>
        /// 125 kBit/sec
        /// </summary>
        PCAN_BAUD_125K  = 0x031C,   
        
        /// <summary>
        /// 100 kBit/sec
        /// </summary>
        PCAN_BAUD_100K  = 0x432F,   
        
        /// <summary>
        /// 50 kBit/sec
        /// </summary>
        PCAN_BAUD_50K   = 0x472F,   
        
        /// <summary>
        /// 20  kBit/sec
        /// </summary>
        PCAN_BAUD_20K   = 0x532F,   
        
        /// <summary>
        /// 10 kBit/sec
        /// </summary>
        PCAN_BAUD_10K   = 0x672F,   
        
        /// <summary>
        /// 5 kBit/sec
        /// </summary>
        PCAN_BAUD_5K    = 0x7F7F,   
    }

    /// <summary>
    /// Represents the PCAN-Basic API Device value
    /// </summary>
    public enum TPCANDevice : byte
    {
        /// <summary>
        /// Undefined, unknown or not selected PCAN device value
        /// </summary>
        PCAN_NONE       = 0x00,       
        /// <summary>
        /// Device kinds follow in declaration order as 1 through 6; with a byte base, any other
        /// value cast to this type is accepted but has no name.
        /// </summary>
        PCAN_PEAKCAN    = 0x01,
        PCAN_ISA        = 0x02,
        PCAN_DNG        = 0x03,
        PCAN_PCI        = 0x04,
        PCAN_USB        = 0x05,
        PCAN_PCC        = 0x06
    }

    /// <summary>
    /// Represents the type of PCAN Message
    /// </summary>
    [FlagsAttribute]
    public enum TPCANMessageType : byte
    {
        /// <summary>
        /// The PCAN message is a CAN Standard Frame (11-bit identifier)
        /// </summary>
        PCAN_MESSAGE_STANDARD   = 0x00,

        /// <summary>
        /// The PCAN message is a CAN Remote-Transfer-Request Frame (11-bit identifier)
        /// </summary>
        PCAN_MESSAGE_RTR        = 0x01,
        
        /// <summary>
        /// The PCAN message is a CAN Extended Frame (29-bit identifier)
        /// </summary>
        PCAN_MESSAGE_EXTENDED   = 0x02,

        /// <summary>
        /// The PCAN message represents a PCAN status message
        /// </summary>
        PCAN_MESSAGE_STATUS     = 0x80
    }

    /// <summary>
    /// Represents the PCAN identifier mode
    /// </summary>
    public enum TPCANMode : byte
    {
        /// <summary>
        /// Mode is Standard (11-bit identifier)
        /// </summary>
        PCAN_MODE_STANDARD  = 0x00,

        /// <summary>
        /// Mode is Extended (29-bit identifier)
        /// </summary>
        PCAN_MODE_EXTENDED  = 0x02
    }

    /// <summary>
    /// Represents a PCAN message
    /// </summary>
    public struct TPCANMsg
    {
        /// <summary>
        /// 11/29-bit message identifier
        /// </summary>
        public uint ID;

        /// <summary>
        /// Type of the message
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public TPCANMessageType MSGTYPE;

        /// <summary>
        /// Data Length Code of the message (0..8)
        /// </summary>
        public byte LEN;

        /// <summary>
        /// Data of the message (DATA[0]..DATA[7])
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] DATA;
    }

    /// <summary>
    /// Represents a timestamp of a received PCAN message
    /// Total Microseconds = micros + 1000 * millis + 0x100000000 * 1000 * millis_overflow
    /// </summary>
    public struct TPCANTimestamp
    {
        /// <summary>
        /// Base-value: milliseconds: 0.. 2^32-1 
        /// </summary>
        public uint millis;

        /// <summary>
        /// Roll-arounds of millis
        /// </summary>
        public ushort millis_overflow;
        
        /// <summary>
        /// Microseconds: 0..999
        /// </summary>
        public ushort micros;
    }

    /// <summary>
    /// Represents the type of PCAN hardware to be initialized
    /// </summary>
    public enum TPCANType : byte
    {
        /// <summary>
        /// PCAN-ISA 82C200
        /// </summary>
        PCAN_TYPE_ISA       = 0x01,

        /// <summary>
        /// PCAN-ISA SJA1000
        /// </summary>
        PCAN_TYPE_ISA_SJA   = 0x09,
        
        /// <summary>
        /// PHYTEC ISA
        /// </summary>
        PCAN_TYPE_ISA_PHYTEC= 0x04,
        
        /// <summary>
        /// PCAN-Dongle 82C200
        /// </summary>
        PCAN_TYPE_DNG       = 0x02,
        
        /// <summary>
        /// PCAN-Dongle EPP 82C200
        /// </summary>
        PCAN_TYPE_DNG_EPP   = 0x03,
        
        /// <summary>
        /// PCAN-Dongle SJA1000
        /// </summary>
        PCAN_TYPE_DNG_SJA   = 0x05,
        
        /// <summary>
        /// PCAN-Dongle EPP SJA1000
        /// </summary>
        PCAN_TYPE_DNG_SJA_EPP= 0x06
    }

    #endregion


}
