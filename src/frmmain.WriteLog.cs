/*
 * Writes the collected GPS track to a semicolon-separated log file and replays a saved log one
 * line per button click; it also ends the application when the form closes. The writer first moves
 * any existing file aside under a timestamped backup name. It then writes a header, then the local
 * track from the Draw2D arrays, optionally followed by each networked unit's track. Manual
 * metadata blocks and equipment lines are interleaved where they apply, and shape points are
 * appended at the end. Draw2D.redrawing is raised while writing and cleared afterwards or on any
 * exception.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
	public partial class frmmain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Nothing sets e.Cancel here, so every close request runs endapplication and the form then
		/// closes.
		/// </summary>
		private void frmmain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			endapplication();
		}

		private void btnread_Click(object sender, System.EventArgs e)
		{
            // The reader is opened once and kept in srgps_logfile, so each click feeds the next
            // line of gps.log to port_OnRead as if it had arrived from the port; once the file is
            // exhausted ReadLine returns null and that null is what gets passed on.
            if(srgps_logfile == null)
                srgps_logfile = new StreamReader(Setup.logspath + "\\gps.log");

            port_OnRead(srgps_logfile.ReadLine());
		}

		/// <summary>
		/// start is the first index used in every track; end, when greater than zero, caps the
		/// local track, otherwise Draw2D.DrawGPSarraypos is used. addnetworkdata adds one extra
		/// pass per entry in network.ngps.
		/// </summary>
		private void writeposdata(String filename, bool addnetworkdata, int start, int end)
		{
            try
            {
                error.log("writeposdata(" + filename + ")");
                error.log(metadata.lastmetadata.Operator);

                Draw2D.redrawing = true;
                if (System.IO.File.Exists(filename))
                {
                    DateTime dt = DateTime.Now;
                    // The GPS-derived time is used only when its year is past 2004, which treats
                    // an unset receiver clock as invalid and falls back to the local clock.
                    if (JHGPS.pvt_datetime.Year > 2004)
                        dt = JHGPS.pvt_datetime;
                    // Backup name carries the long date and the current millisecond of the day, so a backup
                    // taken in the same millisecond of the same day overwrites the earlier one
                    // (Copy is called with overwrite true).
                    String newfilename = filename + " -" + dt.ToLongDateString() + "-W" + ((long)dt.TimeOfDay.TotalMilliseconds).ToString().Trim() + ".log";

                    error.log("writeposdata File.Copy" + filename + "," + newfilename);
                    // Copy overwrites an existing backup of the same name; the original is then
                    // deleted, so if writing fails afterwards only the backup remains.
                    System.IO.File.Copy(filename, newfilename, true);
                    System.IO.File.Delete(filename);
                }
                // doMetadata forces the next written point to carry its full date. It is set true
                // once after the header, so only the first point overall is forced, not the first
                // point of each network track.
                bool doMetadata = false;
                StreamWriter sw = new StreamWriter(filename, false);
                try
                {
                    sw.Write(equipment.getheader(logfileversion));

                    doMetadata = true;
                    // Example: with three network units, networkarraysize is 4; pass 0 writes the
                    // local track and passes 1 to 3 write ngps[0] to ngps[2].
                    int networkarraysize = 1;
                    if (addnetworkdata)
                        networkarraysize = network.ngps.Length + 1;

                    gpspoint mgps = new gpspoint(0d, 0d);
                    gpspoint LastmGps = new gpspoint(0d, 0d);
                    equipmentstruc mEquip = new equipmentstruc("", 0f, 0f, "", 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
               
                    for (int nnet = 0; nnet < networkarraysize; nnet++)
                    {
                        // i starts at start on every pass, so network tracks also skip their first
                        // start points even though itotal becomes their full Count.
                        int i = start;
                        bool dothis = true;
                        int itotal = Draw2D.DrawGPSarraypos;
                        if (end > 0)
                            itotal = end;

                        if (nnet == 0)
                        {
                            mgps = (gpspoint)Draw2D.DrawGPSpoint[start];
                            LastmGps = (gpspoint)Draw2D.DrawGPSpoint[start];
                            mEquip = (equipmentstruc)Draw2D.DrawEquipment[(int)mgps.equipmentID];
                        }
                        else
                        {
                            // A unit without a gpsarray is skipped entirely; not even its
                            // equipment line is written.
                            if (network.ngps[nnet - 1].gpsarray != null)
                            {
                                mgps = (gpspoint)network.ngps[nnet - 1].gpsarray[0];
                                LastmGps = (gpspoint)network.ngps[nnet - 1].gpsarray[0];
                                mEquip = network.ngps[nnet - 1].mNetequip;
                                mEquip.name = "Net-" + network.ngps[nnet - 1].id + "-" + mEquip.name;
                                itotal = network.ngps[nnet - 1].gpsarray.Count;
                            }
                            else
                                dothis = false;
                        }
                        if (dothis)
                        {
                            sw.WriteLine(equipment.getequipmentline("EQUIPMENT2:", mEquip));

                            int LastEquipmentID = mgps.equipmentID;
                            String lastonoff = "0";

                            doboomtext = true;
                            dolinetext = true;
                            String formattedgpsstring = "";
                            String datetime = "";

                            while (i < itotal)
                            {
                                formattedgpsstring = "";
                                if (nnet == 0)
                                {
                                    // Metadata is written only for the local track. Each entry
                                    // whose recordref equals the current index goes before that
                                    // point, and several entries with the same index are all
                                    // written.
                                    for (int metaindex = 0; metaindex < metadata.MetadataArray.Count; metaindex++)
                                    {
                                        MetadataManual mm = (MetadataManual)metadata.MetadataArray[metaindex];
                                        if (mm.recordref == i)
                                        {
                                            sw.WriteLine("<METADATA>");
                                            sw.WriteLine(metadata.createmetadatastring(mm));
                                            sw.WriteLine("</METADATA>");
                                        }
                                    }
                                    mgps = (gpspoint)Draw2D.DrawGPSpoint[i];
                                }
                                else
                                {
                                    mgps = (gpspoint)network.ngps[nnet - 1].gpsarray[i];
                                }
                                // Switching equipment mid-track writes a fresh EQUIPMENT2 line
                                // before the point and sets doboomtext again.
                                if (mgps.equipmentID != LastEquipmentID)
                                {
                                    // Changed equipment so write header
                                    if (nnet == 0)
                                    {
                                        mEquip = (equipmentstruc)Draw2D.DrawEquipment[(int)mgps.equipmentID];
                                    }
                                    else
                                    {
                                        mEquip = network.ngps[nnet - 1].mNetequip;
                                        mEquip.name = "Net-" + network.ngps[nnet - 1].id + "-" + mEquip.name;
                                    }
                                    sw.WriteLine(equipment.getequipmentline("EQUIPMENT2:", mEquip));

                                    doboomtext = true;
                                    LastEquipmentID = mgps.equipmentID;
                                }
                                if (mgps.equiponoff == 1) lastonoff = "1"; else lastonoff = "0";
                                if (mgps.note.Length > 0) doMetadata = true;

                                // getgpstext receives the previous point, including one that was
                                // filtered out below, because LastmGps is updated for every point.
                                String formattedboom = getgpstext(mgps, LastmGps);
                                // The invariant format is MM/dd/yyyy HH:mm:ss. Milliseconds are
                                // appended without padding, so 5 ms gives ".5" and 250 ms gives
                                // ".250".
                                datetime = mgps.datetime.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                if (mgps.datetime.Millisecond > 0)
                                    datetime = datetime + "." + mgps.datetime.Millisecond.ToString();
                                // Substring(11) removes the 11-character "MM/dd/yyyy " prefix and
                                // leaves only the time. The full date is kept for a forced point,
                                // a point with a note, or any point in minute zero of an hour; the
                                // flag is reset only when the full date is written.
                                if (!doMetadata && mgps.datetime.Minute != 0)
                                {
                                    datetime = datetime.Substring(11);
                                }
                                else
                                    doMetadata = false;

                                // Points with color 200 or more are not written but still count
                                // toward the doMetadata reset and LastmGps.
                                if (mgps.color < 200)
                                {
                                    formattedgpsstring = mgps.latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" +
                                         mgps.longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" +
                                         mgps.altitude.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ";" +
                                         datetime + ";" +
                                         mgps.speed.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ";" +
                                         lastonoff + ";";
                                    formattedgpsstring += formattedboom;
                                    // Write adds no line break, so any line ending must come from
                                    // the getgpstext text.
                                    sw.Write(formattedgpsstring);

                                }
                                LastmGps = mgps;
                                i++;
                            }
                        }
                        // This runs at the end of every pass, so redrawing is already false after
                        // the local track when network tracks follow.
                        Draw2D.redrawing = false;
                    }
                    if (Draw2D.DrawShapePoints.Count > 0)
                    {
                        String shapestring = "<SHAPEPOINTS>";
                        sw.WriteLine(shapestring);

                        shape.shapepoint mshape = new shape.shapepoint();
                        for (int i = 0; i < Draw2D.DrawShapePoints.Count; i++)
                        {
                            mshape = (shape.shapepoint)Draw2D.DrawShapePoints[i];
                            // Any shape whose image name contains "bg-" is left out; the tags are
                            // written only when at least one shape point exists.
                            if (mshape.imagename.IndexOf("bg-") == -1) //dont write background image
                            {
                                shapestring = shape.createStringShapePoint(mshape);
                                sw.WriteLine(shapestring);
                            }
                        }
                        shapestring = "</SHAPEPOINTS>";
                        sw.WriteLine(shapestring);

                        // Close happens only in this branch; the finally block disposes the writer
                        // in every case, so the file is flushed either way.
                        sw.Close();
                    }
                }
                finally
                {
                    if (sw != null) ((IDisposable)sw).Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the backup or the writing ends up here. The writer has already
                // been disposed by the inner finally, and redrawing is cleared so drawing can
                // resume.
                error.log("writeposdata()\n" + ex.ToString() + "\n" + ex.StackTrace);
                Draw2D.redrawing = false;

            }
		}

		/// <summary>
		/// Builds ten 0/1 flags separated by semicolons: bits 1 to 128 of boom18, then bits 1 and 2
		/// of boom28, with a trailing semicolon. Example: boom18 = 5 and boom28 = 2 give
		/// "1;0;1;0;0;0;0;0;0;1;".
		/// </summary>
		private String getboomstring(gpspoint mgps)
		{
			String boom ="";
			if((mgps.boom18 & 1)>0) boom="1"; else boom ="0";
			if((mgps.boom18 & 2)>0) boom+=";1"; else boom +=";0";
			if((mgps.boom18 & 4)>0) boom+=";1"; else boom +=";0";
			if((mgps.boom18 & 8)>0) boom+=";1"; else boom +=";0"; 
			if((mgps.boom18 & 16)>0) boom +=";1"; else boom +=";0";
			if((mgps.boom18 & 32)>0) boom +=";1"; else boom +=";0";
			if((mgps.boom18 & 64)>0) boom +=";1"; else boom +=";0";
			if((mgps.boom18 & 128)>0) boom +=";1"; else boom +=";0";

			if((mgps.boom28 & 1)>0) boom +=";1"; else boom +=";0";
			if((mgps.boom28 & 2)>0) boom +=";1;"; else boom +=";0;";
			return boom;
		}
	}
}
