/*
 * Loads a recorded GPS track file into the shared point list Draw2D.DrawGPSpoint, either as the
 * working field or as a background layer, and returns the area covered while equipment was on.
 * Compressed .logz and .netz archives are first resolved to a plain .log copy in the temp or
 * background folder: an existing copy is reused when its size matches, and otherwise the archive
 * is extracted, with IsEntryInsideFolder screening each entry. The first line without "//" selects
 * a format version; versions 2 to 6 are passed to the readposdataversion readers, and any other
 * nonzero version is parsed inline as semicolon-separated columns. State is shared through static
 * members of Draw2D, equipment and JHGPS, such as the array position, area markers, AB points,
 * notes and distance and acre totals. Afterwards the method looks for where the track returns to
 * its start to compute field area, then updates status text, the window title and the field
 * record.
 */
namespace ZALRERIX.GPS
{
    using Ionic.Zip;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class frmmain : Form
    {

        #region |   Methods   |

        /// <summary>
        /// Returns totalacres: either the value from a version reader, or for the inline parser the
        /// sum of calcacre over segments where equipment was on. It returns 0 for an empty path or
        /// a missing file. Any exception is logged, and whatever total was reached is returned. A
        /// background value above 0 loads into the background folder and layer, and skips field
        /// selection and the foreground totals. Markersonly keeps only noted points. silent is only
        /// passed on to selectFieldname. Points are appended to Draw2D.DrawGPSpoint, so repeated
        /// calls add to the same list.
        /// </summary>
        public double readposdatafromfile(string logfile, bool Markersonly, int background, bool silent)
        {
            error.log("readposdatafromfile(" + logfile + "," + Markersonly.ToString() + "," + background.ToString() + ")");
            // An empty path is rejected before any Path call, status text or field state is
            // touched, so the form is left exactly as it was.
            if (logfile.Length == 0)
            {
                if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("readposdatafromfile - RETURN 0 !! logfile.length==0");
                return 0;
            }
            string logext = "", fieldname = "";
            // The extension is compared with == further down, so the match is case-sensitive. For
            // example, "C:\logs\North.logz" gives ".logz" and the field name "North", while
            // ".LOGZ" would be opened as plain text.
            logext = System.IO.Path.GetExtension(logfile);
            fieldname = System.IO.Path.GetFileNameWithoutExtension(logfile);
            // Field selection runs only for a foreground load into an empty point list. Loading a
            // second file on top, or a background layer, therefore keeps the field that is already
            // selected.
            if (background == 0 && Draw2D.DrawGPSpoint.Count == 0)
            {
                int date = logfile.IndexOf(" -Monday");
                if(date<0)date =logfile.IndexOf(" -Tuesday");
                if(date<0)date= logfile.IndexOf(" -Wednesday");
                if(date<0)date= logfile.IndexOf(" -Thursday");
                if(date<0)date= logfile.IndexOf(" -Friday");
                if(date<0)date =logfile.IndexOf(" -Saturday");
                if(date<0)date =logfile.IndexOf(" -Sunday");

                int findex = -1;
                if (fieldname.Length > 0)
                {
                    // Any exception from selectFieldname is swallowed, so findex stays -1 and the
                    // file is treated as an unknown field rather than aborting the load.
                    try
                    {
						findex = selectFieldname(fieldname,silent);
                    }
                    catch { }
                }
                // For a known field, its index, record and name become current. The record is
                // copied into equipment.selfield, and later edits to it are written back to
                // equipment.allfields[selfieldindex] explicitly.
                if (findex != -1)
                {
                    equipment.selfieldindex = findex;
                    equipment.selfield = (fieldstruc)(equipment.allfields[findex]);
                    equipment.fieldfilename = equipment.selfield.name;
                    // Only a positive stored area replaces Draw2D.AcresinArea. A zero area leaves
                    // the value to be filled later from OUTSIDE markers or from the closing-loop
                    // area calculation near the end of this method.
                    if (equipment.selfield.area > 0)
                    {
                        Draw2D.AcresinArea = equipment.selfield.area;
                    }
                }
                else
                {
                    // Index -1 marks an unknown field. Every later write into equipment.allfields
                    // checks for it, so an unknown file never changes the field table, and the
                    // file name itself becomes the displayed field name.
                    equipment.selfieldindex = -1;
                    equipment.fieldfilename = fieldname;

                    mnuDeleteFile.Enabled = true;
                }
                // Both path fields start as the requested file. For an archive, fieldpathname is
                // later switched to the extracted .log path, while origfieldpathname keeps the
                // archive path.
                equipment.fieldpathname = logfile;
                equipment.origfieldpathname = logfile;
                mnuDeleteFile.Enabled = true;
            }


            // totalacres is the return value. totaldistance only grows in the inline parser.
            // intialpos is the list position before loading, and is used to count points read and
            // to tag error log entries.
            double totalacres = 0, totaldistance = 0;
            int intialpos = Draw2D.DrawGPSarraypos;
            try
            {

                System.IO.FileInfo logfileinfo = new System.IO.FileInfo(logfile);
                // A path that does not exist skips all reading and shows the invalid-file dialog
                // at the bottom of this block, so the method returns 0.
                if (logfileinfo.Exists)
                {
                try
                {
                    timer1.Enabled = false;

                    Cursor.Current = Cursors.WaitCursor;
                    // prevlat and prevlon start at 0. The inline parser treats a zero prevlat as
                    // "no previous point", so the first row adds no distance or area.
                    double prevlat = 0, prevlon = 0;
                    DateTime dt1 = System.DateTime.Now;
                    Draw2D.redrawing = true;
                    toolStripStatusLat.Text = "Reading data...";
                    toolStripStatusLon.Text = "Please wait";

                    // Archive branch: the goal is to leave logf naming a plain text .log file that
                    // the StreamReader below can open, extracting only when no usable copy exists.
                    if (logext == ".logz" || logext == ".netz")
                    {
                        int bin = logfile.LastIndexOf("\\");
                        // The working copy is named after the archive. For "North.logz" it becomes
                        // "<temppath>\North.log", or "<backgroundpath>\North.log" for a background
                        // load, so foreground and background copies never overwrite each other.
                        string logf = Setup.temppath + @"\" + fieldname + ".log";
                        if (background > 0)
                        {
                            logf = Setup.backgroundpath + @"\" + fieldname + ".log";
                        }
                        bool unzip = false;
                        // An existing working copy is checked against the archive before it is
                        // reused, first by size and then by write time.
                        if (System.IO.File.Exists(logf))
                        {
                            System.IO.FileInfo templogfileinfo = new System.IO.FileInfo(logf);

                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("compress.getfileinfo(" + logfile + ")");
                            long uzfilesize = 0;
                            // The archive entry is found by exact file-name match with the working
                            // copy. If no entry matches, uzfilesize stays 0, and only an empty
                            // working copy would then be taken as current.
                            using (ZipFile zip = ZipFile.Read(logfile))
                            {
                                String shortfileinfo = zip.Info;
                                foreach (ZipEntry zippedfile in zip)
                                {
                                    if (zippedfile.FileName == System.IO.Path.GetFileName(logf)) uzfilesize = zippedfile.UncompressedSize;
                                }
                            }
                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("size=" + uzfilesize.ToString());

                            // Equal uncompressed size and copy length count as "same content", so
                            // the existing copy is read and no extraction takes place.
                            if (uzfilesize == templogfileinfo.Length)
                            {
                                unzip = false;
                            }
                            else
                            {
                                string bpath = System.IO.Path.GetDirectoryName(logfile);
                                string tpath = Setup.logspath;
                                // When the archive sits in the configured logs folder, write times
                                // decide which side is newer. A negative dt - dt2 means the
                                // working copy is older than the archive, so the archive is
                                // extracted again.
                                if (tpath == bpath)
                                {
                                   
                                    DateTime dt = System.IO.File.GetLastWriteTime(logf);
                                    DateTime dt2 = System.IO.File.GetLastWriteTime(logfile);
                                    TimeSpan duration = dt - dt2; 

                                    if (duration.TotalMinutes <0)
                                    {
                                        unzip = true;
                                    }
                                    else
                                    {
                                        // Otherwise the working copy is at least as new as the
                                        // archive. The archive is backed up under a seconds
                                        // suffix, for example "North-37.logz" at second 37. The
                                        // copy is then written back into the archive, unzip stays
                                        // false, and the copy is read.
                                        try
                                        {
                                            string logforigin = System.IO.Path.GetDirectoryName(logfile) + "\\" + System.IO.Path.GetFileNameWithoutExtension(logfile) + "-" + System.DateTime.Now.Second.ToString();
                                            logforigin = logforigin + System.IO.Path.GetExtension(logfile);
                                            error.log("LOGZ filedate not equal temp folder! Filecopy! " + logfile + " to " + logforigin);
                                            System.IO.File.Copy(logfile, logforigin);
                                            using (ZipFile zip1 = new ZipFile(logfile))
                                            {
                                                // UpdateFile with an empty directory adds or
                                                // replaces the entry at the archive root with the
                                                // working copy, and Save rewrites the archive. Any
                                                // failure here, including an existing backup name,
                                                // is swallowed and the working copy is still read.
                                                zip1.UpdateFile(logf, "");
                                                zip1.Save();
                                            }
                                        }
                                        catch { }
                                    }
                                }
                                else
                                {
                                    // For an archive outside the logs folder, the working copy is
                                    // backed up as "<logf>-<seconds>", for example "North.log-37",
                                    // and then re-extracted. If the copy throws, unzip stays false
                                    // and the old working copy is read.
                                    try
                                    {
                                        error.log("LOG filedate not equal temp folder! Filecopy! " + logf + " to " + logf + "-" + System.DateTime.Now.Second.ToString() + "\r\nlogdir=" + bpath + " setdir=" + tpath);
                                        System.IO.File.Copy(logf, logf + "-" + System.DateTime.Now.Second.ToString());
                                        unzip = true;
                                    }
                                    catch { }
                                }
                            }
                        }
                        else unzip = true;
                        if (unzip)
                        {
                            //Unzip
                            string logd = Setup.temppath + @"\" + System.IO.Path.GetFileName(logfile);
                            {
                                // A file in that folder is reused when its name and length equal
                                // an archive entry's name and uncompressed size. break only leaves
                                // the inner loop, so a later matching entry can still replace
                                // logf.
                                if (System.IO.Directory.Exists(logd))
                                {
                                    {
                                        string[] files = System.IO.Directory.GetFiles(logd);
                                        //check for file exists in temppath
                                        using (ZipFile zip = ZipFile.Read(logfile))
                                        {
                                            String shortfileinfo = zip.Info;

                                            foreach (ZipEntry zippedfile in zip)
                                            {
                                                for (int f = 0; f < files.Length; f++)
                                                {
                                                    if (zippedfile.FileName == System.IO.Path.GetFileName(files[f]))
                                                    {
                                                        System.IO.FileInfo ef = new System.IO.FileInfo(files[f]);
                                                        if (ef.Length == zippedfile.UncompressedSize)
                                                        {
                                                            logf = files[f];
                                                            unzip = false;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Full extraction: whatever folder or file already sits at logd is removed
                        // and the folder is recreated, so stale entries from another archive
                        // version cannot be mistaken for current ones.
                        if (unzip)
                        {
                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug(" compress.unzip(" + logfile + "," + logf + ")");

                            string logd = Setup.temppath + @"\" + System.IO.Path.GetFileName(logfile);
                            try
                            {
                                if (System.IO.Directory.Exists(logd))
                                    System.IO.Directory.Delete(logd, true);
                                if (System.IO.File.Exists(logd))
                                    System.IO.File.Delete(logd);
                                System.IO.Directory.CreateDirectory(logd);

                                using (ZipFile zip = ZipFile.Read(logfile))
                                {
                                    foreach (ZipEntry zippedfile in zip)
                                    {
                                        // Entries whose path would resolve outside logd are
                                        // skipped without extraction. An entry such as "..\x.log"
                                        // is never written.
                                        if (!IsEntryInsideFolder(logd, zippedfile.FileName)) continue;
                                        zippedfile.Extract(logd, ExtractExistingFileAction.OverwriteSilently);
                                        // Any entry whose name contains ".log" after its first
                                        // character, such as "North.log" (index 5), is copied over
                                        // the working-copy path. logf then points at the extracted
                                        // file, so reading uses the folder copy.
                                        if (zippedfile.FileName.IndexOf(".log") > 0)
                                        {
                                            System.IO.File.Copy(logd + "\\" + zippedfile.FileName, logf, true);
                                            logf = logd + "\\" + zippedfile.FileName;
                                        }
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Extraction errors are logged with the temp folder, and reading
                                // continues with whatever path logf holds at that moment.
                                error.log("File readposfromfile error(" + logfile + "\r\ntempfolder=" + logd + "\r\n" + ex.Message + ex.StackTrace);
                            }
                        }
                        // From here on, logfile names the plain text file. fieldpathname follows
                        // it, so the title set after reading shows the extracted path, not the
                        // archive.
                        logfile = logf;
                        equipment.fieldpathname = logfile;
                    }
                    // The background flag is raised before reading so that the version branch can
                    // record where the background points end in the shared list.
                    if (background > 0) Draw2D.backgroundloaded = true;
                    using (StreamReader streamReader1 = new StreamReader(logfile))
                    {
                        string temp = "";
                        string lat = "";
                        string lon = "";
                        string dtime1 = "";
                        float speed = 0;
                        double latitude = 0;
                        double longitude = 0;
                        bool szwarning = false;
                        bool editdate = false;
                        float Altitude = 0;
                        DateTime dt = System.DateTime.Now;
                        gpspoint dp1 = new gpspoint(0, 0);

                        // The first line decides the format. A null line (an empty file) skips all
                        // parsing, and zero points are reported.
                        temp = streamReader1.ReadLine();

                        // The version field is reset on every call so that a previous file's
                        // version cannot carry over. 5 is also the fallback for unrecognised
                        // headers.
                        logfileversion = 5;
                        if (temp != null)
                        {
                            // Lines containing "//" anywhere are skipped as header comments until
                            // the first line without it, which must carry the version text.
                            int pos1 = temp.IndexOf("//");
                            while (pos1 > -1)
                            {
                                temp = streamReader1.ReadLine();
                                pos1 = temp.IndexOf("//");
                            }
                            // Versions are found by substring, so "GPS Log Version 4.0" selects 4.
                            // Each match reads one more line so that the matched version line
                            // itself is consumed before the reader is handed on.
                            pos1 = temp.IndexOf("Version 2.0");
                            if (pos1 > -1)
                            {
                                logfileversion = 2;
                                temp = streamReader1.ReadLine();
                            }
                            else
                            {
                                pos1 = temp.IndexOf("Version 3.0");
                                if (pos1 > -1)
                                {
                                    logfileversion = 3;
                                    temp = streamReader1.ReadLine();
                                }
                                else
                                {
                                    pos1 = temp.IndexOf("Version 4.0");
                                    if (pos1 > -1)
                                    {
                                        logfileversion = 4;
                                        temp = streamReader1.ReadLine();
                                    }
                                    else
                                    {
                                        pos1 = temp.IndexOf("Version 5.0");
                                        if (pos1 > -1)
                                        {
                                            logfileversion = 5;
                                            temp = streamReader1.ReadLine();
                                        }
                                        else
                                        {
                                            pos1 = temp.IndexOf("Version 6.0");
                                            if (pos1 > -1)
                                            {
                                                logfileversion = 6;
                                                temp = streamReader1.ReadLine();
                                            }
                                            else
                                            {
                                                // An unrecognised first line is logged and reported
                                                // in a dialog, then read with version 5 rules. That
                                                // line has already been consumed, so the version
                                                // reader starts at the next line.
                                                error.log("unknown file data! " + logfile);
                                                error.log("unknown string : " + temp);
                                                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("MsgWarning", "Warning"), logfileinfo.FullName + " " + Setup.Getrmstring("invalidfile", "is an invalid file!") + "Attempt to open with version 5 definitions!", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
                                                logfileversion = 5;
                                            }
                                        }
                                    }
                                }
                            }



                            // Every version value the checks above can set (2 to 6) goes through a
                            // separate reader that continues from the reader's current position.
                            if (logfileversion > 1)
                            {
                                // The current operation start and stop times are saved before the
                                // reader overwrites them. A start time with a year past the cutoff
                                // counts as set and enables merging afterwards.
                                DateTime newstarttime = equipment.Operationstartdatetime;
                                DateTime newstoptime = equipment.Operationstopdatetime;
                                bool changetimes = false;
                                if (newstarttime.Year > 2006) changetimes = true;
                                // Versions 4, 5 and 6 share readposdataversion4 and receive the
                                // version number to pick the differences. Notenumber is passed by
                                // reference but is not read again here.
                                if (logfileversion == 2) totalacres = readposdataversion2(0, streamReader1, logfile, Markersonly, background);
                                if (logfileversion == 3) totalacres = readposdataversion3(0, streamReader1, logfile, Markersonly, background);
                                int Notenumber = 0;
                                if (logfileversion == 4) totalacres = readposdataversion4(0, streamReader1, logfile, Markersonly, background, logfileversion, ref Notenumber);
                                if (logfileversion == 5) totalacres = readposdataversion4(0, streamReader1, logfile, Markersonly, background, logfileversion, ref Notenumber);
                                if (logfileversion == 6) totalacres = readposdataversion4(0, streamReader1, logfile, Markersonly, background, logfileversion, ref Notenumber);
                                // For foreground loads the time range is widened, not replaced.
                                // For example, a saved range of 08:00 to 09:00 and a file range of
                                // 07:30 to 08:30 end up as 07:30 to 09:00.
                                if (changetimes && background == 0)
                                {
                                    if(equipment.Operationstartdatetime>newstarttime) equipment.Operationstartdatetime = newstarttime;
                                    if(equipment.Operationstopdatetime<newstoptime) equipment.Operationstopdatetime = newstoptime;
                                }
                                // After a background load, backgroundlastindex marks the last list
                                // position that belongs to the background layer.
                                if (Draw2D.backgroundloaded)
                                {
                                    Draw2D.backgroundlastindex = Draw2D.DrawGPSarraypos;
                                }
                            }
                            else
                            {
                                // Version 0 is only logged. No points are read, and the status
                                // then reports the points counted from intialpos.
                                if (logfileversion == 0)
                                {
                                    error.log("unknown file data! " + logfile);
                                    error.log("unknown string : " + temp);
                                }
                                else
                                {
                                    // If points already exist, the current last point is saved
                                    // with line type "N" and re-appended after this file, so the
                                    // new track is not joined to the earlier drawing and the view
                                    // can be recentred on it.
                                    gpspoint newpoint = new gpspoint(0, 0);
                                    bool newpointrequired = false;
                                    if (Draw2D.DrawGPSarraypos >=0)
                                    {
                                        newpoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                                        newpoint.line = "N";
                                        newpointrequired = true;
                                    }
                                    // The header row lists column names separated by ";". Each
                                    // name's ordinal is recorded. Names not listed keep position
                                    // 0, and a name after the final semicolon is not examined.
                                    pos1 = temp.IndexOf(";");
                                    int latpos = 0;
                                    int latlen = pos1;
                                    int latcolPOS = 0;
                                    int lonPOS = 0;
                                    int EQUIPonoffPOS = 0;
                                    int equipsizePOS = 0;
                                    int dtimePOS = 0;
                                    int milisecPOS = 0;
                                    int linePOS = 0;
                                    int speedPOS = 0;
                                    int boom1POS = 0;
                                    int boom2POS = 0;
                                    int boom3POS = 0;
                                    int colorPOS = 0;
                                    string colname = "";
                                    int colposorder = 0;
                                    // Trace for "lat;long;equipmentonoff;": "lat" (length 3) gives
                                    // order 0, latpos 4; "long" gives order 1, latpos 9;
                                    // "equipmentonoff" (14 characters, ending at index 23) gives
                                    // order 2. The next IndexOf returns -1, which ends the loop.
                                    while (pos1 > 0)
                                    {
                                        colname = temp.Substring(latpos, latlen);
                                        if (colname.CompareTo("lat") == 0) latcolPOS = colposorder;
                                        if (colname.CompareTo("long") == 0) lonPOS = colposorder;
                                        if (colname.CompareTo("equipmentonoff") == 0) EQUIPonoffPOS = colposorder;
                                        if (colname.CompareTo("equipmentsize") == 0) equipsizePOS = colposorder;
                                        if (colname.CompareTo("datetime") == 0) dtimePOS = colposorder;
                                        if (colname.CompareTo("millisec") == 0) milisecPOS = colposorder;
                                        if (colname.CompareTo("line") == 0) linePOS = colposorder;
                                        if (colname.CompareTo("speed") == 0) speedPOS = colposorder;
                                        if (colname.CompareTo("boom1") == 0) boom1POS = colposorder;
                                        if (colname.CompareTo("boom2") == 0) boom2POS = colposorder;
                                        if (colname.CompareTo("boom3") == 0) boom3POS = colposorder;
                                        if (colname.CompareTo("color") == 0) colorPOS = colposorder;

                                        // latpos moves past the semicolon, and latlen becomes the
                                        // next name's length. When no semicolon remains, pos1 is
                                        // -1 and the loop stops before Substring is called again.
                                        latpos = latpos + latlen + 1;
                                        pos1 = temp.IndexOf(";", latpos);
                                        latlen = pos1 - latpos;
                                        colposorder++;
                                    }

                                    // The long and equipmentonoff columns must have been found
                                    // above position 0. Because the position variables start at 0,
                                    // a header missing either name fails here and no data rows are
                                    // read.
                                    if (latcolPOS >-1 && lonPOS > 0 && EQUIPonoffPOS > 0)
                                    {
                                        // Per-file area state is reset. Startposforareacalc at -1
                                        // means no start found yet, and Endposforareacalc at 0
                                        // means no end, which the closing-loop search after
                                        // reading depends on.
                                        equipment.DrawEquipmentindex = -1;
                                        if (Draw2D.AcresinAreaSET != 1) //allow area to be set from external source
                                        {
                                            Draw2D.AcresinArea = 0;
                                        }
                                        Draw2D.Startposforareacalc = -1;
                                        Draw2D.Endposforareacalc = 0;
                                        int wherepos = 0;
                                        double tlat = 0, tlon = 0;
                                        string dtimevalue = "01/01/2006";
                                        this.snote = "";
                                        // dequip starts as a blank record with an empty name. If
                                        // no EQUIPMENT line or size match replaces it, a new
                                        // equipment entry is created after reading.
                                        equipmentstruc dequip = new equipmentstruc("",0f,0f,"",0f,0f,0f,0f,0f,0f,0f,0f,0f,0f);

                                        bool noposvalues = false;
                                        // Each line is read and handled inside one try block, so a
                                        // malformed row is logged and dropped while the loop
                                        // continues. A null line ends the loop.
                                        do
                                        {
                                            wherepos++;
                                            temp = streamReader1.ReadLine();

                                            if (temp != null)
                                            {
                                                // Lines of 10 characters or fewer are ignored as
                                                // blank or partial rows.
                                                if (temp.Length > 10)
                                                {
                                                    int equippos = temp.IndexOf("EQUIPMENT");
                                                    if (equippos >= 0)
                                                    {
                                                        // Substring(equippos + 10) drops the nine letters of
                                                        // "EQUIPMENT" plus one separator. readequipmentline
                                                        // returns the index that later rows use for boom
                                                        // widths.
                                                        temp = temp.Substring(equippos + 10);
                                                        dp1.equipmentID = equipment.readequipmentline(temp, logfileversion, 0);
                                                        dequip = (equipmentstruc)Draw2D.DrawEquipment[dp1.equipmentID];
                                                        colposorder = equipment.equipmentlistAdd(dequip);
                                                    }
                                                    else //assume data output file
                                                    {
                                                        // noposvalues is reset for each row. It becomes true
                                                        // when the longitude, line type, speed or boom
                                                        // separators are missing, and the later fields are
                                                        // then skipped, keeping the values from the previous
                                                        // row.
                                                        noposvalues = false;
                                                        try
                                                        {
                                                            // Boom flags are cleared for each row. Booms 4 to 10
                                                            // are only read in the version 2 layout. tbooltest
                                                            // records whether any boom value was present, which
                                                            // switches the width from equipment size to the sum
                                                            // of the boom widths.
                                                            byte tboom1 = 0, tboom2 = 0, tboom3 = 0, tboom4 = 0, tboom5 = 0, tboom6 = 0, tboom7 = 0, tboom8 = 0, tboom9 = 0, tboom10 = 0;
                                                            byte tboom11 = 0;
                                                            short tbooltest=0;

                                                            colposorder = 0;
                                                            latpos = 0;
                                                            pos1 = 1;
                                                            // Skips forward to the lat column. With latcolPOS 2
                                                            // the loop runs twice and leaves latpos just past
                                                            // the second semicolon. With 0 it does not run and
                                                            // latpos stays 0.
                                                            while (colposorder != latcolPOS && pos1>0)
                                                            {
                                                                pos1 = temp.IndexOf(";", latpos);
                                                                latpos = pos1 + 1;
                                                                colposorder++;
                                                            }

                                                            // Fields after lat follow a fixed order: lat, long,
                                                            // altitude, note, datetime, one skipped field,
                                                            // on/off, size, line, speed, booms and colour.
                                                            // Searching from latpos + 1 assumes the latitude is
                                                            // at least one character long.
                                                            pos1 = temp.IndexOf(";", latpos + 1);
                                                            latlen = pos1 - latpos;
                                                            lat = temp.Substring(latpos, latlen);
                                                            // Numbers are parsed with the invariant culture, so
                                                            // "45.123" reads the same whatever the machine's
                                                            // regional decimal separator is.
                                                            latitude = Convert.ToDouble(lat, CultureInfo.InvariantCulture);

                                                            colposorder = 1;
                                                            latpos = pos1 + 1; ;
                                                            pos1 = temp.IndexOf(";", latpos + 1);
                                                            // With no semicolon after the longitude, noposvalues
                                                            // is set and the longitude keeps the previous row's
                                                            // value. latpos then still points at the longitude
                                                            // field for the altitude search.
                                                            if (pos1 > 0)
                                                            {
                                                                latlen = pos1 - latpos;
                                                                lon = temp.Substring(latpos, latlen);
                                                                longitude = Convert.ToDouble(lon, CultureInfo.InvariantCulture);
                                                                latpos = pos1 + 1; ;
                                                            }
                                                            else
                                                                noposvalues = true;

                                                            // Altitude is the third field. If no semicolon
                                                            // follows it, Altitude keeps its previous value.
                                                            pos1 = temp.IndexOf(";", latpos);
                                                            if (pos1 > 0)
                                                            {
                                                                latlen = pos1 - latpos;
                                                                lon = temp.Substring(latpos, latlen);
                                                                Altitude = (float)Convert.ToDouble(lon, CultureInfo.InvariantCulture);
                                                            }

                                                            // The fourth field holds free text such as "pointA",
                                                            // "pointB", "note…" or "OUTSIDE-…" markers. An empty
                                                            // field (length 0) leaves dtime1 empty, and empty
                                                            // marks an ordinary track point.
                                                            dtime1 = "";
                                                            latpos = pos1 + 1; ;
                                                            pos1 = temp.IndexOf(";", latpos);
                                                            latlen = pos1 - latpos;
                                                            if (latlen > 0) dtime1 = temp.Substring(latpos, latlen);

                                                            colposorder = 0;
                                                            latpos = pos1 + 1; ;
                                                            pos1 = 1;
                                                            // The fifth field is the timestamp text. When it is
                                                            // empty, dtimevalue keeps the previous row's value,
                                                            // or the initial default before the first row.
                                                            pos1 = temp.IndexOf(";", latpos + 1);
                                                            latlen = pos1 - latpos;
                                                            if (latlen > 0) dtimevalue = temp.Substring(latpos, latlen);

                                                            // Dates are parsed as month/day first. If that
                                                            // fails, the first two characters are taken as day
                                                            // and characters 3 to 4 as month: "dd/mm/yyyy…"
                                                            // becomes "mm/dd/yyyy…". Once this swap succeeds,
                                                            // editdate applies it up front to every later row.
                                                            if (!szwarning)
                                                            {
                                                                try
                                                                {
                                                                    if (editdate)
                                                                    {
                                                                        string dd = dtimevalue.Substring(0, 2);
                                                                        string mm = dtimevalue.Substring(3, 2);
                                                                        dtimevalue = mm + "/" + dd + "/" + dtimevalue.Substring(6);
                                                                    }
                                                                    dt = Convert.ToDateTime(dtimevalue, CultureInfo.InvariantCulture);
                                                                }
                                                                catch (System.Exception ex1)
                                                                {
                                                                    try
                                                                    {
                                                                        string dd = dtimevalue.Substring(0, 2);
                                                                        string mm = dtimevalue.Substring(3, 2);
                                                                        dtimevalue = mm + "/" + dd + "/" + dtimevalue.Substring(6);
                                                                        dt = Convert.ToDateTime(dtimevalue, CultureInfo.InvariantCulture);
                                                                        editdate = true;
                                                                    }
                                                                    catch (System.Exception ex)
                                                                    {
                                                                        error.log("readposdatafromfile(startcount=" + intialpos + "," + logfile + "\n" + ex1.ToString() + "\n" + ex.ToString() + "\n" + dtimevalue + "\n" + ex1.StackTrace);
                                                                        // When both orders fail, szwarning stops all further
                                                                        // date parsing for this file, so later points keep
                                                                        // the last good dt and the log is written only once.
                                                                        szwarning = true;
                                                                    }
                                                                }
                                                            }

                                                            // This field is passed over without being read.
                                                            // latpos moves to the field after it.
                                                            latpos = pos1 + 1; ;
                                                            pos1 = temp.IndexOf(";", latpos);

                                                            // The on/off field must be exactly "ON" to count as
                                                            // on. Any other text, or an empty field, leaves
                                                            // equiponoffb at 0.
                                                            latpos = pos1 + 1; ;
                                                            pos1 = temp.IndexOf(";", latpos + 1);
                                                            latlen = pos1 - latpos;
                                                            string equiponoff = "OFF";
                                                            byte equiponoffb = 0;
                                                            if (latlen > 0)
                                                            {
                                                                equiponoff = temp.Substring(latpos, latlen);
                                                                if (equiponoff == "ON") equiponoffb = 1;
                                                            }

                                                            latpos = pos1 + 1; ;
                                                            pos1 = temp.IndexOf(";", latpos);

                                                            // The size may end with an apostrophe, which is cut
                                                            // off. For example, "40';" gives latlen 2 and then
                                                            // 40. A failed parse leaves equipsize at 0, and an
                                                            // empty field also gives 0.
                                                            dp1.equipsize = 0;
                                                            latlen = pos1 - latpos;
                                                            int fpos = temp.IndexOf("'", latpos);  //removed ' from size input
                                                            if (fpos > 0) latlen = fpos - latpos;
                                                            string equipsize = "40'";
                                                            if (latlen > 0)
                                                            {
                                                                equipsize = temp.Substring(latpos, latlen);
                                                                if (equipsize.Length > 0)
                                                                {
                                                                    try
                                                                    {
                                                                        dp1.equipsize = (float)Convert.ToDouble(equipsize, CultureInfo.InvariantCulture);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }

                                                            // When the row's size differs from the current
                                                            // equipment, DrawEquipment is scanned for the same
                                                            // size. The loop does not break, so the last match
                                                            // wins. Without a match, equipmentID and dequip
                                                            // remain from the previous row.
                                                            if (dp1.equipsize != dequip.equipsize)
                                                            {
                                                                for (short cid = 0; cid < Draw2D.DrawEquipment.Count; cid++)
                                                                {
                                                                    dequip = (equipmentstruc)Draw2D.DrawEquipment[cid];
                                                                    if (dequip.equipsize == dp1.equipsize)
                                                                    {
                                                                        dp1.equipmentID = cid;
                                                                    }
                                                                }
                                                                if(dp1.equipmentID > -1) dequip = (equipmentstruc)Draw2D.DrawEquipment[dp1.equipmentID];
                                                            }
                                                            
                                                            // The ninth field is the line type. "L" is kept when
                                                            // the field is missing, and a missing separator also
                                                            // sets noposvalues, which skips speed and booms.
                                                            latpos = pos1 + 1; ;
                                                            pos1 = temp.IndexOf(";", latpos);

                                                            latlen = pos1 - latpos;
                                                            string linetype = "L";
                                                            if(pos1>0)
                                                            linetype = temp.Substring(latpos, latlen);
                                                            else noposvalues = true;
                                                            if (noposvalues == false)
                                                            {
                                                                latpos = pos1 + 1; ;
                                                                pos1 = temp.IndexOf(";", latpos);

                                                                if (pos1 > 0)
                                                                {
                                                                    latlen = pos1 - latpos;
                                                                    string spd = temp.Substring(latpos, latlen);
                                                                    // The unit must follow at least one digit. "10mi"
                                                                    // gives 10 × 1.609344 = 16.09344, and "15km" gives
                                                                    // 15. A value with neither unit leaves speed at the
                                                                    // previous row's value.
                                                                    int spdok = spd.IndexOf("mi");
                                                                    bool convertmiles = false;
                                                                    if (spdok > 0)
                                                                    {
                                                                        convertmiles = true;
                                                                    }
                                                                    else spdok = spd.IndexOf("km");

                                                                    if (spdok > 0)
                                                                    {
                                                                        spd = spd.Substring(0, spdok);
                                                                        speed = (float)Convert.ToDouble(spd, CultureInfo.InvariantCulture);
                                                                        if (convertmiles) speed *= 1.609344F;
                                                                    }
                                                                }
                                                                else noposvalues = true;


                                                                if (noposvalues == false)
                                                                {
                                                                    latpos = pos1 + 1; ;
                                                                    pos1 = temp.IndexOf(";", latpos);

                                                                    // When a "." lies inside the field, the length
                                                                    // becomes the distance from the dot to the
                                                                    // semicolon. For "1.00;" at latpos 40, the dot is at
                                                                    // 41 and the semicolon at 44, so the length is 3,
                                                                    // which reads "1.0", on.
                                                                    int offsetpos = temp.IndexOf(".", latpos);
                                                                    if (offsetpos < pos1 && offsetpos > -1)
                                                                        latlen = pos1 - offsetpos;
                                                                    else
                                                                        latlen = pos1 - latpos;
                                                                    if (pos1 > 0)
                                                                    {
                                                                        try
                                                                        {
                                                                            // Version 2 stores booms as bytes, and a value such
                                                                            // as 1 is taken as it is. Other versions treat any
                                                                            // positive number as on. Each of the first three
                                                                            // booms found on moves tbooltest up to that boom's
                                                                            // number.
                                                                            if ((logfileversion == 2))
                                                                            {
                                                                                tboom1 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                            }
                                                                            else
                                                                            {
                                                                                double boolval = Convert.ToDouble(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                if (boolval > 0)
                                                                                {
                                                                                    tboom1 = 1;
                                                                                    if (tbooltest == 0) tbooltest = 1;
                                                                                }
                                                                            }
                                                                        }
                                                                        catch { }
                                                                        latpos = pos1 + 1; ;
                                                                        pos1 = temp.IndexOf(";", latpos);
                                                                        offsetpos = temp.IndexOf(".", latpos);
                                                                        if (offsetpos < pos1 && offsetpos > -1)
                                                                            latlen = pos1 - offsetpos;
                                                                        else
                                                                            latlen = pos1 - latpos;
                                                                        if (pos1 > -1 && latlen > 0)
                                                                        {
                                                                            try
                                                                            {
                                                                                if ((logfileversion == 2))
                                                                                {
                                                                                    tboom2 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                else
                                                                                {
                                                                                    double boolval = Convert.ToDouble(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                    if (boolval > 0)
                                                                                    {
                                                                                        tboom2 = 1;
                                                                                        tbooltest = 2;
                                                                                    }
                                                                                }
                                                                            }
                                                                            catch { }
                                                                        }

                                                                        latpos = pos1 + 1; ;
                                                                        pos1 = temp.IndexOf(";", latpos);
                                                                        offsetpos = temp.IndexOf(".", latpos);
                                                                        if (offsetpos < pos1 && offsetpos > -1) latlen = pos1 - offsetpos; else latlen = pos1 - latpos;
                                                                        if (pos1 > -1)
                                                                        {
                                                                            try
                                                                            {
                                                                                if ((logfileversion == 2))
                                                                                {
                                                                                    tboom3 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                else
                                                                                {
                                                                                    double boolval = Convert.ToDouble(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                    if (boolval > 0)
                                                                                    {
                                                                                        tboom3 = 1;
                                                                                        tbooltest = 3;
                                                                                    }
                                                                                }
                                                                            }
                                                                            catch { }

                                                                        }
                                                                        // The version 2 layout adds booms 4 to 10 and then a
                                                                        // column that sets tbooltest directly, so a 0 there
                                                                        // means the sum of the boom widths is not used for
                                                                        // this row.
                                                                        if (logfileversion == 2)
                                                                        {
                                                                            latpos = pos1 + 1; ;
                                                                            pos1 = temp.IndexOf(";", latpos);

                                                                            offsetpos = temp.IndexOf(".", latpos);
                                                                            if (offsetpos < pos1 && offsetpos > -1) latlen = pos1 - offsetpos; else latlen = pos1 - latpos;
                                                                            if (pos1 > -1)
                                                                            {
                                                                                try
                                                                                {
                                                                                    tboom4 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                catch { }
                                                                            }
                                                                            latpos = pos1 + 1; ;
                                                                            pos1 = temp.IndexOf(";", latpos);
                                                                            latlen = pos1 - latpos;
                                                                            if (pos1 > -1)
                                                                            {
                                                                                try
                                                                                {
                                                                                    tboom5 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                catch { }
                                                                            }

                                                                            latpos = pos1 + 1;
                                                                            pos1 = temp.IndexOf(";", latpos);
                                                                            latlen = pos1 - latpos;
                                                                            if (pos1 > -1)
                                                                            {
                                                                                try
                                                                                {
                                                                                    tboom6 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                catch { }
                                                                            }

                                                                            latpos = pos1 + 1;
                                                                            pos1 = temp.IndexOf(";", latpos);
                                                                            latlen = pos1 - latpos;
                                                                            if (pos1 > -1)
                                                                            {
                                                                                try
                                                                                {
                                                                                    tboom7 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                catch { }
                                                                            }
                                                                            latpos = pos1 + 1;
                                                                            pos1 = temp.IndexOf(";", latpos);
                                                                            latlen = pos1 - latpos;
                                                                            if (pos1 > -1)
                                                                            {
                                                                                try
                                                                                {
                                                                                    tboom8 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                catch { }
                                                                            }
                                                                            latpos = pos1 + 1;
                                                                            pos1 = temp.IndexOf(";", latpos);
                                                                            latlen = pos1 - latpos;
                                                                            if (pos1 > -1)
                                                                            {
                                                                                try
                                                                                {
                                                                                    tboom9 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                catch { }
                                                                            }
                                                                            latpos = pos1 + 1;
                                                                            pos1 = temp.IndexOf(";", latpos);
                                                                            latlen = pos1 - latpos;
                                                                            if (pos1 > -1)
                                                                            {
                                                                                try
                                                                                {
                                                                                    tboom10 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                catch { }
                                                                            }
                                                                            latpos = pos1 + 1;
                                                                            pos1 = temp.IndexOf(";", latpos);
                                                                            latlen = pos1 - latpos;
                                                                            if (pos1 > -1)
                                                                            {
                                                                                try
                                                                                {
                                                                                    tbooltest = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                                }
                                                                                catch { }
                                                                            }
                                                                        }
                                                                        // The last field is a colour code. It selects the
                                                                        // acre bucket below, and if it is unreadable it
                                                                        // stays 0, the first bucket.
                                                                        latpos = pos1 + 1;
                                                                        pos1 = temp.IndexOf(";", latpos);
                                                                        latlen = pos1 - latpos;
                                                                        if (pos1 > 0)
                                                                        {
                                                                            try
                                                                            {
                                                                                tboom11 = Convert.ToByte(temp.Substring(latpos, latlen), CultureInfo.InvariantCulture);
                                                                            }
                                                                            catch { }
                                                                        }
                                                                    }
                                                                    else noposvalues = true;
                                                                }
                                                            }

                                                            bool savepoint = true;
                                                            tlat = latitude;
                                                            tlon = longitude;
                                                            // An unchanged position with no note on a continuous
                                                            // line adds nothing, so it is skipped completely: no
                                                            // point, no distance, no marker handling.
                                                            if (prevlat == latitude && prevlon == longitude && dtime1.Length < 1 && linetype == "L") savepoint = false;
                                                            if (savepoint)
                                                            {
                                                                dp1.latitude = latitude;
                                                                dp1.longitude = longitude;
                                                                dp1.equiponoff = equiponoffb;
                                                                dp1.datetime = dt;
                                                                dp1.line = linetype;
                                                                dp1.note = dtime1;
                                                                dp1.notenumber = 0;
                                                                // Notes starting with "note" get the next running
                                                                // number. For example, with lastNotenumber 4 this
                                                                // point gets 5, and the counter stays shared across
                                                                // files.
                                                                if (dtime1.Length > 0)
                                                                {
                                                                    if (dtime1.IndexOf("note") == 0)
                                                                    { 
                                                                        Draw2D.lastNotenumber++;
                                                                        dp1.notenumber = Draw2D.lastNotenumber;
                                                                    }
                                                                }
                                                                dp1.speed = speed;
                                                                dp1.altitude = Altitude;
                                                                // pointA starts a new AB line. It stores A, clears B
                                                                // and returns navigation to mode 0 with the
                                                                // "Contour" status text.
                                                                if (dtime1 == "pointA")
                                                                {
                                                                    Draw2D.AB_pointALat = latitude;
                                                                    Draw2D.AB_pointALon = longitude;
                                                                    Draw2D.AB_pointBLat = 0;
                                                                    Draw2D.AB_pointBLon = 0;
                                                                    ZALRERIX.GPS.JHGPS.navigationmode = 0;
                                                                    toolStripStatusNAV.Text = Setup.Getrmstring("Contour", "Contour");
                                                                }
                                                                // pointB is accepted only at a position different
                                                                // from A. It completes an AB pair, adds it to
                                                                // ABpoints and switches to mode 1 with the "AB"
                                                                // status.
                                                                if (dtime1 == "pointB")
                                                                {
                                                                    if (Draw2D.AB_pointALat != latitude || Draw2D.AB_pointALon != longitude)
                                                                    {
                                                                        Draw2D.AB_pointBLat = latitude;
                                                                        Draw2D.AB_pointBLon = longitude;
                                                                        Draw2D.ABLATLON ABp = new Draw2D.ABLATLON(Draw2D.AB_pointALat, Draw2D.AB_pointALon,Draw2D.AB_pointBLat, Draw2D.AB_pointBLon, 0,0, Draw2D.AB_pointName);
                                                                        Draw2D.ABpoints.Add(ABp);
                                                                        ZALRERIX.GPS.JHGPS.navigationmode = 1;
                                                                        toolStripStatusNAV.Text = "AB";
                                                                    }
                                                                }

                                                                // "OUTSIDE-AUTO" carries the area right after its 12
                                                                // letters: "OUTSIDE-AUTO42.5" gives 42.5. The end
                                                                // index is set to DrawGPSarraypos + 1, the slot this
                                                                // point takes if it is stored. This marker is
                                                                // ignored once an area is known.
                                                                int pos = dtime1.IndexOf("OUTSIDE-AUTO");
                                                                if (pos > -1 && Draw2D.AcresinArea == 0)
                                                                {
                                                                    try
                                                                    {
                                                                        Draw2D.Endposforareacalc = Draw2D.DrawGPSarraypos + 1;
                                                                        if (Draw2D.AcresinAreaSET != 1) //allow area to be set from external source
                                                                        {
                                                                            Draw2D.AcresinArea = Convert.ToDouble(dtime1.Substring(pos + 12), CultureInfo.InvariantCulture);
                                                                            if (equipment.selfieldindex != -1)
                                                                            {
                                                                                equipment.selfield.area = Draw2D.AcresinArea;
                                                                                equipment.allfields[equipment.selfieldindex] = equipment.selfield;
                                                                            }
                                                                        }
                                                                    }
                                                                    catch { }
                                                                }
                                                                pos = dtime1.IndexOf("OUTSIDE-START");
                                                                if (pos > -1)
                                                                {
                                                                    try
                                                                    {
                                                                        // The start index is also the slot this point will
                                                                        // take. A later on-state row does not override it,
                                                                        // because the automatic start below only acts while
                                                                        // the start is still -1.
                                                                        Draw2D.Startposforareacalc = Draw2D.DrawGPSarraypos + 1;
                                                                    }
                                                                    catch { }
                                                                }
                                                                pos = dtime1.IndexOf("OUTSIDE-END");
                                                                if (pos > -1)
                                                                {
                                                                    try
                                                                    {
                                                                        // "OUTSIDE-END" is used only while Endposforareacalc
                                                                        // is below 10, so an end set earlier at a larger
                                                                        // index is kept. The area follows the 11 marker
                                                                        // letters: "OUTSIDE-END30" gives 30.
                                                                        if (Draw2D.Endposforareacalc < 10)
                                                                        {
                                                                            Draw2D.Endposforareacalc = Draw2D.DrawGPSarraypos + 1;
                                                                            if (Draw2D.AcresinAreaSET != 1) //allow area to be set from external source
                                                                            {
                                                                                Draw2D.AcresinArea = Convert.ToDouble(dtime1.Substring(pos + 11), CultureInfo.InvariantCulture);
                                                                                if (equipment.selfieldindex != -1)
                                                                                {
                                                                                    equipment.selfield.area = Draw2D.AcresinArea;
                                                                                    equipment.allfields[equipment.selfieldindex] = equipment.selfield;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    catch { }
                                                                }
                                                                double boomsize = dp1.equipsize;
                                                                // With booms present, the flags become bitmasks.
                                                                // Booms 1 to 8 map to bits 0 to 7 of boom18, and
                                                                // booms 9 and 10 to bits 0 and 1 of boom28. For
                                                                // example, booms 1 and 3 on give boom18 = 1 | 4 = 5.
                                                                if (tbooltest > 0)
                                                                {
                                                                    dp1.boom18 = 0;
                                                                    dp1.boom28 = 0;
                                                                    if (tboom1 == 1) dp1.boom18 = (byte)(dp1.boom18 | 1);
                                                                    if (tboom2 == 1) dp1.boom18 = (byte)(dp1.boom18 | 2);
                                                                    if (tboom3 == 1) dp1.boom18 = (byte)(dp1.boom18 | 4);
                                                                    if (tboom4 == 1) dp1.boom18 = (byte)(dp1.boom18 | 8);
                                                                    if (tboom5 == 1) dp1.boom18 = (byte)(dp1.boom18 | 16);
                                                                    if (tboom6 == 1) dp1.boom18 = (byte)(dp1.boom18 | 32);
                                                                    if (tboom7 == 1) dp1.boom18 = (byte)(dp1.boom18 | 64);
                                                                    if (tboom8 == 1) dp1.boom18 = (byte)(dp1.boom18 | 128);
                                                                    if (tboom9 == 1) dp1.boom28 = (byte)(dp1.boom28 | 1);
                                                                    if (tboom10 == 1) dp1.boom28 = (byte)(dp1.boom28 | 2);
                                                                    boomsize = 0;
                                                                    if (tboom1 > 0) boomsize += dequip.boom1;
                                                                    if (tboom2 > 0) boomsize += dequip.boom2;
                                                                    if (tboom3 > 0) boomsize += dequip.boom3;
                                                                    if (tboom4 > 0) boomsize += dequip.boom4;
                                                                    if (tboom5 > 0) boomsize += dequip.boom5;
                                                                    if (tboom6 > 0) boomsize += dequip.boom6;
                                                                    if (tboom7 > 0) boomsize += dequip.boom7;
                                                                    if (tboom8 > 0) boomsize += dequip.boom8;
                                                                    if (tboom9 > 0) boomsize += dequip.boom9;
                                                                    if (tboom10 > 0) boomsize += dequip.boom10;
                                                                    // The width is the sum of the widths of the booms
                                                                    // that are on, divided by 12. For example, boom1 =
                                                                    // 120 and boom3 = 120 with both on give 240 / 12 =
                                                                    // 20. Without booms, the width stays dp1.equipsize.
                                                                    boomsize /= 12;
                                                                }
                                                                dp1.color = tboom11;
                                                                bool savepointok = true;
                                                                // In marker-only mode, only rows with a note longer
                                                                // than one character are kept. They are forced to
                                                                // line type "N" so that markers are never joined
                                                                // into a track line.
                                                                if (Markersonly)
                                                                {
                                                                    if (dp1.note.Length > 1)
                                                                    {
                                                                        savepointok = true;
                                                                        dp1.line = "N";
                                                                    }
                                                                    else
                                                                    {
                                                                        savepointok = false;
                                                                    }
                                                                }

                                                                if (dp1.note.Length < 1)//must be outside file
                                                                {
                                                                    // Without an OUTSIDE marker, the first row with
                                                                    // equipment on becomes the area start. The index is
                                                                    // the current last list position, not the next slot,
                                                                    // and the note "OUTSIDE-START" is stored with the
                                                                    // point.
                                                                    if (Draw2D.Startposforareacalc < 0 && dp1.equiponoff == 1)
                                                                    {
                                                                        Draw2D.Startposforareacalc = Draw2D.DrawGPSarraypos;
                                                                        dp1.note = "OUTSIDE-START";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Numbered notes become shape points that carry the
                                                                    // note text as image name and the note number as
                                                                    // ident. The note is then cleared so the track point
                                                                    // is stored without text.
                                                                    if (dp1.note.IndexOf("note") == 0)
                                                                    {
                                                                        shape.shapepoint spp = new shape.shapepoint();
                                                                        spp.dlat = dp1.latitude;
                                                                        spp.dlon = dp1.longitude;
                                                                        spp.imagename = dp1.note;
                                                                        spp.Ident = dp1.notenumber.ToString();
                                                                        spp.Info = "";
                                                                        shape.addshapepoint(spp, true, false);
                                                                        dp1.note = "";
                                                                    }
                                                                }

                                                                // The heading is measured from the point two
                                                                // positions back in the list. At position 10 that is
                                                                // index 8. With 2 or fewer points it is measured
                                                                // from the live JHGPS position. A result of -1 falls
                                                                // back to the previous heading.
                                                                int lastrecordposition = 2;
                                                                float lastpointangle = Draw2D.lastangle;
                                                                if (Draw2D.DrawGPSarraypos - lastrecordposition > 0)
                                                                {
                                                                    gpspoint lastpoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - lastrecordposition];
                                                                    lastpointangle = JHGPS.angle(false, lastpoint.latitude, lastpoint.longitude, latitude, longitude);
                                                                }
                                                                else
                                                                {
                                                                    lastpointangle = ZALRERIX.GPS.JHGPS.angle(false, ZALRERIX.GPS.JHGPS.currentlat, ZALRERIX.GPS.JHGPS.currentlon, latitude, longitude);
                                                                }
                                                                if (lastpointangle == -1)
                                                                {
                                                                    lastpointangle = Draw2D.lastangle;
                                                                }
                                                                else
                                                                {
                                                                    Draw2D.lastangle = lastpointangle;
                                                                }
                                                                dp1.angle = lastpointangle;
                                                                if (savepointok)
                                                                {
                                                                    // A row with no matching equipment creates a new
                                                                    // equipment entry for its size. updatecmbequip then
                                                                    // refreshes the combo, keeping the current selection
                                                                    // index.
                                                                    if (dp1.equipmentID == -1)//create a new type
                                                                    {
                                                                        dp1.equipmentID = equipment.createnewequipment(dp1.equipsize);
                                                                        updatecmbequip(cmbEquipment1.SelectedIndex);
                                                                    }

                                                                    // The outputs are seeded from the previous values in
                                                                    // dp1 and from the current position.
                                                                    // setoutsidelatlon2 overwrites them by reference
                                                                    // with the edge positions, offsets and equipment
                                                                    // heading for this row's active booms.
                                                                    double Y1 = dp1.latitude1, X1 = dp1.longitude1, Y2 = dp1.latitude1, X2 = dp1.longitude1,
                                                                        latoffset = dp1.latitude, lonoffset = dp1.longitude;
                                                                    double equipangle = -1;
                                                                    JHGPS.setoutsidelatlon2(0,ref dp1.offsetposition,dp1.equipsize,dp1.equipmentID, dequip, dp1.latitude, dp1.longitude, dp1.angle, dp1.boom18, dp1.boom28,
                                                                         ref Y1,ref X1,ref Y2,ref X2,ref latoffset,ref lonoffset, ref equipangle);

                                                                    if (equipangle == -1) equipangle = dp1.angle;
                                                                    dp1.equipangle = (float)equipangle;
                                                                    dp1.latitude1 = Y1;
                                                                    dp1.longitude1 = X1;
                                                                    dp1.latitude2 = Y2;
                                                                    dp1.longitude2 = X2;
                                                                    dp1.latoffset = latoffset;
                                                                    dp1.lonoffset = lonoffset;

                                                                    bool savepointstate = true;
                                                                    // Continuous line points without notes are thinned.
                                                                    // A point closer to the last stored "L" point than
                                                                    // 0.2 (equipment on), 0.8 (equipment off) or the
                                                                    // background skip distance is not stored, but it
                                                                    // still counts toward distance and area below.
                                                                    if (dp1.line == "L" && dp1.note.Length < 1 && Draw2D.DrawGPSarraypos > 2)//save space removed dup points where pos between samples
                                                                    {
                                                                        gpspoint lppos = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                                                                        if (lppos.line == "L")
                                                                        {
                                                                            double dupdist = JHGPS.distance(lppos.latitude, lppos.longitude, latitude, longitude);
                                                                            double distideal = 0.2;
                                                                            if (dp1.equiponoff == 0)
                                                                            {
                                                                                distideal = 0.8;
                                                                            }
                                                                            if (background > 0)
                                                                            {
                                                                                distideal = Setup.backgroundskipdistance;
                                                                            }
                                                                            if (dupdist < distideal) savepointstate = false;
                                                                            // A gap over 100 from the last stored point is
                                                                            // logged and the new point gets line type "N", so
                                                                            // the drawing starts a new segment instead of
                                                                            // joining the two points.
                                                                            if (dupdist > 100 && dp1.line == "L")
                                                                            {
                                                                               System.Diagnostics.Debug.WriteLine("file=" + logfile + " had dist=" + dupdist.ToString()+" between 2 points!! pos="+Draw2D.DrawGPSarraypos.ToString()+" "+dp1.datetime.ToShortTimeString());
                                                                               error.log("file=" + logfile + " had dist=" + dupdist.ToString() + " between 2 points!! pos=" + Draw2D.DrawGPSarraypos.ToString() +" time of pos:" + dp1.datetime.ToShortDateString() + " " + dp1.datetime.ToShortTimeString());
                                                                               dp1.line = "N";
                                                                            }
                                                                        }
                                                                    }
                                                                    if (savepointstate)
                                                                    {
                                                                        // Background points have 200 added to their colour
                                                                        // code, which puts them in a separate range from the
                                                                        // foreground codes 0 to 12 that the acre buckets
                                                                        // use.
                                                                        if (background > 0)
                                                                        {
                                                                            dp1.color += 200;
                                                                        }
                                                                        Draw2D.DrawGPSpoint.Add(dp1);
                                                                        Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
                                                                    }
                                                                }
                                                                // Distance counts for foreground loads only, and
                                                                // only after a first point. Segments of 50 or more
                                                                // are added to the all-distance total but give no
                                                                // area. For example, dist 3 with boom width 20 gives
                                                                // calcacre(3, 20 × 0.3048 = 6.096).
                                                                if (prevlat != 0 && background == 0)
                                                                {
                                                                    double dist = JHGPS.distance(latitude, longitude, prevlat, prevlon);
                                                                    equipment.distancetravelledALL += dist;
                                                                    if (dist > 0 && dp1.equiponoff == 1)
                                                                    {
                                                                        if (dist < 50)
                                                                        {
                                                                            equipment.distancetravelledON += dist;
                                                                            totaldistance += dist;
                                                                            double calc = JHGPS.calcacre(dist, boomsize*0.3048);
                                                                            totalacres += calc;
                                                                            // The area is also split by colour code into
                                                                            // per-colour totals. Codes without a case, such as 9
                                                                            // to 11, appear only in totalacres and
                                                                            // equipment.dAcres.
                                                                            switch (dp1.color)
                                                                            {
                                                                                case 0:
                                                                                    equipment.dAcresV += calc;
                                                                                    break;
                                                                                case 1:
                                                                                    equipment.dAcresQ += calc;
                                                                                    break;
                                                                                case 2:
                                                                                    equipment.dAcresW += calc;
                                                                                    break;
                                                                                case 3:
                                                                                    equipment.dAcresE += calc;
                                                                                    break;
                                                                                case 4:
                                                                                    equipment.dAcresR += calc;
                                                                                    break;
                                                                                case 5:
                                                                                    equipment.dAcresSQ += calc;
                                                                                    break;
                                                                                case 6:
                                                                                    equipment.dAcresSW += calc;
                                                                                    break;
                                                                                case 7:
                                                                                    equipment.dAcresSE += calc;
                                                                                    break;
                                                                                case 8:
                                                                                    equipment.dAcresSR += calc;
                                                                                    break;
                                                                                case 12:
                                                                                    equipment.dAcresG += calc;
                                                                                    break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                // The previous position is advanced only for rows
                                                                // that passed the duplicate check. Skipped rows have
                                                                // the same position anyway.
                                                                prevlat = latitude;
                                                                prevlon = longitude;
                                                            }

                                                            // While the list holds just one point, that point
                                                            // becomes the drawing reference and its timestamp
                                                            // the operation start. This repeats for every row
                                                            // until a second point is stored.
                                                            if (Draw2D.DrawGPSarraypos == 0)
                                                            {
                                                                Draw2D.lastlat = latitude;
                                                                Draw2D.lastlon = longitude;
                                                                Draw2D.reflat = latitude;
                                                                Draw2D.reflon = longitude;
                                                                try
                                                                {
                                                                    equipment.Operationstartdatetime = Convert.ToDateTime(dtimevalue, CultureInfo.InvariantCulture);
                                                                    equipment.OperationNEXTstartdatetime = equipment.Operationstartdatetime;
                                                                }
                                                                catch (System.Exception ex1)
                                                                {
                                                                    error.log("readposdatafromfile(startcount=" + intialpos + "," + logfile + "\n" + ex1.ToString() + "\n" +
                                                                        ex1.StackTrace);
                                                                }
                                                            }

                                                        }
                                                        catch (System.Exception ex1)
                                                        {
                                                            // A row that throws during parsing, for example a
                                                            // missing latitude separator, is logged and dropped.
                                                            // Reading continues with the next line.
                                                            error.log("readposdatafromfile(startcount=" + intialpos + "," + logfile + "\n" + ex1.ToString() + "\n" +
                                                                ex1.StackTrace);

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        while (temp != null);  //read each line

                                        try
                                        {
                                            // The stop time is the last timestamp text seen, or
                                            // the default when the file had no timestamp rows.
                                            equipment.Operationstopdatetime = Convert.ToDateTime(dtimevalue, CultureInfo.InvariantCulture);
                                        }
                                        catch (System.Exception ex1)
                                        {
                                            error.log("readposdatafromfile(startcount=" + intialpos + "," + logfile + "\n" + ex1.ToString() + "\n" +
                                                ex1.StackTrace);
                                        }
                                        
                                        TimeSpan ts1 = System.DateTime.Now - dt1;

                                        // The saved earlier last point is re-appended after the
                                        // new track with line type "N". The drawing reference is
                                        // reset to it at the centre of xnactl, so the view returns
                                        // to where it was before loading.
                                        if (newpointrequired)
                                        {
                                            Draw2D.DrawGPSpoint.Add(newpoint);
                                            Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
                                            Draw2D.lastlat = newpoint.latitude;
                                            Draw2D.lastlon = newpoint.longitude;
                                            Draw2D.reflat = newpoint.latitude;
                                            Draw2D.reflon = newpoint.longitude;
                                            Draw2D.refx = this.xnactl.Width / 2;
                                            Draw2D.refy = this.xnactl.Height / 2;
                                            Draw2D.lastx = Draw2D.refx;
                                            Draw2D.lasty = Draw2D.refy;
                                        }
                                        else
                                        {
                                            // With an empty list before loading, the last row is
                                            // appended again as a break point with no note, so
                                            // anything drawn later starts a new segment.
                                            dp1.line = "N";//make sure last point not joined to new item
                                            dp1.note = "";
                                            dp1.notenumber = 0;
                                            Draw2D.DrawGPSpoint.Add(dp1);
                                            Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
                                        }

                                        // A file whose rows never matched named equipment gets a
                                        // new entry created for the last size read.
                                        if (dequip.name.Length < 1)
                                        {
                                            equipment.createnewequipment(dp1.equipsize);
                                        }
                                        // Without a live GPS, the loaded file's equipment becomes
                                        // the selected equipment. This happens only when the combo
                                        // has an item at that index.
                                        if (!JHGPS.gpsconnected && dp1.equipmentID>-1)
                                        {
                                            if (cmbEquipment1.Items.Count > dp1.equipmentID)
                                            {
                                                cmbEquipment1.SelectedIndex = dp1.equipmentID;
                                                equipment.SelectedEquipindex = dp1.equipmentID;
                                                equipment.selequip = dequip;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        streamReader1.Close();
                    }
                    Cursor.Current = Cursors.Default;
                    // The count includes the appended break point. For example, a position of 99
                    // before loading and 50 stored rows plus the break point give 150 − 99 = 51.
                    int pointsread = Draw2D.DrawGPSarraypos - intialpos;
                    toolStripStatusLabel4.Text = pointsread + " " + Setup.Getrmstring("pointsread", " points read");
                    toolStripStatusLat.Text = "Complete";
                    toolStripStatusLon.Text = "";
                    if (pointsread > 0)
                    {
                        // The title shows the path that was actually read, which is the extracted
                        // .log for archives, or else the field name.
                        if (equipment.fieldpathname.Length > 0)
                        {
                            this.Text = titleinfo + "  " + Setup.Getrmstring("Field", "Field") + " " + equipment.fieldpathname;
                        }
                        else
                        {
                            this.Text = titleinfo + "  " + Setup.Getrmstring("Field", "Field") + " " + equipment.fieldfilename;
                        }
                    }
                    // When a start was found but no end, the foreground track is searched for its
                    // return to the start to close the boundary and compute the field area.
                    if (Draw2D.Startposforareacalc > -1 && Draw2D.Endposforareacalc<1 && Draw2D.DrawGPSpoint.Count>0 && background==0)
                    {
                        distancetostartareacalc = 0;
                        Draw2D.Endposforareacalc = 0;
                        gpspoint origindp = new gpspoint(0, 0);
                        gpspoint dp1 = new gpspoint(0, 0);
                        origindp = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.Startposforareacalc];
                        // Every second point from the start is compared with the start point,
                        // which halves the number of distance calls.
                        for (int e = Draw2D.Startposforareacalc; e < Draw2D.DrawGPSpoint.Count; e += 2)
                        {
                            dp1 = (gpspoint)Draw2D.DrawGPSpoint[e];
                            double dist3 = JHGPS.distance(dp1.latitude, dp1.longitude, origindp.latitude, origindp.longitude);
                            // distancetostartareacalc records the first distance over 50, meaning
                            // the track has moved away from the start. Only then can a return
                            // count.
                            if (dist3 > 50 && distancetostartareacalc == 0) distancetostartareacalc = dist3;
                            if (distancetostartareacalc > 50)
                            {
                                // A point without a note within 40 of the start marks the end.
                                // Storing dist3 drops the tracker below 50, so only the first
                                // return is used. For example, a point at 30 ends the search logic
                                // at that index.
                                if (dist3 < 40 && dp1.note.Length<1)
                                {
                                    distancetostartareacalc = dist3;
                                    Draw2D.Endposforareacalc = e;
                                    if (Draw2D.AcresinAreaSET != 1) //allow area to be set from external source
                                    {
                                        // A known field with area 0 takes the computed area and
                                        // saves it. A known field with a stored area keeps that
                                        // area. An unknown field uses the computed area, and a
                                        // zero result also falls back to it.
                                        double ac = JHGPS.areacalc();
                                        
                                            if(equipment.selfieldindex!=-1 && equipment.selfield.area == 0)
                                            {
                                                Draw2D.AcresinArea = ac;
                                                equipment.selfield.area = Draw2D.AcresinArea;
                                                equipment.allfields[equipment.selfieldindex] = equipment.selfield;
                                            }                                        
                                            else
                                            {
                                                Draw2D.AcresinArea = equipment.selfieldindex != -1 ? equipment.selfield.area : ac;
                                            }
                                            if (Draw2D.AcresinArea == 0)
                                            {
                                                Draw2D.AcresinArea = ac;
                                            }
                                    }
                                    DisplayAcres();
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Reading errors outside a row are logged with the start position. The totals
                    // block below still runs, so partial results are recorded.
                    error.log("readposdatafromfile(startcount=" + intialpos + "," + logfile + "\n" + ex.ToString() + "\n" +ex.StackTrace);
                }
                if (background == 0)
                {
                    // Foreground totals are added to the running acre total, while dAcresAverage
                    // holds only this file's area.
                    equipment.dAcres += totalacres;
                    equipment.dAcresAverage = totalacres;
                    // The duration is filled from the operation times only when it is still zero,
                    // so an existing duration is never overwritten.
                    if (equipment.Totalduration.TotalMinutes == 0)
                    {
                        equipment.Totalduration = equipment.Operationstopdatetime - equipment.Operationstartdatetime;
                    }                    
                    if (equipment.selfieldindex != -1)
                    {
                        // Both conditions must hold: the field name appears in the read path after
                        // its first character, and the field has no stored first coordinate. Point
                        // index 1 then becomes the field's location, and a list of at least two
                        // points is required.
                        if (logfile.IndexOf(equipment.selfield.name) > 0)
                        if (equipment.selfield.lat1 == 0 && Draw2D.DrawGPSpoint.Count>1)
                        {
                            gpspoint dp = (gpspoint)Draw2D.DrawGPSpoint[1];
                            equipment.selfield.lat1 = dp.latitude;
                            equipment.selfield.lon1 = dp.longitude;
                            equipment.allfields[equipment.selfieldindex] = equipment.selfield;
                        }
                    }
                    else
                    {
                        equipment.selfieldindex = -1;
                    }
                    // Resetting lastacres1 and lastacres2 to -1 makes the next acre display
                    // refresh instead of matching old values.
                    lastacres1 = -1;
                    lastacres2 = -1;
                }
            }
            else
            {
                // A missing file only shows the invalid-file dialog, and the method returns 0.
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("MsgWarning", "Warning"), logfileinfo.FullName + " " + Setup.Getrmstring("invalidfile", "is an invalid file!"), "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Error);
            }
            }
            catch (System.Exception ex)
            {
                // Errors before reading, such as an invalid path passed to FileInfo, are logged
                // here, and the method still returns totalacres.
                error.log("readposdatafromfile(" + logfile +"\n" +  ex.ToString()+"\n"+ex.StackTrace);
            }
            // For versions 2 to 6 this is the reader's result. For the inline parser it is the sum
            // of segment areas while on, and it is 0 when nothing was read.
            return totalacres;
        }

        /// <summary>
        /// Returns true only when entryName, combined with folder and fully resolved, stays inside
        /// folder. For folder "C:\t\x", "sub\a.log" resolves to "C:\t\x\sub\a.log" (true), while
        /// "..\a.log" resolves to "C:\t\a.log" (false).
        /// </summary>
        private static bool IsEntryInsideFolder(string folder, string entryName)
        {
            // A trailing separator is added after trimming, so a sibling folder such as "C:\t\x2"
            // cannot pass as a prefix of "C:\t\x".
            string basePath = System.IO.Path.GetFullPath(folder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            string target = System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, entryName));
            // The comparison ignores case, matching how Windows paths compare.
            return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

		#endregion |   Methods   |
    }
}
