/*
 * Parses a semicolon-separated GPS position log line by line and appends each accepted position to
 * Draw2D.DrawGPSpoint as a gpspoint. It returns the acres covered while equipment was on. Lines
 * holding EQUIPMENT switch the current equipment and open or close an operation time span kept in
 * equipment's start and stop fields. SHAPEPOINTS sections are handed to shape.readshapepoints.
 * State is shared through the static Draw2D, equipment, JHGPS and Setup members and the form's
 * equipment combo box. After the file ends, the open time span is closed and the previous last
 * point, if any, is appended again as the current position. A final pass gives each "N" point a
 * neighbour's angle and recomputes its outer coordinates.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Globalization;
using Ionic.Zip;

namespace ZALRERIX.GPS
{
    public partial class frmmain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Markersonly keeps only points carrying a note. A background value above zero applies
        /// Setup.backgroundskipdistance for thinning and adds 200 to point colours, and a value of
        /// 2 also drops every note. Operation times are opened at the first stored point, at a
        /// recorded stop or at the next EQUIPMENT line, and distances, acres and the end-of-file
        /// duration are counted, only when background is 0. whicharray is passed through to
        /// equipment.readequipmentline.
        /// </summary>
        private double readposdataversion3(int whicharray, StreamReader sr_logfile, string logfile, bool Markersonly, int background)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            bool stopped = true;
            double acresRead = 0d;
            string line;
            string note = "";
            float speed = 0f;
            double lat = 0d;
            double lon = 0d;
            bool dateParseFailed = false;
            bool swapDayMonth = false;
            float altitude = 0f;
            DateTime pointTime = DateTime.Now;
            gpspoint point = new gpspoint(0d, 0d);
            gpspoint prevPoint;
            gpspoint savedLastPoint = new gpspoint(0d, 0d);
            bool hasSavedLastPoint = false;

            // If the track already holds points, its last point is kept as an "N" point and
            // appended again after the log, so the track position returns to it.
            if (Draw2D.DrawGPSarraypos >= 0)
            {
                savedLastPoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                savedLastPoint.line = "N";
                hasSavedLastPoint = true;
            }
            equipment.DrawEquipmentindex = -1;
            // An AcresinAreaSET of 1 keeps the preset area. Otherwise the area is reset so that an
            // OUTSIDE-AUTO or OUTSIDE-END note in this log can supply it.
            if (Draw2D.AcresinAreaSET != 1d)
            {
                Draw2D.AcresinArea = 0d;
            }
            // A start of -1 means no area start yet. The reader later sets it at the first
            // note-less point with equipment on.
            Draw2D.Startposforareacalc = -1;
            Draw2D.Endposforareacalc = 0;

            if (Setup.debug > 0 || Setup.tempdebug > 0)
            {
                error.writedebug("readposdataversion3(" + logfile + "," + Markersonly.ToString() + ")");
            }

            double lastLat = 0d;
            double lastLon = 0d;
            // Parsed with the invariant culture this is 1 January 2006. The per-line check on Year
            // > 2006 tells this baseline apart from a real recorded stop time.
            string dateText = "01/01/2006";
            if (background == 0) equipment.Operationstopdatetime = Convert.ToDateTime(dateText, inv);
            snote = "";
            equipmentstruc equip = new equipmentstruc("", 0f, 0f, "", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            // One on/off value per boom for up to ten booms. Like speed, colour, the line type and
            // val1 to val3, a value carries over to later lines whose field is missing or
            // unparseable.
            byte[] boomOn = new byte[10];
            short boomCount = 0;
            byte colour = 0;
            byte equipOn = 0;
            string lineType = "L";
            string datePrefix = "";
            double val1 = 0d;
            double val2 = 0d;
            double val3 = 0d;
            // Seed values for the ref arguments of JHGPS.setoutsidelatlon2. They are refreshed
            // from the working point before each call.
            double lat1 = point.latitude1;
            double lon1 = point.longitude1;
            double lat2 = point.latitude2;
            double lon2 = point.longitude2;
            double latOffset = point.latitude;
            double lonOffset = point.longitude;
            double equipAngle;

            // Because this is a do-while, each continue jumps to the null test, so a null from
            // ReadLine ends the loop.
            do
            {
                line = sr_logfile.ReadLine();
                if (line != null && line.IndexOf("<SHAPEPOINTS>") > -1)
                {
                    // The shape reader consumes the section from the same reader. The line after
                    // the section is then read and processed in its place. true adds the shape
                    // points and false, in the DEL- branch, removes them.
                    shape.readshapepoints(sr_logfile, true, background, 0);
                    line = sr_logfile.ReadLine();
                }
                if (line != null && line.IndexOf("<DEL-SHAPEPOINTS>") > -1)
                {
                    shape.readshapepoints(sr_logfile, false, background, 0);
                    line = sr_logfile.ReadLine();
                }
                // Lines of ten characters or fewer carry no position and are skipped.
                if (line == null || line.Length <= 10) continue;

                int equipPos = line.IndexOf("EQUIPMENT");
                if (equipPos >= 0)
                {
                    // Everything after the first colon that follows the keyword is the equipment
                    // definition passed to readequipmentline.
                    equipPos = line.IndexOf(":", equipPos);
                    line = line.Substring(equipPos + 1);
                    // Before switching, the counters gathered for the previous equipment are
                    // written back to its slot. This happens only if it covered some acres or ran
                    // for more than a minute.
                    if (equip.AcreCounter > 0d || equip.TimeCounter.TotalMinutes > 1d)
                    {
                        Draw2D.DrawEquipment[(int)point.equipmentID] = equip;
                        equipment.updateequipmentlist(equip);
                    }
                    point.equipmentID = equipment.readequipmentline(line, 2, whicharray);
                    // An ID beyond the combo box's items means new equipment, so the box is
                    // extended first.
                    if (point.equipmentID > cmbEquipment1.Items.Count - 1)
                    {
                        updatecmbequip(point.equipmentID);
                    }
                    equip = (equipmentstruc)Draw2D.DrawEquipment[(int)point.equipmentID];
                    boomCount = equip.nobooms;
                    equipment.equipmentlistAdd(equip);
                    try
                    {
                        // The stopped flag alternates the meaning of an EQUIPMENT line. While
                        // stopped, it opens a new span at the last parsed date, but only in the
                        // foreground once points are stored. While running, it closes the span and
                        // adds the worked time to the equipment and to the total.
                        if (stopped)
                        {
                            if (Draw2D.DrawGPSarraypos > 0 && background == 0)
                            {
                                equipment.OperationNEXTstartdatetime = Convert.ToDateTime(dateText, inv);
                                stopped = false;
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                {
                                    error.writedebug("NEXT START=" + equipment.OperationNEXTstartdatetime.ToShortDateString() + " " + equipment.OperationNEXTstartdatetime.ToLongTimeString());
                                }
                            }
                        }
                        else if (Draw2D.DrawGPSarraypos > 0)
                        {
                            equipment.Operationstopdatetime = Convert.ToDateTime(dateText, inv);
                            TimeSpan worked = equipment.Operationstopdatetime - equipment.OperationNEXTstartdatetime;
                            // A negative span means the stop clock lies before the start. The
                            // corrected start joins the stop's date ("d") with the start's time
                            // ("t", no seconds). For example, a stop of 03/06/2021 15:30 against a
                            // start of 03/07/2021 14:10 gives a start of 03/06/2021 14:10 and 80
                            // worked minutes.
                            if (worked.TotalMinutes < 0d)
                            {
                                string corrected = equipment.Operationstopdatetime.ToString("d", inv) + " " + equipment.OperationNEXTstartdatetime.ToString("t", inv);
                                if (Setup.debug > 0 || Setup.tempdebug > 0)
                                {
                                    error.writedebug("Correct startdate from " + equipment.OperationNEXTstartdatetime.ToShortDateString() + " " + equipment.OperationNEXTstartdatetime.ToShortTimeString() + " to: " + corrected);
                                }
                                equipment.OperationNEXTstartdatetime = Convert.ToDateTime(corrected, inv);
                                // The overall operation start is pulled back if the corrected
                                // start now precedes it.
                                if ((equipment.OperationNEXTstartdatetime - equipment.Operationstartdatetime).TotalMinutes < 0d)
                                    equipment.Operationstartdatetime = equipment.OperationNEXTstartdatetime;
                                worked = equipment.Operationstopdatetime - equipment.OperationNEXTstartdatetime;
                            }
                            equip.TimeCounter = equip.TimeCounter + worked;
                            equipment.Totalduration += worked;
                            stopped = true;
                            if (Setup.debug > 0 || Setup.tempdebug > 0)
                            {
                                string stopText = "STOP= " + equipment.Operationstopdatetime.ToShortDateString() + " " + equipment.Operationstopdatetime.ToLongTimeString();
                                error.writedebug(stopText + "readacres=" + acresRead.ToString() + "\r\nequipment.Totalduration=" + equipment.Totalduration.TotalMinutes + " min");
                            }
                        }
                    }
                    catch
                    {
                    }
                    // An EQUIPMENT line never produces a track point.
                    continue;
                }

                // The expected field order is latitude; longitude; altitude; date; speed; ON or
                // OFF; val1; val2; val3; line type; note; colour; boom 1; booms 2 to 10.
                // stopParsing stops reading after a missing separator.
                bool stopParsing = false;
                try
                {
                    int start = 0;
                    note = "";
                    // If the line has no semicolon at all, sep is -1 and Substring throws. The
                    // outer catch then logs the line and skips it.
                    int sep = line.IndexOf(";", start + 1);
                    int len = sep - start;
                    lat = Convert.ToDouble(line.Substring(start, len), inv);
                    start = sep + 1;
                    // Without a separator after the longitude, lon keeps the previous line's value
                    // and every field after the date is left unread.
                    sep = line.IndexOf(";", start + 1);
                    if (sep > 0)
                    {
                        lon = Convert.ToDouble(line.Substring(start, sep - start), inv);
                        start = sep + 1;
                    }
                    else stopParsing = true;
                    sep = line.IndexOf(";", start);
                    if (sep > 0)
                    {
                        altitude = (float)Convert.ToDouble(line.Substring(start, sep - start), inv);
                    }
                    start = sep + 1;
                    sep = line.IndexOf(";", start);
                    len = sep - start;
                    // An empty date field keeps the previous line's date text.
                    if (len > 0) dateText = line.Substring(start, len);

                    // Once a date failed in both day/month orders, date parsing is off for the
                    // rest of the file and pointTime keeps its last good value.
                    if (!dateParseFailed)
                    {
                        try
                        {
                            // After one successful swap, later full dates are rearranged from
                            // day/month to month/day before parsing. For example, "25/12/2020
                            // 10:15:00" becomes "12/25/2020 10:15:00".
                            if (swapDayMonth && len > 0 && dateText.Length > 10)
                            {
                                dateText = dateText.Substring(3, 2) + "/" + dateText.Substring(0, 2) + "/" + dateText.Substring(6);
                            }
                            // A full date and time stores its first eleven characters (the date
                            // plus the space) as the prefix. A time-only field gets that prefix
                            // prepended. For example, "12/25/2020 " plus "10:16:00" gives a full
                            // date again.
                            if (dateText.Length > 10)
                            {
                                datePrefix = dateText.Substring(0, 11);
                            }
                            else
                            {
                                dateText = datePrefix + dateText;
                            }
                            pointTime = Convert.ToDateTime(dateText, inv);
                            // A positive stop-minus-start span with a stop year after 2006 means a
                            // real stop was recorded. While stopped, this point's time then opens
                            // the next span.
                            TimeSpan sinceStop = equipment.Operationstopdatetime - equipment.OperationNEXTstartdatetime;
                            if (sinceStop.TotalMinutes > 0d && equipment.Operationstopdatetime.Year > 2006 && stopped)
                            {
                                equipment.OperationNEXTstartdatetime = pointTime;
                                stopped = false;
                                if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("equipment.OperationNEXTstartdatetime=" + equipment.OperationNEXTstartdatetime.ToLongTimeString());
                            }
                        }
                        catch (Exception dateError)
                        {
                            // A failed invariant parse is retried with the first two date parts
                            // swapped. On success, all later full dates are swapped up front.
                            try
                            {
                                dateText = dateText.Substring(3, 2) + "/" + dateText.Substring(0, 2) + "/" + dateText.Substring(6);
                                pointTime = Convert.ToDateTime(dateText, inv);
                                swapDayMonth = true;
                            }
                            catch (Exception swapError)
                            {
                                error.log("readposdataversion2()\n" + dateError.ToString() + "\n" + swapError.ToString() + "\n" + dateText + "\n" + dateError.StackTrace);
                                dateParseFailed = true;
                            }
                        }
                    }
                    // The full equipment size is the default width and may be narrowed below by
                    // the active booms.
                    point.equipsize = equip.equipsize;

                    if (!stopParsing)
                    {
                        start = sep + 1;
                        sep = line.IndexOf(";", start);
                        if (sep > 0)
                        {
                            speed = (float)Convert.ToDouble(line.Substring(start, sep - start), inv);
                        }
                        else stopParsing = true;

                        if (!stopParsing)
                        {
                            start = sep + 1;
                            sep = line.IndexOf(";", start);
                            len = sep - start;
                            if (len > 0)
                            {
                                // Only the exact text "ON" turns the equipment on. Any other
                                // non-empty text turns it off, and an empty field keeps the
                                // previous state.
                                equipOn = line.Substring(start, len) == "ON" ? (byte)1 : (byte)0;
                            }
                            start = sep + 1;
                            sep = line.IndexOf(";", start);
                            len = sep - start;
                            if (sep > 0)
                            {
                                if (len > 0)
                                {
                                    try
                                    {
                                        // An unparseable value is ignored, so val1 keeps the
                                        // previous line's value. val2 and val3 below behave the
                                        // same way.
                                        val1 = Convert.ToDouble(line.Substring(start, len), inv);
                                    }
                                    catch
                                    {
                                    }
                                }
                                start = sep + 1;
                                sep = line.IndexOf(";", start);
                                if (sep > 0)
                                {
                                    len = sep - start;
                                    if (len > 0)
                                    {
                                        try
                                        {
                                            val2 = Convert.ToDouble(line.Substring(start, len), inv);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    start = sep + 1;
                                    sep = line.IndexOf(";", start);
                                    if (sep > 0)
                                    {
                                        len = sep - start;
                                        if (len > 0)
                                        {
                                            try
                                            {
                                                val3 = Convert.ToDouble(line.Substring(start, len), inv);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        start = sep + 1;
                                        sep = line.IndexOf(";", start);
                                        if (sep > 0)
                                        {
                                            // The line type is taken only when a separator follows
                                            // it. Otherwise the previous type stays.
                                            lineType = line.Substring(start, sep - start);
                                            start = sep + 1;
                                            sep = line.IndexOf(";", start);
                                            len = sep - start;
                                        }
                                    }
                                }
                                // The note is read only when every field through the line type was
                                // found and the note itself ends with a separator. Otherwise note
                                // stays empty for this line.
                                if (sep > 0)
                                {
                                    note = line.Substring(start, len);
                                    start = sep + 1;
                                    sep = line.IndexOf(";", start);
                                    len = sep - start;
                                    if (sep > 0)
                                    {
                                        try
                                        {
                                            colour = Convert.ToByte(line.Substring(start, len), inv);
                                        }
                                        catch
                                        {
                                        }
                                        start = sep + 1;
                                        sep = line.IndexOf(";", start);
                                        len = sep - start;
                                        if (sep > 0)
                                        {
                                            try
                                            {
                                                boomOn[0] = Convert.ToByte(line.Substring(start, len), inv);
                                            }
                                            catch
                                            {
                                            }
                                            for (int boom = 1; boom < 10; boom++)
                                            {
                                                start = sep + 1;
                                                sep = line.IndexOf(";", start);
                                                len = sep - start;
                                                // When more than nine separators remain from boom 2
                                                // onward, the position moves two characters further.
                                                // The next boom value is then read after one extra
                                                // single-character field.
                                                if (boom == 1)
                                                {
                                                    int separatorCount = 0;
                                                    int found = line.IndexOf(";", start);
                                                    while (found > -1)
                                                    {
                                                        separatorCount++;
                                                        found = line.IndexOf(";", found + 1);
                                                    }
                                                    if (separatorCount > 9) sep += 2;
                                                }
                                                // A missing separator leaves this boom's previous
                                                // value in place.
                                                if (sep > -1)
                                                {
                                                    try
                                                    {
                                                        boomOn[boom] = Convert.ToByte(line.Substring(start, len), inv);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A line at the same coordinates as the last accepted line, with no note and
                    // line type "L", is dropped entirely. It adds no point, no distance and no
                    // acres.
                    if (!(lastLat == lat && lastLon == lon && note.Length < 1 && lineType == "L"))
                    {
                        point.latitude = lat;
                        point.longitude = lon;
                        point.equiponoff = equipOn;
                        point.datetime = pointTime;
                        point.line = lineType;
                        // Background mode 2 drops the note, so no AB points, area markers or note
                        // shapes come from it.
                        if (background == 2)
                        {
                            note = "";
                        }
                        point.note = note;
                        point.notenumber = 0;
                        // Notes that begin with "note" get the next running note number. Further
                        // down they become shape points and are removed from the track point.
                        if (note.Length > 0 && note.IndexOf("note") == 0)
                        {
                            Draw2D.lastNotenumber++;
                            point.notenumber = Draw2D.lastNotenumber;
                        }
                        point.speed = speed;
                        point.altitude = altitude;
                        // pointA starts a new AB line and clears B. The navigation mode returns to
                        // 0 and the status bar shows the contour text.
                        if (note == "pointA")
                        {
                            Draw2D.AB_pointALat = lat;
                            Draw2D.AB_pointALon = lon;
                            Draw2D.AB_pointBLat = 0d;
                            Draw2D.AB_pointBLon = 0d;
                            JHGPS.navigationmode = 0;
                            toolStripStatusNAV.Text = Setup.Getrmstring("Contour", "Contour");
                        }
                        if (note == "pointB")
                        {
                            // A pointB at the same spot as A is ignored. Otherwise the AB pair is
                            // stored and the navigation mode becomes 1.
                            if (Draw2D.AB_pointALat != lat || Draw2D.AB_pointALon != lon)
                            {
                                Draw2D.AB_pointBLat = lat;
                                Draw2D.AB_pointBLon = lon;
                                Draw2D.ABpoints.Add(new Draw2D.ABLATLON(Draw2D.AB_pointALat, Draw2D.AB_pointALon, Draw2D.AB_pointBLat, Draw2D.AB_pointBLon, 0d, 0d, ""));
                                JHGPS.navigationmode = 1;
                            }
                        }
                        int markerPos = note.IndexOf("OUTSIDE-AUTO");
                        // The area after the 12-character "OUTSIDE-AUTO" marker is taken only
                        // while no area is known. For example, "OUTSIDE-AUTO12.5" gives 12.5. The
                        // end index is the slot the next stored point would take.
                        if (markerPos > -1 && Draw2D.AcresinArea == 0d)
                        {
                            try
                            {
                                Draw2D.Endposforareacalc = Draw2D.DrawGPSarraypos + 1;
                                if (Draw2D.AcresinAreaSET != 1d)
                                {
                                    Draw2D.AcresinArea = Convert.ToDouble(note.Substring(markerPos + 12), inv);
                                }
                            }
                            catch
                            {
                            }
                        }
                        if (note.IndexOf("OUTSIDE-START") > -1)
                        {
                            Draw2D.Startposforareacalc = Draw2D.DrawGPSarraypos + 1;
                        }
                        markerPos = note.IndexOf("OUTSIDE-END");
                        if (markerPos > -1)
                        {
                            try
                            {
                                // OUTSIDE-END, an 11-character marker, sets the end only while the
                                // end index is still below 10. An end already placed further into
                                // the track is kept.
                                if (Draw2D.Endposforareacalc < 10)
                                {
                                    Draw2D.Endposforareacalc = Draw2D.DrawGPSarraypos + 1;
                                    if (Draw2D.AcresinAreaSET != 1d)
                                    {
                                        Draw2D.AcresinArea = Convert.ToDouble(note.Substring(markerPos + 11), inv);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }

                        float workWidth = point.equipsize;
                        // With booms and equipment on, the first eight active booms set bits 0 to
                        // 7 of boom18 and booms 9 and 10 set bits 0 and 1 of boom28, limited to
                        // boomCount. For example, booms 1, 2 and 4 on give boom18 = 11.
                        if (boomCount > 0 && equipOn == 1)
                        {
                            point.boom18 = 0;
                            point.boom28 = 0;
                            for (int boom = 0; boom < 10; boom++)
                            {
                                if (boomOn[boom] == 1 && boomCount > boom)
                                {
                                    if (boom < 8)
                                        point.boom18 = (byte)(point.boom18 | (1 << boom));
                                    else
                                        point.boom28 = (byte)(point.boom28 | (1 << (boom - 8)));
                                }
                            }
                            // The width is the sum of the widths of every boom flagged on, divided
                            // by 12 and capped at the equipment size. For example, three booms of
                            // 120 give 30.
                            float[] boomWidths = { equip.boom1, equip.boom2, equip.boom3, equip.boom4, equip.boom5, equip.boom6, equip.boom7, equip.boom8, equip.boom9, equip.boom10 };
                            workWidth = 0f;
                            for (int boom = 0; boom < 10; boom++)
                            {
                                if (boomOn[boom] > 0) workWidth += boomWidths[boom];
                            }
                            workWidth /= 12f;
                            if (workWidth > equip.equipsize) workWidth = equip.equipsize;
                            point.equipsize = workWidth;
                        }
                        point.color = colour;

                        bool keepPoint = true;
                        // With Markersonly, only points whose note is longer than one character
                        // are kept, and they become "N" points. Distance and acres below are still
                        // counted for the dropped lines.
                        if (Markersonly)
                        {
                            if (point.note.Length > 1)
                            {
                                point.line = "N";
                            }
                            else
                            {
                                keepPoint = false;
                            }
                        }
                        if (point.note.Length < 1)
                        {
                            // The first note-less point with equipment on marks the area start at
                            // the current last index and is tagged OUTSIDE-START.
                            if (Draw2D.Startposforareacalc < 0 && point.equiponoff == 1)
                            {
                                Draw2D.Startposforareacalc = Draw2D.DrawGPSarraypos;
                                point.note = "OUTSIDE-START";
                                Debug.WriteLine("OUTSIDE-START=" + Draw2D.DrawGPSarraypos.ToString());
                            }
                        }
                        else if (point.note.IndexOf("note") == 0)
                        {
                            // A note point is stored as a shape point, with its note number as
                            // Ident, and then cleared from the track point.
                            shape.addshapepoint(new shape.shapepoint() { dlat = point.latitude, dlon = point.longitude, imagename = point.note, Ident = point.notenumber.ToString() }, true, false);
                            point.note = "";
                        }

                        // For an "L" point once the track holds more than two points, the heading
                        // runs from the point two slots back. An "N" point gets 0. Any other point
                        // is measured from Draw2D.lastlat and lastlon. An angle of -1 means no
                        // heading could be computed, so the last angle is reused.
                        float heading = Draw2D.lastangle;
                        if (Draw2D.DrawGPSarraypos - 2 > 0 && point.line == "L")
                        {
                            prevPoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos - 2];
                            heading = JHGPS.angle(false, prevPoint.latitude, prevPoint.longitude, lat, lon);
                        }
                        else if (point.line == "N")
                        {
                            heading = 0f;
                        }
                        else
                        {
                            heading = JHGPS.angle(false, Draw2D.lastlat, Draw2D.lastlon, lat, lon);
                        }
                        if (heading == -1f)
                        {
                            heading = Draw2D.lastangle;
                        }
                        else
                        {
                            Draw2D.lastangle = heading;
                        }
                        point.angle = heading;
                        point.val1 = val1;
                        point.val2 = val2;
                        point.val3 = val3;

                        if (keepPoint)
                        {
                            // A point with no equipment yet gets new equipment created from its
                            // size, and the combo box is refreshed.
                            if (point.equipmentID == -1)
                            {
                                point.equipmentID = equipment.createnewequipment(point.equipsize);
                                updatecmbequip(cmbEquipment1.SelectedIndex);
                            }
                            // The working point is reused across lines, so these seeds are the
                            // previous point's edge and offset values.
                            lat1 = point.latitude1;
                            lon1 = point.longitude1;
                            lat2 = point.latitude2;
                            lon2 = point.longitude2;
                            latOffset = point.latitude;
                            lonOffset = point.longitude;
                            equipAngle = -1d;
                            JHGPS.setoutsidelatlon2(0, ref point.offsetposition, point.equipsize, point.equipmentID, equip, point.latitude, point.longitude, point.angle, point.boom18, point.boom28, ref lat1, ref lon1, ref lat2, ref lon2, ref latOffset, ref lonOffset, ref equipAngle);
                            // An equipment angle still at -1 after the call was not set, so the
                            // heading is used instead.
                            if (equipAngle == -1d) equipAngle = point.angle;
                            point.equipangle = (float)equipAngle;
                            point.latitude1 = lat1;
                            point.longitude1 = lon1;
                            point.latitude2 = lat2;
                            point.longitude2 = lon2;
                            point.latoffset = latOffset;
                            point.lonoffset = lonOffset;

                            bool addPoint = true;
                            // Plain "L" points are thinned once the track holds more than three
                            // points and the last stored point is also "L". A point is dropped if
                            // it lies within 0.2 of that point with equipment on, 0.8 with it off,
                            // or Setup.backgroundskipdistance in background mode.
                            if (point.line == "L" && point.note.Length < 1 && Draw2D.DrawGPSarraypos > 2)
                            {
                                prevPoint = (gpspoint)Draw2D.DrawGPSpoint[Draw2D.DrawGPSarraypos];
                                if (prevPoint.line == "L")
                                {
                                    double gap = JHGPS.distance(prevPoint.latitude, prevPoint.longitude, lat, lon);
                                    double minDistance = 0.2;
                                    if (point.equiponoff == 0)
                                    {
                                        minDistance = 0.8;
                                    }
                                    if (background > 0)
                                    {
                                        minDistance = Setup.backgroundskipdistance;
                                    }
                                    if (gap < minDistance) addPoint = false;
                                    // A jump of more than 100 is logged, and the point is kept as
                                    // "N" so the track breaks there.
                                    if (gap > 100d && point.line == "L")
                                    {
                                        Debug.WriteLine("file=" + logfile + " had dist=" + gap.ToString() + " between 2 points!! pos=" + Draw2D.DrawGPSarraypos.ToString() + " " + point.datetime.ToShortTimeString());
                                        error.log("file=" + logfile + " had dist=" + gap.ToString() + " between 2 points!! pos=" + Draw2D.DrawGPSarraypos.ToString() + " time of pos:" + point.datetime.ToShortDateString() + " " + point.datetime.ToShortTimeString());
                                        point.line = "N";
                                    }
                                }
                            }
                            if (addPoint)
                            {
                                if (background > 0)
                                {
                                    // Background points are stored with their colour raised by
                                    // 200.
                                    point.color = (byte)(point.color + 200);
                                }
                                Draw2D.DrawGPSpoint.Add(point);
                                Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
                            }
                        }

                        // Distance and acres count only in the foreground and only from the second
                        // accepted line onward. A step of 50 or more counts toward total distance
                        // but not toward acres.
                        if (lastLat != 0d && background == 0)
                        {
                            double moved = JHGPS.distance(lat, lon, lastLat, lastLon);
                            if (moved > 0d)
                            {
                                equipment.distancetravelledALL += moved;
                                if (moved < 50d && point.equiponoff == 1)
                                {
                                    // Acres come from the step length and the working width scaled
                                    // by 0.3048. They are added to the equipment counter, to the
                                    // returned total and to the per-colour bucket below. Colours
                                    // outside 0 to 8 and 12 reach only the first two.
                                    double acres = JHGPS.calcacre(moved, workWidth * 0.3048);
                                    equipment.distancetravelledON += moved;
                                    equip.AcreCounter = equip.AcreCounter + acres;
                                    acresRead += acres;
                                    switch (point.color)
                                    {
                                        case 0:
                                            equipment.dAcresV += acres;
                                            break;
                                        case 1:
                                            equipment.dAcresQ += acres;
                                            break;
                                        case 2:
                                            equipment.dAcresW += acres;
                                            break;
                                        case 3:
                                            equipment.dAcresE += acres;
                                            break;
                                        case 4:
                                            equipment.dAcresR += acres;
                                            break;
                                        case 5:
                                            equipment.dAcresSQ += acres;
                                            break;
                                        case 6:
                                            equipment.dAcresSW += acres;
                                            break;
                                        case 7:
                                            equipment.dAcresSE += acres;
                                            break;
                                        case 8:
                                            equipment.dAcresSR += acres;
                                            break;
                                        case 12:
                                            equipment.dAcresG += acres;
                                            break;
                                    }
                                }
                            }
                        }
                        // The last coordinates advance for every line that passed the duplicate
                        // test, even if the point itself was not stored.
                        lastLat = lat;
                        lastLon = lon;
                    }

                    // While the track position is 0, each processed line resets the map references
                    // to its position and opens the operation at its date, marking it as running.
                    if (Draw2D.DrawGPSarraypos == 0)
                    {
                        Draw2D.lastlat = lat;
                        Draw2D.lastlon = lon;
                        Draw2D.reflat = lat;
                        Draw2D.reflon = lon;
                        try
                        {
                            equipment.Operationstartdatetime = Convert.ToDateTime(dateText, inv);
                            equipment.OperationNEXTstartdatetime = equipment.Operationstartdatetime;
                            stopped = false;
                            Debug.WriteLine("START=" + equipment.Operationstartdatetime.ToLongTimeString() + " , " + Draw2D.DrawGPSarraypos.ToString());
                            if (Setup.debug > 0)
                            {
                                error.writedebug("START=" + equipment.Operationstartdatetime.ToShortDateString() + " " + equipment.Operationstartdatetime.ToShortDateString() + " " + equipment.Operationstartdatetime.ToLongTimeString() + " , " + Draw2D.DrawGPSarraypos.ToString());
                            }
                        }
                        catch (Exception startError)
                        {
                            error.log("readposdatafromfile()\n" + startError.ToString() + "\n" + startError.StackTrace);
                        }
                    }
                }
                catch (Exception lineError)
                {
                    // Any other parse error is logged and the reader moves on to the next line.
                    error.log("readposdatafromfile(\n" + lineError.ToString() + "\n" + lineError.StackTrace);
                }
            } while (line != null);

            try
            {
                // A span still open at the end of the file is closed at the last date. Only a
                // positive span is added to the total duration, and it is not added to the
                // equipment's own time counter.
                if (background == 0 && !stopped)
                {
                    equipment.Operationstopdatetime = Convert.ToDateTime(dateText, inv);
                    TimeSpan lastWorked = equipment.Operationstopdatetime - equipment.OperationNEXTstartdatetime;
                    if (lastWorked.TotalMinutes > 0d)
                    {
                        equipment.Totalduration += lastWorked;
                    }
                }
            }
            catch (Exception stopError)
            {
                error.log("readposdatafromfile(\n" + stopError.ToString() + "\n" + stopError.StackTrace);
            }

            if (hasSavedLastPoint)
            {
                // The previous last point becomes the current position again. The view reference
                // is centred on the xnactl control.
                Draw2D.DrawGPSpoint.Add(savedLastPoint);
                Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
                Draw2D.lastlat = savedLastPoint.latitude;
                Draw2D.lastlon = savedLastPoint.longitude;
                Draw2D.reflat = savedLastPoint.latitude;
                Draw2D.reflon = savedLastPoint.longitude;
                Draw2D.refx = xnactl.Width / 2;
                Draw2D.refy = xnactl.Height / 2;
                Draw2D.lastx = Draw2D.refx;
                Draw2D.lasty = Draw2D.refy;
            }
            else
            {
                // Without an earlier track, the last working point is appended once more as an "N"
                // point with no note.
                point.line = "N";
                point.note = "";
                point.notenumber = 0;
                Draw2D.DrawGPSpoint.Add(point);
                Draw2D.DrawGPSarraypos = Draw2D.DrawGPSpoint.Count - 1;
            }
            if (equip.name.Length < 1)
            {
                equipment.createnewequipment(point.equipsize);
            }
            // Without a GPS connection, the equipment of the last point becomes the selected
            // equipment, if the combo box holds that index.
            if (!JHGPS.gpsconnected && point.equipmentID > -1)
            {
                if (cmbEquipment1.Items.Count > point.equipmentID)
                {
                    cmbEquipment1.SelectedIndex = (int)point.equipmentID;
                    equipment.SelectedEquipindex = point.equipmentID;
                    equipment.selequip = equip;
                }
            }
            if (equip.device == 4 || equip.device == 13 || equip.device == 16)
            {
                Yield.calcavgyield();
                DisplayYield(0d);
            }

            // Every "N" point except the last takes its angle from the next point, or from the
            // previous one when the next is also "N". Its outer coordinates are then recomputed
            // with the final equipment and written back to the track.
            for (int index = 0; index < Draw2D.DrawGPSpoint.Count - 1; index++)
            {
                point = (gpspoint)Draw2D.DrawGPSpoint[index];
                if (point.line == "N")
                {
                    lastpoint = (gpspoint)Draw2D.DrawGPSpoint[index + 1];
                    if (lastpoint.line == "N" && index > 0) lastpoint = (gpspoint)Draw2D.DrawGPSpoint[index - 1];
                    point.angle = lastpoint.angle;
                    equipAngle = point.angle;
                    JHGPS.setoutsidelatlon2(0, ref point.offsetposition, point.equipsize, point.equipmentID, equip, point.latitude, point.longitude, point.angle, point.boom18, point.boom28, ref lat1, ref lon1, ref lat2, ref lon2, ref latOffset, ref lonOffset, ref equipAngle);
                    if (equipAngle == -1d) equipAngle = point.angle;
                    point.equipangle = (float)equipAngle;
                    point.latitude1 = lat1;
                    point.longitude1 = lon1;
                    point.latitude2 = lat2;
                    point.longitude2 = lon2;
                    point.latoffset = latOffset;
                    point.lonoffset = lonOffset;
                    Draw2D.DrawGPSpoint[index] = point;
                }
            }
            Debug.WriteLine("readacres=" + acresRead.ToString());
            return acresRead;
        }
    }
}
