/*
 * Builds the text and spreadsheet reports for a field operation from state kept in static members
 * of other classes: the GPS points in Draw2D, the counters and times in equipment, the manual
 * metadata records, the controller records and the unit and culture choices in Setup. Small
 * getters turn that state into display strings or rounded numbers, converting stored acre values
 * to daa or ha and km/h speeds to mi/h as Setup asks. parsetemplate fills a text template and
 * autofieldrecords builds a plain summary. For spreadsheets, replacecell maps one cell's #GPS
 * placeholder to a value, and two writers use it, one driving OpenOffice Calc over UNO and one
 * driving Excel through LateBindingApi; both also expand #ROW markers into one sheet row per kept
 * GPS point. findbreaktimes and getAverageSpeed both fill in equipment.Operationstoparraypos when
 * it is zero, with different values, so whichever runs first decides the range the other uses.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;

using System.Diagnostics;
using DotNetPerls;
using unoidl.com.sun.star.frame;
using unoidl.com.sun.star.beans;
using unoidl.com.sun.star.uno;
using unoidl.com.sun.star.lang;
using unoidl.com.sun.star.container;
using unoidl.com.sun.star.table;
using unoidl.com.sun.star.drawing;
using unoidl.com.sun.star.text;
using unoidl.com.sun.star.sheet;
using unoidl.com.sun.star.graphic;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Every member is static; the class keeps no state of its own and reads and writes the static
    /// state of equipment, Draw2D, metadata, Raven and Setup.
    /// </summary>
    public class fielddata
    {

        /// <summary>
        /// Nothing to set up, since all members are static.
        /// </summary>
        public fielddata()
        {
        }


        /// <summary>
        /// Scans the operation's GPS points for pauses and returns one three-line block per pause
        /// (paused at, break length, end), or an empty string. A pause opens at the first point
        /// slower than 1 and is reported only when a later point is faster than 1 after more than
        /// Setup.breaktime minutes. Whenever a point inside an open pause does not end it, its
        /// distance from where the pause opened is checked, and more than 10 drops the pause
        /// unreported. A pause still open when the scan ends is not reported.
        /// </summary>
        public static string findbreaktimes()
        {
            string strBreakmessage = "";
            // The start index has to lie inside Draw2D.DrawGPSpoint; otherwise nothing is scanned
            // and the empty message is returned.
            if ((equipment.Operationstartarraypos >= 0 ) && (equipment.Operationstartarraypos < Draw2D.DrawGPSpoint.Count))
            {

                // The point at the start index seeds dtstart and dtnext; both are overwritten once
                // a pause opens or is checked, so these first values are never printed.
                gpspoint xy = (gpspoint)Draw2D.DrawGPSpoint[equipment.Operationstartarraypos];
                gpspoint prevxy = xy;
                DateTime dtstart = xy.datetime;
                DateTime dtnext = xy.datetime;

                // bbreak is true while a pause is open, and latpoint and lonpoint keep the
                // position where it opened so later points can be measured against it.
                bool bbreak = false;
                double latpoint = 0;
                double lonpoint = 0;
                // A stop index of zero means no stop was recorded, and it is replaced in the
                // shared equipment state by the last point index, Count - 1. The value stays for
                // later callers: getAverageSpeed, which would set Count itself, then finds it
                // already non-zero.
                if (equipment.Operationstoparraypos == 0) equipment.Operationstoparraypos = Draw2D.DrawGPSpoint.Count - 1;

                // The stop index is exclusive, so the point at Operationstoparraypos is never
                // examined; with 100 points and no recorded stop, indices from the start up to 98
                // are scanned.
                for (int i = equipment.Operationstartarraypos; i < equipment.Operationstoparraypos; i++)
                {
                    // A stop index larger than the current point count ends the scan at the last
                    // point rather than indexing past the list.
                    if (i < Draw2D.DrawGPSpoint.Count)
                    {
                        xy = (gpspoint)Draw2D.DrawGPSpoint[i];
                        //speed less than 1 m/s
                        if ((xy.speed < 1) && (bbreak == false))
                        {
                            // Only the first slow point opens a pause and records its time and
                            // place; later slow points fall through to the else branch because
                            // bbreak is already true.
                            dtstart = xy.datetime;
                            bbreak = true;
                            latpoint = xy.latitude;
                            lonpoint = xy.longitude;
                        }
                        else
                        {
                            // The else branch is reached for any point with speed of at least 1
                            // and for slow points while a pause is open; outside a pause such
                            // points are ignored.
                            if (bbreak)
                            {
                                // The span is measured from the point that opened the pause to the
                                // current point, not from the previous point.
                                dtnext = xy.datetime;
                                TimeSpan dif = dtnext - dtstart;
                                //GPS speed is bad sometimes. check if actually still.
                                double dist;
                                  
                                // dif.TotalMinutes is the whole span in minutes. For example, a
                                // 1 h 20 min span gives 80.
                                if (dif.TotalMinutes > Setup.breaktime && xy.speed > 1)
                                    {
                                        // A pause is reported only when it lasted longer than
                                        // Setup.breaktime minutes and the current point moves
                                        // faster than 1. With a breaktime of 15, a pause opened at
                                        // 10:00 followed by a point at 10:20 with speed 3 gives a
                                        // 20-minute span and is reported; a point at exactly speed
                                        // 1 does not end the pause.
                                        strBreakmessage += "   " + Setup.Getrmstring("Paused", "Paused at") + "  " + dtstart.ToShortDateString() + " " + dtstart.ToShortTimeString() + "\r\n";
                                        // Under one hour only the minute component is printed with
                                        // one decimal, so 20 minutes shows as 20.0 min. From one
                                        // hour up, TotalHours and the minute component are printed
                                        // side by side: 1 h 20 min gives TotalHours 1.33 and is
                                        // shown as 1.3 h 20.0 min.
                                        if (dif.Hours == 0)
                                            strBreakmessage += "   " + Setup.Getrmstring("Break", "Break") + ": " + dif.Minutes.ToString("0.0") + " min\r\n";
                                        else
                                            strBreakmessage += "   " + Setup.Getrmstring("Break", "Break") + ": " + dif.TotalHours.ToString("0.0") + " h " + dif.Minutes.ToString("0.0") + " min\r\n";
                                        // The end time is the first fast point after the pause,
                                        // not the last slow one.
                                        strBreakmessage += "   " + Setup.Getrmstring("End", "End") + ": " + dtnext.ToShortDateString() + " " + dtnext.ToShortTimeString() + "\r\n";
                                        // Closing the pause lets the next slow point open a new
                                        // one with a fresh start time and position.
                                        bbreak = false;
                                    }
                                    else
                                    {
                                        // The point that did not end the pause is measured against
                                        // the position where the pause opened; JHGPS.distance
                                        // receives the current point first and the pause point
                                        // second.
                                        dist = JHGPS.distance(xy.latitude, xy.longitude, latpoint, lonpoint);
                                        // Moving more than 10 away cancels the pause without
                                        // reporting it, so a slow but moving machine is not
                                        // counted as a break; a point within 10 leaves the pause
                                        // open.
                                        if (dist > 10) bbreak = false;
                                    }
                                }
                        }
                    }
                    else break;
                }
            }
            // Empty when no pause qualified, so callers can append the result without checking it.
            return strBreakmessage;


        }

        /// <summary>
        /// Builds the plain-text summary of the current operation. action 0 gives the header and
        /// the start time, 1 gives stop, duration, average speed, area counters, distances,
        /// coverage and pauses, and 2 gives both in that order; any other action returns an empty
        /// string. continuation true leaves out the field, operation and equipment lines. An
        /// exception is logged and the text built up to that point is returned.
        /// </summary>
        public static string autofieldrecords(int action, bool continuation)
        {
            // dArea1 and dArea2 hold the two counters after unit conversion; dArea1 is reused
            // afterwards for the converted total area.
            string strMessage = "";
            double dArea1;

            double dArea2;
            try
            {
                if (action == 0 || action == 2)
                {
                    // The header names the field, the operation and the equipment from
                    // equipment.selfield and equipment.selequip; a continuation record skips these
                    // three lines.
                    if (continuation == false)
                    {
                        strMessage = strMessage + Setup.Getrmstring("Field", "Field") + ": " + equipment.selfield.name + "\r\n";
                        strMessage = strMessage + Setup.Getrmstring("Operation", "Operation") + ": " + equipment.selequip.operation + "\r\n";
                        strMessage = strMessage + Setup.Getrmstring("Equipment", "Equipment") + ": " + equipment.selequip.name + "\r\n";
                    }

                    // A start year of 2005 or earlier counts as no start recorded, which covers an
                    // unset DateTime whose year is 1; the label is then printed without a value.
                    // The date and time use the short formats of the current culture.
                    if (equipment.Operationstartdatetime.Year > 2005)
                    {
                        strMessage = strMessage + Setup.Getrmstring("Start", "Start") + ": " + equipment.Operationstartdatetime.ToShortDateString() + " " + equipment.Operationstartdatetime.ToShortTimeString();
                    }
                    else
                    {
                        strMessage = strMessage + Setup.Getrmstring("Start", "Start") + ": ";
                    }
                }
                if (action == 1 || action == 2)
                {
                    // The same year rule applies to the stop: a year of 2005 or earlier prints
                    // empty Stop and Duration lines.
                    if (equipment.Operationstopdatetime.Year > 2005)
                    {
                        // The later of OperationENDstopdatetime and Operationstopdatetime is
                        // printed as the stop, the same choice getStopdate makes. Both branches
                        // take the duration from getDuration, which reads equipment.Totalduration
                        // rather than subtracting the printed times.
                        if (equipment.OperationENDstopdatetime > equipment.Operationstopdatetime)
                        {
                            strMessage = strMessage + Setup.Getrmstring("Stop", "Stop") + ": " + equipment.OperationENDstopdatetime.ToShortDateString() + " " + equipment.OperationENDstopdatetime.ToShortTimeString() + "\r\n";
                            strMessage = strMessage + Setup.Getrmstring("Duration", "Duration") + ": " + getDuration() + "\r\n";
                        }
                        else
                        {
                            strMessage = strMessage + Setup.Getrmstring("Stop", "Stop") + ": " + equipment.Operationstopdatetime.ToShortDateString() + " " + equipment.Operationstopdatetime.ToShortTimeString() + "\r\n";
                            strMessage = strMessage + Setup.Getrmstring("Duration", "Duration") + ": " + getDuration() + "\r\n";
                        }
                    }
                    else
                    {
                        strMessage = strMessage + Setup.Getrmstring("Stop", "Stop") + ": \r\n";
                        strMessage = strMessage + Setup.Getrmstring("Duration", "Duration") + ":\r\n";
                    }
                    // getAverageSpeed(false) appends its unit, or returns ' - ' when the average
                    // is not positive; it may also set Operationstoparraypos when that is still
                    // zero.
                    strMessage = strMessage + Setup.Getrmstring("AvgSpeed", "Average Speed") + ": " + getAverageSpeed(false) + "\r\n";
                    // Units follow Setup.area and Setup.strCulture: acre with nb-NO divides the
                    // stored values by 24.71 and labels them daa, acre with any other culture
                    // prints them unchanged as ac, and any other area setting divides by 2.471,
                    // the acres in one hectare, and labels them ha. These numbers use the
                    // invariant culture, so the decimal separator is always a point.
                    if (Setup.area == "acre")
                    {
                        if (Setup.strCulture == "nb-NO")
                        {
                            // Counters 1 and 2 come from equipment.dAcres and equipment.dAcres2;
                            // the total line further down comes from Draw2D.AcresinArea.
                            dArea1 = equipment.dAcres / 24.71;
                            dArea2 = equipment.dAcres2 / 24.71;
                            strMessage = strMessage + Setup.Getrmstring("Counter", "Counter") + " 1: " + dArea1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " daa\r\n";
                            strMessage = strMessage + Setup.Getrmstring("Counter", "Counter") + " 2: " + dArea2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " daa\r\n";
                            dArea1 = Draw2D.AcresinArea / 24.71;
                            strMessage = strMessage + Setup.Getrmstring("Total", "Total") + ": " + dArea1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " daa\r\n";
                            // Distances are printed as metres with one decimal in every unit
                            // branch, while getDistance converts the same values to km or mi.
                            strMessage = strMessage + Setup.Getrmstring("DistanceON", "Distance ON:") + " " + equipment.distancetravelledON.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " m\r\n";
                            strMessage = strMessage + Setup.Getrmstring("DistanceALL", "Distance total:") + " " + equipment.distancetravelledALL.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " m\r\n";
                            // Average coverage is added only after more than 0.1 h, that is 6
                            // minutes, of total duration; getAvgPerformance itself returns an
                            // empty string when no average area is recorded.
                            if (equipment.Totalduration.TotalHours > 0.1)
                            {
                               
                                strMessage += Setup.Getrmstring("AvgCov", "Average Coverage") + ": " + getAvgPerformance();
                            }
                        }
                        else
                        {
                            // In this branch the stored values are printed as they are, labelled
                            // ac, with no conversion.
                            strMessage = strMessage + Setup.Getrmstring("Counter", "Counter") + " 1: " + equipment.dAcres.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " ac\r\n";
                            strMessage = strMessage + Setup.Getrmstring("Counter", "Counter") + " 2: " + equipment.dAcres2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " ac\r\n";
                            strMessage = strMessage + Setup.Getrmstring("Total", "Total") + ": " + Draw2D.AcresinArea.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " ac\r\n";
                            strMessage = strMessage + Setup.Getrmstring("DistanceON", "Distance ON:") + " " + equipment.distancetravelledON.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " m\r\n";
                            strMessage = strMessage + Setup.Getrmstring("DistanceALL", "Distance total:") + " " + equipment.distancetravelledALL.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " m\r\n";
                            if (equipment.Totalduration.TotalHours > 0.1)
                            {
                                
                                strMessage += Setup.Getrmstring("AvgCov", "Average Coverage") + ": " + getAvgPerformance();
                            }
                        }
                    }
                    else
                    {
                        // Dividing by 2.471 turns acres into hectares: 24.71 ac becomes 10.0 ha.
                        dArea1 = equipment.dAcres / 2.471;
                        dArea2 = equipment.dAcres2 / 2.471;
                        strMessage = strMessage + Setup.Getrmstring("Counter", "Counter") + " 1: " + dArea1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " ha\r\n";
                        strMessage = strMessage + Setup.Getrmstring("Counter", "Counter") + " 2: " + dArea2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " ha\r\n";
                        dArea1 = Draw2D.AcresinArea / 2.471;
                        strMessage = strMessage + Setup.Getrmstring("Total", "Total") + ": " + dArea1.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " ha\r\n";
                        strMessage = strMessage + Setup.Getrmstring("DistanceON", "Distance ON:") + " " + equipment.distancetravelledON.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " m\r\n";
                        strMessage = strMessage + Setup.Getrmstring("DistanceALL", "Distance total:") + " " + equipment.distancetravelledALL.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " m\r\n";
                        if (equipment.Totalduration.TotalHours > 0.1)
                        {
                            
                            strMessage += Setup.Getrmstring("AvgCov", "Average Coverage") + ": " + getAvgPerformance();
                        }
                    }
                    // The pause report comes last and adds nothing when findbreaktimes finds no
                    // qualifying pause.
                    strMessage += findbreaktimes();
                    
                }

            }
            catch (System.Exception ex)
            {
                // The failure is logged through error.log and not rethrown, so the caller still
                // receives the part of the summary built before it.
                error.log(ex.ToString() + "\n" +
                ex.StackTrace);
            }

            return strMessage;




        }

        /// <summary>
        /// Returns the whole text of fname in one read. A file that cannot be opened makes the
        /// StreamReader constructor throw, and that exception reaches the caller.
        /// </summary>
        public static string readfile(string fname)
        {
            string strtemplate = "";
            StreamReader sr = new StreamReader(fname);
            strtemplate = sr.ReadToEnd();
            sr.Close();
            return strtemplate;


        }
        /// <summary>
        /// This function parses a user defined text template. Text after // on a
        /// line is ignored. The following variables are replaced with values
        /// from the current field operation:
        /// #GPS-Startdate#
        /// #GPS-Fieldname#
        /// #GPS-Equipment#
        /// #GPS-Stopdate#
        /// #GPS-Duration#
        /// #GPS-NDuration#
        /// #GPS-Calcacre#
        /// #GPS-Equipacre1#
        /// #GPS-Equipacre2#
        /// #GPS-AvgSpeed#
        /// #GPS-NAvgSpeed#
        /// #GPS-Operation#
        /// #GPS-AvgCoverage#
        /// #GPS-Breaks#
        /// The existing field log of the month is placed in front of the result.
        /// </summary>
        /// <returns></returns>
        public static string parsetemplate(frmmain pmainform, string template, string poperation, ref DateTime fieldstart)
        {
            //read file
            StreamReader sr = new StreamReader(template);
            // Each template line is cut at its first // and given a CRLF ending, so text after //
            // is dropped even inside a value such as a URL, and the joined template uses CRLF line
            // breaks whatever the file used.
            string strtemplate = "";

            string tempfile = "";
            int iPos;
            while (!sr.EndOfStream)
            {
                tempfile = sr.ReadLine();
                iPos = tempfile.IndexOf("//");
                if (iPos > -1) tempfile = tempfile.Substring(0, iPos);
                tempfile += "\r\n";
                strtemplate = strtemplate + tempfile;

            }
            sr.Close();

            // fieldstart goes back to the caller through ref and is the operation's start time,
            // whatever poperation is.
            fieldstart = equipment.Operationstartdatetime;
            //First check for existing field record
            string str = equipment.selfield.name;
            // The log key is the field name, a space, the month number without a leading zero, a
            // dash and the four-digit year, so all operations on one field in the same month use
            // the same key.
            str = str + " " + fieldstart.Month.ToString() + "-" + fieldstart.Year.ToString();
            // The text read under that key is placed in front of the filled template at the end.
            string strresult = error.readfieldlog(str);

            string strtempstart;
            string strtempend;

            //only perform these during a job
            //******************************************************************
            if (poperation.Equals("START") || poperation.Equals("LOAD"))
            {
                #region Replace generic text

                // Placeholders are filled only for START and LOAD; any other value returns the
                // existing log followed by the stripped template with its placeholders left in.
                // Each loop cuts the template at the match, skips the placeholder's length and
                // splices in the value, so the skipped count must equal the placeholder text, 15
                // characters for #GPS-Startdate#. The loops run only while the match index is
                // above zero, so a placeholder at the very first character of the template is left
                // in place.
                iPos = strtemplate.IndexOf("#GPS-Startdate#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 15);
                    strtemplate = strtempstart + getStartdate(true) + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Startdate#");
                }

                // 15 is the length of #GPS-Fieldname#; the search restarts from the beginning
                // after each splice, so every occurrence is replaced.
                iPos = strtemplate.IndexOf("#GPS-Fieldname#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 15);
                    strtemplate = strtempstart + equipment.selfield.name + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Fieldname#");
                }

                // 15 is the length of #GPS-Equipment#; the value is the name of the selected
                // equipment.
                iPos = strtemplate.IndexOf("#GPS-Equipment#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 15);
                    strtemplate = strtempstart + equipment.selequip.name + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Equipment#");
                }

                // This search and the next two start at iPos + 5 instead of 0; after the previous
                // loop iPos is -1, so the search starts at index 4 and a placeholder in the first
                // four characters is not found. 14 is the length of #GPS-Stopdate#, and
                // getStopdate supplies the later of the two recorded stop times.
                iPos = strtemplate.IndexOf("#GPS-Stopdate#", iPos + 5);
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 14);
                    strtemplate = strtempstart + getStopdate() + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Stopdate#");
                }

                // 14 is the length of #GPS-Duration#. Inside this loop the next search resumes
                // five characters past the position of the placeholder just replaced, so later
                // occurrences are still found while the start of the spliced text is not searched
                // again.
                iPos = strtemplate.IndexOf("#GPS-Duration#", iPos + 5);
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 14);
                    strtemplate = strtempstart + getDuration() + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Duration#", iPos + 5);
                }

                // 15 is the length of #GPS-NDuration#; the value is total hours with two decimals
                // in the current culture, so 2 h 30 min gives 2.50.
                iPos = strtemplate.IndexOf("#GPS-NDuration#", iPos + 5);
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 15);
                    strtemplate = strtempstart + getNDuration().ToString("0.00") + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-NDuration#", iPos + 5);
                }

                // 14 is the length of #GPS-Calcacre#; getTotalarea formats Draw2D.AcresinArea in
                // the configured unit with one decimal.
                iPos = strtemplate.IndexOf("#GPS-Calcacre#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 14);
                    strtemplate = strtempstart + getTotalarea() + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Calcacre#", iPos + 5);
                }

                // 16 is the length of #GPS-Equipacre1# and of #GPS-Equipacre2# below; both values
                // come from getFormattedArea, so the same unit and precision rules apply.
                iPos = strtemplate.IndexOf("#GPS-Equipacre1#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 16);
                    strtemplate = strtempstart + getAreacount1() + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Equipacre1#", iPos + 5);
                }

                // Counter 2 comes from equipment.dAcres2 through getAreacount2.
                iPos = strtemplate.IndexOf("#GPS-Equipacre2#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 16);
                    strtemplate = strtempstart + getAreacount2() + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Equipacre2#", iPos + 5);
                }

                // 14 is the length of #GPS-AvgSpeed#; the inserted value carries its km/h or mi/h
                // suffix.
                iPos = strtemplate.IndexOf("#GPS-AvgSpeed#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 14);
                    strtemplate = strtempstart + getAverageSpeed(false) + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-AvgSpeed#", iPos + 5);

                }

                // 15 is the length of #GPS-NAvgSpeed#; getAverageSpeed(true) leaves the unit off,
                // but still gives ' - ' when there is no positive average.
                iPos = strtemplate.IndexOf("#GPS-NAvgSpeed#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 15);
                    strtemplate = strtempstart + getAverageSpeed(true) + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-NAvgSpeed#", iPos + 5);

                }

                // 15 is the length of #GPS-Operation#; the value is the operation of the selected
                // equipment.
                iPos = strtemplate.IndexOf("#GPS-Operation#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 15);
                    strtemplate = strtempstart + getOperation() + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Operation#", iPos + 5);


                }

                // 17 is the length of #GPS-AvgCoverage#; an empty coverage string removes the
                // placeholder and leaves nothing in its place.
                iPos = strtemplate.IndexOf("#GPS-AvgCoverage#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 17);
                    strtemplate = strtempstart + getAvgPerformance() + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-AvgCoverage#");
                    
                }
                // 12 is the length of #GPS-Breaks#. The pause report is wrapped in a line break on
                // each side, so an empty report still leaves two line breaks.
                iPos = strtemplate.IndexOf("#GPS-Breaks#");
                while (iPos > 0)
                {
                    strtempstart = strtemplate.Substring(0, iPos);
                    strtempend = strtemplate.Substring(iPos + 12);
                    strtemplate = strtempstart + "\r\n" + findbreaktimes() + "\r\n" + strtempend;
                    iPos = strtemplate.IndexOf("#GPS-Breaks#");

                }
                // The separator line after an existing log is added only in this branch; for other
                // poperation values the log is joined straight to the template.
                if ((strresult.Length > 0)) strresult = strresult + "\r\n" + "===========================" + "\r\n";
                #endregion
            }

            // The existing log, possibly empty, always comes first and the template text follows
            // it.
            strtemplate = strresult + strtemplate;
            return strtemplate;
        }

        /// <summary>
        /// Lists product slot no (1, 2 or 3) across the manual metadata records in stored order,
        /// writing a value only when it differs from the one written before it, joined with \n;
        /// records A, A, B, A give A\nB\nA. withDate adds the record's set date and time after each
        /// written value. Since the first comparison is with an empty string, leading empty values
        /// are skipped, and a no outside 1 to 3 leaves currprod empty and gives an empty result.
        /// </summary>
        public static string getProduct(bool withDate, int no)
        {
            string sRet = "";
            string sLast = "";
            string currprod = "";
            // The initial record is replaced on the first pass; with no metadata records the loop
            // does not run and the result is empty.
            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];
                if (no == 1)
                {
                    currprod = md.Product1;
                }
                else if (no == 2)
                {
                    currprod = md.Product2;
                }
                else if (no == 3)
                {
                    currprod = md.Product3;
                }

                // A value is compared only with the last written one, so a return to an earlier
                // value after a different one is written again.
                if (sLast != currprod)
                {
                    // The first written value has no leading \n; every later one starts on a new
                    // line.
                    if (sRet.Length > 0) sRet += "\n" + currprod;
                    else sRet = currprod;

                    // The date and time written belong to the first record of each run of equal
                    // values, since the rest of the run is skipped.
                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = currprod;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Same run-collapsing walk as getProduct over the Target field; replacecell uses it
        /// without dates for #GPS-Target#.
        /// </summary>
        public static string getTarget(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Target)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Target;
                    else sRet = md.Target;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Target;
                }
            }

            return sRet;
      }
        /// <summary>
        /// Collapsed list of the Temperature field over the metadata records; replacecell uses it
        /// without dates for #GPS-Temperature# and with dates for #GPS-TemperatureAndDate#.
        /// </summary>
        public static string getTemperature(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Temperature)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Temperature;
                    else sRet = md.Temperature;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Temperature;
                }
            }

            return sRet;
        }

        /// <summary>
        /// Collapsed list of the Wind field; #GPS-Wind# asks for it without dates and
        /// #GPS-WindAndDate# with each value's set time.
        /// </summary>
        public static string getWind(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Wind)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Wind;
                    else sRet = md.Wind;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Wind;
                }
            }

            return sRet;
        }

        /// <summary>
        /// Collapsed list of the Precipitation field; #GPS-Precipitation# and
        /// #GPS-PrecipitationAndDate# request it without and with dates.
        /// </summary>
        public static string getPrecipitation(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Precipitation)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Precipitation;
                    else sRet = md.Precipitation;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Precipitation;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the Notes field, requested without dates by #GPS-Notes#.
        /// </summary>
        public static string getNotes(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Notes)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Notes;
                    else sRet = md.Notes;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Notes;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the Weathernotes field, requested without dates by #GPS-Weathernotes#.
        /// </summary>
        public static string getWeathernotes(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Weathernotes)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Weathernotes;
                    else sRet = md.Weathernotes;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Weathernotes;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the Moisture field; #GPS-Moisture# and #GPS-MoistureAndDate# request
        /// it without and with dates.
        /// </summary>
        public static string getMoisture(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Moisture)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Moisture;
                    else sRet = md.Moisture;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Moisture;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the Humidity field; #GPS-Humidity# and #GPS-HumidityAndDate# request
        /// it without and with dates.
        /// </summary>
        public static string getHumidity(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Humidity)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Humidity;
                    else sRet = md.Humidity;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Humidity;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Same walk as getProduct over Product1Rate, Product2Rate or Product3Rate; rates stay as
        /// the text they were stored with, so units or separators typed in them are kept.
        /// </summary>
        public static string getProductRate(bool withDate, int no)
        {
            string sRet = "";
            string sLast = "";
            string currrate = "";
            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];
                if (no == 1)
                {
                    currrate = md.Product1Rate;
                }
                else if (no == 2)
                {
                    currrate = md.Product2Rate;
                }
                else if (no == 3)
                {
                    currrate = md.Product3Rate;
                }
                if (sLast != currrate)
                {
                    if (sRet.Length > 0) sRet += "\n" + currrate;
                    else sRet = currrate;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = currrate;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Returns the chosen product rate of the last metadata record as a number; each record in
        /// the loop overwrites strtemp, so only the last one counts. The text is read with the
        /// invariant culture, so a point is the decimal separator. No records, an empty rate, a no
        /// outside 1 to 3 or text that is not a number all give 0.
        /// </summary>
        public static double getNProductRate(int no)
        {
            double dRet = 0;
            string strtemp = "";
            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];
                if (no == 1)
                {
                    strtemp = md.Product1Rate;
                }
                else if (no == 2)
                {
                    strtemp = md.Product2Rate;
                }
                else if (no == 3)
                {
                    strtemp = md.Product3Rate;
                }
            }
            try
            {
                dRet = Convert.ToDouble(strtemp, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.Exception)
            {
            }

            return dRet;
        }

        /// <summary>
        /// Collapsed list of the Operator field; #GPS-Operators# asks for it without dates and
        /// #GPS-OperatorsAndDate with dates.
        /// </summary>
        public static string getOperators(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Operator)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Operator;
                    else sRet = md.Operator;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Operator;
                }
            }

            return sRet;
        }

        /// <summary>
        /// Collapsed list of the Customer field, requested without dates by #GPS-Customers#.
        /// </summary>
        public static string getCustomers(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Customer)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Customer;
                    else sRet = md.Customer;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Customer;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the Soiltype field, requested without dates by #GPS-Soiltype#.
        /// </summary>
        public static string getSoiltype(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Soiltype)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Soiltype;
                    else sRet = md.Soiltype;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Soiltype;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the TargetDensity field, requested without dates by
        /// #GPS-TargetDensity#.
        /// </summary>
        public static string getTargetDensity(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.TargetDensity)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.TargetDensity;
                    else sRet = md.TargetDensity;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.TargetDensity;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the TargetStage field, requested without dates by #GPS-TargetStage#.
        /// </summary>
        public static string getTargetStage(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.TargetStage)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.TargetStage;
                    else sRet = md.TargetStage;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.TargetStage;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the Watersource field, requested without dates by #GPS-Watersource#.
        /// </summary>
        public static string getWatersource(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Watersource)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Watersource;
                    else sRet = md.Watersource;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Watersource;
                }
            }

            return sRet;
        }
        /// <summary>
        /// Collapsed list of the Address field, requested without dates by #GPS-Address#.
        /// </summary>
        public static string getAddress(bool withDate)
        {
            string sRet = "";
            string sLast = "";

            MetadataManual md = new MetadataManual();
            for (int i = 0; i < metadata.MetadataArray.Count; i++)
            {
                md = (MetadataManual)metadata.MetadataArray[i];

                if (sLast != md.Address)
                {
                    if (sRet.Length > 0) sRet += "\n" + md.Address;
                    else sRet = md.Address;

                    if (withDate)
                        sRet += "  " + md.set.ToShortDateString() + " " + md.set.ToShortTimeString();
                    sLast = md.Address;
                }
            }

            return sRet;
        }

        /// <summary>
        /// Returns the later of OperationENDstopdatetime and Operationstopdatetime as long date
        /// plus short time in the current culture; when the two are equal the second branch runs
        /// and gives the same text.
        /// </summary>
        public static string getStopdate()
        {
            if (equipment.OperationENDstopdatetime > equipment.Operationstopdatetime)
            {
                return equipment.OperationENDstopdatetime.ToLongDateString() + " " + equipment.OperationENDstopdatetime.ToShortTimeString();
            }
            else
            {
                return equipment.Operationstopdatetime.ToLongDateString() + " " + equipment.Operationstopdatetime.ToShortTimeString();
            }
        }

        /// <summary>
        /// withtime false returns only the long date of the operation start; true adds the short
        /// time after a space.
        /// </summary>
        public static string getStartdate(bool withtime)
        {
            if (withtime)
            {
                return equipment.Operationstartdatetime.ToLongDateString() + " " + equipment.Operationstartdatetime.ToShortTimeString();
            }
            else
            {
                return equipment.Operationstartdatetime.ToLongDateString();
            }
        }
        /// <summary>
        /// Averages speed over the operation's point range through JHGPS.averagespeed and formats
        /// it with one decimal in the current culture. A stop index of zero is first replaced in
        /// the shared state by the point count, Count, where findbreaktimes uses Count - 1. When
        /// Setup.speed differs from the localized km/h text, the value is divided by 1.609344 km
        /// per mile, so 16.1 gives 10.0 mi/h. num true drops the unit; a result of zero or less
        /// gives ' - ' either way.
        /// </summary>
        public static string getAverageSpeed(bool num)
        {
            string averagespeed = "";
            if (equipment.Operationstoparraypos == 0) equipment.Operationstoparraypos = Draw2D.DrawGPSpoint.Count;
            int count = 0;
            // The average covers the point indices from Operationstartarraypos to
            // Operationstoparraypos as passed here.
            double dspeed = JHGPS.averagespeed(equipment.Operationstartarraypos, equipment.Operationstoparraypos, 0, ref count);
            if (dspeed > 0)
            {
                // Any Setup.speed other than the localized text for kmh selects miles per hour.
                if (Setup.speed != Setup.Getrmstring("kmh", "km/h"))
                {
                    dspeed = dspeed / 1.609344;
                    averagespeed = dspeed.ToString("0.0");
                    if (num == false) averagespeed = averagespeed + " mi/h";
                }
                else
                {
                    averagespeed = dspeed.ToString("0.0");
                    if (num == false) averagespeed = averagespeed + " km/h";
                }
            }
            else
            {
                averagespeed = " - ";
            }
            return averagespeed;
        }
        /// <summary>
        /// Formats an area given in acres with the unit and precision the settings ask for,
        /// rounding to two decimals before choosing the format. nb-NO with acre divides by 24.71
        /// and uses daa, other acre cultures keep acres, and all other area settings divide by
        /// 2.471 and use ha. For daa and ha, values below 20 get two decimals and others one, so
        /// 24.71 ac gives 10.00 ha and 49.42 ac gives 20.0 ha. Numbers use the current culture's
        /// separator.
        /// </summary>
        private static string getFormattedArea(double value)
        {
            string strdAcres = "";
            double dArea1;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    dArea1 = value / 24.71;
                    dArea1 = Math.Round(dArea1, 2);
                    if (dArea1 < 20)
                    {
                        strdAcres = dArea1.ToString("0.00") + " daa";
                    }
                    else
                    {
                        strdAcres = dArea1.ToString("0.0") + " daa";
                    }
                }
                else
                {
                    // Acres are kept without conversion and only rounded to two decimals before
                    // formatting.
                    double rounded = Math.Round(value, 2);
                    if (equipment.dAcres < 30)
                    {

                        strdAcres = rounded.ToString("0.00") + " ac";
                    }
                    else
                    {
                        strdAcres = rounded.ToString("0.0") + " ac";
                    }
                }
            }
            else
            {
                dArea1 = value / 2.471;
                dArea1 = Math.Round(dArea1, 2);
                if (dArea1 < 20)
                {
                    strdAcres = dArea1.ToString("0.00") + " ha";
                }
                else
                {
                    strdAcres = dArea1.ToString("0.0") + " ha";
                }
            }
            return strdAcres;
        }
        /// <summary>
        /// Counter 1, equipment.dAcres, as display text; replacecell uses it for #GPS-Equipacre1#
        /// and #GPS-Areacounter1#.
        /// </summary>
        public static string getAreacount1()
        {
            return getFormattedArea(equipment.dAcres);
        }
        /// <summary>
        /// Counter 1 as a number in the configured unit, rounded to two decimals, for cells written
        /// as numbers: 24.71 ac gives 10 when the area setting is not acre. replacecell returns it
        /// for #GPS-NEquipacre1# and #GPS-NAreacounter1#.
        /// </summary>
        public static double getNAreacount1()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcres / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcres;
                }
            }
            else
            {
                strdAcres = equipment.dAcres / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }

        /// <summary>
        /// Same conversion and rounding as getNAreacount1, applied to equipment.dAcresQ;
        /// replacecell uses it for #GPS-NEquipacreQ# and #GPS-NAreacounterQ#.
        /// </summary>
        public static double getNAreacountQ()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresQ / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresQ;
                }
            }
            else
            {
                strdAcres = equipment.dAcresQ / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }

        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresW; replacecell uses it for
        /// #GPS-NEquipacreW# and for any text containing GPS-NAreacounterW.
        /// </summary>
        public static double getNAreacountW()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresW / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresW;
                }
            }
            else
            {
                strdAcres = equipment.dAcresW / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }
        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresE; used for #GPS-NEquipacreE#
        /// and any text containing GPS-NAreacounterE.
        /// </summary>
        public static double getNAreacountE()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresE / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresE;
                }
            }
            else
            {
                strdAcres = equipment.dAcresE / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }
        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresR; used for #GPS-NEquipacreR#
        /// and any text containing GPS-NAreacounterR.
        /// </summary>
        public static double getNAreacountR()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresR / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresR;
                }
            }
            else
            {
                strdAcres = equipment.dAcresR / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }
        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresG; used for #GPS-NEquipacreG#
        /// and any text containing GPS-NAreacounterG.
        /// </summary>
        public static double getNAreacountG()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresG / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresG;
                }
            }
            else
            {
                strdAcres = equipment.dAcresG / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }

        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresSQ; used for #GPS-NEquipacreSQ#
        /// and #GPS-NAreacounterSQ#.
        /// </summary>
        public static double getNAreacountSQ()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresSQ / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresSQ;
                }
            }
            else
            {
                strdAcres = equipment.dAcresSQ / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }

        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresSW; used for #GPS-NEquipacreSW#
        /// and any text containing GPS-NAreacounterSW.
        /// </summary>
        public static double getNAreacountSW()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresSW / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresSW;
                }
            }
            else
            {
                strdAcres = equipment.dAcresSW / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }
        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresSE; used for #GPS-NEquipacreSE#
        /// and any text containing GPS-NAreacounterSE.
        /// </summary>
        public static double getNAreacountSE()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresSE / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresSE;
                }
            }
            else
            {
                strdAcres = equipment.dAcresSE / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }
        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresSR; used for #GPS-NEquipacreSR#
        /// and any text containing GPS-NAreacounterSR.
        /// </summary>
        public static double getNAreacountSR()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresSR / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresSR;
                }
            }
            else
            {
                strdAcres = equipment.dAcresSR / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }
        /// <summary>
        /// Same conversion and rounding applied to equipment.dAcresV; used for #GPS-NEquipacreV#
        /// and any text containing GPS-NAreacounterV.
        /// </summary>
        public static double getNAreacountV()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcresV / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcresV;
                }
            }
            else
            {
                strdAcres = equipment.dAcresV / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }

        /// <summary>
        /// Display text for equipment.dAcresQ through getFormattedArea; the getAreacount W, E, R, G
        /// and V methods below do the same for their own counters.
        /// </summary>
        public static string getAreacountQ()
        {
            return getFormattedArea(equipment.dAcresQ);
        }
        /// <summary>
        /// Display text for equipment.dAcresW, used for #GPS-EquipacreW# and any text containing
        /// GPS-AreacounterW.
        /// </summary>
        public static string getAreacountW()
        {
            return getFormattedArea(equipment.dAcresW);
        }
        /// <summary>
        /// Display text for equipment.dAcresE, used for #GPS-EquipacreE# and any text containing
        /// GPS-AreacounterE.
        /// </summary>
        public static string getAreacountE()
        {
            return getFormattedArea(equipment.dAcresE);
        }
        /// <summary>
        /// Display text for equipment.dAcresR, used for #GPS-EquipacreR# and any text containing
        /// GPS-AreacounterR.
        /// </summary>
        public static string getAreacountR()
        {
            return getFormattedArea(equipment.dAcresR);
        }
        /// <summary>
        /// Display text for equipment.dAcresG, used for #GPS-EquipacreG# and any text containing
        /// GPS-AreacounterG.
        /// </summary>
        public static string getAreacountG()
        {
            return getFormattedArea(equipment.dAcresG);
        }
        /// <summary>
        /// Display text for equipment.dAcresV, used for #GPS-EquipacreV# and any text containing
        /// GPS-AreacounterV.
        /// </summary>
        public static string getAreacountV()
        {
            return getFormattedArea(equipment.dAcresV);
        }

        /// <summary>
        /// Counter 2, equipment.dAcres2, as display text for #GPS-Equipacre2#, #GPS-Areacounter2#
        /// and the parsetemplate placeholder of the same name.
        /// </summary>
        public static string getAreacount2()
        {
            return getFormattedArea(equipment.dAcres2);
        }
        /// <summary>
        /// Counter 2 as a number in the configured unit, rounded to two decimals, for
        /// #GPS-NEquipacre2# and #GPS-NAreacounter2#.
        /// </summary>
        public static double getNAreacount2()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = equipment.dAcres2 / 24.71;
                }
                else
                {
                    strdAcres = equipment.dAcres2;
                }
            }
            else
            {
                strdAcres = equipment.dAcres2 / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }
        /// <summary>
        /// Draw2D.AcresinArea as display text with one decimal in every unit, without the
        /// two-decimal rule of getFormattedArea; 24.71 ac gives 10.0 ha when the area setting is
        /// not acre.
        /// </summary>
        public static string getTotalarea()
        {
            string strdAcres = "";
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = (Draw2D.AcresinArea / 24.71).ToString("0.0") + " daa";
                }
                else
                {
                    strdAcres = Draw2D.AcresinArea.ToString("0.0") + " ac";
                }
            }
            else
            {
                strdAcres = (Draw2D.AcresinArea / 2.471).ToString("0.0") + " ha";
            }
            return strdAcres;
        }
        /// <summary>
        /// Draw2D.AcresinArea as a number in the configured unit, rounded to two decimals, for
        /// #GPS-NCalcacre# and gps-NTotalarea#.
        /// </summary>
        public static double getNTotalarea()
        {
            double strdAcres = 0;
            if (Setup.area == "acre")
            {
                if (Setup.strCulture == "nb-NO")
                {
                    strdAcres = Draw2D.AcresinArea / 24.71;
                }
                else
                {
                    strdAcres = Draw2D.AcresinArea;
                }
            }
            else
            {
                strdAcres = Draw2D.AcresinArea / 2.471;
            }
            strdAcres = Math.Round(strdAcres, 2);
            return strdAcres;
        }
        /// <summary>
        /// Returns the field file's name without its extension. origfieldpathname is used when it
        /// is set and not empty, otherwise fieldpathname.
        /// </summary>
        public static string getFieldname()
        {
            string strFieldname = "";
            if (equipment.origfieldpathname == null)
                strFieldname = Path.GetFileName(equipment.fieldpathname);
            else
            {
                if (equipment.origfieldpathname.Length > 0)
                    strFieldname = Path.GetFileName(equipment.origfieldpathname);
                else
                    strFieldname = Path.GetFileName(equipment.fieldpathname);
            }
            // Only the text after the last dot is removed, and only when that dot is not the first
            // character, so North.2.fld gives North.2 while a name starting with a dot is kept
            // whole.
            int idot = strFieldname.LastIndexOf(".");
            if (idot > 0) strFieldname = strFieldname.Substring(0, idot);
            return strFieldname;
        }
        /// <summary>
        /// Same choice between origfieldpathname and fieldpathname as getFieldname, but the
        /// extension is kept.
        /// </summary>
        public static string getFieldfilename()
        {
            if (equipment.origfieldpathname == null)
                return Path.GetFileName(equipment.fieldpathname);
            else
            {
                if (equipment.origfieldpathname.Length > 0)
                    return Path.GetFileName(equipment.origfieldpathname);
                else
                    return Path.GetFileName(equipment.fieldpathname);
            }

        }

        /// <summary>
        /// The selected field's legal value is returned as stored, with no formatting.
        /// </summary>
        public static string getFieldlegal()
        {
            return equipment.selfield.legal;

        }

        /// <summary>
        /// With an empty equipment list the selected equipment is used whatever ID is passed;
        /// otherwise ID indexes equipment.equipmentlist, and an ID at or past its end gives an
        /// empty string. replacecell passes the number parsed from #GPS-EquipmentnameN#, or 0 when
        /// none is given.
        /// </summary>
        public static string getEquipmentname(int ID)
        {
            string strvalue = "";
            if (equipment.equipmentlist.Count == 0)
            {
                strvalue = equipment.selequip.name;
            }
            else
            {
                equipmentstruc eq = new equipmentstruc();
                if (ID < equipment.equipmentlist.Count)
                {
                    eq = (equipmentstruc)equipment.equipmentlist[ID];
                    strvalue = eq.name;
                }
            }
            return strvalue;
        }

        /// <summary>
        /// Formats the equipment's TimeCounter as two-digit hours and minutes, such as 03:05 h,
        /// using the TimeSpan Hours and Minutes components; the list and ID rules match
        /// getEquipmentname, with an empty string for an ID past the end.
        /// </summary>
        public static string getEquipmentDuration(int ID)
        {
            string strvalue = "";
            equipmentstruc eq = new equipmentstruc();
            if (equipment.equipmentlist.Count == 0)
            {
                strvalue = equipment.selequip.TimeCounter.Hours.ToString("00") + ":" + equipment.selequip.TimeCounter.Minutes.ToString("00") + " h";
            }
            else
            {
                if (ID < equipment.equipmentlist.Count)
                {
                    eq = (equipmentstruc)equipment.equipmentlist[ID];
                    strvalue = eq.TimeCounter.Hours.ToString("00") + ":" + eq.TimeCounter.Minutes.ToString("00") + " h";
                }
            }
            return strvalue;
        }
        /// <summary>
        /// TimeCounter as total hours rounded to two decimals, so 1 h 30 min gives 1.5; an ID past
        /// the end of a non-empty list gives 0.
        /// </summary>
        public static double getNEquipmentDuration(int ID)
        {
            double strvalue = 0;
            if (equipment.equipmentlist.Count == 0)
            {
                strvalue = equipment.selequip.TimeCounter.TotalHours;
            }
            else
            {
                equipmentstruc eq = new equipmentstruc();
                if (ID < equipment.equipmentlist.Count)
                {
                    eq = (equipmentstruc)equipment.equipmentlist[ID];
                    strvalue = eq.TimeCounter.TotalHours;
                }
            }
            return Math.Round(strvalue, 2);
        }
        /// <summary>
        /// Returns the cost field unchanged with the same list and ID rules; an ID past the end of
        /// a non-empty list gives 0.
        /// </summary>
        public static double getNEquipmentCost(int ID)
        {
            double strvalue = 0;
            if (equipment.equipmentlist.Count == 0)
            {
                strvalue = equipment.selequip.cost;
            }
            else
            {
                equipmentstruc eq = new equipmentstruc();
                if (ID < equipment.equipmentlist.Count)
                {
                    eq = (equipmentstruc)equipment.equipmentlist[ID];
                    strvalue = eq.cost;
                }
            }
            return strvalue;
        }
        /// <summary>
        /// AcreCounter of the chosen equipment in the configured unit with one decimal: divided by
        /// 24.71 as daa for acre with nb-NO, kept as ac for other acre cultures, divided by 2.471
        /// as ha otherwise. An ID past the end of a non-empty list gives an empty string.
        /// </summary>
        public static string getEquipmentArea(int ID)
        {
            string strvalue = "";
            if (equipment.equipmentlist.Count == 0)
            {
                if (Setup.area == "acre")
                {
                    if (Setup.strCulture == "nb-NO")
                    {
                        strvalue = (equipment.selequip.AcreCounter / 24.71).ToString("0.0") + " daa";
                    }
                    else
                    {
                        strvalue = equipment.selequip.AcreCounter.ToString("0.0") + " ac";
                    }
                }
                else
                {
                    strvalue = (equipment.selequip.AcreCounter / 2.471).ToString("0.0") + " ha";
                }
            }
            else
            {
                equipmentstruc eq = new equipmentstruc();
                if (ID < equipment.equipmentlist.Count)
                {
                    eq = (equipmentstruc)equipment.equipmentlist[ID];
                    if (Setup.area == "acre")
                    {
                        if (Setup.strCulture == "nb-NO")
                        {
                            strvalue = (eq.AcreCounter / 24.71).ToString("0.0") + " daa";
                        }
                        else
                        {
                            strvalue = eq.AcreCounter.ToString("0.0") + " ac";
                        }
                    }
                    else
                    {
                        strvalue = (eq.AcreCounter / 2.471).ToString("0.0") + " ha";
                    }
                }
            }
            return strvalue;
        }
        /// <summary>
        /// Numeric form of getEquipmentArea using the same unit branches, rounded to two decimals;
        /// an ID past the end of a non-empty list gives 0.
        /// </summary>
        public static double getNEquipmentArea(int ID)
        {
            double strvalue = 0;
            double dvalue;
            if (equipment.equipmentlist.Count == 0)
            {
                if (Setup.area == "acre")
                {
                    if (Setup.strCulture == "nb-NO")
                    {
                        dvalue = equipment.selequip.AcreCounter / 24.71;
                        strvalue = dvalue;
                    }
                    else
                    {
                        strvalue = equipment.selequip.AcreCounter;
                    }
                }
                else
                {
                    dvalue = equipment.selequip.AcreCounter / 2.471;
                    strvalue = dvalue;
                }
            }
            else
            {
                equipmentstruc eq = new equipmentstruc();
                if (ID < equipment.equipmentlist.Count)
                {
                    eq = (equipmentstruc)equipment.equipmentlist[ID];
                    if (Setup.area == "acre")
                    {
                        if (Setup.strCulture == "nb-NO")
                        {
                            dvalue = eq.AcreCounter / 24.71;
                            strvalue = dvalue;
                        }
                        else
                        {
                            strvalue = eq.AcreCounter;
                        }
                    }
                    else
                    {
                        dvalue = eq.AcreCounter / 2.471;
                        strvalue = dvalue;
                    }
                }
            }
            return Math.Round(strvalue, 2);
        }
        /// <summary>
        /// Returns equipsize with one decimal when the area unit is acre and the culture is not
        /// nb-NO, and equipsizeinmeter otherwise. Entries taken from the equipment list get a ' or
        /// m suffix; the selected equipment, used when the list is empty, gets no suffix.
        /// </summary>
        public static string getEquipmentsize(int ID)
        {
            string strvalue = "";
            equipmentstruc eq = new equipmentstruc();
            if ((Setup.area == "acre") && (Setup.strCulture != "nb-NO"))
            {
                if (equipment.equipmentlist.Count == 0)
                {
                    strvalue = equipment.selequip.equipsize.ToString("0.0");
                }
                else
                {
                    if (ID < equipment.equipmentlist.Count)
                    {
                        eq = (equipmentstruc)equipment.equipmentlist[ID];
                        strvalue = eq.equipsize.ToString("0.0") + " '";
                    }
                }
            }
            else
            {
                if (equipment.equipmentlist.Count == 0)
                {
                    strvalue = equipment.selequip.equipsizeinmeter.ToString("0.0");
                }
                else
                {
                    if (ID < equipment.equipmentlist.Count)
                    {
                        eq = (equipmentstruc)equipment.equipmentlist[ID];
                        strvalue = strvalue + eq.equipsizeinmeter.ToString("0.0") + " m";
                    }
                }

            }
            return strvalue;
        }
        /// <summary>
        /// Formats equipment.Totalduration as hours:minutes from whole total hours and the minutes
        /// left over. For 2 h 35 min, TotalHours 2.58 truncates to 2, TotalMinutes truncates to
        /// 155, and 155 - 120 leaves 35, giving 02:35 h. Totals of 100 hours or more print all
        /// their digits, such as 100:00 h.
        /// </summary>
        public static string getDuration()
        {
            TimeSpan dt = equipment.Totalduration;
            int hours = (int)dt.TotalHours;
            int minutes = (int)dt.TotalMinutes;
            double remainder = minutes - hours * 60;
            string strret = hours.ToString("00") + ":" + remainder.ToString("00") + " h";
            return strret;
        }

        /// <summary>
        /// Total hours of equipment.Totalduration, fractional and unrounded; callers format it,
        /// parsetemplate with two decimals and the spreadsheet writers as a cell number.
        /// </summary>
        public static double getNDuration()
        {
            TimeSpan dt = equipment.Totalduration;
            return dt.TotalHours;

        }
        /// <summary>
        /// ONALL equal to ALL selects equipment.distancetravelledALL and any other value selects
        /// distancetravelledON. The distance is treated as metres: it is multiplied by 0.000621371
        /// miles per metre when Setup.speed is not the localized km/h text, so 1609 gives 1.00 mi,
        /// and otherwise divided by 1000, so 1609 gives 1.61 km.
        /// </summary>
        public static string getDistance(string ONALL)
        {
            string strValue = "";
            if (Setup.speed != Setup.Getrmstring("kmh", "km/h"))
            {
                strValue = (equipment.distancetravelledON * 0.000621371).ToString("0.00") + " mi";
                if (ONALL == "ALL")
                {
                    strValue = (equipment.distancetravelledALL * 0.000621371).ToString("0.00") + " mi";
                }
            }
            else
            {
                strValue = (equipment.distancetravelledON / 1000).ToString("0.00") + " km";
                if (ONALL == "ALL")
                {
                    strValue = (equipment.distancetravelledALL / 1000).ToString("0.00") + " km";
                }
            }
            return strValue;
        }

        /// <summary>
        /// The operation name of the selected equipment, returned unformatted.
        /// </summary>
        public static string getOperation()
        {
            return equipment.selequip.operation;

        }

        /// <summary>
        /// Average area per hour from equipment.dAcresAverage and the total duration; it is an
        /// empty string unless both are positive. In acres it is dAcresAverage over total hours, so
        /// 20 over 2 h gives 10.0 ac/h. nb-NO divides by 24.71 first and uses daa/h; other area
        /// settings divide by 2.471 first, so 24.71 over 2 h gives 5.0 ha/h. Unit labels come from
        /// Setup.Getrmstring.
        /// </summary>
        public static string getAvgPerformance()
        {
            TimeSpan dt = equipment.Totalduration;
            string strRet = "";
            if ((dt.TotalMinutes > 0) && (equipment.dAcresAverage > 0))
            {
                double dnewA;
                // This acre-based value is kept only by the ac branch; the daa and ha branches
                // recompute dAverage from the converted area.
                double dAverage = equipment.dAcresAverage  / dt.TotalHours;
                if (Setup.area == "acre")
                {
                    if (Setup.strCulture == "nb-NO")
                    {
                        dnewA = equipment.dAcresAverage / 24.71;
                        dAverage = dnewA / dt.TotalHours;
                        strRet = dAverage.ToString("0.0")+" "+Setup.Getrmstring("unitDA","daa/h");
                    }
                    else
                    {
                        strRet = dAverage.ToString("0.0")+" "+Setup.Getrmstring("unitAC","ac/h");
                    }
                }
                else
                {
                    dnewA = equipment.dAcresAverage / 2.471;
                    dAverage = dnewA / dt.TotalHours;
                    strRet = dAverage.ToString("0.0")+" "+Setup.Getrmstring("unitHA","ha/h");

                }
            }
            return strRet;

        }

        /// <summary>
        /// Maps the text of one template cell to its replacement; the whole cell is replaced, so
        /// Field: #GPS-Fieldname# becomes just the field name. Text results are returned directly;
        /// numeric ones come back as the marker NUM with the number in dvalue, which the writers
        /// store as a cell value. Every test below runs in order and later matches overwrite
        /// earlier ones, so with several placeholders in one cell the last matching test wins. Text
        /// with no known placeholder comes back unchanged.
        /// </summary>
        private static string replacecell(string temp, ref double dvalue)
        {
            string newtemp = temp;

            try
            {
                // dvalue is reset first so a text result never carries an earlier cell's number.
                dvalue = 0;
                // Matching is case-sensitive; most placeholders accept GPS- or gps- before the
                // name, and the tests look for the text without its leading #.
                if ((temp.IndexOf("GPS-AvgSpeed#") > -1) || (temp.IndexOf("gps-AvgSpeed#") > -1))
                {
                    newtemp = getAverageSpeed(false);
                }
                if ((temp.IndexOf("GPS-NAvgSpeed#") > -1) || (temp.IndexOf("gps-NAvgSpeed#") > -1))
                {
                    newtemp = getAverageSpeed(true);
                }
                if ((temp.IndexOf("GPS-Fieldname#") > -1) || (temp.IndexOf("gps-Fieldname#") > -1))
                {
                    newtemp = getFieldname();
                }
                if ((temp.IndexOf("GPS-Fieldfilename#") > -1) || (temp.IndexOf("gps-Fieldfilename#") > -1))
                {
                    newtemp = getFieldfilename();
                }
                if ((temp.IndexOf("GPS-Fieldlegal#") > -1) || (temp.IndexOf("gps-Fieldlegal#") > -1))
                {
                    newtemp = getFieldlegal();
                }
                if ((temp.IndexOf("GPS-Breaks#") > -1) || (temp.IndexOf("gps-Breaks#") > -1))
                {
                    newtemp = findbreaktimes();
                }
                // #GPS-Totalarea# is accepted only in upper case, as another name for
                // #GPS-Calcacre#.
                if ((temp.IndexOf("GPS-Calcacre#") > -1) || (temp.IndexOf("gps-Calcacre#") > -1) ||
                   (temp.IndexOf("GPS-Totalarea#") > -1))
                {
                    newtemp = getTotalarea();
                }
                // The manual area equipment.dacreMAN1 is written with two decimals in the current
                // culture and without unit conversion.
                if (temp.IndexOf("GPS-AreaMan1#") > -1)
                {
                    newtemp = equipment.dacreMAN1.ToString("0.00");
                }
                // The numeric total comes from getNTotalarea; the lower-case gps-NTotalarea#
                // spelling is accepted here but the upper-case one is not.
                if ((temp.IndexOf("GPS-NCalcacre#") > -1) || (temp.IndexOf("gps-NCalcacre#") > -1) ||
                   (temp.IndexOf("gps-NTotalarea#") > -1))
                {
                    dvalue = getNTotalarea();
                    newtemp = "NUM";
                }
                int arraypos = 0;
                // Equipment placeholders carry an optional list index between the name and the
                // closing #, read from 13 characters after the start of Equipmentname up to the
                // next #. In #GPS-Equipmentname2# the name starts at 5 and the # is at 19, so the
                // one-character text 2 selects entry 2; #GPS-Equipmentname# gives empty text and
                // keeps 0.
                if ((temp.IndexOf("GPS-Equipmentname") > -1) || (temp.IndexOf("gps-Equipmentname") > -1))
                {
                    int ipos = temp.IndexOf("Equipmentname");
                    arraypos = 0;
                    try
                    {
                        if (ipos >= 0)
                        {
                            int ia = temp.IndexOf("#", ipos);
                            string strpart = temp.Substring(ipos + 13, ia - ipos - 13);
                            if (strpart.Length > 0)
                            {   
                                // An index that is not a number or lies outside the Int16 range
                                // throws, and the empty catch leaves arraypos at 0; a missing
                                // closing # gives Substring a negative length, with the same
                                // outcome.
                                arraypos = Convert.ToInt16(strpart);
                            }
                        }
                    }
                    catch { }
                    newtemp = getEquipmentname(arraypos);
                }
                // Equipmentsize is also 13 characters long, so the same offset and index rule
                // apply.
                if ((temp.IndexOf("GPS-Equipmentsize") > -1) || (temp.IndexOf("gps-Equipmentsize") > -1))
                {
                    int ipos = temp.IndexOf("Equipmentsize");
                    arraypos = 0;
                    try
                    {
                        if (ipos >= 0)
                        {
                            int ia = temp.IndexOf("#", ipos);
                            string strpart = temp.Substring(ipos + 13, ia - ipos - 13);
                            if (strpart.Length > 0)
                            {
                                arraypos = Convert.ToInt16(strpart);
                            }
                        }
                    }
                    catch { }
                    newtemp = getEquipmentsize(arraypos);
                }
                // NEquipmentcost is 14 characters, hence the offset of 14. An empty index goes to
                // Convert.ToInt16 without a length check; the FormatException is caught and the
                // index stays 0, the same result as the other equipment placeholders.
                if ((temp.IndexOf("GPS-NEquipmentcost") > -1) || (temp.IndexOf("gps-NEquipmentcost") > -1))
                {
                    int ipos = temp.IndexOf("NEquipmentcost");
                    arraypos = 0;
                    try
                    {
                        if (ipos >= 0)
                        {
                            int ia = temp.IndexOf("#", ipos);
                            string strpart = temp.Substring(ipos + 14, ia - ipos - 14);
                            arraypos = Convert.ToInt16(strpart);
                        }
                    }
                    catch { }
                    dvalue = getNEquipmentCost(arraypos);
                    newtemp = "NUM";
                }
                // Equipmentarea is 13 characters long; the result is display text with its unit.
                if ((temp.IndexOf("GPS-Equipmentarea") > -1) || (temp.IndexOf("gps-Equipmentarea") > -1))
                {
                    int ipos = temp.IndexOf("Equipmentarea");
                    arraypos = 0;
                    try
                    {
                        if (ipos >= 0)
                        {
                            int ia = temp.IndexOf("#", ipos);
                            string strpart = temp.Substring(ipos + 13, ia - ipos - 13);
                            arraypos = Convert.ToInt16(strpart);
                        }
                    }
                    catch { }
                    newtemp = getEquipmentArea(arraypos);
                }
                // The N form searches for Equipmentarea too, which begins one character into
                // NEquipmentarea, so the offset of 13 still lands right after the name. A cell
                // matching this test does not match the plain test above, because GPS- is followed
                // by N here.
                if ((temp.IndexOf("GPS-NEquipmentarea") > -1) || (temp.IndexOf("gps-NEquipmentarea") > -1))
                {
                    int ipos = temp.IndexOf("Equipmentarea");
                    arraypos = 0;
                    try
                    {
                        if (ipos >= 0)
                        {
                            int ia = temp.IndexOf("#", ipos);
                            string strpart = temp.Substring(ipos + 13, ia - ipos - 13);
                            arraypos = Convert.ToInt16(strpart);
                        }
                    }
                    catch { }
                    dvalue = getNEquipmentArea(arraypos);
                    newtemp = "NUM";
                }
                // Equipmentduration is 17 characters, hence the offset of 17; the stored value is
                // total hours rounded to two decimals.
                if ((temp.IndexOf("GPS-NEquipmentduration") > -1) || (temp.IndexOf("gps-NEquipmentduration") > -1))
                {
                    int ipos = temp.IndexOf("Equipmentduration");
                    arraypos = 0;
                    try
                    {
                        if (ipos >= 0)
                        {
                            int ia = temp.IndexOf("#", ipos);
                            string strpart = temp.Substring(ipos + 17, ia - ipos - 17);
                            arraypos = Convert.ToInt16(strpart);
                        }
                    }
                    catch { }
                    dvalue = getNEquipmentDuration(arraypos);
                    newtemp = "NUM";
                }
                // Start and stop dates use the long date plus short time of the current culture.
                if ((temp.IndexOf("GPS-Startdate#") > -1) || (temp.IndexOf("gps-Startdate#") > -1))
                {
                    newtemp = getStartdate(true);
                }
                if ((temp.IndexOf("GPS-Stopdate#") > -1) || (temp.IndexOf("gps-Stopdate#") > -1))
                {
                    newtemp = getStopdate();
                }
                // The metadata lists here are requested without dates; the AndDate forms further
                // down request the same lists with each value's set time.
                if ((temp.IndexOf("GPS-Operators#") > -1) || (temp.IndexOf("gps-Operators#") > -1))
                {
                    newtemp = getOperators(false);
                }
                if ((temp.IndexOf("GPS-Customers#") > -1) || (temp.IndexOf("gps-Customers#") > -1))
                {
                    newtemp = getCustomers(false);
                }
                if ((temp.IndexOf("GPS-TargetDensity#") > -1) || (temp.IndexOf("gps-TargetDensity#") > -1))
                {
                    newtemp = getTargetDensity(false);
                }
                if ((temp.IndexOf("GPS-TargetStage#") > -1) || (temp.IndexOf("gps-TargetStage#") > -1))
                {
                    newtemp = getTargetStage(false);
                }
                if ((temp.IndexOf("GPS-Soiltype#") > -1) || (temp.IndexOf("gps-Soiltype#") > -1))
                {
                    newtemp = getSoiltype(false);
                }
                if ((temp.IndexOf("GPS-Watersource#") > -1) || (temp.IndexOf("gps-Watersource#") > -1))
                {
                    newtemp = getWatersource(false);
                }
                if ((temp.IndexOf("GPS-Address#") > -1) || (temp.IndexOf("gps-Address#") > -1))
                {
                    newtemp = getAddress(false);
                }

                // #GPS-Target# is tested here and again further down; both tests give the same
                // value.
                if ((temp.IndexOf("GPS-Target#") > -1) || (temp.IndexOf("gps-Target#") > -1))
                {
                    newtemp = getTarget(false);
                }
                if ((temp.IndexOf("GPS-Moisture#") > -1) || (temp.IndexOf("gps-Moisture#") > -1))
                {
                    newtemp = getMoisture(false);
                }
                if ((temp.IndexOf("GPS-MoistureAndDate#") > -1) || (temp.IndexOf("gps-MoistureAndDate#") > -1))
                {
                    newtemp = getMoisture(true);
                }
                if ((temp.IndexOf("GPS-Notes#") > -1) || (temp.IndexOf("gps-Notes#") > -1))
                {
                    newtemp = getNotes(false);
                }
                if ((temp.IndexOf("GPS-Precipitation#") > -1) || (temp.IndexOf("gps-Precipitation#") > -1))
                {
                    newtemp = getPrecipitation(false);
                }
                if ((temp.IndexOf("GPS-PrecipitationAndDate#") > -1) || (temp.IndexOf("gps-PrecipitationAndDate#") > -1))
                {
                    newtemp = getPrecipitation(true);
                }
                if ((temp.IndexOf("GPS-Temperature#") > -1) || (temp.IndexOf("gps-Temperature#") > -1))
                {
                    newtemp = getTemperature(false);
                }
                if ((temp.IndexOf("GPS-TemperatureAndDate#") > -1) || (temp.IndexOf("gps-TemperatureAndDate#") > -1))
                {
                    newtemp = getTemperature(true);
                }
                if ((temp.IndexOf("GPS-Wind#") > -1) || (temp.IndexOf("gps-Wind#") > -1))
                {
                    newtemp = getWind(false);
                }
                if ((temp.IndexOf("GPS-WindAndDate#") > -1) || (temp.IndexOf("gps-WindAndDate#") > -1))
                {
                    newtemp = getWind(true);
                }
                if ((temp.IndexOf("GPS-Humidity#") > -1) || (temp.IndexOf("gps-Humidity#") > -1))
                {
                    newtemp = getHumidity(false);
                }
                if ((temp.IndexOf("GPS-HumidityAndDate#") > -1) || (temp.IndexOf("gps-HumidityAndDate#") > -1))
                {
                    newtemp = getHumidity(true);
                }
                if ((temp.IndexOf("GPS-Weathernotes#") > -1) || (temp.IndexOf("gps-Weathernotes#") > -1))
                {
                    newtemp = getWeathernotes(false);
                }
                // The upper-case OperatorsAndDate test has no closing #, so any text containing
                // GPS-OperatorsAndDate matches it.
                if ((temp.IndexOf("GPS-OperatorsAndDate") > -1) || (temp.IndexOf("gps-OperatorsAndDate#") > -1))
                {
                    newtemp = getOperators(true);
                }
                if ((temp.IndexOf("GPS-Product1#") > -1) || (temp.IndexOf("gps-Product1#") > -1))
                {
                    newtemp = getProduct(false, 1);
                }
                if ((temp.IndexOf("GPS-Product1AndDate#") > -1) || (temp.IndexOf("gps-Product1AndDate#") > -1))
                {
                    newtemp = getProduct(true, 1);
                }

                if ((temp.IndexOf("GPS-Product2#") > -1) || (temp.IndexOf("gps-Product2#") > -1))
                {
                    newtemp = getProduct(false, 2);
                }
                if ((temp.IndexOf("GPS-Product2AndDate#") > -1) || (temp.IndexOf("gps-Product2AndDate#") > -1))
                {
                    newtemp = getProduct(true, 2);
                }
                if ((temp.IndexOf("GPS-Product3#") > -1) || (temp.IndexOf("gps-Product3#") > -1))
                {
                    newtemp = getProduct(false, 3);
                }
                if ((temp.IndexOf("GPS-Product3AndDate#") > -1) || (temp.IndexOf("gps-Product3AndDate#") > -1))
                {
                    newtemp = getProduct(true, 3);
                }
                if ((temp.IndexOf("GPS-Product1Rate#") > -1) || (temp.IndexOf("gps-Product1Rate#") > -1))
                {
                    newtemp = getProductRate(false, 1);
                }
                // Numeric product rates come from the last metadata record only, as parsed by
                // getNProductRate, not from the collapsed list.
                if ((temp.IndexOf("GPS-NProduct1Rate#") > -1) || (temp.IndexOf("gps-NProduct1Rate#") > -1))
                {
                    dvalue = getNProductRate(1);
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-Product1RateAndDate#") > -1) || (temp.IndexOf("gps-Product1RateAndDate#") > -1))
                {
                    newtemp = getProductRate(true, 1);
                }
                if ((temp.IndexOf("GPS-Product2Rate#") > -1) || (temp.IndexOf("gps-Product2Rate#") > -1))
                {
                    newtemp = getProductRate(false, 2);
                }
                if ((temp.IndexOf("GPS-NProduct2Rate#") > -1) || (temp.IndexOf("gps-NProduct2Rate#") > -1))
                {
                    dvalue = getNProductRate(2);
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NProduct3Rate#") > -1) || (temp.IndexOf("gps-NProduct3Rate#") > -1))
                {
                    dvalue = getNProductRate(3);
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-Product2RateAndDate#") > -1) || (temp.IndexOf("gps-Product2RateAndDate#") > -1))
                {
                    newtemp = getProductRate(true, 2);
                }
                if ((temp.IndexOf("GPS-Product3Rate#") > -1) || (temp.IndexOf("gps-Product3Rate#") > -1))
                {
                    newtemp = getProductRate(false, 3);
                }
                if ((temp.IndexOf("GPS-Product3RateAndDate#") > -1) || (temp.IndexOf("gps-Product3RateAndDate#") > -1))
                {
                    newtemp = getProductRate(true, 3);
                }
                if ((temp.IndexOf("GPS-Target#") > -1) || (temp.IndexOf("gps-Target#") > -1))
                {
                    newtemp = getTarget(false);
                }
                if ((temp.IndexOf("GPS-Duration#") > -1) || (temp.IndexOf("gps-Duration#") > -1))
                {
                    newtemp = getDuration();
                }
                // #GPS-NDuration# is stored as a number of hours, unrounded.
                if ((temp.IndexOf("GPS-NDuration#") > -1) || (temp.IndexOf("gps-NDuration#") > -1))
                {
                    dvalue = getNDuration();
                    newtemp = "NUM";
                }
                // Areacounter1 is an upper-case-only alias for Equipacre1; both give counter 1 as
                // display text.
                if ((temp.IndexOf("GPS-Equipacre1#") > -1) || (temp.IndexOf("gps-Equipacre1#") > -1) ||
                   (temp.IndexOf("GPS-Areacounter1#") > -1))
                {
                    newtemp = getAreacount1();
                }
                if ((temp.IndexOf("GPS-Equipacre2#") > -1) || (temp.IndexOf("gps-Equipacre2#") > -1) ||
                    (temp.IndexOf("GPS-Areacounter2#") > -1))
                {
                    newtemp = getAreacount2();
                }
                if ((temp.IndexOf("GPS-NEquipacre1#") > -1) || (temp.IndexOf("gps-NEquipacre1#") > -1) ||
                   (temp.IndexOf("GPS-NAreacounter1#") > -1))
                {
                    dvalue = getNAreacount1();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacre2#") > -1) || (temp.IndexOf("gps-NEquipacre2#") > -1)||
                     (temp.IndexOf("GPS-NAreacounter2#") > -1))
                {
                    dvalue = getNAreacount2();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreQ#") > -1) || (temp.IndexOf("gps-NEquipacreQ#") > -1) ||
                    (temp.IndexOf("GPS-NAreacounterQ#") > -1))
                {
                    dvalue = getNAreacountQ();
                    newtemp = "NUM";
                }
                // The upper-case NAreacounter aliases for W, E, R, G, SW, SE, SR and V are tested
                // without a closing #, so any text containing that spelling matches.
                if ((temp.IndexOf("GPS-NEquipacreW#") > -1) || (temp.IndexOf("gps-NEquipacreW#") > -1) ||
                    (temp.IndexOf("GPS-NAreacounterW") > -1))
                {
                    dvalue = getNAreacountW();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreE#") > -1) || (temp.IndexOf("gps-NEquipacreE#") > -1) ||
                    (temp.IndexOf("GPS-NAreacounterE") > -1))
                {
                    dvalue = getNAreacountE();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreR#") > -1) || (temp.IndexOf("gps-NEquipacreR#") > -1) ||
                    (temp.IndexOf("GPS-NAreacounterR") > -1))
                {
                    dvalue = getNAreacountR();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreG#") > -1) || (temp.IndexOf("gps-NEquipacreG#") > -1) ||
                    (temp.IndexOf("GPS-NAreacounterG") > -1))
                {
                    dvalue = getNAreacountG();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreSQ#") > -1) || (temp.IndexOf("gps-NEquipacreSQ#") > -1)||
                    (temp.IndexOf("GPS-NAreacounterSQ#") > -1))
                {
                    dvalue = getNAreacountSQ();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreSW#") > -1) || (temp.IndexOf("gps-NEquipacreSW#") > -1) ||
                    (temp.IndexOf("GPS-NAreacounterSW") > -1))
                {
                    dvalue = getNAreacountSW();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreSE#") > -1) || (temp.IndexOf("gps-NEquipacreSE#") > -1) ||
                    (temp.IndexOf("GPS-NAreacounterSE") > -1))
                {
                    dvalue = getNAreacountSE();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreSR#") > -1) || (temp.IndexOf("gps-NEquipacreSR#") > -1)||
                    (temp.IndexOf("GPS-NAreacounterSR") > -1))
                {
                    dvalue = getNAreacountSR();
                    newtemp = "NUM";
                }
                if ((temp.IndexOf("GPS-NEquipacreV#") > -1) || (temp.IndexOf("gps-NEquipacreV#") > -1) ||
                    (temp.IndexOf("GPS-NAreacounterV") > -1))
                {
                    dvalue = getNAreacountV();
                    newtemp = "NUM";
                }
                // The display-text aliases AreacounterQ, W, E, R, G and V are likewise tested
                // without a closing #.
                if ((temp.IndexOf("GPS-EquipacreQ#") > -1) || (temp.IndexOf("gps-EquipacreQ#") > -1) ||
                    (temp.IndexOf("GPS-AreacounterQ") > -1))
                {
                    newtemp = getAreacountQ();
                }
                if ((temp.IndexOf("GPS-EquipacreW#") > -1) || (temp.IndexOf("gps-EquipacreW#") > -1) ||
                    (temp.IndexOf("GPS-AreacounterW") > -1))
                {
                    newtemp = getAreacountW();
                }
                if ((temp.IndexOf("GPS-EquipacreE#") > -1) || (temp.IndexOf("gps-EquipacreE#") > -1) ||
                    (temp.IndexOf("GPS-AreacounterE") > -1))
                {
                    newtemp = getAreacountE();
                }
                if ((temp.IndexOf("GPS-EquipacreR#") > -1) || (temp.IndexOf("gps-EquipacreR#") > -1) ||
                    (temp.IndexOf("GPS-AreacounterR") > -1))
                {
                    newtemp = getAreacountR();
                }
                if ((temp.IndexOf("GPS-EquipacreG#") > -1) || (temp.IndexOf("gps-EquipacreG#") > -1) ||
                    (temp.IndexOf("GPS-AreacounterG") > -1))
                {
                    newtemp = getAreacountG();
                }
                if ((temp.IndexOf("GPS-EquipacreV#") > -1) || (temp.IndexOf("gps-EquipacreV#") > -1) ||
                    (temp.IndexOf("GPS-AreacounterV") > -1))
                {
                    newtemp = getAreacountV();
                }
                if ((temp.IndexOf("GPS-AvgCoverage#") > -1) || (temp.IndexOf("gps-AvgCoverage#") > -1))
                {
                    newtemp = getAvgPerformance();
                }
                if ((temp.IndexOf("GPS-Operation#") > -1) || (temp.IndexOf("gps-Operation#") > -1))
                {
                    newtemp = getOperation();
                }
                // Controller values are read from Raven when the selected equipment's device
                // number is 2 and from MicroTrak when it is 5; with any other device newtemp keeps
                // its value, the unchanged cell text unless an earlier test matched. Values are
                // turned into text with ToString in the current culture.
                if (temp.IndexOf("GPS-ControllerFieldArea1#") > -1)
                {

                    if (equipment.selequip.device == 2)
                    {
                        newtemp = Raven.field_area1.ToString();
                    }
                    if (equipment.selequip.device == 5)
                    {
                        newtemp = MicroTrak.field_area1.ToString();
                    }

                }
                if (temp.IndexOf("GPS-ControllerFieldArea2#") > -1)
                {
                    if (equipment.selequip.device == 2)
                    {
                        newtemp = Raven.field_area2.ToString();
                    }
                    if (equipment.selequip.device == 5)
                    {
                        newtemp = MicroTrak.field_area2.ToString();
                    }

                }
                if (temp.IndexOf("GPS-ControllerFieldArea3#") > -1)
                {
                    if (equipment.selequip.device == 2)
                    {
                        newtemp = Raven.field_area3.ToString();
                    }
                    if (equipment.selequip.device == 5)
                    {
                        newtemp = MicroTrak.field_area3.ToString();
                    }

                }
                if (temp.IndexOf("GPS-ControllerFieldVolume1#") > -1)
                {
                    if (equipment.selequip.device == 2)
                    {
                        newtemp = Raven.field_volume1.ToString();
                    }
                    if (equipment.selequip.device == 5)
                    {
                        newtemp = MicroTrak.field_volume1.ToString();
                    }
                }
                if (temp.IndexOf("GPS-ControllerFieldVolume2#") > -1)
                {
                    if (equipment.selequip.device == 2)
                    {
                        newtemp = Raven.field_volume2.ToString();
                    }
                    if (equipment.selequip.device == 5)
                    {
                        newtemp = MicroTrak.field_volume2.ToString();
                    }
                }
                if (temp.IndexOf("GPS-ControllerFieldVolume3#") > -1)
                {
                    if (equipment.selequip.device == 2)
                    {
                        newtemp = Raven.field_volume3.ToString();
                    }
                    if (equipment.selequip.device == 5)
                    {
                        newtemp = MicroTrak.field_volume3.ToString();
                    }
                }
                if (temp.IndexOf("GPS-ControllerTankVolume1#") > -1)
                {
                    if (equipment.selequip.device == 2)
                    {
                        newtemp = Raven.tank_volume1.ToString();
                    }
                    if (equipment.selequip.device == 5)
                    {
                        newtemp = MicroTrak.tank_volume1.ToString();
                    }
                }
                if (temp.IndexOf("GPS-ControllerTankVolume2#") > -1)
                {
                    if (equipment.selequip.device == 2)
                    {
                        newtemp = Raven.tank_volume2.ToString();
                    }
                    if (equipment.selequip.device == 5)
                    {
                        newtemp = MicroTrak.tank_volume2.ToString();
                    }
                }

                // The rate calibration and rate placeholders read Raven whatever the device number
                // is.
                if (temp.IndexOf("GPS-ControllerRate1_cal#") > -1)
                {
                    newtemp = Raven.rate1_cal.ToString();
                }
                if (temp.IndexOf("GPS-ControllerRate2_cal#") > -1)
                {
                    newtemp = Raven.rate2_cal.ToString();

                }
                if (temp.IndexOf("GPS-ControllerRate#") > -1)
                {
                    newtemp = Raven.rate.ToString();
                }
                // Distances are converted to km or mi here by getDistance, while autofieldrecords
                // prints plain metres.
                if (temp.IndexOf("GPS-DistanceON#") > -1)
                {
                    newtemp = getDistance("ON");
                }
                if (temp.IndexOf("GPS-DistanceALL#") > -1)
                {
                    newtemp = getDistance("ALL");
                }
            }
            catch (System.Exception ex)
            {
                // An exception from any getter is logged, and the replacement found before it,
                // possibly the original text, is returned.
                error.log(ex.ToString() + "\n" + ex.StackTrace);
            }
            return newtemp;
        }
        
        /// <summary>
        /// Fills a Calc template with the operation data, stores the result as newfile and offers
        /// to open it. The template is loaded hidden over UNO after ConfigureOO4x puts the office
        /// program folder on PATH. Shapes named with #GPS-Image# on the first draw page get
        /// temp.bmp from Setup.logspath. The first sheet's #GPS placeholders are replaced through
        /// replacecell, and its #ROW markers lay out one row per kept GPS point; a second sheet
        /// gets placeholder replacement only. A missing template shows a warning, and other
        /// failures are logged and reported.
        /// </summary>
        public static void CreateCalcReport(string newfile, string template)
        {

            try
            {

                FileInfo tempfile = new FileInfo(template);
                if (tempfile.Exists)
                {
                    // ConfigureOO4x has to run before Bootstrap.bootstrap so the office program
                    // folder is already on PATH when the UNO runtime starts.
                    ConfigureOO4x();
                    XComponentContext xLocalContext = uno.util.Bootstrap.bootstrap();
                    XMultiServiceFactory xLocalServiceManager = (XMultiServiceFactory)xLocalContext.getServiceManager();

                    // The Desktop service is the component loader that opens the template.
                    object oDesktop = xLocalServiceManager.createInstance("com.sun.star.frame.Desktop");
                    XComponentLoader xCompLoader = (XComponentLoader)oDesktop;

                    // Hidden set to true loads the template without showing a window.
                    PropertyValue[] loadProps = new PropertyValue[1];
                    loadProps[0] = new PropertyValue();
                    loadProps[0].Name = "Hidden";
                    loadProps[0].Value = new uno.Any(true);

                    string oldpath = template;
                    // loadComponentFromURL takes a file URL, so the Windows path is converted
                    // first.
                    string fileToOpenAsURL = PathConverter(oldpath);
                    XComponent xDoc = xCompLoader.loadComponentFromURL(fileToOpenAsURL, "_blank", 0, loadProps);
                    // The cast expects a spreadsheet document; any other document type throws and
                    // ends in the outer catch.
                    XSpreadsheetDocument loadedDoc = (XSpreadsheetDocument)(Object)xDoc;
                    XSpreadsheets xSpreadsheets = loadedDoc.getSheets();
                    XIndexAccess m_xSheetsIndexed = (XIndexAccess)(Object)xSpreadsheets;

                    // Sheet 0 is the one scanned for #ROW markers; the same variable is reused
                    // later for the second sheet.
                    XSpreadsheet customersSheet = (XSpreadsheet)(Object)m_xSheetsIndexed.getByIndex(0).Value;
                    // Shapes sit on the document's draw pages, and only page 0, the one for the
                    // first sheet, is searched.
                    XDrawPagesSupplier pPage = (XDrawPagesSupplier)(Object)loadedDoc;
                    XDrawPages pageCollection = pPage.getDrawPages();
                    int ii = pageCollection.getCount();
                    
                    XDrawPage thePage = pageCollection.getByIndex(0).Value as XDrawPage;
                    for (int shapeIndex = 0; shapeIndex < thePage.getCount(); shapeIndex++)
                    {
                        XShape thisShape = thePage.getByIndex(shapeIndex).Value as XShape;
                        XPropertySet shapeProp = (XPropertySet)(Object)thisShape;
                        uno.Any any = new uno.Any();
                        any = shapeProp.getPropertyValue("Name");
                        System.Type t1 = shapeProp.GetType();
                        // A shape is treated as an image target when its Name contains
                        // #GPS-Image#.
                        string strname = System.Convert.ToString(any);
                        if (strname.IndexOf("#GPS-Image#") > -1)
                        {
                            try
                            {
                                object oMyGraphicObject = ((XMultiServiceFactory)xDoc).createInstance("com.sun.star.text.GraphicObject");
                                XGraphicProvider xGraphicProvider = (XGraphicProvider)xLocalServiceManager.createInstance("com.sun.star.graphic.GraphicProvider");
                                // When temp.bmp does not exist the URL property is null; an
                                // exception while fetching or assigning the graphic is only logged
                                // and the loop goes on with the next shape.
                                string sUrl = null;
                                if (File.Exists(Setup.logspath+ "\\temp.bmp"))
                                {
                                    sUrl = PathConverter(Setup.logspath + "\\temp.bmp");
                                }
                                var mediaProps = new PropertyValue[1];
                                mediaProps[0] = new PropertyValue();
                                mediaProps[0].Name = "URL";
                                mediaProps[0].Value = new uno.Any(sUrl);

                                // The graphic is created by the GraphicProvider from the file URL
                                // and set as the shape's Graphic property, so the shape keeps its
                                // own position and size.
                                shapeProp.setPropertyValue("Graphic", new uno.Any(typeof(XGraphic), xGraphicProvider.queryGraphic(mediaProps)));
                            }
                            catch (System.Exception ex)
                            {
                                error.log(ex.ToString() + "\nFilename: " + newfile + "\nTemplate: " + template + "\n" + ex.StackTrace);
                            }

                        }

                    }

                    
                    int i = 0;
                    int j = 0;
                    string strtemp = "";
                    string strnew = "";
                    double dvalue = 0;
                    // defpositions collects the #ROW marker cells of the first sheet; the last one
                    // collected decides the starting row and the point filter.
                    ArrayList defpositions = new ArrayList();
                    //Replace all dynamic variables
                    // #GPS
                    string strRADDR;
                    i = 0;
                    // The scan covers rows 0 to 189 and columns 0 to 44; getCellByPosition takes
                    // the column first and the row second, both zero-based.
                    for (; i < 190; ++i)
                    {
                        // oCurObj starts each row as the text view of cell B2 and is then set to
                        // the current cell's text view; if that cast throws, the error is logged
                        // and the previous text view stays in use.
                        XText oCurObj = (XText)(Object)customersSheet.getCellByPosition(1, 1);

                        j = 0;
                        for (; j < 45; ++j)
                        {
                            XCell oCurCell = customersSheet.getCellByPosition(j, i);
                            try
                            {
                                oCurObj = (XText)(Object)oCurCell;
                            }
                            catch (System.Exception ex)
                            {
                                error.log("CreateCalcReport (" + newfile + " ," + template + ") " + ex.Message + ex.StackTrace);
                            }

                            // getFormula returns the cell content as entered, so a placeholder
                            // typed as text is seen exactly as written.
                            strnew = oCurCell.getFormula();
                            //replace the  cell with static values
                            if (strnew.IndexOf("#ROW") > -1)
                            {
                                // A cell containing #ROW is kept with its column, row and full
                                // text as a row definition; it is not replaced here, though a cell
                                // that also contains #GPS is still passed to replacecell.
                                Defcolrow defentry = new Defcolrow();
                                defentry.col = j;
                                defentry.row = i;
                                defentry.def = strnew;
                                defpositions.Add(defentry);

                            }
                            if (strnew.IndexOf("#GPS") > -1)
                            {
                                strtemp = replacecell(strnew, ref dvalue);

                                // NUM from replacecell means the number is in dvalue and is stored
                                // as a cell value; it passes through float, so it keeps about
                                // seven significant digits. Any other result is written as cell
                                // text.
                                if (strtemp == "NUM")
                                {
                                    oCurCell.setValue((float)dvalue);
                                }
                                else
                                {
                                    oCurObj.setString(strtemp);
                                }
                            }


                        }
                        // The scan stops after the first row that brings the number of row
                        // definitions above three, so a template row with four or more #ROW cells
                        // ends it and later rows get no #GPS replacement. Rows with fewer markers
                        // let the scan go on and add to the same list.
                        if (defpositions.Count > 3) break;
                    }
                    // Data rows are written only when row definitions exist and at least one GPS
                    // point is present.
                    if (defpositions.Count > 0)
                    {
                        if (Draw2D.DrawGPSpoint.Count > 0)
                        {
                            gpspoint xy = new gpspoint();
                            xy = (gpspoint)Draw2D.DrawGPSpoint[0];
                            double prevlatpoint = xy.latitude;
                            double prevlonpoint = xy.longitude;
                            // A point is written only when JHGPS.distance from the last written
                            // point is more than 1.0. The comparison starts from point 0 itself,
                            // so point 0 has distance 0 and is not written.
                            double minimaldistance = 1.0;
                            double distance = 0;
                            Defcolrow def = new Defcolrow();
                            // The last definition found gives the first data row, the marker row
                            // itself, and its text picks the filter: #ROW-EQUIPON# keeps only
                            // points whose equiponoff is not 0, while #ROW-ALL# or any other text
                            // keeps all points.
                            def = (Defcolrow)defpositions[defpositions.Count-1];
                            int rownumber = def.row;
                            int colnumber = def.col;
                            int equiponoffonly = 0;
                            if (def.def == "#ROW-ALL#")
                            {
                                equiponoffonly = 0;
                            }
                            if (def.def == "#ROW-EQUIPON#")
                            {
                                equiponoffonly = 1;
                            }
                            //assume only one datestamp
                            MetadataManual oldmd = new MetadataManual();
                            MetadataManual md = new MetadataManual();
                            // With no metadata records this placeholder record's recordref equals
                            // the point count, so the recordref <= i check never holds and the
                            // metadata columns stay empty; otherwise the first record applies from
                            // its recordref on.
                            oldmd.recordref = Draw2D.DrawGPSpoint.Count;
                            if (metadata.MetadataArray.Count > 0)
                            {
                                oldmd = (MetadataManual)metadata.MetadataArray[0];
                            }
                            // mdcounter and ravencounter index the record in use; each point looks
                            // only at later records, so records are expected in order of the point
                            // index they refer to.
                            int mdcounter = 0;
                            int prevequipid = -1;
                            // DrawEquipment[0] is used until the first point switches to the entry
                            // its equipmentID names.
                            equipmentstruc eq = (equipmentstruc)Draw2D.DrawEquipment[0];

                            Raven.controllerdata oldraven = new Raven.controllerdata();
                            Raven.controllerdata raven = new Raven.controllerdata();
                            // The same sentinel is used for controller records: with none,
                            // crecordref equals the point count and the controller columns stay
                            // empty.
                            oldraven.crecordref = Draw2D.DrawGPSpoint.Count;
                            if (Raven.RavenArray.Count > 0)
                            {
                                oldraven = (Raven.controllerdata)Raven.RavenArray[0];
                            }
                            int ravencounter = 0;

                            bool bcont = true;
                            for (i = 0; i < Draw2D.DrawGPSpoint.Count; i++)
                            {
                                xy = (gpspoint)Draw2D.DrawGPSpoint[i];

                                //find correct equipmentstruct
                                if (xy.equipmentID != prevequipid)
                                {
                                    // The equipment entry is looked up again only when equipmentID
                                    // changes between consecutive points.
                                    prevequipid = xy.equipmentID;
                                    eq = (equipmentstruc)Draw2D.DrawEquipment[prevequipid];
                                }
                                // bcont changes only under #ROW-EQUIPON#; in the other mode it
                                // stays true for every point.
                                if (equiponoffonly == 1)
                                {
                                    if (xy.equiponoff == 0) bcont = false;
                                    else bcont = true;
                                }


                                // A metadata record becomes current only when its recordref equals
                                // this point's index exactly; when none matches, the search runs
                                // to the end of the list.
                                for (j = mdcounter + 1; j < metadata.MetadataArray.Count; j++)
                                {
                                    md = (MetadataManual)metadata.MetadataArray[j];
                                    if (i == md.recordref)
                                    {
                                        oldmd = (MetadataManual)metadata.MetadataArray[j];
                                        mdcounter = j;
                                        break;
                                    }

                                }
                                // Controller records are followed the same way through crecordref.
                                for (j = ravencounter + 1; j < Raven.RavenArray.Count; j++)
                                {
                                    raven = (Raven.controllerdata)Raven.RavenArray[j] ;
                                    if (i == raven.crecordref)
                                    {
                                        oldraven = (Raven.controllerdata)Raven.RavenArray[j];
                                        ravencounter = j;
                                        break;
                                    }

                                }

                                // Metadata and controller records advance for every point,
                                // including filtered or skipped ones, so a record attached to a
                                // skipped point still applies to the rows that follow.
                                if (bcont)
                                {
                                    distance = JHGPS.distance(prevlatpoint, prevlonpoint, xy.latitude, xy.longitude);
                                    if (distance > minimaldistance)
                                    {
                                        strRADDR = "";
                                        for (j = 0; j < defpositions.Count; j++)
                                        {
                                            def = (Defcolrow)defpositions[j];
                                            // Each definition writes into its own column of the
                                            // current output row; no rows are inserted, so cells
                                            // already below the marker row in those columns are
                                            // overwritten.
                                            XCell oCurCell = customersSheet.getCellByPosition(def.col, rownumber);
                                            XText oCurObj = (XText)(Object)oCurCell;
                                            strnew = oCurCell.getFormula();

                                            // The #ROWName# forms without a dash are accepted here
                                            // alongside the #ROW-Name# forms below; the Excel
                                            // writer handles only the forms with a dash.
                                            if (def.def == "#ROWLatitude#")
                                                oCurCell.setValue(xy.latitude);
                                            if (def.def == "#ROWLongitude#")
                                                oCurCell.setValue(xy.longitude);
                                            if (def.def == "#ROWVal1#")
                                                oCurCell.setValue(xy.val1);
                                            if (def.def == "#ROWVal2#")
                                                oCurCell.setValue(xy.val2);
                                            if (def.def == "#ROWVal3#")
                                                oCurCell.setValue(xy.val3);
                                            if (def.def == "#ROWEquipONOFF#")
                                                oCurCell.setValue(xy.equiponoff);
                                            if (def.def == "#ROWEquipsize#")
                                                oCurCell.setValue(xy.equipsize);
                                            if (def.def == "#ROWAltitude#")
                                                oCurCell.setValue(xy.altitude);
                                            // Times are written as text in the current culture's
                                            // short time format.
                                            if (def.def == "#ROWTime#")
                                                oCurObj.setString(xy.datetime.ToShortTimeString());

                                            //variables not depending of #ROW at start
                                            
                                            if (def.def == "#ROW-Latitude#")
                                                oCurCell.setValue(xy.latitude);
                                            if (def.def == "#ROW-Longitude#")
                                                oCurCell.setValue(xy.longitude);
                                            if (def.def == "#ROW-Val1#")
                                                oCurCell.setValue(xy.val1);
                                            if (def.def == "#ROW-Val2#")
                                                oCurCell.setValue(xy.val2);
                                            if (def.def == "#ROW-Val3#")
                                                oCurCell.setValue(xy.val3);
                                            if (def.def == "#ROW-EquipONOFF#")
                                                oCurCell.setValue(xy.equiponoff);
                                            if (def.def == "#ROW-Equipsize#")
                                                oCurCell.setValue(xy.equipsize);
                                            if (def.def == "#ROW-Altitude#")
                                                oCurCell.setValue(xy.altitude);
                                            if (def.def == "#ROW-Time#")
                                                oCurObj.setString(xy.datetime.ToShortTimeString());

                                            // Speed is written as text with one decimal.
                                            if (def.def == "#ROW-Speed#")
                                                oCurObj.setString(xy.speed.ToString("0.0"));
                                            if (def.def == "#ROW-Satinview#")
                                                oCurCell.setValue(xy.satinview);
                                            if (def.def == "#ROW-Quality#")
                                                oCurCell.setValue(xy.gpsquality);
                                            if (def.def == "#ROW-Corr#")
                                                oCurCell.setValue(xy.correctionage);
                                            if (def.def == "#ROW-Boom18#")
                                                oCurCell.setValue(xy.boom18);
                                            // #ROW-ActualRate# repeats val1, #ROW-Fieldvolume#
                                            // repeats val3, and #ROW-Distance# writes the distance
                                            // from the previously written point.
                                            if (def.def == "#ROW-ActualRate#")
                                                oCurCell.setValue(xy.val1);
                                            if (def.def == "#ROW-Equipmentname#")
                                                oCurObj.setString(eq.name);
                                            if (def.def == "#ROW-Fieldvolume#")
                                                oCurCell.setValue(xy.val3);
                                            if (def.def == "#ROW-Distance#")
                                                oCurCell.setValue(distance);
                                            //assume only one datestamp
                                            if (oldmd.recordref <= i)
                                            {
                                                
                                                // Metadata text is written once the current record's
                                                // recordref is at or before this point, so points
                                                // before the first record leave these columns empty.
                                                if (def.def == "#ROW-Operator#")
                                                    oCurObj.setString(oldmd.Operator);
                                                if (def.def == "#ROW-Product1#")
                                                    oCurObj.setString(oldmd.Product1);
                                                if (def.def == "#ROW-Product2#")
                                                    oCurObj.setString(oldmd.Product2);
                                                if (def.def == "#ROW-Product3#")
                                                    oCurObj.setString(oldmd.Product3);
                                                if (def.def == "#ROW-Product1Rate#")
                                                    oCurObj.setString(oldmd.Product1Rate);
                                                if (def.def == "#ROW-Product2Rate#")
                                                    oCurObj.setString(oldmd.Product2Rate);
                                                if (def.def == "#ROW-Product3Rate#")
                                                    oCurObj.setString(oldmd.Product3Rate);
                                                if (def.def == "#ROW-Target#")
                                                    oCurObj.setString(oldmd.Target);

                                                if (def.def == "#ROW-TargetDensity#")
                                                    oCurObj.setString(oldmd.TargetDensity);
                                                if (def.def == "#ROW-Temperature#")
                                                    oCurObj.setString(oldmd.Temperature);
                                                if (def.def == "#ROW-Wind#")
                                                    oCurObj.setString(oldmd.Wind);
                                                if (def.def == "#ROW-Humidity#")
                                                    oCurObj.setString(oldmd.Humidity);

                                                if (def.def == "#ROW-Customer#")
                                                    oCurObj.setString(oldmd.Customer);
                                                if (def.def == "#ROW-Watersource#")
                                                    oCurObj.setString(oldmd.Watersource);
                                                if (def.def == "#ROW-Weathernotes#")
                                                    oCurObj.setString(oldmd.Weathernotes);
                                                if (def.def == "#ROW-Moisture#")
                                                    oCurObj.setString(oldmd.Moisture);
                                                if (def.def == "#ROW-Notes#")
                                                    oCurObj.setString(oldmd.Notes);
                                                if (def.def == "#ROW-Precipitation#")
                                                    oCurObj.setString(oldmd.Precipitation);
                                                if (def.def == "#ROW-Soiltype#")
                                                    oCurObj.setString(oldmd.Soiltype);
                                            }
                                            // Controller values follow the same rule through
                                            // crecordref, and are written as numbers.
                                            if (oldraven.crecordref <= i)
                                            {
                                                if (def.def == "#ROW-ControllerFieldArea1#")
                                                    oCurCell.setValue(oldraven.cfield_area1);
                                                if (def.def == "#ROW-ControllerFieldArea2#")
                                                    oCurCell.setValue(oldraven.cfield_area2);
                                                if (def.def == "#ROW-ControllerFieldArea3#")
                                                    oCurCell.setValue(oldraven.cfield_area3);
                                                if (def.def == "#ROW-ControllerFieldVolume1#")
                                                    oCurCell.setValue(oldraven.cfield_volume1);
                                                if (def.def == "#ROW-ControllerFieldVolume2#")
                                                    oCurCell.setValue(oldraven.cfield_volume2);
                                                if (def.def == "#ROW-ControllerFieldVolume3#")
                                                    oCurCell.setValue(oldraven.cfield_volume3);
                                                if (def.def == "#ROW-ControllerTankVolume1#")
                                                    oCurCell.setValue(oldraven.ctank_volume1);
                                                if (def.def == "#ROW-ControllerTankVolume2#")
                                                    oCurCell.setValue(oldraven.ctank_volume2);
                                                if (def.def == "#ROW-ControllerTankVolume3#")
                                                    oCurCell.setValue(oldraven.ctank_volume3);

                                                if (def.def == "#ROW-ControllerTotalVolume1#")
                                                    oCurCell.setValue(oldraven.ctotal_volume1);
                                                if (def.def == "#ROW-ControllerTotalVolume2#")
                                                    oCurCell.setValue(oldraven.ctotal_volume2);
                                                if (def.def == "#ROW-ControllerTotalVolume3#")
                                                    oCurCell.setValue(oldraven.ctotal_volume3);
                                                if (def.def == "#ROW-ControllerTotalArea1#")
                                                    oCurCell.setValue(oldraven.ctotal_area1);
                                                if (def.def == "#ROW-ControllerTotalArea2#")
                                                    oCurCell.setValue(oldraven.ctotal_area2);
                                                if (def.def == "#ROW-ControllerTotalArea3#")
                                                    oCurCell.setValue(oldraven.ctotal_area3);

                                                if (def.def == "#ROW-ControllerDistance#")
                                                    oCurCell.setValue(oldraven.cdistance);

                                            }
                                        }
                                        // The next kept point goes to the next row and is measured
                                        // from this point's position.
                                        rownumber++;
                                        prevlatpoint = xy.latitude;
                                        prevlonpoint = xy.longitude;
                                    }
                                }

                            }

                        }
                    }


                    // A second sheet, when present, gets #GPS replacement only over rows 0 to 189
                    // and columns 0 to 24; any error there is swallowed and the report is still
                    // stored.
                    int sheets = m_xSheetsIndexed.getCount();
                    if (sheets > 1)
                    {
                        try
                        {
                            customersSheet = (XSpreadsheet)(Object)m_xSheetsIndexed.getByIndex(1).Value;
                            i = 0;
                            for (; i < 190; ++i)
                            {
                                XText oCurObj;

                                j = 0;
                                for (; j < 25; ++j)
                                {
                                    XCell oCurCell = customersSheet.getCellByPosition(j, i);
                                    oCurObj = (XText)(Object)oCurCell;


                                    strnew = oCurCell.getFormula();
                                    //replace the  cell with static values
                                    if (strnew.IndexOf("#GPS") > -1)
                                    {
                                        strtemp = replacecell(strnew, ref dvalue);

                                        if (strtemp == "NUM")
                                        {
                                            oCurCell.setValue((float)dvalue);
                                        }
                                        else
                                        {
                                            oCurObj.setString(strtemp);
                                        }
                                    }


                                }


                            }
                        }
                        catch { }
                    }

                    // storeToURL writes a copy to newfile's URL with no filter properties; the
                    // template file on disk is not written.
                    XStorable2 sto = (XStorable2)(Object)loadedDoc;
                    string gTempFile = PathConverter(newfile);
                    try
                    {
                        sto.storeToURL(gTempFile, new PropertyValue[0]);

                    }
                    catch (System.Exception ex)
                    {
                        // A failed store is logged, a message is shown, the document is closed and
                        // the method ends without offering to open the file.
                        error.log(ex.ToString() + "\n" + ex.StackTrace);
                        BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("CalcError", "Please close OpenOffice and retry!"), newfile, "", "", Setup.Getrmstring("Ok", "Ok"), System.Windows.Forms.MessageBoxIcon.Error);
                        xDoc.dispose();
                        return;
                    }
                    // The hidden document is disposed before the question is asked, so it is no
                    // longer held when the user opens the file.
                    xDoc.dispose();

                    System.Windows.Forms.DialogResult rsong = System.Windows.Forms.DialogResult.No;
                    rsong = BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("CalcOpen", "Do you want to view the file in OpenOffice?"), Setup.Getrmstring("ViewExcel","Report stored at:")+"\n" + newfile, "", Setup.Getrmstring("Yes","Yes"), Setup.Getrmstring("No","No"), System.Windows.Forms.MessageBoxIcon.Question);
                    // Yes or OK starts Scalc.exe with the stored file's URL in quotes as its
                    // argument, not the Windows path.
                    if ((rsong == System.Windows.Forms.DialogResult.OK) || (rsong == System.Windows.Forms.DialogResult.Yes))
                    {
                        Process proc = new Process();
                        proc.StartInfo.FileName = "Scalc.exe";
                        proc.StartInfo.Arguments = "\"" + gTempFile + "\"";
                        proc.Start();
                    }



                }
                else
                {
                    // A template that does not exist only shows a warning naming its full path;
                    // nothing is written.
                    BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("MsgWarning", "Warning"), tempfile.FullName + " "+ Setup.Getrmstring("invalidfile","is an invalid file!"), "", "", Setup.Getrmstring("OK","OK"), System.Windows.Forms.MessageBoxIcon.Error);
                }

            }
            catch (System.Exception ex)
            {
                // Any other failure, including one while starting the UNO runtime, is logged with
                // both file names and shown as a problem with the office installation.
                error.log(ex.ToString()+"\nFilename: "+newfile+"\nTemplate: "+template+"\n"+ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(Setup.Getrmstring("OpenOfficeError", "There is a problem with your OpenOffice installation!. Please verify that you have OpenOffice 4.0.1 installed.\n" + ex.ToString()));
            }
        }
        private static string PathConverter(string file)
        {
            try
            {
                file = file.Replace(@"\", "/");
                return "file:///" + file;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }


        //Need to specify location of office path
        //if not installed in the default path
        private static void ConfigureOO4x()
        {
            //Find office path
            string subkey;
            // Finds the OpenOffice install folder in the registry and appends its program
            // subfolder to this process's PATH. An 8-byte IntPtr means a 64-bit process, which
            // reads the Wow6432Node branch where a 32-bit program registers. The current user's
            // key is tried before the machine-wide one; when neither exists, the default Program
            // Files folder is assumed.
            if (System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr)) == 8)
            {
                subkey = @"SOFTWARE\Wow6432Node\OpenOffice\";
            }
            else
            {
                subkey = @"SOFTWARE\OpenOffice\";
            }
            string path = subkey + "Layers\\OpenOffice\\4";
            // OpenSubKey returns null for a key that does not exist instead of throwing, which the
            // null checks below rely on.
            Microsoft.Win32.RegistryKey myKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path);
            string sPath = "";
            try
            {
                if (myKey == null)
                    myKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path);
                // GetValue with as string gives null when the value is absent or not a string.
                if (myKey != null)
                    sPath = myKey.GetValue("OFFICEINSTALLLOCATION") as string;
                else
                    sPath = @"c:\Program Files\OpenOffice 4\";
            }
            catch
            {
                // The catch shows a message and stops only when sPath is null; otherwise the
                // method goes on with whatever sPath holds.
                if (sPath == null)
                {
                    System.Windows.Forms.MessageBox.Show("Error getting registry settings for OpenOffice! \n" + path);
                    return;
                }
            }

            if (myKey != null)
                myKey.Close();

            // The program subfolder is the one added to PATH; Path.Combine inserts the separator
            // when the install path lacks one.
            sPath = Path.Combine(sPath, "program");

            string envPath = string.Format("{0};{1}",
            Environment.GetEnvironmentVariable("PATH"),
            sPath);
            // Only this process's environment changes, and each call appends another copy of the
            // folder to PATH.
            Environment.SetEnvironmentVariable("PATH", envPath);

        }

        /// <summary>
        /// Fills an Excel template with the operation data through LateBindingApi, saves a copy as
        /// newfile and offers to open it. Cells A1 to Z90 of the first worksheet are read in one
        /// call; every text cell goes through replacecell, and #ROW cells lay out the data rows,
        /// which are inserted below the marker row for each kept GPS point. A shape named
        /// #GPS-Image# is replaced by temp.bmp. Excel is quit at the end, or by the finally block
        /// when the run did not finish.
        /// </summary>
        public static void CreateExcelReportLB(string newfile, string template)
        {
            if ((Setup.debug > 0) || (Setup.tempdebug > 0)) error.writedebug("CreateExcelReportLB");
            bool successful = false;
            LateBindingApi.Excel.Application xlapp = null;
            try
            {
                LateBindingApi.Core.Factory.Initialize();
                xlapp = new LateBindingApi.Excel.Application();
                LateBindingApi.Core.Factory.Initialize();
                object missing = System.Reflection.Missing.Value;
                // DisplayAlerts false keeps Excel from showing its own prompts while the workbook
                // is filled and closed.
                xlapp.DisplayAlerts = false;

                LateBindingApi.Excel.Workbooks workbooks = xlapp.Workbooks;
                try
                {

                    FileInfo tempfile = new FileInfo(template);
                    // A missing template only causes Setup.recordspath to be created; the template
                    // itself is not, so the check below fails again, nothing is written or shown,
                    // and the finally block closes Excel.
                    if (tempfile.Exists == false)
                    {
                        try
                        {
                            try
                            {
                                Directory.CreateDirectory(Setup.recordspath);
                            }
                            catch { }

                        }
                        catch (System.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }

                    }
                    tempfile = new FileInfo(template);
                    if (tempfile.Exists)
                    {
                        if ((Setup.debug > 0) || (Setup.tempdebug > 0)) error.writedebug("CreateExcelReportLB " + template);
                        xlapp.Visible = false;
                        xlapp.UserControl = false;
                        // The template is opened from its own path; the workbook is never saved
                        // under that name, only copied to newfile with SaveCopyAs.
                        LateBindingApi.Excel._Workbook book = xlapp.Workbooks.Open(template, 0, false, 5, "", "", false, LateBindingApi.Excel.Enums.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                        LateBindingApi.Excel.Worksheets sheets = book.Worksheets;
                        LateBindingApi.Excel._Worksheet ExcelSheet;
                        // Worksheets are indexed from 1, so sheets[1] is the first worksheet.
                        ExcelSheet = sheets[1];
                        LateBindingApi.Excel.Range rng1 = ExcelSheet.get_Range("A1", "Z90");
                        object[,] saRet;
                        // The values of A1:Z90 come back as a 1-based two-dimensional array of 90
                        // rows by 26 columns, so iRow and iCol equal sheet row and column numbers
                        // and can be used directly with Cells and stored in Defcolrow.
                        saRet = (object[,])rng1.get_Value(missing).UnderlyingObject;
                        long iRows;
                        long iCols;

                        iRows = saRet.GetUpperBound(0);
                        iCols = saRet.GetUpperBound(1);
                        string str = "Array Data\n";
                        string strtemp;
                        string strnew;
                        double dvalue = 0;
                        ArrayList defpositions = new ArrayList();
                        for (long iRow = 1; iRow <= iRows; iRow++)
                        {

                            for (long iCol = 1; iCol <= iCols; iCol++)
                            {
                                // Empty cells are null in the array and are skipped.
                                if (saRet[iRow, iCol] != null)
                                { 
                                    try
                                    {
                                        System.Type t = saRet[iRow, iCol].GetType();
                                        // Only text values are handled; numbers, dates and
                                        // booleans are left alone. Range values are results rather
                                        // than formulas, so a formula that yields text is written
                                        // back as plain text.
                                        if (t.Name == "String")
                                        {
                                            str = str + saRet[iRow, iCol].ToString() + ", ";
                                            strnew = (string)saRet[iRow, iCol];
                                            //replace the  cell with row variables (that repeats until end of field)
                                            if (strnew.IndexOf("#ROW") > -1)
                                            {
                                                Defcolrow defentry = new Defcolrow();
                                                defentry.col = (int)iCol;
                                                defentry.row = (int)iRow;
                                                defentry.def = strnew;
                                                defpositions.Add(defentry);

                                            }

                                            // Unlike the Calc writer, every text cell goes through
                                            // replacecell, with or without #GPS; a cell with no
                                            // placeholder is written back with its own text.
                                            strtemp = replacecell(strnew, ref dvalue);

                                            if (strtemp == "NUM")
                                            {
                                                // NUM results are written as a double, so no float
                                                // narrowing happens on this path.
                                                ExcelSheet.Cells.get_Item(iRow, iCol).Value = dvalue;
                                            }
                                            else
                                            {
                                                ExcelSheet.Cells.get_Item(iRow, iCol).Value = strtemp;
                                            }
                                        }
                                        else
                                        {
                                            System.Diagnostics.Debug.WriteLine("saRet[" + iRow + "," + iCol + "] not string");
                                        }
                                    }
                                    catch { }                                
                                }
                            }
                            // The same stop rule as the Calc writer: once more than three #ROW
                            // cells have been found after a row, no further rows are read.
                            if (defpositions.Count > 3) break;
                        }




                        try
                        {
                            if (File.Exists(Setup.logspath + "\\temp.bmp"))
                            {
                                if ((Setup.debug > 0) || (Setup.tempdebug > 0)) error.writedebug("CreateExcelReportLB Load temp.bmp");
                                try
                                {
                                    // The shape is looked up by the name #GPS-Image#; if it does
                                    // not exist the lookup throws and the error is logged. The
                                    // picture is added at the placeholder's left, top, width and
                                    // height, not linked but saved with the workbook, and then the
                                    // placeholder shape is deleted.
                                    LateBindingApi.Excel.Shape shape = ExcelSheet.Shapes["#GPS-Image#"];
                                    float shapeLeft = (float)LateBindingApi.Core.Invoker.PropertyGet(shape, "Left");
                                    float shapeTop = (float)LateBindingApi.Core.Invoker.PropertyGet(shape, "Top");
                                    float shapeWidth = (float)LateBindingApi.Core.Invoker.PropertyGet(shape, "Width");
                                    float shapeHeight = (float)LateBindingApi.Core.Invoker.PropertyGet(shape, "Height");

                                    ExcelSheet.Shapes.AddPicture(Setup.logspath + "\\temp.bmp",
                                    LateBindingApi.Office.Enums.MsoTriState.msoFalse,
                                    LateBindingApi.Office.Enums.MsoTriState.msoCTrue,
                                    shapeLeft, shapeTop, shapeWidth, shapeHeight);
                                    shape.Delete();

                                }
                                catch (System.Exception ex)
                                {
                                    error.log("Excel shape error \n" + ex.ToString() + "\n#GPS-Image#\n" + ex.StackTrace);
                                }

                            }
                        }
                        catch (System.Exception ex)
                        {
                            error.log("Excel shape error \n" + ex.ToString() + "\n#GPS-Image#\n" + ex.StackTrace);
                        }
                        if (defpositions.Count > 0)
                        {
                            if (Draw2D.DrawGPSpoint.Count > 0)
                            {
                                gpspoint xy = new gpspoint();
                                xy = (gpspoint)Draw2D.DrawGPSpoint[0];
                                double prevlatpoint = xy.latitude;
                                double prevlonpoint = xy.longitude;
                                // The minimum spacing is Setup.precision / 100 but never below
                                // 1.0; with a precision of 300 it is 3.
                                double minimaldistance = Math.Max(Setup.precision / 100, 1.0);
                                double distance = 0;
                                Defcolrow def = new Defcolrow();
                                def = (Defcolrow)defpositions[defpositions.Count - 1];
                                int rownumber = def.row;
                                int colnumber = def.col;
                                int equiponoffonly = 0;
                                // The last marker found chooses the point filter exactly as in the
                                // Calc writer.
                                if (def.def == "#ROW-ALL#")
                                {
                                    equiponoffonly = 0;
                                }
                                if (def.def == "#ROW-EQUIPON#")
                                {
                                    equiponoffonly = 1;
                                }
                                //assume only one datestamp
                                MetadataManual oldmd = new MetadataManual();
                                MetadataManual md = new MetadataManual();
                                // The same sentinel records as in the Calc writer keep the
                                // metadata and controller columns empty when no records exist.
                                oldmd.recordref = Draw2D.DrawGPSpoint.Count;
                                if (metadata.MetadataArray.Count > 0)
                                {
                                    oldmd = (MetadataManual)metadata.MetadataArray[0];
                                }
                                int mdcounter = 0;
                                int prevequipid = -1;
                                equipmentstruc eq = (equipmentstruc)Draw2D.DrawEquipment[0];


                                Raven.controllerdata oldraven = new Raven.controllerdata();
                                Raven.controllerdata raven = new Raven.controllerdata();
                                oldraven.crecordref = Draw2D.DrawGPSpoint.Count;
                                if (Raven.RavenArray.Count > 0)
                                {
                            
                                    oldraven = (Raven.controllerdata)Raven.RavenArray[0];
                                }
                                int ravencounter = 0;

                                bool bcont = true;
                                for (int i = 0; i < Draw2D.DrawGPSpoint.Count; i++)
                                {
                                    xy = (gpspoint)Draw2D.DrawGPSpoint[i];
                                    //find correct equipmentstruct
                                    if (xy.equipmentID != prevequipid)
                                    {
                                        prevequipid = xy.equipmentID;
                                        eq = (equipmentstruc)Draw2D.DrawEquipment[prevequipid];
                                    }
                                    if (equiponoffonly == 1)
                                    {
                                        if (xy.equiponoff == 0) bcont = false;
                                        else bcont = true;
                                    }
                                    //find metadata
                                    for (int j = mdcounter + 1; j < metadata.MetadataArray.Count; j++)
                                    {
                                        md = (MetadataManual)metadata.MetadataArray[j];
                                        if (i == md.recordref)
                                        {
                                            oldmd = (MetadataManual)metadata.MetadataArray[j];
                                            mdcounter = j;
                                            break;
                                        }

                                    }
                                    //find raven record
                                    for (int j = ravencounter + 1; j < Raven.RavenArray.Count; j++)
                                    {
                                        raven = (Raven.controllerdata)Raven.RavenArray[j];
                                        if (i == raven.crecordref)
                                        {
                                            oldraven = (Raven.controllerdata)Raven.RavenArray[j];
                                            ravencounter = j;
                                            break;
                                        }
                                    }

                                    if (bcont)
                                    {
                                        distance = JHGPS.distance(prevlatpoint, prevlonpoint, xy.latitude, xy.longitude);
                                        if (distance > minimaldistance)
                                        {
                                            for (int j = 0; j < defpositions.Count; j++)
                                            {
                                                // A row is inserted below the current output row
                                                // before each definition is written, so every kept
                                                // point adds as many rows as there are definitions
                                                // and pushes the template content below further
                                                // down. Cells are addressed with the 1-based output
                                                // row and the column stored in the definition.
                                                ExcelSheet.Rows.get_Item(rownumber + 1).Insert(LateBindingApi.Excel.Enums.XlInsertShiftDirection.xlShiftDown, false);
                                                def = (Defcolrow)defpositions[j];
                                                if (def.def == "#ROW-Latitude#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.latitude;
                                                if (def.def == "#ROW-Longitude#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.longitude;
                                                if (def.def == "#ROW-Val1#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.val1;
                                                if (def.def == "#ROW-Val2#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.val2;
                                                if (def.def == "#ROW-Val3#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.val3;
                                                if (def.def == "#ROW-EquipONOFF#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.equiponoff;
                                                if (def.def == "#ROW-Equipsize#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.equipsize;
                                                if (def.def == "#ROW-Altitude#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.altitude;
                                                // Time is written as short-time text; speed is
                                                // written as a number here, while the Calc writer
                                                // writes it as text with one decimal.
                                                if (def.def == "#ROW-Time#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.datetime.ToShortTimeString();
                                                if (def.def == "#ROW-Speed#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.speed;
                                                if (def.def == "#ROW-Satinview#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.satinview;
                                                if (def.def == "#ROW-Quality#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.gpsquality;
                                                if (def.def == "#ROW-Corr#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.correctionage;
                                                if (def.def == "#ROW-Boom18#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.boom18;
                                                if (def.def == "#ROW-ActualRate#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.val1;
                                                if (def.def == "#ROW-Equipmentname#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = eq.name;
                                                if (def.def == "#ROW-Fieldvolume#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = xy.val3;
                                                if (def.def == "#ROW-Distance#")
                                                    ExcelSheet.Cells.get_Item(rownumber, def.col).Value = distance;

                                                //assume only one datestamp
                                                if (oldmd.recordref < i)
                                                {
                                                    // Metadata columns are written only when the current
                                                    // record's recordref is less than this point's
                                                    // index, so the point a record refers to is itself
                                                    // left without that record's text.
                                                    if (def.def == "#ROW-Operator#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Operator;
                                                    if (def.def == "#ROW-Product1#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Product1;
                                                    if (def.def == "#ROW-Product2#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Product2;
                                                    if (def.def == "#ROW-Product3#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Product3;
                                                    if (def.def == "#ROW-Product1Rate#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Product1Rate;
                                                    if (def.def == "#ROW-Product2Rate#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Product2Rate;
                                                    if (def.def == "#ROW-Product3Rate#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Product3Rate;
                                                    if (def.def == "#ROW-Target#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Target;
                                                    if (def.def == "#ROW-TargetDensity#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.TargetDensity;
                                                    if (def.def == "#ROW-Temperature#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Temperature;
                                                    if (def.def == "#ROW-Wind#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Wind;
                                                    if (def.def == "#ROW-Humidity#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Humidity;

                                                    if (def.def == "#ROW-Customer#")
                                                            ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Customer;
                                                    if (def.def == "#ROW-Watersource#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Watersource;
                                                    if (def.def == "#ROW-Weathernotes#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Weathernotes;
                                                    if (def.def == "#ROW-Moisture#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Moisture;
                                                    if (def.def == "#ROW-Notes#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Notes;
                                                    if (def.def == "#ROW-Precipitation#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Precipitation;
                                                    if (def.def == "#ROW-Soiltype#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldmd.Soiltype;
                                                }
                                                // Controller columns are written once crecordref is
                                                // at or before this point, the same rule as the Calc
                                                // writer.
                                                if (oldraven.crecordref <= i)
                                                {
                                                    if (def.def == "#ROW-ControllerFieldArea1#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.cfield_area1;
                                                    if (def.def == "#ROW-ControllerFieldArea2#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.cfield_area2;
                                                    if (def.def == "#ROW-ControllerFieldArea3#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.cfield_area3;
                                                    if (def.def == "#ROW-ControllerFieldVolume1#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.cfield_volume1;
                                                    if (def.def == "#ROW-ControllerFieldVolume2#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.cfield_volume2;
                                                    if (def.def == "#ROW-ControllerFieldVolume3#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.cfield_volume3;                                                    
                                                    if (def.def == "#ROW-ControllerTankVolume1#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctank_volume1;
                                                    if (def.def == "#ROW-ControllerTankVolume2#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctank_volume2;
                                                    if (def.def == "#ROW-ControllerTankVolume3#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctank_volume3;
                                                    if (def.def == "#ROW-ControllerTotalVolume1#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctotal_volume1;
                                                    if (def.def == "#ROW-ControllerTotalVolume2#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctotal_volume2;
                                                    if (def.def == "#ROW-ControllerTotalVolume3#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctotal_volume3;
                                                    if (def.def == "#ROW-ControllerTotalArea1#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctotal_area1;
                                                    if (def.def == "#ROW-ControllerTotalArea2#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctotal_area2;
                                                    if (def.def == "#ROW-ControllerTotalArea3#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.ctotal_area3;

                                                    if (def.def == "#ROW-ControllerDistance#")
                                                        ExcelSheet.Cells.get_Item(rownumber, def.col).Value = oldraven.cdistance;
                                                }
                                            }

                                            // The output row moves on only after a point was
                                            // written; skipped points leave it where it is.
                                            rownumber++;
                                            prevlatpoint = xy.latitude;
                                            prevlonpoint = xy.longitude;
                                        }
                                    }

                                }

                            }
                        }

                        System.Windows.Forms.DialogResult rsverwrite = System.Windows.Forms.DialogResult.No;
                        try
                        {
                            // An existing newfile is deleted first, then SaveCopyAs writes the
                            // filled workbook there without saving the template file.
                            if (File.Exists(newfile))
                                File.Delete(newfile);
                            book.SaveCopyAs(newfile);
                            rsverwrite = BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("ExcelOpen", "Do you want to view the file in Excel?"), Setup.Getrmstring("ViewExcel", "Excel report stored at:") + "\n" + newfile, "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), System.Windows.Forms.MessageBoxIcon.Question);
                        }
                        catch (System.Exception ex)
                        {
                            // A save error is logged and shown with its stack trace; Excel is
                            // still closed afterwards and the file is not offered for opening.
                            error.log("Error saving " + newfile + "\n" + ex.ToString() + "\n" + ex.StackTrace);
                            BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), ex.Message, ex.StackTrace, "", "", "Ok", System.Windows.Forms.MessageBoxIcon.Error);

                        }
                        // All workbooks are closed; with DisplayAlerts false, Excel shows no save
                        // prompt for the changed template.
                        xlapp.Workbooks.Close();



                        xlapp.Visible = true;
                        xlapp.UserControl = true;
                        xlapp.Quit();
                        // successful tells the finally block that Quit has already run on the
                        // normal path.
                        successful = true;
                        if ((rsverwrite == System.Windows.Forms.DialogResult.Yes) || (rsverwrite == System.Windows.Forms.DialogResult.OK))
                        {
                            // Process.Start with the file path opens it in whatever program
                            // Windows associates with its extension.
                            Process.Start(newfile);
                        }
                    }
                }
                catch (System.Exception err)
                {
                    string text;
                    text = "Excel Error: ";
                    text += err.Message;
                    text += " Line: ";
                    text += err.Source;

                    // A message containing progId not found is taken as Excel not being available
                    // and is shown as such without logging; any other error is shown with its
                    // message and Source and is logged.
                    if (err.Message.IndexOf( "progId not found") > -1)
                    {
                        BetterDialog.ShowDialog(Setup.Getrmstring("Error","Error"), Setup.Getrmstring("ExcelNOT","Excel unavailable"), "", "", "", Setup.Getrmstring("OK","OK"), System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(text, "Error");
                        error.log(text + "\n");
                    }
                }
            }
            finally
            {

                // When the normal path did not finish, Excel is quit and the Application object
                // disposed here; on success it was already quit above and is not disposed.
                if (!successful)
                    if (xlapp != null)
                    {
                        xlapp.Quit();
                        xlapp.Dispose();
                    }
            }

        }
       
        /// <summary>
        /// One #ROW marker found in a template: def is the full cell text and col and row its
        /// position. The Calc writer stores zero-based positions and the Excel writer 1-based ones,
        /// each matching the API it later writes through.
        /// </summary>
        private struct  Defcolrow
        {
            public string def;
            public int col;
            public int row;

        }



    }
}
