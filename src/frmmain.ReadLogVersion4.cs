/*
 * Reads one text GPS log from a StreamReader and turns its semicolon-separated position lines into
 * gpspoint records. The records go to the main drawing list or to a network unit's array, while
 * lines starting with '<' are handed to the shape, yield, controller, Raven and metadata readers.
 * One working point and a set of carried locals hold the values of earlier lines, so a field a
 * line leaves out keeps its last value. Run timing lives in shared state on equipment or on
 * network.ngps: a run opens at the first data line, an equipment line or a START note, and an
 * equipment change, a START or STOP note, or the end of the file closes it and adds its span to
 * the totals. After the loop the method closes any open run, writes back the equipment counters,
 * re-appends the held live point or a break point, recomputes headings of segment-start points,
 * restores the implement-GPS setting and stamps pending metadata times.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        /// <summary>
        /// Rebuilds one stored log into a point array. When whicharray is 0 the points go to the
        /// main display list Draw2D.DrawGPSpoint; when it is above 0 they go to
        /// network.ngps[whicharray - 1].gpsarray. Background 0 is the only mode that updates note
        /// counters, run times, distance totals and the equipment combo. lversion 6 adds three
        /// implement-position fields to each data line. lineoffset is both input and output: lines
        /// up to it are skipped, and on return it holds the count of lines read here (not the lines
        /// that the block readers of shape points, yield, controller data and metadata take). The return value
        /// is the acres summed from the segments where the equipment was on.
        /// </summary>
        private double readposdataversion4(int whicharray, StreamReader sr_logfile, string logfile, bool Markersonly, int background, int lversion, ref int lineoffset)
        {
            // Starts true, so no working run is open until a first fix, an equipment line or a
            // START/STOP note opens one by setting this false.
            bool stopprocessed = true;
            // In debug modes the file name goes to duration.log as a header, so the run-timing
            // entries this method writes to that log later can be matched to the file they came
            // from.
            if (Setup.debug > 0 || Setup.tempdebug > 0)
            {
                error.glog(string.Concat("\r\n\r\n==================\r\n", logfile), "duration.log");
            }
            // Version 6 logs carry their own implement position, so implement GPS is forced on
            // while reading. The saved value is put back near the end of the method.
            int savedUseImplementGPS = Setup.UseImplementGPS;
            if (lversion == 6)
            {
                Setup.UseImplementGPS = 1;
            }
            // readacres is the return value. Only the foreground step accounting near the end of
            // the loop adds to it, so a call with background above 0 returns 0 even when it adds
            // points.
            double readacres = 0;
            string line = "";
            string fieldtext = "";
            string fieldtext2 = "";
            string note = "";
            float speed = 0f;
            double lat = 0;
            double lon = 0;
            // dateerror and swapdaymonth are per-file switches. The date parser's fallback sets
            // one of them, and neither is cleared again before the method returns, so one bad or
            // day-first date decides how every later date in this file is handled.
            bool dateerror = false;
            bool swapdaymonth = false;
            float altitude = 0f;
            // dtime and lastdtime are both seeded with the current time. Any run time measured
            // before a real date has been parsed is therefore based on the clock.
            DateTime dtime = DateTime.Now;
            DateTime lastdtime = DateTime.Now;
            // point is the one working record for all data lines. Each line overwrites only the
            // fields it carries, and then the record is added. Its other fields, such as
            // equipmentID, gpsquality or dilution, still hold whatever an earlier line set.
            gpspoint point = new gpspoint(0, 0);
            // prevpoint is scratch space. It is reloaded from the target array for the hand-wand
            // check, the heading steps and the thinning distance, and it is not relied on between
            // those uses.
            gpspoint prevpoint = new gpspoint(0, 0);
            gpspoint lastloadedpoint = new gpspoint(0, 0);
            bool haslastpoint = false;
            // color and color2 carry from line to line. A line without a colour field, or with
            // "0.0" there, leaves the previous colour in place. color2 changes only through the
            // yield-legend lookups below, because no field of the line sets it directly.
            byte color = 0;
            byte color2 = 0;
            lastdtime = dtime;
            // The in-area acreage is cleared for a fresh main-array load, unless it was set
            // manually (AcresinAreaSET == 1).
            if (Draw2D.AcresinAreaSET != 1 && whicharray == 0)
            {
                Draw2D.AcresinArea = 0;
            }
            if (Setup.debug > 0 || Setup.tempdebug > 0)
            {
                error.writedebug(string.Concat("readposdataversion4(", logfile, ",", Markersonly, ")"));
                error.glog(string.Concat("\r\n==================================\r\nreadposdataversion4(", logfile, ")"), "duration.log");
            }
            int linecount = 0;
            double lastlat = 0;
            double lastlon = 0;
            // Until the first date field is read, datetext keeps its seed value, and that value is
            // what the latitude and longitude error entries show. The parse-on-change test
            // compares each date text with lastdatetext, and the two seeds differ so that an
            // ordinary first date text is parsed.
            string datetext = "01/01/2006";
            string lastdatetext = "02/01/2006";
            // lastquality, lastdilution and lastaltitude hold the last field text that was
            // converted. A field whose text matches is not converted again, and its value stays on
            // point or in altitude from the earlier line.
            string lastquality = "";
            string lastdilution = "";
            string lastaltitude = "";
            snote = "";
            // currentequipment starts with an empty name, and after the loop that empty name shows
            // that no equipment line was read. Its AcreCounter and TimeCounter build up across the
            // file until an equipment change or the end of the method writes them back.
            equipmentstruc currentequipment = new equipmentstruc("", 0f, 0f, "", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            // firstpoint is cleared by the first data line that gets through field parsing without
            // an exception escaping, whether or not that line adds a point.
            bool firstpoint = true;
            // The current last point of the main array is held aside and appended again after the
            // file. This keeps the live position at the end of the list. Its colour and time seed
            // the colour and time for the lines read here.
            if (whicharray == 0)
            {
                // The bounds test lets an empty list, or a position index of -1, skip the
                // hold-aside step. haslastpoint then stays false, and a break point is appended
                // after the file instead.
                if (Draw2D.DrawGPSarraypos >= 0 && Draw2D.DrawGPSpoint.Count > Draw2D.DrawGPSarraypos)
                {
                    lastloadedpoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                    // Marked "N" so that re-appending it starts a new line segment instead of
                    // joining it to the last point of the file.
                    lastloadedpoint.line = "N";
                    haslastpoint = true;
                    color = lastloadedpoint.color;
                    dtime = lastloadedpoint.datetime;
                    lastdtime = dtime;
                }
            }
            // These carried values start from a fresh gpspoint. Fields that a line leaves out keep
            // whatever the previous line set.
            byte boom18 = point.boom18;
            byte boom28 = point.boom28;
            byte equiponoff = point.equiponoff;
            int istart = 0;
            int ilen = 0;
            string linetype = "L";
            // val1 to val3 carry between lines only while the val fields are absent. An empty val
            // field sets 0 instead of keeping the old value.
            double val1 = point.val1;
            double val2 = point.val2;
            double val3 = point.val3;
            // These six values are scratch inputs and outputs for setoutsidelatlon2. Inside the
            // loop they are refilled from a point before each call. The heading pass after the
            // loop passes them on as the previous call left them.
            double lat1 = point.latitude1;
            double lon1 = point.longitude1;
            double lat2 = point.latitude2;
            double lon2 = point.longitude2;
            double latoffset = point.latitude;
            double lonoffset = point.longitude;
            // incomplete is reset for each data line. When set, it skips the fields from altitude
            // onward, or from on/off onward, but a point can still be added with the carried
            // values unless its latitude is 0.
            bool incomplete = false;
            // The date parts start from the fresh point's time. A time-only date text that arrives
            // before any full date is combined with these seeded year, month and day.
            int month = point.datetime.Month;
            int year = point.datetime.Year;
            int day = point.datetime.Day;
            int hour = point.datetime.Hour;
            int minute = point.datetime.Minute;
            int second = point.datetime.Second;
            string onofftext = "0";
            // starttime feeds only the read-time figure written to the debug output after the
            // loop.
            DateTime starttime = DateTime.Now;
            string speedtext = "0";
            bool isdata = true;
            // angleskip and anglestep control which earlier point the heading is measured from;
            // see the heading block further down.
            int angleskip = 0;
            int anglestep = 2;
            // metadatafix is set when a metadata entry got its point index before that point
            // existed. The pass after the loop then restamps entry times from the main list.
            bool metadatafix = false;
            // Raven data is cleared for each load and filled again from the RAVEN lines in this
            // file.
            Raven.RavenArray.Clear();
            // handwand follows the name of the equipment chosen by the latest equipment line, and
            // it does not change between equipment lines.
            bool handwand = false;
            bool equipmentstart = false;
            // equipangle is -1 when no implement heading is known. Each data line resets it to -1,
            // a version 6 heading above -1 sets it, and setoutsidelatlon2 receives it by
            // reference.
            double equipangle = -1;
            // duration is shared scratch for every run-closing step, and each step assigns it
            // before reading it.
            TimeSpan duration;
            // Each pass reads one line, or more when the offset skip, a version header or a tag
            // handler takes lines. The loop ends on the pass whose read returns null.
            do
            {
                linecount++;
                line = sr_logfile.ReadLine();
                // Resumes after an earlier read: lines up to lineoffset are read and thrown away,
                // and linecount stays in step with them.
                while (lineoffset > linecount)
                {
                    linecount++;
                    line = sr_logfile.ReadLine();
                }
                // A null line marks the end of the stream. Nothing in this pass runs for it, and
                // the loop condition then stops the loop.
                if (line != null)
                {
                    // Only a match within the first ten characters counts, so a note or field with
                    // the word further along the line is not taken as a header.
                    int versionpos = line.IndexOf("Version ");
                    // A "Version " header near the start of a line is skipped together with the
                    // line after it. The second line read is the one processed, and both count.
                    if (versionpos > -1 && versionpos < 10)
                    {
                        // If the stream ends within these two reads, line becomes null and nothing
                        // more is processed in this pass, but linecount still grows by two.
                        line = sr_logfile.ReadLine();
                        line = sr_logfile.ReadLine();
                        linecount += 2;
                    }
                    isdata = true;
                    // Only lines beginning with '<' can be block tags. Each block reader takes
                    // over the stream until its block ends. isdata = false stops the line from
                    // also being parsed as a position.
                    if (line != null && line.Length > 0 && line[0] == '<')
                    {
                        // Block tags are searched anywhere in a line that begins with '<'.
                        // "<DEL-SHAPEPOINTS>" is tried only when "<SHAPEPOINTS>" is absent, and
                        // the boolean argument to the shape reader is the only difference between
                        // the two calls.
                        int tagpos = line.IndexOf("<SHAPEPOINTS>");
                        if (tagpos > -1)
                        {
                            shape.readshapepoints(sr_logfile, true, background, whicharray);
                            isdata = false;
                        }
                        else
                        {
                            tagpos = line.IndexOf("<DEL-SHAPEPOINTS>");
                            if (tagpos > -1)
                            {
                                shape.readshapepoints(sr_logfile, false, background, whicharray);
                                isdata = false;
                            }
                        }
                        // The yield tags are tested even after a shape tag has matched. At most
                        // one yield reader runs, and none of the three tags contains another, so
                        // the order of the tests does not change which reader is chosen.
                        int yieldpos = line.IndexOf("<YIELD>");
                        if (yieldpos > -1)
                        {
                            Yield.readYIELD(sr_logfile, true, background, whicharray);
                            isdata = false;
                        }
                        else
                        {
                            int yieldflowpos = line.IndexOf("<YIELDFLOW>");
                            if (yieldflowpos > -1)
                            {
                                Yield.readYIELDFLOW(sr_logfile, true, background, whicharray);
                                isdata = false;
                            }
                            else
                            {
                                int ymappos = line.IndexOf("<YMAP>");
                                if (ymappos > -1)
                                {
                                    Yield.readYIELDMAP(sr_logfile, true, background, whicharray);
                                    isdata = false;
                                }
                            }
                        }
                        // The controller, Raven and metadata tests run only while no earlier
                        // handler has claimed the line.
                        if (isdata)
                        {
                            int controllerpos = line.IndexOf("<CONTROLLER>");
                            if (controllerpos > -1)
                            {
                                // Controller settings are read only into the main array. For
                                // network arrays the block is consumed up to its closing tag so
                                // that its lines are not parsed as positions.
                                if (whicharray == 0)
                                {
                                    equipment.readcontrollerdata(sr_logfile, background);
                                }
                                else
                                {
                                    // The skip reads lines until one contains "CONTROLLER>", which
                                    // the closing tag does; the opening tag line was already read.
                                    // Unlike lines taken by the block readers, these skipped lines
                                    // are counted in linecount.
                                    string skipline = sr_logfile.ReadLine();
                                    linecount++;
                                    while (skipline.IndexOf("CONTROLLER>") == -1)
                                    {
                                        skipline = sr_logfile.ReadLine();
                                        linecount++;
                                    }
                                }
                                isdata = false;
                            }
                            else
                            {
                                // Any '<' line containing "RAVEN" anywhere is matched, not only
                                // one where it is the whole tag.
                                controllerpos = line.IndexOf("RAVEN");
                                if (controllerpos > -1)
                                {
                                    // RAVEN lines are parsed only in foreground loads. They are
                                    // always kept out of position parsing.
                                    if (background == 0)
                                    {
                                        // The whole tag line goes to the Raven parser, and nothing
                                        // further is read from the stream for it.
                                        Raven.ReadRavenDataString(line);
                                    }
                                    isdata = false;
                                }
                            }
                        }
                        if (isdata)
                        {
                            int metadatapos = line.IndexOf("<METADATA>");
                            if (metadatapos > -1)
                            {
                                // Metadata is stored only for a foreground load into the main
                                // array. Otherwise the block is skipped to </METADATA>.
                                if (background == 0 && whicharray == 0)
                                {
                                    // The reader takes the block from the stream. The entry is
                                    // then taken from metadata.lastmetadata and tied to the
                                    // current last index of the main list, which belongs to the
                                    // point most recently added before the block.
                                    metadata.readmetadata(sr_logfile);
                                    // Each metadata entry is tied to a point index. When there is
                                    // no point yet (-1), or the current point has no fix (latitude
                                    // 0), the index is set to 0 or to the next point, and
                                    // metadatafix makes the time get filled in from that point
                                    // after the whole file is read.
                                    metadata.lastmetadata.recordref = Draw2D.DrawGPSarraypos;
                                    if (metadata.lastmetadata.recordref == -1)
                                    {
                                        metadata.lastmetadata.recordref = 0;
                                        metadatafix = true;
                                    }
                                    else if (point.latitude == 0)
                                    {
                                        metadata.lastmetadata.recordref = Draw2D.DrawGPSarraypos + 1;
                                        metadatafix = true;
                                    }
                                    else
                                    {
                                        // With a position at hand, the entry takes the current
                                        // point's time at once.
                                        metadata.lastmetadata.set = point.datetime;
                                    }
                                    MetadataManual metadataManual = metadata.lastmetadata;
                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    {
                                        error.writedebug("readposdataversion4() - <METADATA>");
                                    }
                                    // Entries are appended in file order, one per metadata block
                                    // read in a foreground main-array load.
                                    metadata.MetadataArray.Add(metadataManual);
                                    if (metadata.MetadataArray.Count > 1)
                                    {
                                        MetadataManual item = (MetadataManual)metadata.MetadataArray[metadata.MetadataArray.Count - 1];
                                        if (item.Operator.Length == 0 && item.Temperature.Length == 0 && item.Product1.Length == 0)
                                        {
                                            item.Operator = metadataManual.Operator;
                                            item.Humidity = metadataManual.Humidity;
                                            item.Product1 = metadataManual.Product1;
                                            item.Product1Rate = metadataManual.Product1Rate;
                                            item.Product2 = metadataManual.Product2;
                                            item.Product2Rate = metadataManual.Product2Rate;
                                            item.Product3 = metadataManual.Product3;
                                            item.Product3Rate = metadataManual.Product3Rate;
                                            item.Temperature = metadataManual.Temperature;
                                            item.Weathernotes = metadataManual.Weathernotes;
                                            item.Wind = metadataManual.Wind;
                                            item.Target = metadataManual.Target;
                                            item.set = metadataManual.set;
                                            metadata.MetadataArray[metadata.MetadataArray.Count - 1] = item;
                                        }
                                    }
                                }
                                else
                                {
                                    // The skip scans from the opening line itself, so a block
                                    // opened and closed on the same line ends at once. Each
                                    // further line read here counts in linecount.
                                    while (line.IndexOf("</METADATA>") == -1)
                                    {
                                        line = sr_logfile.ReadLine();
                                        linecount++;
                                    }
                                }
                                isdata = false;
                            }
                        }
                    }
                }
                if (isdata && line != null)
                {
                    // Lines of 10 characters or fewer are ignored. This also guarantees that
                    // line[1] exists for the equipment test.
                    if (line.Length > 10)
                    {
                        // Equipment-change line: the text after the first ':' is passed to the
                        // equipment reader, which returns the equipment index for the following
                        // points.
                        if (line[0] == 'E' && line[1] == 'Q')
                        {
                            // Marks the next dated line as the start of work with this equipment.
                            // The note handling below consumes this flag.
                            equipmentstart = true;
                            if (Setup.debug > 0 || Setup.tempdebug > 0)
                            {
                                error.writedebug(string.Concat("readposdataversion4() - EQUIPMENT line: ", line));
                            }
                            // Without a colon, IndexOf gives -1 and Substring(0) passes the whole
                            // line on, prefix included.
                            int colonpos = line.IndexOf(":", 0);
                            line = line.Substring(colonpos + 1);
                            // The outgoing index is kept because point.equipmentID is overwritten
                            // by the next call, and the write-back below needs the slot that the
                            // old counters belong to.
                            int lastequipmentID = point.equipmentID;
                            point.equipmentID = equipment.readequipmentline(line, 2, whicharray);
                            if (whicharray > 0)
                            {
                                // For a network unit, the unit's current equipment id is updated
                                // and the working equipment is taken from the unit's own list. The
                                // outgoing counters are not written back on this branch.
                                network.ngps[whicharray - 1].equipmentid = point.equipmentID;
                                currentequipment = (equipmentstruc)network.ngps[whicharray - 1].NetEquipment[point.equipmentID];
                            }
                            else
                            {
                                // Before switching, the outgoing equipment's counters are written
                                // back, but only if it gathered any acres or more than one minute
                                // of time. Without this, the totals from this file would be lost
                                // on each change.
                                if (currentequipment.AcreCounter > 0 || currentequipment.TimeCounter.TotalMinutes > 1)
                                {
                                    Draw2D.DrawEquipment[lastequipmentID] = currentequipment;
                                    equipment.updateequipmentlist(currentequipment);
                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    {
                                        error.writedebug(string.Concat("readposdataversion4() - LAST equipment=", currentequipment.name, " ", currentequipment.AcreCounter));
                                    }
                                }
                                // An index beyond the combo's items means the file defined new
                                // equipment. The combo is extended only in a foreground load into
                                // the main array.
                                if (point.equipmentID > this.cmbEquipment1.Items.Count - 1 && background == 0 && whicharray == 0)
                                {
                                    this.updatecmbequip(point.equipmentID);
                                }
                                // The working copy is taken from DrawEquipment at the new index,
                                // so its counters start from what that slot already held.
                                currentequipment = (equipmentstruc)Draw2D.DrawEquipment[point.equipmentID];
                                equipment.equipmentlistAdd(currentequipment);
                            }
                            // Hand-wand equipment is detected by name. It changes how lines are
                            // split and skips the automatic OUTSIDE-START marker.
                            if (currentequipment.name.IndexOf("Hand-Wand") > -1)
                            {
                                handwand = true;
                            }
                            else
                            {
                                handwand = false;
                            }
                            // These logging calls are made for every equipment line, outside the
                            // debug-mode test used elsewhere in the method.
                            error.writedebug(string.Concat("readposdataversion4() - CURRENT equipment=", currentequipment.name, " ", currentequipment.AcreCounter, " ac"));
                            error.glog(string.Concat(new object[] { "CURRENT equipment=", currentequipment.name, " ", currentequipment.AcreCounter, " ac ", currentequipment.TimeCounter.TotalMinutes, " min stopprocessed=", stopprocessed }), "duration.log");
                            Console.WriteLine(string.Concat(equipment.Totalduration.TotalMinutes, " min"));
                            // An open run is closed at the equipment change. The stop time is the
                            // previous fix's time (lastdtime), and the span since
                            // OperationNEXTstartdatetime is added to both the overall total and
                            // this equipment's counter.
                            if (!stopprocessed)
                            {
                                if (whicharray == 0)
                                {
                                    // An equipment line has no date, so dtime is still the last
                                    // parsed time and lastdtime the one before it. With a run
                                    // opened at 08:00 and dated lines at 09:29 and 09:30 before
                                    // this line, the stop is 09:29, 89 minutes are added, and the
                                    // next run starts at 09:30.
                                    equipment.Operationstopdatetime = lastdtime;
                                    // OperationENDstopdatetime only ever moves forward. It keeps
                                    // the latest stop seen.
                                    if (equipment.OperationENDstopdatetime < equipment.Operationstopdatetime)
                                    {
                                        equipment.OperationENDstopdatetime = equipment.Operationstopdatetime;
                                    }
                                    duration = equipment.Operationstopdatetime - equipment.OperationNEXTstartdatetime;
                                    Console.WriteLine(string.Concat("equipment.OperationENDstopdatetime = ", equipment.OperationENDstopdatetime.ToShortDateString(), " ", equipment.OperationENDstopdatetime.ToLongTimeString()));
                                    Console.WriteLine(string.Concat("equipment.Operationstopdatetime = ", equipment.Operationstopdatetime.ToShortDateString(), " ", equipment.Operationstopdatetime.ToLongTimeString()));
                                    Console.WriteLine(string.Concat("equipment.OperationNEXTstartdatetime = ", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                    Console.WriteLine(string.Concat("Adding times=", duration.TotalMinutes, " min "));
                                    Console.WriteLine(string.Concat(new object[] { "equipment.Totalduration=", equipment.Totalduration.TotalMinutes, " min ", currentequipment.name, " myequipment.TimeCounter= ", currentequipment.TimeCounter }));
                                    // Spans under one minute are not counted.
                                    if (duration.TotalMinutes >= 1)
                                    {
                                        // Spans over a day are reduced by whole days. For example,
                                        // 1500 min becomes 60 min, so a date jump does not add a
                                        // full day of work.
                                        if (duration.TotalMinutes > 1440)
                                        {
                                            TimeSpan oneday = new TimeSpan(24, 0, 0);
                                            while (duration.TotalMinutes > 1440)
                                            {
                                                duration = duration - oneday;
                                            }
                                        }
                                        // By this step currentequipment already holds the newly
                                        // selected equipment, so the span goes to its TimeCounter,
                                        // and the same reduced span goes to Totalduration.
                                        equipment.Totalduration = equipment.Totalduration + duration;
                                        currentequipment.TimeCounter = currentequipment.TimeCounter + duration;
                                        Console.WriteLine(string.Concat(new object[] { "equipment.Totalduration=", equipment.Totalduration.TotalMinutes, " min ", currentequipment.name, " myequipment.TimeCounter= ", currentequipment.TimeCounter }));
                                    }
                                    // The run is marked closed here. equipmentstart, set above,
                                    // lets the next dated line and the note handling open a new
                                    // one.
                                    stopprocessed = true;
                                    // The next run is taken to start at the current fix.
                                    // Operationstartdatetime keeps the earliest time seen.
                                    equipment.OperationNEXTstartdatetime = dtime;
                                    if (dtime < equipment.Operationstartdatetime)
                                    {
                                        equipment.Operationstartdatetime = dtime;
                                    }
                                    System.Diagnostics.Debug.WriteLine(string.Concat(new object[] { "equipment.OperationNEXTstartdatetime = ", equipment.OperationNEXTstartdatetime.ToLongDateString(), " ", equipment.OperationNEXTstartdatetime.ToLongTimeString(), " Times=", duration.TotalMinutes, " min" }));
                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    {
                                        if (equipment.Totalduration.TotalMinutes > 1)
                                        {
                                            error.glog(string.Concat("Equipment defined; stop not processed yet; equipment.Operationstopdatetime = ", equipment.Operationstopdatetime.ToLongDateString(), " ", equipment.Operationstopdatetime.ToLongTimeString()), "duration.log");
                                            error.glog(string.Concat(new object[] { "equipment.Totalduration=", equipment.Totalduration.TotalMinutes, " min ", currentequipment.name, " myequipment.TimeCounter= ", currentequipment.TimeCounter }), "duration.log");
                                            error.glog(string.Concat("equipment.OperationNEXTstartdatetime = ", equipment.OperationNEXTstartdatetime.ToLongDateString(), " ", equipment.OperationNEXTstartdatetime.ToLongTimeString()), "duration.log");
                                        }
                                        Console.WriteLine(string.Concat("equipment.OperationENDstopdatetime = ", equipment.OperationENDstopdatetime.ToLongTimeString()));
                                        Console.WriteLine(string.Concat("equipment.Operationstopdatetime = ", equipment.Operationstopdatetime.ToLongTimeString()));
                                        Console.WriteLine(string.Concat("equipment.OperationNEXTstartdatetime = ", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                        Console.WriteLine(string.Concat("Adding times=", duration.TotalMinutes, " min "));
                                        Console.WriteLine(string.Concat(new object[] { "equipment.Totalduration=", equipment.Totalduration.TotalMinutes, " min ", currentequipment.name, " myequipment.TimeCounter= ", currentequipment.TimeCounter }));
                                    }
                                }
                                else
                                {
                                    // The network branch does the same close on the unit's own
                                    // fields, but without the one-day reduction and without
                                    // logging.
                                    network.ngps[whicharray - 1].Operationstopdatetime = lastdtime;
                                    if (network.ngps[whicharray - 1].OperationENDstopdatetime < network.ngps[whicharray - 1].Operationstopdatetime)
                                    {
                                        network.ngps[whicharray - 1].OperationENDstopdatetime = network.ngps[whicharray - 1].Operationstopdatetime;
                                    }
                                    duration = network.ngps[whicharray - 1].Operationstopdatetime - network.ngps[whicharray - 1].OperationNEXTstartdatetime;
                                    if (duration.TotalMinutes >= 1)
                                    {
                                        network.ngps[whicharray - 1].Totalduration = network.ngps[whicharray - 1].Totalduration + duration;
                                        currentequipment.TimeCounter = currentequipment.TimeCounter + duration;
                                    }
                                    stopprocessed = true;
                                    network.ngps[whicharray - 1].OperationNEXTstartdatetime = dtime;
                                    if (dtime < network.ngps[whicharray - 1].Operationstartdatetime)
                                    {
                                        network.ngps[whicharray - 1].Operationstartdatetime = dtime;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Data line, ';'-separated: lat; lon; alt; date; speed; [v6:
                            // latoffset; lonoffset; heading;] on/off; then, from version 5,
                            // quality; dilution; correction age; satellites; then val1; val2;
                            // val3; line type; note; colour; boom mask. Any field after on/off may
                            // be missing.
                            string[] fields = line.Split(new char[] { ';' });
                            // index walks through fields in step with the layout. Each optional
                            // group moves it on only when that group is read, so later groups are
                            // read from earlier slots when a group is absent.
                            int index = 0;
                            incomplete = false;
                            // Any failure that escapes the field parsers, such as an index past
                            // the end of fields, drops the rest of this line. Values already
                            // parsed stay in the carried variables.
                            try
                            {
                                // parseerror is set only by a failed latitude, longitude or
                                // version 6 implement field. Once it is set, the optional groups
                                // after on/off are skipped and no point is added from this line.
                                bool parseerror = false;
                                equipangle = -1;
                                istart = 0;
                                note = "";
                                // Split always returns at least one element, so the first field
                                // exists for every line that reaches here.
                                fieldtext = fields[index];
                                try
                                {
                                    // Invariant culture makes '.' the decimal separator whatever
                                    // the machine's regional settings are.
                                    lat = Convert.ToDouble(fieldtext, CultureInfo.InvariantCulture);
                                }
                                catch (Exception ex)
                                {
                                    error.log(string.Concat(new string[] { "readposdataversion4(", logfile, ")\r\n", ex.ToString(), "\r\n dlat error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                    parseerror = true;
                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                    {
                                        error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\r\n", ex.ToString(), "\r\n dlat error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                    }
                                }
                                index++;
                                // A line with only one field has no longitude. It is marked
                                // incomplete, and lon keeps the previous line's value.
                                if (index < fields.GetLength(0) && !parseerror)
                                {
                                    fieldtext2 = fields[index];
                                    try
                                    {
                                        lon = Convert.ToDouble(fieldtext2, CultureInfo.InvariantCulture);
                                    }
                                    catch (Exception ex)
                                    {
                                        error.log(string.Concat(new string[] { "readposdataversion4(", logfile, ")\n", ex.ToString(), "\n dlon error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                        parseerror = true;
                                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                                        {
                                            error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\r\n", ex.ToString(), "\r\n dlon error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                        }
                                    }
                                }
                                else
                                {
                                    incomplete = true;
                                }
                                // A latitude of exactly 0 is treated as "no fix". The line is
                                // marked incomplete and no point is added.
                                if (lat == 0)
                                {
                                    incomplete = true;
                                }
                                if (!incomplete && !parseerror)
                                {
                                    index++;
                                    // With only latitude and longitude present, this access
                                    // throws. The outer handler logs it, and the rest of the line,
                                    // the firstpoint step included, is skipped.
                                    fieldtext2 = fields[index];
                                    // Altitude is parsed only when its text changes. A failed
                                    // parse keeps the previous altitude and lets the line
                                    // continue.
                                    if (fieldtext2 != lastaltitude)
                                    {
                                        try
                                        {
                                            altitude = (float)Convert.ToDouble(fieldtext2, CultureInfo.InvariantCulture);
                                            lastaltitude = fieldtext2;
                                        }
                                        catch (Exception ex)
                                        {
                                            error.log(string.Concat(new string[] { "readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n dalt error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                            if (Setup.debug > 0 || Setup.tempdebug > 0)
                                            {
                                                error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n dalt error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                            }
                                        }
                                    }
                                    index++;
                                    // The date text is read on every data line that gets this far,
                                    // but it is converted only under the condition below.
                                    datetext = fields[index];
                                    // The date is parsed only when its text changes. After an
                                    // unrecoverable date error, dtime stays fixed for the rest of
                                    // the file.
                                    if (!dateerror && lastdatetext != datetext)
                                    {
                                        try
                                        {
                                            // Once a file has been found to be day-first, every
                                            // date is turned into month-first before parsing. For
                                            // example, "13/05/2010 08:00:00" becomes "05/13/2010
                                            // 08:00:00". A time-only text keeps its order.
                                            if (swapdaymonth && datetext.Length > 12)
                                            {
                                                string firstpart = datetext.Substring(0, 2);
                                                string secondpart = datetext.Substring(3, 2);
                                                datetext = string.Concat(new string[] { secondpart, "/", firstpart, "/", datetext.Substring(6) });
                                            }
                                            // Long form is "MM/DD/YYYY HH:MM:SS", read by fixed
                                            // character positions. The short form "HH:MM:SS"
                                            // changes only the time and keeps the last parsed
                                            // date.
                                            if (datetext.Length > 12)
                                            {
                                                // For "05/13/2010 08:00:00" the slices give month 5,
                                                // day 13, year 2010 and 08:00:00. A month of 13
                                                // passes int.Parse but makes the DateTime
                                                // constructor below throw, which sends the text to
                                                // the swap retry.
                                                month = int.Parse(datetext.Substring(0, 2));
                                                day = int.Parse(datetext.Substring(3, 2));
                                                year = int.Parse(datetext.Substring(6, 4));
                                                hour = int.Parse(datetext.Substring(11, 2));
                                                minute = int.Parse(datetext.Substring(14, 2));
                                                second = int.Parse(datetext.Substring(17, 2));
                                            }
                                            else
                                            {
                                                // The short form keeps year, month and day from the
                                                // last full date, or from the seeded values if none
                                                // has been read yet.
                                                hour = int.Parse(datetext.Substring(0, 2));
                                                minute = int.Parse(datetext.Substring(3, 2));
                                                second = int.Parse(datetext.Substring(6, 2));
                                            }
                                            // lastdtime takes the previous time before dtime moves
                                            // on. Every run stop set from lastdtime depends on
                                            // this order.
                                            lastdtime = dtime;
                                            dtime = new DateTime(year, month, day, hour, minute, second);
                                            // timediff is positive when the clock went backwards.
                                            // Over 10 minutes, a full date is accepted as a new
                                            // start, so lastdtime is reset and no span is measured
                                            // across the gap.
                                            TimeSpan timediff = lastdtime - dtime;
                                            // For example, 10:00 followed by a full date of the
                                            // same day at 09:40 gives timediff 20 min, so
                                            // lastdtime is also set to 09:40.
                                            if (timediff.TotalMinutes > 10 && datetext.Length > 12)
                                            {
                                                lastdtime = dtime;
                                            }
                                            // A time-only line that goes back more than 10 minutes
                                            // is taken to have passed midnight, so the day is
                                            // advanced by one. For example, 23:58 followed by
                                            // 00:01 gives timediff 1437 min, and dtime moves to
                                            // the next day. Day 31 is not advanced, and an invalid
                                            // date such as 31 April is logged while dtime keeps
                                            // its uncorrected value.
                                            if (timediff.TotalMinutes > 10 && datetext.Length < 12)
                                            {
                                                if (day < 31)
                                                {
                                                    day++;
                                                }
                                                try
                                                {
                                                    dtime = new DateTime(year, month, day, hour, minute, second);
                                                    Console.WriteLine(string.Concat("CORRECTED dtime = ", dtime.ToShortDateString(), " ", dtime.ToLongTimeString()));
                                                }
                                                catch (Exception ex)
                                                {
                                                    error.log(string.Concat(new string[] { "Problem with date time !!! ", ex.Message, " File: ", logfile, " dtime= ", dtime.ToShortDateString(), " ", dtime.ToLongTimeString() }));
                                                }
                                            }
                                            // In foreground loads, a fix earlier than the recorded
                                            // start moves both the start and the next-run start
                                            // back to it.
                                            if (equipment.Operationstartdatetime > dtime && background == 0)
                                            {
                                                System.Diagnostics.Debug.WriteLine(string.Concat("UPDATING equipment.Operationstartdatetime=", equipment.Operationstartdatetime.ToLongDateString(), " ", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                                equipment.Operationstartdatetime = dtime;
                                                equipment.OperationNEXTstartdatetime = dtime;
                                                System.Diagnostics.Debug.WriteLine(string.Concat("equipment.Operationstartdatetime=", equipment.Operationstartdatetime.ToLongDateString(), " ", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                            }
                                            // lastdatetext is updated only when the parse gets
                                            // this far. A text that failed and was rescued by the
                                            // swap retry is therefore parsed again on the next
                                            // line that carries it, this time already swapped.
                                            lastdatetext = datetext;
                                            // The first dated line after an equipment line opens a
                                            // run. A start still in year 2006 is treated as unset,
                                            // and start, stop and next start are all set to this
                                            // fix.
                                            if (equipmentstart)
                                            {
                                                if (whicharray == 0)
                                                {
                                                    // A run opened by an equipment line can move the
                                                    // overall start earlier but never later.
                                                    if (dtime < equipment.Operationstartdatetime)
                                                    {
                                                        equipment.Operationstartdatetime = dtime;
                                                    }
                                                    if (equipment.Operationstartdatetime.Year == 2006)
                                                    {
                                                        equipment.Operationstartdatetime = dtime;
                                                        equipment.Operationstopdatetime = dtime;
                                                        equipment.OperationNEXTstartdatetime = dtime;
                                                    }
                                                }
                                                else
                                                {
                                                    if (dtime < network.ngps[whicharray - 1].Operationstartdatetime)
                                                    {
                                                        network.ngps[whicharray - 1].Operationstartdatetime = dtime;
                                                    }
                                                }
                                                // Opening the run here needs a changed date text. If
                                                // a dated line repeats the last text, the note
                                                // handling below is what acts on equipmentstart.
                                                stopprocessed = false;
                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                {
                                                    Console.WriteLine(string.Concat("equipment.OperationENDstopdatetime = ", equipment.OperationENDstopdatetime.ToShortDateString(), "  ", equipment.OperationENDstopdatetime.ToLongTimeString()));
                                                    Console.WriteLine(string.Concat("equipment.Operationstopdatetime = ", equipment.Operationstopdatetime.ToShortDateString(), " ", equipment.Operationstopdatetime.ToLongTimeString()));
                                                    Console.WriteLine(string.Concat("equipment.OperationNEXTstartdatetime = ", equipment.OperationNEXTstartdatetime.ToShortDateString(), " ", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                                    Console.WriteLine(string.Concat("equipment.Operationstartdatetime = ", equipment.Operationstartdatetime.ToShortDateString(), " ", equipment.Operationstartdatetime.ToLongTimeString()));
                                                    error.writedebug(string.Concat("equipment.OperationNEXTstartdatetime=", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                                    error.glog(string.Concat("EquipmentSTART equipment.OperationNEXTstartdatetime=", equipment.OperationNEXTstartdatetime.ToShortDateString(), " ", equipment.OperationNEXTstartdatetime.ToLongTimeString()), "duration.log");
                                                    Console.WriteLine(string.Concat("EquipmentSTART equipment.OperationNEXTstartdatetime=", equipment.OperationNEXTstartdatetime.ToShortDateString(), " ", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // For example, "13/05/2010 08:00:00" fails on month 13
                                            // and is rewritten as "05/13/2010 08:00:00", which
                                            // Convert.ToDateTime with invariant culture reads
                                            // month first. A line rescued this way skips the
                                            // start-time update and the run-opening step that
                                            // follow the constructor above.
                                            try
                                            {
                                                // If parsing failed, it is retried once with day and
                                                // month swapped. On success the swap applies to
                                                // every later date in the file. If that also fails,
                                                // dateerror stops all further date parsing.
                                                string firstpart = datetext.Substring(0, 2);
                                                string secondpart = datetext.Substring(3, 2);
                                                datetext = string.Concat(new string[] { secondpart, "/", firstpart, "/", datetext.Substring(6) });
                                                // The parts of the parsed time are copied back, so a
                                                // later time-only text builds on this date.
                                                dtime = Convert.ToDateTime(datetext, CultureInfo.InvariantCulture);
                                                year = dtime.Year;
                                                month = dtime.Month;
                                                day = dtime.Day;
                                                hour = dtime.Hour;
                                                minute = dtime.Minute;
                                                second = dtime.Second;
                                                swapdaymonth = true;
                                            }
                                            catch (Exception exswap)
                                            {
                                                error.log(string.Concat(new string[] { "readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n", exswap.ToString(), "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                dateerror = true;
                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                {
                                                    error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n", exswap.ToString(), "\r\n", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                }
                                            }
                                        }
                                    }
                                    index++;
                                    // A missing or empty speed field keeps the previous speed.
                                    if (index < fields.Length && !parseerror)
                                    {
                                        speedtext = fields[index];
                                        // A speed that fails to parse is logged and leaves the
                                        // last speed in place.
                                        try
                                        {
                                            if (speedtext.Length > 0)
                                            {
                                                speed = (float)Convert.ToDouble(speedtext, CultureInfo.InvariantCulture);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            error.log(string.Concat(new string[] { "readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n speed error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                            if (Setup.debug > 0 || Setup.tempdebug > 0)
                                            {
                                                error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n speed error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                            }
                                        }
                                    }
                                    // Fewer than five fields means there is no on/off field, so
                                    // the point keeps its earlier on/off state and width.
                                    if (fields.Length < 5)
                                    {
                                        incomplete = true;
                                    }
                                    if (!incomplete && !parseerror)
                                    {
                                        index++;
                                        // Version 6 lines carry the implement position and heading
                                        // before the on/off field. They are copied into the live
                                        // implement variables as they are read.
                                        if (lversion == 6)
                                        {
                                            fieldtext = fields[index];
                                            try
                                            {
                                                // A failed implement field sets parseerror, so no
                                                // point is added. The remaining implement fields and
                                                // the on/off field are still read.
                                                point.latoffset = Convert.ToDouble(fieldtext, CultureInfo.InvariantCulture);
                                                JHGPS.pvt_latitudeEquip = point.latoffset;
                                            }
                                            catch (Exception ex)
                                            {
                                                error.log(string.Concat(new string[] { "readposdataversion4(", logfile, ")\r\n", ex.ToString(), "\r\n dlat error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                parseerror = true;
                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                {
                                                    error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\r\n", ex.ToString(), "\r\n latoffset error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                }
                                            }
                                            index++;
                                            fieldtext2 = fields[index];
                                            try
                                            {
                                                point.lonoffset = Convert.ToDouble(fieldtext2, CultureInfo.InvariantCulture);
                                                JHGPS.pvt_longitudeEquip = point.lonoffset;
                                            }
                                            catch (Exception ex)
                                            {
                                                error.log(string.Concat(new string[] { "readposdataversion4(", logfile, ")\n", ex.ToString(), "\n dlon error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                parseerror = true;
                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                {
                                                    error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\r\n", ex.ToString(), "\r\n lonoffset error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                }
                                            }
                                            index++;
                                            string headingtext = fields[index];
                                            try
                                            {
                                                float heading = (float)Convert.ToDouble(headingtext, CultureInfo.InvariantCulture);
                                                // A heading of -1 or below means none was recorded.
                                                // equipangle then stays -1, and the tractor heading
                                                // is used later.
                                                if (heading > -1f)
                                                {
                                                    JHGPS.pvt_HeadingEquip = heading;
                                                    point.equipangle = (float)JHGPS.ConvertFromCompasstoFGPS(heading);
                                                    equipangle = point.equipangle;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                error.log(string.Concat(new string[] { "readposdataversion4(", logfile, ")\n", ex.ToString(), "\n dlon error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                parseerror = true;
                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                {
                                                    error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\r\n", ex.ToString(), "\r\n lonoffset error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                }
                                            }
                                            index++;
                                        }
                                        // Any on/off text other than exactly "1", including "1.0"
                                        // or an empty field, counts as off.
                                        onofftext = fields[index];
                                        // Equipment on takes the full width of the current
                                        // equipment. Equipment off takes width 0, which is later
                                        // treated as no coverage.
                                        if (onofftext == "1")
                                        {
                                            equiponoff = 1;
                                            // This is the full equipment width. For boom equipment
                                            // it is narrowed later, when the point is built, from
                                            // the active booms.
                                            point.equipsize = currentequipment.equipsize;
                                        }
                                        else
                                        {
                                            equiponoff = 0;
                                            point.equipsize = 0f;
                                        }
                                    }
                                    bool nosatfield = false;
                                    // The optional fields are read only if at least two fields
                                    // remain after on/off.
                                    if (fields.Length > index + 2 && !parseerror)
                                    {
                                        // Version 4 logs have no quality group, so for them the
                                        // next field after on/off is val1.
                                        if (lversion > 4)
                                        {
                                            bool hasquality = true;
                                            index++;
                                            string fieldvalue;
                                            try
                                            {
                                                fieldvalue = fields[index];
                                                if (fieldvalue.Length > 0)
                                                {
                                                    if (fieldvalue != lastquality)
                                                    {
                                                        // A quality of "0.0" or an unchanged text keeps the
                                                        // previous value.
                                                        if (fieldvalue != "0.0")
                                                        {
                                                            point.gpsquality = Convert.ToInt16(fieldvalue, CultureInfo.InvariantCulture);
                                                            lastquality = fieldvalue;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // An empty quality field means dilution, correction
                                                    // age and satellites are absent. The index is
                                                    // stepped back so that val1 is read from this same
                                                    // slot.
                                                    hasquality = false;
                                                    // Because val1 is then read from the empty quality
                                                    // slot, it becomes 0, and val2 comes from the field
                                                    // after it.
                                                    index--;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                {
                                                    error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n gpsquality error text=", line, "\r\n iStart,ilen", istart.ToString(), ",", ilen.ToString(), "\r\n", ex.StackTrace }));
                                                }
                                            }
                                            // Dilution, correction age and satellites are each
                                            // parsed in their own try, so one bad value is skipped
                                            // and the others are still read. Failures here are
                                            // reported only in debug modes.
                                            if (hasquality)
                                            {
                                                try
                                                {
                                                    index++;
                                                    fieldvalue = fields[index];
                                                    if (fieldvalue != lastdilution)
                                                    {
                                                        point.dilution = (float)Convert.ToDouble(fieldvalue, CultureInfo.InvariantCulture);
                                                        lastdilution = fieldvalue;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                    {
                                                        error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n dilution error text=", line, "\r\n iStart,ilen", istart.ToString(), ",", ilen.ToString(), "\r\n", ex.StackTrace }));
                                                    }
                                                }
                                                try
                                                {
                                                    index++;
                                                    // Correction age has no text cache and is converted
                                                    // on every line that reaches it.
                                                    point.correctionage = (float)Convert.ToDouble(fields[index], CultureInfo.InvariantCulture);
                                                }
                                                catch (Exception ex)
                                                {
                                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                    {
                                                        error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n correctionage error text=", line, "\r\n iStart,ilen", istart.ToString(), ",", ilen.ToString(), "\r\n", ex.StackTrace }));
                                                    }
                                                }
                                                try
                                                {
                                                    index++;
                                                    fieldvalue = fields[index];
                                                    // An "N" or "L" in the satellites slot is a shorter
                                                    // layout with no val fields. The line type is then
                                                    // read from this same index.
                                                    if (fieldvalue == "N" || fieldvalue == "L")
                                                    {
                                                        nosatfield = true;
                                                    }
                                                    else if (fieldvalue.Length > 0)
                                                    {
                                                        point.satinview = (byte)Convert.ToInt16(fieldvalue, CultureInfo.InvariantCulture);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                    {
                                                        error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n correctionage error text=", line, "\r\n iStart,ilen", istart.ToString(), ",", ilen.ToString(), "\r\n", ex.StackTrace }));
                                                    }
                                                }
                                            }
                                        }
                                        // The second length test uses the index reached after the
                                        // quality group. A line that ends at the satellites field
                                        // therefore reads no val, line-type, note, colour or boom
                                        // fields.
                                        if (fields.Length > index + 2 && !parseerror)
                                        {
                                            if (!nosatfield)
                                            {
                                                try
                                                {
                                                    index++;
                                                    if (fields[index].Length > 0)
                                                    {
                                                        // An empty val field sets 0 instead of keeping the
                                                        // previous value. A bad one keeps the previous value
                                                        // and produces only a debug message.
                                                        val1 = Convert.ToDouble(fields[index], CultureInfo.InvariantCulture);
                                                    }
                                                    else
                                                    {
                                                        val1 = 0;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                    {
                                                        error.writedebug(string.Concat(new string[] { " readposdataversion4(", logfile, ")\n", ex.ToString(), "\r\n speed error text=", line, "\r\n", datetext, "\r\n", ex.StackTrace }));
                                                    }
                                                }
                                                try
                                                {
                                                    index++;
                                                    if (fields[index].Length > 0)
                                                    {
                                                        val2 = Convert.ToDouble(fields[index], CultureInfo.InvariantCulture);
                                                    }
                                                    else
                                                    {
                                                        val2 = 0;
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                try
                                                {
                                                    index++;
                                                    if (fields[index].Length > 0)
                                                    {
                                                        val3 = Convert.ToDouble(fields[index], CultureInfo.InvariantCulture);
                                                        // For these device codes with equipment on, the
                                                        // colours come from the yield legend. The values
                                                        // used are those held on point, which at this step
                                                        // are still the previous line's values.
                                                        if ((currentequipment.device == 13 || currentequipment.device == 16 || currentequipment.device == 4) && point.equiponoff == 1)
                                                        {
                                                            Yield.weight = point.val3;
                                                            // equipsize is converted from feet to metres with
                                                            // the factor 0.3048.
                                                            color = Yield.getRangefromLegend(point.val1, point.equipsize * 0.3048, point.speed, 2);
                                                            color2 = Yield.getRangefromLegend(point.val2, point.equipsize * 0.3048, point.speed, 3);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        val3 = 0;
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                // This step moves past val3 to the line-type field.
                                                index++;
                                            }
                                            // An empty line-type field keeps the previous type.
                                            // "L" continues a line and "N" starts a new one.
                                            if (index < fields.Length)
                                            {
                                                if (fields[index].Length > 0)
                                                {
                                                    linetype = fields[index];
                                                }
                                            }
                                            index++;
                                            if (index < fields.Length)
                                            {
                                                string notefield = fields[index];
                                                // An empty note still enters this block when an
                                                // equipment start is pending, so that the first
                                                // point with the new equipment opens a run.
                                                if (notefield.Length > 0 || equipmentstart)
                                                {
                                                    note = notefield;
                                                    // START, STOP and equipment starts drive run timing
                                                    // only in foreground loads. STOP forces a close of
                                                    // the open run at the previous fix's time.
                                                    if ((note == "START" || equipmentstart || note == "STOP") && background == 0)
                                                    {
                                                        // STOP always goes through the closing branch below,
                                                        // whether or not a run was open.
                                                        if (note == "STOP")
                                                        {
                                                            System.Diagnostics.Debug.WriteLine(line);
                                                            stopprocessed = false;
                                                        }
                                                        equipmentstart = false;
                                                        System.Diagnostics.Debug.WriteLine(string.Concat("NOTE START EquipmentSTART=", equipmentstart));
                                                        // For example, with a run opened at 08:00 and a STOP
                                                        // note on a 10:00 line that follows a 09:59 line,
                                                        // the stop is 09:59 and 119 minutes are added. The
                                                        // next start becomes 10:00, and the run stays closed
                                                        // because only START reopens it at the end of this
                                                        // block.
                                                        if (!stopprocessed)
                                                        {
                                                            // START while a run is open closes it at the
                                                            // previous time, and the step at the end of this
                                                            // block then reopens it at this line's time.
                                                            if (note == "START")
                                                            {
                                                                stopprocessed = false;
                                                                if (whicharray == 0)
                                                                {
                                                                    equipment.Operationstopdatetime = lastdtime;
                                                                }
                                                                else
                                                                {
                                                                    network.ngps[whicharray - 1].Operationstopdatetime = lastdtime;
                                                                }
                                                                // If the clock went backwards, the stop is pulled
                                                                // back to dtime. This keeps the closed span from
                                                                // running past the current fix.
                                                                if (lastdtime > dtime)
                                                                {
                                                                    if (whicharray == 0)
                                                                    {
                                                                        equipment.Operationstopdatetime = dtime;
                                                                    }
                                                                    else
                                                                    {
                                                                        network.ngps[whicharray - 1].Operationstopdatetime = dtime;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (whicharray == 0)
                                                                {
                                                                    equipment.Operationstopdatetime = lastdtime;
                                                                }
                                                                else
                                                                {
                                                                    network.ngps[whicharray - 1].Operationstopdatetime = lastdtime;
                                                                }
                                                                Console.WriteLine(string.Concat("equipment.Operationstopdatetime = ", equipment.Operationstopdatetime.ToShortDateString(), " ", equipment.Operationstopdatetime.ToLongTimeString()));
                                                                Console.WriteLine(string.Concat("lastdtime = ", lastdtime.ToShortDateString(), " ", lastdtime.ToLongTimeString()));
                                                            }
                                                            if (whicharray == 0)
                                                            {
                                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                                {
                                                                    Console.WriteLine(string.Concat("equipment.OperationENDstopdatetime = ", equipment.OperationENDstopdatetime.ToShortDateString(), "  ", equipment.OperationENDstopdatetime.ToLongTimeString()));
                                                                    Console.WriteLine(string.Concat("equipment.Operationstopdatetime = ", equipment.Operationstopdatetime.ToShortDateString(), " ", equipment.Operationstopdatetime.ToLongTimeString()));
                                                                    Console.WriteLine(string.Concat("equipment.OperationNEXTstartdatetime = ", equipment.OperationNEXTstartdatetime.ToShortDateString(), " ", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                                                    Console.WriteLine(string.Concat("equipment.Operationstartdatetime = ", equipment.Operationstartdatetime.ToShortDateString(), " ", equipment.Operationstartdatetime.ToLongTimeString()));
                                                                }
                                                                if (equipment.OperationENDstopdatetime < equipment.Operationstopdatetime)
                                                                {
                                                                    equipment.OperationENDstopdatetime = equipment.Operationstopdatetime;
                                                                }
                                                                duration = equipment.Operationstopdatetime - equipment.OperationNEXTstartdatetime;
                                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                                {
                                                                    Console.WriteLine(string.Concat("times = ", duration.TotalMinutes, " min"));
                                                                }
                                                                // Spans over a day are reduced by whole days, as in
                                                                // the equipment-change close.
                                                                if (duration.TotalMinutes > 1440)
                                                                {
                                                                    // TimeSpan(1, 0, 0, 0) is one day, the same amount
                                                                    // as the 24-hour span used at an equipment change.
                                                                    TimeSpan oneday = new TimeSpan(1, 0, 0, 0);
                                                                    while (duration.TotalMinutes > 1440)
                                                                    {
                                                                        duration = duration - oneday;
                                                                    }
                                                                }
                                                                // Spans under a minute add nothing. This includes
                                                                // negative spans, where the stop is earlier than the
                                                                // next start.
                                                                if (duration.TotalMinutes >= 1)
                                                                {
                                                                    equipment.Totalduration = equipment.Totalduration + duration;
                                                                    currentequipment.TimeCounter = currentequipment.TimeCounter + duration;
                                                                }
                                                                stopprocessed = true;
                                                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                                                {
                                                                    if (duration.TotalMinutes > 1)
                                                                    {
                                                                        Console.WriteLine(string.Concat("equipment.OperationNEXTstartdatetime = ", equipment.OperationNEXTstartdatetime.ToLongTimeString()));
                                                                        error.glog(string.Concat(new object[] { "stopprocessed = true Adding ", duration.TotalMinutes, " minutes. New equipment.Totalduration =", equipment.Totalduration.TotalMinutes, " min equipment.Operationstopdatetime=", equipment.Operationstopdatetime.ToLongDateString(), " ", equipment.Operationstopdatetime.ToLongTimeString(), " START=", equipment.OperationNEXTstartdatetime.ToShortDateString(), " ", equipment.OperationNEXTstartdatetime.ToShortTimeString() }), "duration.log");
                                                                        Console.WriteLine(string.Concat(new object[] { "stopprocessed = true Adding ", duration.TotalMinutes, " minutes. New equipment.Totalduration =", equipment.Totalduration.TotalMinutes, " min equipment.Operationstopdatetime=", equipment.Operationstopdatetime.ToShortDateString(), " ", equipment.Operationstopdatetime.ToShortTimeString(), " START=", equipment.OperationNEXTstartdatetime.ToShortDateString(), " ", equipment.OperationNEXTstartdatetime.ToShortTimeString() }));
                                                                    }
                                                                }
                                                                // The next run is measured from this line. START
                                                                // reopens it below, while STOP or a pending
                                                                // equipment start leaves it closed.
                                                                equipment.OperationNEXTstartdatetime = dtime;
                                                                if (dtime < equipment.Operationstartdatetime)
                                                                {
                                                                    equipment.Operationstartdatetime = dtime;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Network units get the same close without the
                                                                // one-day reduction or logging.
                                                                if (network.ngps[whicharray - 1].OperationENDstopdatetime < network.ngps[whicharray - 1].Operationstopdatetime)
                                                                {
                                                                    network.ngps[whicharray - 1].OperationENDstopdatetime = network.ngps[whicharray - 1].Operationstopdatetime;
                                                                }
                                                                duration = network.ngps[whicharray - 1].Operationstopdatetime - network.ngps[whicharray - 1].OperationNEXTstartdatetime;
                                                                if (duration.TotalMinutes >= 1)
                                                                {
                                                                    network.ngps[whicharray - 1].Totalduration = network.ngps[whicharray - 1].Totalduration + duration;
                                                                    currentequipment.TimeCounter = currentequipment.TimeCounter + duration;
                                                                }
                                                                stopprocessed = true;
                                                                network.ngps[whicharray - 1].OperationNEXTstartdatetime = dtime;
                                                                if (dtime < network.ngps[whicharray - 1].Operationstartdatetime)
                                                                {
                                                                    network.ngps[whicharray - 1].Operationstartdatetime = dtime;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // If no run was open, this point starts one.
                                                            if (whicharray == 0)
                                                            {
                                                                equipment.OperationNEXTstartdatetime = dtime;
                                                                if (dtime < equipment.Operationstartdatetime)
                                                                {
                                                                    equipment.Operationstartdatetime = dtime;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                network.ngps[whicharray - 1].OperationNEXTstartdatetime = dtime;
                                                                if (dtime < network.ngps[whicharray - 1].Operationstartdatetime)
                                                                {
                                                                    network.ngps[whicharray - 1].Operationstartdatetime = dtime;
                                                                }
                                                            }
                                                            stopprocessed = false;
                                                        }
                                                        // START leaves a run open after either branch.
                                                        if (note == "START")
                                                        {
                                                            stopprocessed = false;
                                                        }
                                                    }
                                                }
                                            }
                                            try
                                            {
                                                index++;
                                                // A colour field of "0.0" keeps the previous colour.
                                                // These device codes then overwrite the colour from
                                                // the yield legend.
                                                if (fields[index] != "0.0")
                                                {
                                                    color = Convert.ToByte(fields[index], CultureInfo.InvariantCulture);
                                                    // These colour overrides use device codes 16 and 4
                                                    // only, while the val3 step above also uses 13.
                                                    if ((currentequipment.device == 16 || currentequipment.device == 4) && point.equiponoff == 1)
                                                    {
                                                        Yield.weight = point.val3;
                                                        color = Yield.getRangefromLegend(point.val1, point.equipsize * 0.3048, point.speed, 2);
                                                        color2 = Yield.getRangefromLegend(point.val2, point.equipsize * 0.3048, point.speed, 3);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                index++;
                                                if (fields[index].Length > 0)
                                                {
                                                    if (fields[index] != "0.0")
                                                    {
                                                        // The low byte switches booms 1–8 and the second
                                                        // byte switches booms 9–10. For example, a mask of
                                                        // 769 gives boom18 = 1 and boom28 = 3.
                                                        int boommask = Convert.ToInt32(fields[index], CultureInfo.InvariantCulture);
                                                        boom18 = (byte)(boommask & 255);
                                                        // 65280 keeps the second byte, and the shift brings
                                                        // it down to the range 0 to 255.
                                                        boom28 = (byte)((boommask & 65280) >> 8);
                                                        point.boom18 = boom18;
                                                        point.boom28 = boom28;
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                bool newposition = true;
                                // A repeat of the last coordinates is dropped, unless it carries a
                                // note or starts a new line. A latitude of 0 is never added.
                                if (lastlat == lat && lastlon == lon && note.Length < 1 && linetype == "L")
                                {
                                    newposition = false;
                                }
                                if (lat == 0)
                                {
                                    newposition = false;
                                }
                                if (newposition && !parseerror)
                                {
                                    // Only now does point take this line's position, on/off state,
                                    // time and line type. The colour and yield lookups above
                                    // therefore saw the previous line's values.
                                    point.latitude = lat;
                                    point.longitude = lon;
                                    point.equiponoff = equiponoff;
                                    point.datetime = dtime;
                                    point.line = linetype;
                                    // Background mode 2 drops every note, so it adds no markers.
                                    if (background == 2)
                                    {
                                        note = "";
                                    }
                                    // notenumber is cleared for every new point and is set below
                                    // only for numbered note markers.
                                    point.notenumber = 0;
                                    point.note = note;
                                    point.speed = speed;
                                    point.altitude = altitude;
                                    // Note effects apply only to new positions. A note on a line
                                    // with latitude 0 or a parse error has no effect.
                                    if (note.Length > 0)
                                    {
                                        if (whicharray == 0)
                                        {
                                            // Note markers and area bounds are handled only for
                                            // the main array, while pointA and pointB below also
                                            // apply to network arrays.
                                            if (note.IndexOf("note") == 0)
                                            {
                                                // "note4" markers take their numbers from ONCounter.
                                                // Other note markers are numbered only in foreground
                                                // loads. Background loads prefix "bg-".
                                                if (note == "note4")
                                                {
                                                    // ONCounter grows for "note4" in foreground loads
                                                    // and in the background modes that keep notes, while
                                                    // other note markers get numbers only in foreground
                                                    // loads.
                                                    Draw2D.ONCounter++;
                                                    point.notenumber = Draw2D.ONCounter;
                                                }
                                                else if (background == 0)
                                                {
                                                    Draw2D.lastNotenumber++;
                                                    point.notenumber = Draw2D.lastNotenumber;
                                                }
                                                // Only background mode 1 adds the prefix; mode 3
                                                // keeps the note as written.
                                                if (background == 1)
                                                {
                                                    point.note = string.Concat("bg-", note);
                                                }
                                            }
                                            int notepos = note.IndexOf("OUTSIDE-AUTO");
                                            // "OUTSIDE-AUTO" is followed directly by an acreage.
                                            // For example, "OUTSIDE-AUTO12.5" gives 12.5. It is
                                            // used only if no area has been set yet and it was not
                                            // set manually.
                                            if (notepos > -1 && Draw2D.AcresinArea == 0)
                                            {
                                                try
                                                {
                                                    // The end index is set even when the acreage was set
                                                    // manually. Only the acreage itself is protected by
                                                    // AcresinAreaSET.
                                                    Draw2D.Endposforareacalc = Draw2D.DrawGPSarraypos + 1;
                                                    if (Draw2D.AcresinAreaSET != 1)
                                                    {
                                                        // The end index points at the slot this point will
                                                        // occupy once added.
                                                        Draw2D.AcresinArea = Convert.ToDouble(note.Substring(notepos + 12), CultureInfo.InvariantCulture);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            notepos = note.IndexOf("OUTSIDE-START");
                                            if (notepos > -1)
                                            {
                                                try
                                                {
                                                    // An explicit OUTSIDE-START marks the slot this
                                                    // point will take. Unlike the automatic start below,
                                                    // it replaces a start that is already set.
                                                    Draw2D.Startposforareacalc = Draw2D.DrawGPSarraypos + 1;
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            notepos = note.IndexOf("OUTSIDE-END");
                                            if (notepos > -1)
                                            {
                                                try
                                                {
                                                    // OUTSIDE-END sets the end only while the end index
                                                    // is still below 10, so an earlier end is not
                                                    // overwritten.
                                                    if (Draw2D.Endposforareacalc < 10)
                                                    {
                                                        Draw2D.Endposforareacalc = Draw2D.DrawGPSarraypos + 1;
                                                        if (Draw2D.AcresinAreaSET != 1)
                                                        {
                                                            // "OUTSIDE-END" is 11 characters, so "OUTSIDE-END8"
                                                            // gives 8. Text after it that is not a number lands
                                                            // in the empty handler and leaves the acreage
                                                            // unchanged, though the end index was already set.
                                                            Draw2D.AcresinArea = Convert.ToDouble(note.Substring(notepos + 11), CultureInfo.InvariantCulture);
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        // pointA starts a new AB line, clears B and switches
                                        // navigation to contour mode.
                                        if (note == "pointA")
                                        {
                                            Draw2D.AB_pointALat = lat;
                                            Draw2D.AB_pointALon = lon;
                                            Draw2D.AB_pointBLat = 0;
                                            Draw2D.AB_pointBLon = 0;
                                            JHGPS.navigationmode = 0;
                                            this.toolStripStatusNAV.Text = Setup.Getrmstring("Contour", "Contour");
                                        }
                                        if (note == "pointB")
                                        {
                                            // A pointB equal to pointA is ignored. An AB pair
                                            // already in ABpoints, matched by exact coordinates,
                                            // is not added again.
                                            if (Draw2D.AB_pointALat != lat || Draw2D.AB_pointALon != lon)
                                            {
                                                Draw2D.AB_pointBLat = lat;
                                                Draw2D.AB_pointBLon = lon;
                                                Draw2D.ABLATLON aBLATLON = new Draw2D.ABLATLON(Draw2D.AB_pointALat, Draw2D.AB_pointALon, Draw2D.AB_pointBLat, Draw2D.AB_pointBLon, 0, 0, Draw2D.AB_pointName);
                                                aBLATLON.whicharray = whicharray;
                                                bool abexists = false;
                                                Draw2D.ABLATLON item = new Draw2D.ABLATLON(Draw2D.AB_pointALat, Draw2D.AB_pointALon, Draw2D.AB_pointBLat, Draw2D.AB_pointBLon, 0, 0, Draw2D.AB_pointName);
                                                for (int j = 0; j < Draw2D.ABpoints.Count; j++)
                                                {
                                                    item = (Draw2D.ABLATLON)Draw2D.ABpoints[j];
                                                    if (item.AX == aBLATLON.AX && item.AY == aBLATLON.AY && item.BX == aBLATLON.BX && item.BY == aBLATLON.BY)
                                                    {
                                                        abexists = true;
                                                        break;
                                                    }
                                                }
                                                if (!abexists)
                                                {
                                                    Draw2D.ABpoints.Add(aBLATLON);
                                                    // Only the main array switches navigation to AB
                                                    // mode. A pair read for a network unit is stored
                                                    // with its array number but leaves navigation alone.
                                                    if (whicharray == 0)
                                                    {
                                                        JHGPS.navigationmode = 1;
                                                        this.toolStripStatusNAV.Text = string.Concat("AB ", aBLATLON.name);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // With equipment off, no boom counts as on.
                                    if (equiponoff == 0)
                                    {
                                        point.boom18 = 0;
                                        point.boom28 = 0;
                                    }
                                    // With booms, the width is the sum of the active boom widths
                                    // divided by 12, capped at the equipment width. For example,
                                    // booms of 240 and 240 give 40; with an equipment width of 30
                                    // the result is 30.
                                    if (currentequipment.nobooms > 0 && equiponoff == 1)
                                    {
                                        float width = point.equipsize;
                                        point.boom18 = boom18;
                                        point.boom28 = boom28;
                                        if (currentequipment.nobooms > 0)
                                        {
                                            double boomwidth = 0;
                                            if ((boom18 & 1) > 0)
                                            {
                                                boomwidth = currentequipment.boom1;
                                            }
                                            if ((boom18 & 2) > 0)
                                            {
                                                boomwidth = boomwidth + currentequipment.boom2;
                                            }
                                            if ((boom18 & 4) > 0)
                                            {
                                                boomwidth = boomwidth + currentequipment.boom3;
                                            }
                                            // With three booms, only bits 1 to 3 count. For
                                            // example, nobooms 3 and mask 15 add booms 1 to 3 and
                                            // ignore the bit for boom 4.
                                            if (currentequipment.nobooms > 3)
                                            {
                                                if ((boom18 & 8) > 0)
                                                {
                                                    boomwidth = boomwidth + currentequipment.boom4;
                                                }
                                                if ((boom18 & 16) > 0)
                                                {
                                                    boomwidth = boomwidth + currentequipment.boom5;
                                                }
                                                if ((boom18 & 32) > 0)
                                                {
                                                    boomwidth = boomwidth + currentequipment.boom6;
                                                }
                                                if ((boom18 & 64) > 0)
                                                {
                                                    boomwidth = boomwidth + currentequipment.boom7;
                                                }
                                                if ((boom18 & 128) > 0)
                                                {
                                                    boomwidth = boomwidth + currentequipment.boom8;
                                                }
                                                if ((boom28 & 1) > 0)
                                                {
                                                    boomwidth = boomwidth + currentequipment.boom9;
                                                }
                                                if ((boom28 & 2) > 0)
                                                {
                                                    boomwidth = boomwidth + currentequipment.boom10;
                                                }
                                            }
                                            width = (float)(boomwidth / 12);
                                        }
                                        else
                                        {
                                            width = currentequipment.equipsize;
                                        }
                                        // The cap also limits boom sums that exceed the equipment
                                        // width. With every boom bit clear, the width becomes 0.
                                        if (width > currentequipment.equipsize)
                                        {
                                            width = currentequipment.equipsize;
                                        }
                                        point.equipsize = width;
                                    }
                                    point.color = color;
                                    point.color2 = color2;
                                    bool addpoint = true;
                                    // In markers-only mode, only points with a note are added.
                                    // Each one is marked "N" so that markers are never joined by
                                    // lines.
                                    if (Markersonly)
                                    {
                                        // A note must be at least two characters to count as a
                                        // marker, so a one-character note is left out in this
                                        // mode.
                                        if (point.note.Length > 1)
                                        {
                                            addpoint = true;
                                            point.line = "N";
                                        }
                                        else
                                        {
                                            addpoint = false;
                                        }
                                    }
                                    if (point.note.Length < 1)
                                    {
                                        if (whicharray == 0)
                                        {
                                            // The first equipment-on point of the main array
                                            // without a note sets the outside-area start
                                            // automatically. Hand-wand equipment is excluded.
                                            if (Draw2D.Startposforareacalc < 0 && point.equiponoff == 1 && !handwand)
                                            {
                                                // The automatic start uses the current last index,
                                                // the point before this one, while an explicit
                                                // OUTSIDE-START uses the next slot. Giving the point
                                                // this note also exempts it from the thinning test
                                                // below.
                                                Draw2D.Startposforareacalc = Draw2D.DrawGPSarraypos;
                                                point.note = "OUTSIDE-START";
                                                System.Diagnostics.Debug.WriteLine(string.Concat("OUTSIDE-START=", Draw2D.DrawGPSarraypos.ToString()));
                                            }
                                        }
                                    }
                                    else if (point.note.IndexOf("note") == 0 || point.note.IndexOf("bg-note") == 0)
                                    {
                                        shape.shapepoint shapepoint = new shape.shapepoint();
                                        shapepoint.narray = whicharray;
                                        shapepoint.dlat = point.latitude;
                                        shapepoint.dlon = point.longitude;
                                        shapepoint.imagename = point.note;
                                        shapepoint.arrayref = Draw2D.DrawGPSarraypos + 1;
                                        if (point.notenumber > 0)
                                        {
                                            shapepoint.Ident = point.notenumber.ToString();
                                        }
                                        shape.addshapepoint(shapepoint, true, true);
                                        point.note = "";
                                    }
                                    // With a hand-wand, a change of equipment, or the first few
                                    // points, starts a new line so that separate spots are not
                                    // joined.
                                    if (handwand && whicharray == 0)
                                    {
                                        // With an index of 0 or -1 there is no earlier point to
                                        // compare with, so the point starts a new line.
                                        if (Draw2D.DrawGPSarraypos > 0)
                                        {
                                            if (whicharray == 0)
                                            {
                                                prevpoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                                            }
                                            else
                                            {
                                                prevpoint = (gpspoint)network.ngps[whicharray - 1].gpsarray[network.ngps[whicharray - 1].gpsarray.Count - 1];
                                            }
                                            if (prevpoint.equipmentID != point.equipmentID)
                                            {
                                                point.line = "N";
                                            }
                                        }
                                        else
                                        {
                                            point.line = "N";
                                        }
                                    }
                                    // angle starts from the last heading, and the branches below
                                    // may replace it.
                                    float angle = Draw2D.lastangle;
                                    int lastpos = Draw2D.DrawGPSarraypos;
                                    if (whicharray > 0)
                                    {
                                        lastpos = network.ngps[whicharray - 1].gpsarray.Count - 1;
                                    }
                                    // The heading is measured from the point anglestep positions
                                    // back, not the previous point, so that GPS jitter has less
                                    // effect.
                                    if (lastpos - anglestep > 0 && point.line == "L" && angleskip == 0)
                                    {
                                        angleskip = 0;
                                        if (whicharray == 0)
                                        {
                                            prevpoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - anglestep];
                                        }
                                        else
                                        {
                                            prevpoint = (gpspoint)network.ngps[whicharray - 1].gpsarray[lastpos - anglestep];
                                        }
                                        angle = JHGPS.angle(false, prevpoint.latitude, prevpoint.longitude, lat, lon);
                                        anglestep = 2;
                                    }
                                    else if (point.line == "N" && lastpos > anglestep)
                                    {
                                        // After an "N" point, angleskip counts the following
                                        // points. With lastpos 10, the "N" point takes its heading
                                        // from index 8, the next "L" point measures from
                                        // Draw2D.lastlat and lastlon, and the one after that
                                        // (angleskip 3) recomputes the previous point's heading
                                        // and edges and sets anglestep 1. The next point then
                                        // measures from one point back before anglestep returns to
                                        // 2.
                                        angleskip = 1;
                                        if (whicharray == 0)
                                        {
                                            prevpoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - anglestep];
                                        }
                                        else
                                        {
                                            prevpoint = (gpspoint)network.ngps[whicharray - 1].gpsarray[lastpos - anglestep];
                                        }
                                        angle = JHGPS.angle(false, prevpoint.latitude, prevpoint.longitude, lat, lon);
                                    }
                                    else
                                    {
                                        if (angleskip != 0)
                                        {
                                            angleskip++;
                                        }
                                        if (angleskip > 2)
                                        {
                                            angleskip = 0;
                                            if (whicharray == 0)
                                            {
                                                prevpoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                                            }
                                            else
                                            {
                                                prevpoint = (gpspoint)network.ngps[whicharray - 1].gpsarray[lastpos];
                                            }
                                            angle = JHGPS.angle(false, prevpoint.latitude, prevpoint.longitude, lat, lon);
                                            // The previous point takes the heading towards this
                                            // point, and the current point later gets the same
                                            // value.
                                            prevpoint.angle = angle;
                                            lat1 = prevpoint.latitude1;
                                            lon1 = prevpoint.longitude1;
                                            lat2 = prevpoint.latitude2;
                                            lon2 = prevpoint.longitude2;
                                            latoffset = prevpoint.latitude;
                                            lonoffset = prevpoint.longitude;
                                            // Recomputes the swath edge coordinates and implement
                                            // offset from the point's position, heading, width and
                                            // booms.
                                            JHGPS.setoutsidelatlon2(whicharray, ref prevpoint.offsetposition, prevpoint.equipsize, prevpoint.equipmentID, currentequipment, prevpoint.latitude, prevpoint.longitude, prevpoint.angle, prevpoint.boom18, prevpoint.boom28, ref lat1, ref lon1, ref lat2, ref lon2, ref latoffset, ref lonoffset, ref equipangle);
                                            // -1 means no implement heading was supplied, so the
                                            // tractor heading is used.
                                            if (equipangle == -1)
                                            {
                                                equipangle = prevpoint.angle;
                                            }
                                            prevpoint.equipangle = (float)equipangle;
                                            prevpoint.latitude1 = lat1;
                                            prevpoint.longitude1 = lon1;
                                            prevpoint.latitude2 = lat2;
                                            prevpoint.longitude2 = lon2;
                                            prevpoint.latoffset = latoffset;
                                            prevpoint.lonoffset = lonoffset;
                                            if (whicharray == 0)
                                            {
                                                // The corrected previous point is stored back into
                                                // its slot in the target array.
                                                Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos] = prevpoint;
                                            }
                                            else
                                            {
                                                network.ngps[whicharray - 1].gpsarray[lastpos] = prevpoint;
                                            }
                                            anglestep = 1;
                                        }
                                        else
                                        {
                                            // Draw2D.lastlat and lastlon move on only in this
                                            // branch and at the first point, so this heading is
                                            // measured from the last point that passed through
                                            // here.
                                            angle = JHGPS.angle(false, Draw2D.lastlat, Draw2D.lastlon, lat, lon);
                                            Draw2D.lastlat = lat;
                                            Draw2D.lastlon = lon;
                                        }
                                    }
                                    if (whicharray == 0)
                                    {
                                        // An angle of -1 means no heading could be computed, so
                                        // the last good heading is reused.
                                        if (angle == -1f && angleskip == 0)
                                        {
                                            angle = Draw2D.lastangle;
                                        }
                                        else
                                        {
                                            Draw2D.lastangle = angle;
                                        }
                                    }
                                    point.angle = angle;
                                    point.val1 = val1;
                                    point.val2 = val2;
                                    point.val3 = val3;
                                    // addpoint decides only whether the point is stored. The
                                    // heading state above and the distance and acres below are
                                    // still updated for points that markers-only mode leaves out.
                                    if (addpoint)
                                    {
                                        // A point without equipment gets new equipment created
                                        // from its width on the main array, or the network unit's
                                        // current equipment otherwise.
                                        if (point.equipmentID == -1)
                                        {
                                            if (whicharray == 0)
                                            {
                                                point.equipmentID = equipment.createnewequipment(point.equipsize);
                                                this.updatecmbequip(this.cmbEquipment1.SelectedIndex);
                                            }
                                            else
                                            {
                                                point.equipmentID = network.ngps[whicharray - 1].equipmentid;
                                            }
                                        }
                                        lat1 = point.latitude1;
                                        lon1 = point.longitude1;
                                        lat2 = point.latitude2;
                                        lon2 = point.longitude2;
                                        latoffset = point.latitude;
                                        lonoffset = point.longitude;
                                        // offsetposition is reset before the call, so a value left
                                        // on the point by an earlier line does not reach
                                        // setoutsidelatlon2.
                                        point.offsetposition = 0;
                                        JHGPS.setoutsidelatlon2(whicharray, ref point.offsetposition, point.equipsize, point.equipmentID, currentequipment, point.latitude, point.longitude, point.angle, point.boom18, point.boom28, ref lat1, ref lon1, ref lat2, ref lon2, ref latoffset, ref lonoffset, ref equipangle);
                                        if (equipangle == -1)
                                        {
                                            equipangle = point.angle;
                                        }
                                        point.equipangle = (float)equipangle;
                                        point.latitude1 = lat1;
                                        point.longitude1 = lon1;
                                        point.latitude2 = lat2;
                                        point.longitude2 = lon2;
                                        point.latoffset = latoffset;
                                        point.lonoffset = lonoffset;
                                        bool keep = true;
                                        // Thinning: a continuing point less than 0.5 from the
                                        // previous one (1 when equipment is off) is dropped. A
                                        // jump over 100 is logged and starts a new line instead of
                                        // drawing a long connector. Points with notes are always
                                        // kept.
                                        if (point.line == "L" && point.note.Length < 1)
                                        {
                                            // For example, with equipment on, a step of 0.3 is
                                            // dropped and a step of 0.7 is kept; with equipment
                                            // off, 0.7 is dropped too.
                                            double mindistance = 0.5;
                                            if (point.equiponoff == 0)
                                            {
                                                mindistance = 1;
                                            }
                                            if (whicharray == 0)
                                            {
                                                // The first few points of the main list are never
                                                // thinned, because the test needs an index above 2.
                                                if (Draw2D.DrawGPSarraypos > 2)
                                                {
                                                    prevpoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                                                    // Only a step from an "L" point is tested. After an
                                                    // "N" point, the next point is kept whatever the
                                                    // distance.
                                                    if (prevpoint.line == "L")
                                                    {
                                                        double distance = JHGPS.distance(prevpoint.latitude, prevpoint.longitude, lat, lon);
                                                        if (distance < mindistance)
                                                        {
                                                            keep = false;
                                                        }
                                                        if (distance > 100 && point.line == "L")
                                                        {
                                                            System.Diagnostics.Debug.WriteLine(string.Concat(new string[] { "file=", logfile, " had dist=", distance.ToString(), " between 2 points!! pos=", Draw2D.DrawGPSarraypos.ToString(), " ", point.datetime.ToShortTimeString() }));
                                                            error.log(string.Concat(new string[] { "file=", logfile, " had dist=", distance.ToString(), " between 2 points!! pos=", Draw2D.DrawGPSarraypos.ToString(), " time of pos:", point.datetime.ToShortDateString(), " ", point.datetime.ToShortTimeString() }));
                                                            point.line = "N";
                                                        }
                                                    }
                                                }
                                            }
                                            else if (network.ngps[whicharray - 1].gpsarray.Count > 2)
                                            {
                                                prevpoint = (gpspoint)network.ngps[whicharray - 1].gpsarray[network.ngps[whicharray - 1].gpsarray.Count - 1];
                                                if (prevpoint.line == "L")
                                                {
                                                    double distance = JHGPS.distance(prevpoint.latitude, prevpoint.longitude, lat, lon);
                                                    if (distance < mindistance)
                                                    {
                                                        keep = false;
                                                    }
                                                    if (distance > 100 && point.line == "L")
                                                    {
                                                        System.Diagnostics.Debug.WriteLine(string.Concat(new string[] { "file=", logfile, " had dist=", distance.ToString(), " between 2 points!! pos=", Draw2D.DrawGPSarraypos.ToString(), " ", point.datetime.ToShortTimeString() }));
                                                        error.log(string.Concat(new string[] { "file=", logfile, " had dist=", distance.ToString(), " between 2 points!! pos=", Draw2D.DrawGPSarraypos.ToString(), " time of pos:", point.datetime.ToShortDateString(), " ", point.datetime.ToShortTimeString() }));
                                                        point.line = "N";
                                                    }
                                                }
                                            }
                                        }
                                        if (keep)
                                        {
                                            // Background points with colour below 100 are shifted
                                            // up, +200 for mode 3 and +nbytes otherwise, so that
                                            // they draw in a separate range from foreground
                                            // colours. The byte addition wraps past 255.
                                            if (background > 0 && point.color < 100)
                                            {
                                                if (background == 3)
                                                {
                                                    point.color = (byte)(point.color + 200);
                                                }
                                                else
                                                {
                                                    point.color = (byte)(point.color + nbytes);
                                                }
                                            }
                                            if (whicharray == 0)
                                            {
                                                Draw2D.DrawGPSpoint.Add(point);
                                                // DrawGPSarraypos always tracks the last index, and
                                                // the next-index markers above rely on this.
                                                Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
                                                // Yield.LastUpdatedRecord follows the newest
                                                // main-list index as each point is added.
                                                Yield.LastUpdatedRecord = Draw2D.DrawGPSarraypos;
                                            }
                                            else
                                            {
                                                // Network points are appended without touching
                                                // DrawGPSarraypos.
                                                network.ngps[whicharray - 1].gpsarray.Add(point);
                                            }
                                        }
                                    }
                                    // Distance and acres are counted in foreground loads only,
                                    // from the previous new position, even if that point was
                                    // thinned out. Steps of 50 or more count toward total distance
                                    // but not toward covered area.
                                    if (lastlat != 0 && background == 0)
                                    {
                                        // The first position has lastlat 0 and adds no distance or
                                        // acres.
                                        double distance = JHGPS.distance(lat, lon, lastlat, lastlon);
                                        if (distance > 0)
                                        {
                                            equipment.distancetravelledALL = equipment.distancetravelledALL + distance;
                                            // For example, a step of 60 adds to
                                            // distancetravelledALL only. A step of 20 with
                                            // equipment on adds to both distances and to the
                                            // acres.
                                            if (distance < 50 && point.equiponoff == 1)
                                            {
                                                equipment.distancetravelledON = equipment.distancetravelledON + distance;
                                                // Acres come from the step length times the width
                                                // converted from feet to metres. They are also added
                                                // into the per-colour acreage that matches the point
                                                // colour.
                                                double acres = JHGPS.calcacre(distance, point.equipsize * 0.3048);
                                                currentequipment.AcreCounter = currentequipment.AcreCounter + acres;
                                                readacres = readacres + acres;
                                                // Colours 9 to 11, and those above 12, add to
                                                // readacres and the equipment counter but to none of
                                                // these per-colour totals.
                                                switch (point.color)
                                                {
                                                    case 0:
                                                        equipment.dAcresV = equipment.dAcresV + acres;
                                                        break;
                                                    case 1:
                                                        equipment.dAcresQ = equipment.dAcresQ + acres;
                                                        break;
                                                    case 2:
                                                        equipment.dAcresW = equipment.dAcresW + acres;
                                                        break;
                                                    case 3:
                                                        equipment.dAcresE = equipment.dAcresE + acres;
                                                        break;
                                                    case 4:
                                                        equipment.dAcresR = equipment.dAcresR + acres;
                                                        break;
                                                    case 5:
                                                        equipment.dAcresSQ = equipment.dAcresSQ + acres;
                                                        break;
                                                    case 6:
                                                        equipment.dAcresSW = equipment.dAcresSW + acres;
                                                        break;
                                                    case 7:
                                                        equipment.dAcresSE = equipment.dAcresSE + acres;
                                                        break;
                                                    case 8:
                                                        equipment.dAcresSR = equipment.dAcresSR + acres;
                                                        break;
                                                    case 12:
                                                        equipment.dAcresG = equipment.dAcresG + acres;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    // lastlat and lastlon change only for a new position, so
                                    // dropped duplicates and lines with latitude 0 leave the step
                                    // origin in place.
                                    lastlat = lat;
                                    lastlon = lon;
                                }
                                // The first data line sets the map reference and opens the first
                                // run, even when its latitude is 0.
                                if (firstpoint)
                                {
                                    firstpoint = false;
                                    Draw2D.lastlat = lat;
                                    Draw2D.lastlon = lon;
                                    Draw2D.reflat = lat;
                                    Draw2D.reflon = lon;
                                    try
                                    {
                                        if (whicharray == 0)
                                        {
                                            // The first data line replaces all four run times with
                                            // its own time, overwriting whatever an earlier load
                                            // left in them.
                                            equipment.Operationstartdatetime = dtime;
                                            equipment.OperationNEXTstartdatetime = equipment.Operationstartdatetime;
                                            equipment.Operationstopdatetime = equipment.Operationstartdatetime;
                                            equipment.OperationENDstopdatetime = equipment.Operationstopdatetime;
                                        }
                                        else
                                        {
                                            network.ngps[whicharray - 1].Operationstartdatetime = dtime;
                                            network.ngps[whicharray - 1].OperationNEXTstartdatetime = network.ngps[whicharray - 1].Operationstartdatetime;
                                            network.ngps[whicharray - 1].Operationstopdatetime = network.ngps[whicharray - 1].Operationstartdatetime;
                                            network.ngps[whicharray - 1].OperationENDstopdatetime = network.ngps[whicharray - 1].Operationstopdatetime;
                                        }
                                        stopprocessed = false;
                                        lastdtime = dtime;
                                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                                        {
                                            error.writedebug(string.Concat(new string[] { "START=", equipment.Operationstartdatetime.ToShortDateString(), " ", equipment.Operationstartdatetime.ToShortDateString(), " ", equipment.Operationstartdatetime.ToLongTimeString(), " , ", Draw2D.DrawGPSarraypos.ToString() }));
                                            error.glog(string.Concat(new string[] { "START=", equipment.Operationstartdatetime.ToShortDateString(), " ", equipment.Operationstartdatetime.ToShortDateString(), " ", equipment.Operationstartdatetime.ToLongTimeString(), " , ", Draw2D.DrawGPSarraypos.ToString() }), "duration.log");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        error.log(string.Concat(new string[] { "readposdataversion4(", logfile, "\r\n", ex.ToString(), "\r\n", ex.StackTrace }));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                error.log(string.Concat(new string[] { "readposdataversion4(", logfile, "\r\n", ex.ToString(), "\r\n", ex.StackTrace }));
                            }
                        }
                    }
                }
            }
            while (line != null);
            // Tells the caller how many lines were consumed so that a later call can resume after
            // them.
            lineoffset = linecount;
            TimeSpan readtime = DateTime.Now - starttime;
            System.Diagnostics.Debug.WriteLine(string.Concat("Reading time=", readtime.TotalMilliseconds, " ms Acres= ", readacres));
            System.Diagnostics.Debug.WriteLine(string.Concat(new object[] { currentequipment.name, "  Acres=", currentequipment.AcreCounter, "  Background=", background, " duration: ", equipment.Totalduration.TotalMinutes, " min" }));
            if (Setup.debug > 0 || Setup.tempdebug > 0)
            {
                error.writedebug(string.Concat("readposdataversion4(", logfile, ")\r\nReading time=", readtime.TotalMilliseconds, " ms"));
                error.writedebug(string.Concat("readacres=", readacres));
            }
            try
            {
                if (background == 0)
                {
                    // A run still open at the end of the file is closed at the last fix's time.
                    // Any positive span is added here, not only spans of at least a minute.
                    if (!stopprocessed)
                    {
                        if (whicharray == 0)
                        {
                            // The end close stops at dtime, the last parsed time, while the closes
                            // inside the file stop at lastdtime. For example, a run reopened at
                            // 14:00 with a last dated line at 15:10 adds 70 minutes, and spans
                            // over a day are not reduced here.
                            equipment.Operationstopdatetime = dtime;
                            if (equipment.OperationENDstopdatetime < equipment.Operationstopdatetime)
                            {
                                equipment.OperationENDstopdatetime = equipment.Operationstopdatetime;
                            }
                            duration = equipment.Operationstopdatetime - equipment.OperationNEXTstartdatetime;
                            if (duration.TotalMinutes > 0)
                            {
                                equipment.Totalduration = equipment.Totalduration + duration;
                                currentequipment.TimeCounter = currentequipment.TimeCounter + duration;
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                {
                                    System.Diagnostics.Debug.WriteLine(string.Concat("equipment.Totalduration=", equipment.Totalduration.TotalHours, "  myequipment.TimeCounter=", currentequipment.TimeCounter));
                                    error.glog(string.Concat("if (stopprocessed == false)  equipment.Totalduration =", equipment.Totalduration.ToString()), "duration.log");
                                    error.writedebug(string.Concat("equipment.Totalduration=", equipment.Totalduration.TotalHours, "  myequipment.TimeCounter=", currentequipment.TimeCounter));
                                }
                            }
                        }
                        else
                        {
                            network.ngps[whicharray - 1].Operationstopdatetime = dtime;
                            if (network.ngps[whicharray - 1].OperationENDstopdatetime < network.ngps[whicharray - 1].Operationstopdatetime)
                            {
                                network.ngps[whicharray - 1].OperationENDstopdatetime = network.ngps[whicharray - 1].Operationstopdatetime;
                            }
                            duration = network.ngps[whicharray - 1].Operationstopdatetime - network.ngps[whicharray - 1].OperationNEXTstartdatetime;
                            if (duration.TotalMinutes > 0)
                            {
                                network.ngps[whicharray - 1].Totalduration = network.ngps[whicharray - 1].Totalduration + duration;
                                currentequipment.TimeCounter = currentequipment.TimeCounter + duration;
                                System.Diagnostics.Debug.WriteLine(string.Concat("network.ngps[whicharray-1].Totalduration=", network.ngps[whicharray - 1].Totalduration.TotalHours, "  myequipment.TimeCounter=", currentequipment.TimeCounter));
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                {
                                    error.writedebug(string.Concat("equipment.Totalduration=", network.ngps[whicharray - 1].Totalduration.TotalHours, "  myequipment.TimeCounter=", currentequipment.TimeCounter));
                                }
                            }
                        }
                        stopprocessed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in the end close is logged, and the write-back and tidy-up steps below
                // still run.
                error.log(string.Concat("readposdatafromfile(\n", ex.ToString(), "\r\n", ex.StackTrace));
            }
            // The counters of the last equipment are written back under the same rule as at an
            // equipment change.
            if ((currentequipment.AcreCounter > 0 || currentequipment.TimeCounter.TotalMinutes > 1) && whicharray == 0)
            {
                // The slot is the equipment index of the last point read: the one chosen by the
                // last equipment line, or the one created for a point without equipment.
                Draw2D.DrawEquipment[point.equipmentID] = currentequipment;
                equipment.updateequipmentlist(currentequipment);
                System.Diagnostics.Debug.WriteLine(string.Concat(currentequipment.name, " ", currentequipment.AcreCounter));
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                {
                    error.writedebug(string.Concat("update Equipment: ", currentequipment.name, " ", currentequipment.AcreCounter, " ac"));
                }
            }
            // The held-aside live point goes back on the end, and the screen reference is reset to
            // the centre of the map control at that point.
            if (haslastpoint)
            {
                if (whicharray == 0)
                {
                    Draw2D.DrawGPSpoint.Add(lastloadedpoint);
                    Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
                    Draw2D.lastlat = lastloadedpoint.latitude;
                    Draw2D.lastlon = lastloadedpoint.longitude;
                    Draw2D.reflat = lastloadedpoint.latitude;
                    Draw2D.reflon = lastloadedpoint.longitude;
                    Draw2D.refx = this.xnactl.Width / 2;
                    Draw2D.refy = this.xnactl.Height / 2;
                    Draw2D.lastx = Draw2D.refx;
                    Draw2D.lasty = Draw2D.refy;
                }
            }
            else if (whicharray == 0)
            {
                // Without a held point, a copy of the last point is appended as a noteless "N"
                // break. The next live point then does not connect to the file's track.
                point.line = "N";
                point.note = "";
                point.notenumber = 0;
                Draw2D.DrawGPSpoint.Add(point);
                Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
            }
            // A main-array load that met no equipment line still creates equipment from the last
            // width.
            if (currentequipment.name.Length < 1 && whicharray == 0)
            {
                equipment.createnewequipment(point.equipsize);
            }
            if (whicharray == 0 && background == 0)
            {
                // Offline, the combo shows the equipment of the last point read.
                if (!JHGPS.gpsconnected && point.equipmentID > -1)
                {
                    // The index is used only when the combo has that many items; otherwise the
                    // selection is left as it was.
                    if (this.cmbEquipment1.Items.Count > point.equipmentID)
                    {
                        this.cmbEquipment1.SelectedIndex = point.equipmentID;
                        equipment.SelectedEquipindex = point.equipmentID;
                        equipment.selequip = currentequipment;
                    }
                }
            }
            // These device codes of the last equipment trigger a yield average and a yield display
            // after the load.
            if (currentequipment.device == 4 || currentequipment.device == 13 || currentequipment.device == 16)
            {
                Yield.calcavgyield();
                this.DisplayYield(0);
            }
            // "N" points start a segment and had no heading from motion, so they take the heading
            // of the next point, or of the previous point when the next is also "N". Their edges
            // are then recomputed. The last two points are not visited.
            if (whicharray == 0)
            {
                // For example, with 5 points the loop visits indexes 0 to 2.
                for (int l = 0; l < Draw2D.DrawGPSpoint.Count - 2; l++)
                {
                    point = (gpspoint)Draw2D.DrawGPSpoint[l];
                    if (point.line == "N")
                    {
                        lastpoint = (gpspoint)Draw2D.DrawGPSpoint[l + 1];
                        // When the next point is also "N", the earlier one gives the heading. At
                        // index 0 the next point is used even if it is "N".
                        if (lastpoint.line == "N" && l > 0)
                        {
                            lastpoint = (gpspoint)Draw2D.DrawGPSpoint[l - 1];
                        }
                        point.angle = lastpoint.angle;
                        equipangle = point.angle;
                        // Every point in this pass uses currentequipment, the equipment active at
                        // the end of the file, for its edge calculation.
                        JHGPS.setoutsidelatlon2(whicharray, ref point.offsetposition, point.equipsize, point.equipmentID, currentequipment, point.latitude, point.longitude, point.angle, point.boom18, point.boom28, ref lat1, ref lon1, ref lat2, ref lon2, ref latoffset, ref lonoffset, ref equipangle);
                        if (equipangle == -1)
                        {
                            equipangle = point.angle;
                        }
                        point.equipangle = (float)equipangle;
                        point.latitude1 = lat1;
                        point.longitude1 = lon1;
                        point.latitude2 = lat2;
                        point.longitude2 = lon2;
                        // Only files from version 6 keep the recomputed implement offset. Older
                        // files keep their stored values.
                        if (lversion > 5)
                        {
                            point.latoffset = latoffset;
                            point.lonoffset = lonoffset;
                        }
                        Draw2D.DrawGPSpoint[l] = point;
                    }
                }
            }
            // The saved implement-GPS setting is put back only after the heading pass, so that
            // pass still runs with the forced value for version 6 files.
            Setup.UseImplementGPS = savedUseImplementGPS;
            // Entries whose index was set before their point existed now take the time of the
            // point at that index.
            if (metadatafix)
            {
                MetadataManual metadataManual = new MetadataManual();
                // Every entry is restamped from the main list at its recordref, not only the
                // entries that got their index before their point existed.
                for (int m = 0; m < metadata.MetadataArray.Count; m++)
                {
                    metadataManual = (MetadataManual)metadata.MetadataArray[m];
                    point = (gpspoint)Draw2D.DrawGPSpoint[metadataManual.recordref];
                    metadataManual.set = point.datetime;
                    metadata.MetadataArray[m] = metadataManual;
                }
            }
            // The total covers only this file's foreground steps with equipment on. The
            // per-equipment and per-colour totals were updated along with it.
            return readacres;
        }
    }
}
