/*
 * Handles the main form's events. Most of the code is a background scan of a shared network
 * folder. Each subfolder other than this unit's own gets one slot in network.ngps. For the
 * selected field, the scan reads only the *.net files that are new or have grown, resuming from
 * the stored read offset, and hands the new points to the map control on the UI thread. The
 * completion handler then uses values the scan left behind (network.startnewfieldname,
 * network.NoABLines, network.P1Start) to offer new AB lines or a new field, and re-arms or stops
 * timerNetwork. The remaining handlers serve touch buttons, menus, polygon measuring, heading-bar
 * painting and retrying lost serial ports.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;   // For DLLIMPORT (ini file access)
using System.Diagnostics;               // For Debug
using System.Text;                      // For StringBuilder
using System.Globalization;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Reflection;                // Get version information
using System.IO.Ports;
#pragma warning disable 618  // Depricated commands from the Excel COM class

namespace ZALRERIX.GPS
{
   public partial class frmmain : Form //This portion holds the events
   {
      #region Timers, backgroundworker

      /// <summary>
      /// Runs on the worker thread, so every map change goes through xnactl.Invoke. For each
      /// foreign folder it finds or allocates a slot and queues that field's changed files in
      /// FilesToProcess. It then reads the queued files in file-number order and pushes the new
      /// points to the map. Returning early, as on the reset path, skips the final redraw.
      /// </summary>
      private void backgroundWorker4_DoWork(object sender, DoWorkEventArgs e)
      {
          try
          {
             error.log("backgroundWorker4 check network files");
             // backgroundWorker4_RunWorkerCompleted subtracts this start time to log how long the
             // whole scan took.
             network.P1Start = DateTime.Now;
             DirectoryInfo NetWorkDir = new DirectoryInfo(Setup.netpath);
             DirectoryInfo[] direc = NetWorkDir.GetDirectories();
             // Snapshot of the AB-line count. Reading network files can append AB lines, and the
             // completion handler compares against this count to see whether any arrived.
             network.NoABLines = Draw2D.ABpoints.Count;
    
             int foldersfound = direc.GetLength(0);
             if (network.netdebug == 1) error.glog("Found " + foldersfound + " folders in " + Setup.netpath, network.netlogfile);
		        error.log("Found " + foldersfound + " folders in " + Setup.netpath );
             bool somethingplotted = false;
             
             for (int cnt = 0; cnt < foldersfound; cnt++)
             {
                // Folder names are uppercased on both sides, so this unit's own folder is skipped
                // whatever its case.
                if (direc[cnt].Name.ToUpper() != Setup.NetworkID.ToUpper())   // Don't match yourself
                {
                      if (network.netdebug == 1) error.glog("\r\n\r\n ********** Checking folder " + direc[cnt].Name, network.netlogfile);
                      // Looks for the slot whose id equals the folder name, using an exact
                      // comparison. The first slot with a null id ends the search and is
                      // remembered in NextFreeNetworkNo as the place for a new folder.
                      int npos = -1;
                      for (int n = 0; n < network.ngps.Length; n++)
                      {
                         Netgpslog netgps = network.ngps[n];
                         if (netgps.id == direc[cnt].Name)
                         {
                            npos = n;
                            break;
                         }
                         if (netgps.id == null) { NextFreeNetworkNo = n; break; }
                      }
                      // No slot matched, so the folder takes the next free slot. If the free index
                      // has run past the array, slot 0 is reused and overwritten.
                      if (npos == -1)
                      {
                         npos = NextFreeNetworkNo;
                         if (npos >= network.ngps.Length)
                         {
                            error.log("Network problem, more than 5 folders npos=" + npos);
                            npos = 0;
                         }
                         network.ngps[npos].id = direc[cnt].Name;
                         network.ngps[npos].fullpath = direc[cnt].FullName;
                         network.ngps[npos].gpsarray = new ArrayList();
                         network.ngps[npos].lFiles = new ArrayList();
                         // The year 2000 acts as a marker: the date test further down always reads
                         // a file while lastfiledate still has this year, so a fresh slot reads
                         // its first file regardless of timestamps.
                         network.ngps[npos].lastfiledate = new DateTime(2000, 1, 1);
                         network.ngps[npos].fieldname = "";
                         network.ngps[npos].equipmentid = -1;
                         network.ngps[npos].lastshapepointfilesize = -1;
                         network.ngps[npos].lastNetmg.latitude = 0;
			                // Advancing the counter means the next unmatched folder in the same
			                // pass lands in the following slot.
			                NextFreeNetworkNo++;
                      }

                      DateTime t0 = DateTime.Now;
                      if (network.netdebug == 1) error.glog(network.ngps.Length + " Networks to check", network.netlogfile);
                      // Here break leaves the whole folder loop, so the remaining folders are not
                      // checked in this pass.
                      if (network.ngps[npos].fullpath == null) break;
                      if (network.ngps[npos].fullpath.Length == 0) break;

                      try
                      {
                         if (Directory.Exists(network.ngps[npos].fullpath))
                         {
				                DirectoryInfo dirgps = new DirectoryInfo(network.ngps[npos].fullpath);
				                // The "?" wildcard matches zero or one character, so this picks up
				                // names ending in ".net" as well as "equipment.net!".
				                FileInfo[] dirgpsmg = dirgps.GetFiles("*.net?");
				                int t1numfiles = dirgpsmg.GetLength(0);
				                if (t1numfiles > 0)
                            {
                               if (network.netdebug == 1) error.glog(t1numfiles + " \r\n ======== \r\n npos=" + npos + "   files in " + network.ngps[npos].fullpath, network.netlogfile);
                               ArrayList FilesToProcess = new ArrayList();

                               // Upper age limit when searching for the newest "0000" file. Each
                               // newer candidate found lowers it further.
                               TimeSpan ts3max = new TimeSpan(12, 0, 0); ;
                               int lowest = -1;
                               string newfieldname = "";
                               bool newfile = false;
                               int fieldname = 1;
                               string shortname = "";
                               
                               for (int m = 0; m < t1numfiles; m++)
                               {
                                  newfieldname = dirgpsmg[m].Name;
                                  newfile = false;
                                  if (newfieldname == "equipment.net!")
                                  {
                                    // The equipment description is read only once per slot. Later
                                    // passes keep the first one loaded.
                                    if (network.ngps[npos].NetEquipment == null)
                                    {
                                      network.ngps[npos].NetEquipment = equipment.readequipmentfromfile(((System.IO.FileInfo)dirgpsmg[m]).FullName);
                                    }
                                  }
                                  else {
                                    fieldname = 1;
                                    // Example: "North.log0003.net" becomes "North.log0003" once
                                    // the extension is removed, then "North" after cutting at
                                    // ".log". That matches when the selected field is named
                                    // "North".
                                    shortname = System.IO.Path.GetFileNameWithoutExtension(dirgpsmg[m].Name);
                                    // Only names containing ".log" after the extension is removed
                                    // take part. Only files whose prefix equals the currently
                                    // selected field (equipment.selfield.name) are queued for
                                    // reading. Others are only considered as new-field candidates.
                                    int ineta = shortname.IndexOf(".log");
                                    // A value greater than 0 requires at least one character
                                    // before ".log". A name that starts with ".log" is ignored.
                                    if (ineta > 0)
                                    {
                                      shortname = shortname.Substring(0, ineta);
                                      if (shortname == equipment.selfield.name) fieldname = 0;
                                      if (fieldname == 0)
                                      {
                                        network.ngps[npos].fieldname = equipment.selfield.name;
                                        int fcnt = 0;
                                        FInfo FInfo = new FInfo("", "", 0);
                                        {
                                          int noofFInfos = 0;
                                          // lFiles keeps one FInfo per file already read. Each
                                          // entry records the file's length and the offset
                                          // (flinecount) where reading stopped.
                                          if (network.ngps[npos].lFiles != null) // or we ended up with NULL in lFiles
                                          {
                                            // Starts as true so that a name with no recorded entry
                                            // counts as new. A matching entry with the same length
                                            // sets it back to false.
                                            newfile = true;
                                            noofFInfos = network.ngps[npos].lFiles.Count;
                                            for (fcnt = 0; fcnt < noofFInfos; fcnt++)
                                            {
                                              FInfo = (FInfo)network.ngps[npos].lFiles[fcnt];
                                              // select all files but the last one.
                                              if (FInfo.flinecount > 0)
                                              {
                                                // If not already processed, process it
                                                if (newfieldname == FInfo.name)
                                                {
                                                  if (((System.IO.FileInfo)dirgpsmg[m]).Length == FInfo.length)
                                                  { // Same name, same size - not a new file
                                                    newfile = false;
                                                  }
                                                  else
                                                  {
                                                    newfile = true;
                                                    if (network.netdebug == 1)
                                                    {
                                                      error.glog("  newfile is true", network.netlogfile);
                                                    }
                                                    // Same file has new size, possibly a new field file
                                                    if (newfieldname.IndexOf("0000") > -1 && noofFInfos > 1 ||
                                                      ((System.IO.FileInfo)dirgpsmg[m]).Length < FInfo.length)
                                                    { // To small or lastfile is ...0000 and not first file

                                                      if (network.netdebug == 1)
                                                      {
                                                        error.glog("  xnactl.clearNetdata()", network.netlogfile);
                                                      }
                                                      xnactl.Invoke((MethodInvoker)delegate { xnactl.clearNetdata(); });
                                                      NextFreeNetworkNo = 0;
                                                      return;
                                                    }

                                                  }
                                                  break;
                                                }
                                              }
                                            }
                                            // For an unseen name, the length and offset are zeroed
                                            // so that the file is read from its start.
                                            if (fcnt == noofFInfos)
                                            { // A new filename
                                              FInfo.length = 0;
                                              FInfo.flinecount = 0;
                                            }
                                          }
                                          // When lFiles is null, fcnt and noofFInfos are both 0,
                                          // so the file is still queued.
                                          if (fcnt == noofFInfos || newfile)
                                          {
                                            FInfo.fullname = dirgpsmg[m].FullName;
                                            FInfo.name = dirgpsmg[m].Name;
                                            FInfo.length = ((System.IO.FileInfo)dirgpsmg[m]).Length;
                                            FilesToProcess.Add(FInfo);
                                            if (network.netdebug == 1) error.glog(FInfo.fullname + " to be processed!", network.netlogfile);
                                          }
                                        }
                                      }
                                    }
                                  }

                                  // Outside log-to-file mode, tracks the most recently written
                                  // "0000" file under 12 hours old as a possible new field to
                                  // offer. A "0000" file of the selected field clears the
                                  // candidate. It still lowers ts3max, so an older file cannot
                                  // take its place in this pass.
                                  if (!bLogToFile)
                                  {
                                    if (newfieldname.IndexOf("0000") > -1)
                                    {
                                      TimeSpan ts3 = DateTime.Now - dirgpsmg[m].LastWriteTime;
                                      if (ts3 < ts3max)
                                      {
                                        lowest = m;
                                        if (fieldname == 0) lowest = -1;
                                        ts3max = ts3;
                                      }
                                    }
                                  }
                               } // m
                               // The candidate must also be under 6 hours old and not already
                               // declined by the user. If it passes, it is stored for the
                               // completion handler, which asks the question on the UI thread.
                               if (lowest > -1)
                               {
                                 TimeSpan ts2 = DateTime.Now - dirgpsmg[lowest].LastWriteTime;
                                 if (ts2.TotalHours < 6)
                                 {
                                     bool ok = true;
                                     string syserasedfile = "";
                                     for (int m = 0; m < network.NewfieldfilesRejected.Count; m++)
                                     {
                                         syserasedfile = (string)network.NewfieldfilesRejected[m];
                                         if (dirgpsmg[lowest].Name == syserasedfile)
                                         {
                                             ok = false;
                                             break;
                                         }
                                     }
                                     if (ok)
                                     {
                                         network.startnewfieldname = dirgpsmg[lowest].Name;
                                         network.startnewfieldnameDateTime = dirgpsmg[lowest].LastWriteTime;
                                         network.startnewfieldnameNetIndex = npos;
                                     }
                                 }
                               }


                               // Reading starts at the slot's last processed file number. That
                               // file is re-read from its saved offset when it has grown.
                               short lastfilenumber = network.ngps[npos].lastfilenumber;
                               DateTime lastfiledate = network.ngps[npos].lastfiledate;
                               bool infLoop = false;
                               if (FilesToProcess.Count > 0) infLoop = true;

                               // Each pass reads at most one file, the one numbered
                               // lastfilenumber, then moves to the next number. infLoop is never
                               // set to false, so the loop ends only through the break below.
                               // Example: stored number 0, queued 0000 and 0001. Pass one reads
                               // 0000 and the count drops to 1, so lastfilenumber becomes 1 and 1
                               // > 1+0 fails. Pass two reads 0001, so lastfilenumber becomes 2 and
                               // 2 > 0+1 ends the loop.
                               while (infLoop)
                               {
                                  if (network.netdebug == 1) error.glog("Network found " + FilesToProcess.Count + " files!", network.netlogfile);
                                  for (int m = 0; m < FilesToProcess.Count; m++)
                                  {
                                     FInfo FInfo = new FInfo("", "", 0);                 
                                     FInfo = (FInfo)FilesToProcess[m];
                                     int atl = FInfo.name.IndexOf(".net");
                                     if (atl > -1)
                                     {
                                        // Shape-point files are not removed from the queue. They
                                        // are re-checked on every pass, but are read again only
                                        // when their size differs from the last read.
                                        if (FInfo.name.IndexOf("-shapep") > -1)
                                        {
                                           if (FInfo.length != network.ngps[npos].lastshapepointfilesize)
                                           {
			                                  network.readShapepoints(npos, FInfo.fullname);
                                              network.ngps[npos].lastshapepointfilesize = FInfo.length;
                                              somethingplotted = true;
                                           }
                                        }
                                        else {
                                           if (network.netdebug == 1) error.glog("Network " + FInfo.fullname, network.netlogfile);
                                           // The four characters before ".net" are the file
                                           // number, for example "0003" gives 3. A non-numeric
                                           // value throws, and the silent catch below then skips
                                           // the rest of this folder.
                                           int n = Convert.ToInt32(FInfo.name.Substring(atl-4, 4));
                                           if (n == lastfilenumber)
                                           {
                                              TimeSpan ts = System.IO.File.GetLastWriteTime(FInfo.fullname) - lastfiledate;
                                              // Reads only when the file's write time is later
                                              // than the last one read, or when the slot is still
                                              // fresh, marked by the year 2000.
                                              if (ts.TotalMilliseconds > 0 || lastfiledate.Year == 2000)
                                              {
                                                 network.ngps[npos].lastfilenumber = lastfilenumber;
                                                 infLoop = true;
                                                 network.ngps[npos].lastfiledate = System.IO.File.GetLastWriteTime(FInfo.fullname);

                                                 TimeSpan ts2 = DateTime.Now - t0;
                                                 error.log("Time " + FInfo.name + " " + ts2.TotalMilliseconds + " ms");
                                                 // Reading resumes at the stored offset. The old
                                                 // lFiles entry is removed here and re-added after
                                                 // the read with the new offset, so each name keeps a
                                                 // single entry.
                                                 long fileoffset = FInfo.flinecount;
                                                 if (FInfo.flinecount > 0)
                                                 {
                                                    FInfo f = new FInfo("", "", 0);
                                                    for (int i = 0; i < network.ngps[npos].lFiles.Count; i++)
                                                    {
                                                       f = (FInfo)network.ngps[npos].lFiles[i];
                                                       if (f.name == FInfo.name)
                                                       {
                                                         network.ngps[npos].lFiles.RemoveAt(i);
                                                         break;
                                                       }
                                                    }
                                                 }
                                                 if (fileoffset > 0) System.Diagnostics.Debug.WriteLine("fileoffset=" + fileoffset);

                                                 t0 = DateTime.Now;
                                                 long pointsread = 0;
                                                 // readdata advances fileoffset past what it consumed
                                                 // and reports the number of points in pointsread.
                                                 // Both are returned by ref.
                                                 network.readdata(npos + 1, FInfo.fullname, ref fileoffset, ref pointsread);
                                                 somethingplotted = true;
                                                 FInfo.flinecount = (int)fileoffset;

                                                 if (network.netdebug == 1)
                                                 {
                                                   error.glog(" reading " + FInfo.name + "points=" + pointsread + " total acres="+ network.ngps[npos].acres, network.netlogfile);
                                                 }

                                                 ts2 = DateTime.Now - t0;
                                                 error.log("Reading Time " + FInfo.name + " " + ts2.TotalMilliseconds + " ms  points=" + pointsread);
                                                 network.ngps[npos].lFiles.Add(FInfo);
                                              }
                                              else
                                              {
                                                  if (network.netdebug == 1)
                                                  {
                                                    error.glog("File " + FInfo.fullname + " Date:" + System.IO.File.GetLastWriteTime(FInfo.fullname) +
                                                      " was NOT newer than " + lastfiledate, network.netlogfile);
                                                  }
                                              }
                                              // Removing the entry changes the list being
                                              // iterated, so the for loop stops and the while loop
                                              // moves on to the next number.
                                              FilesToProcess.RemoveAt(m);
                                              break;
                                           }
                                        }
                                     }
                                  }
                                  lastfilenumber++;
                                  if (lastfilenumber > FilesToProcess.Count + network.ngps[npos].lastfilenumber) { break; }
                               }
                               // Sends only the points after aoffset to the map. Example: with
                               // aoffset 99 and 150 points, indices 99 to 149 are sent and aoffset
                               // then becomes 149.
                               if (network.ngps[npos].gpsarray.Count > 0)
                               {
                                  // The map is changed on the UI thread, which draws it.
                                  xnactl.Invoke((MethodInvoker)delegate
                                  {
                                   // While the map's home latitude still equals this fixed value,
                                   // home is moved to the newest network point.
                                   if (xnactl.homelat == 53.474133)
                                   {
                                       gpspoint gp = ((gpspoint)network.ngps[npos].gpsarray[network.ngps[npos].gpsarray.Count - 1]);
                                       xnactl.sethomelatlon(gp.latitude, gp.longitude, gp.altitude, false);
                                   }
                                  xnactl.updateBATCHNetcontent(npos, (int)network.ngps[npos].aoffset, network.ngps[npos].gpsarray.Count - 1, bLogToFile);
                                  });
                                  // Invoke waits for the UI delegate to finish, so aoffset is
                                  // advanced only after the map has taken the points.
                                  network.ngps[npos].aoffset = network.ngps[npos].gpsarray.Count -1;
                               }
                            }
                         }
                      }
                      catch
                      {
                      }
                } 
             }
             // One redraw after all folders, instead of one per file.
             if (somethingplotted)
             {
                 xnactl.Invoke((MethodInvoker)delegate
                 {
                    xnactl.MaptoVideocard(false);
                    xnactl.Invalidate(); // Tell video engine to redraw
                 });
             }
          }
          catch (Exception w)
          {
             error.log("network backgroundworker " + w.Message + w.StackTrace);
             // After a failed scan, the timer is switched back on so that scanning is retried.
             timerNetwork.Enabled = true;
          }

      }

      /// <summary>
      /// Runs on the UI thread after each scan. It can show two dialogs: one for AB lines added by
      /// the scan, one for a new field file found by the scan. It then sets timerNetwork according
      /// to network.DisplaybCheckNetworkFiles.
      /// </summary>
      private void backgroundWorker4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
          try
          {
              network.readfiles = true;
              TimeSpan ta = DateTime.Now - network.P1Start;
              error.log("backgroundWorker4_RunWorkerCompleted Time=" + ta.TotalMilliseconds + " ms");
         
             // More AB lines now than at the start of the scan means some came from the network.
             // Only the most recently added line is offered as the active one.
             if (network.NoABLines < Draw2D.ABpoints.Count)
             {
                DialogResult res2 = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Networking", "Networking"), Setup.Getrmstring("NewNetAB1","Found AB-lines from network!"), 
                   Setup.Getrmstring("NewNetAB2","Do you want to make the last one active? "), "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                if (res2 == DialogResult.OK || res2 == DialogResult.Yes)
                {
                   Draw2D.ABLATLON ab = (Draw2D.ABLATLON)Draw2D.ABpoints[Draw2D.ABpoints.Count - 1];
                   Draw2D.AB_pointALat = ab.AX;
                   Draw2D.AB_pointALon = ab.AY;
                   Draw2D.AB_pointBLat = ab.BX;
                   Draw2D.AB_pointBLon = ab.BY;
                   // The C point is copied only for HeliGPS and only when CX is positive.
                   // Otherwise the current C point stays as it was.
                   if (Setup.appname == "HeliGPS")
                   {
                       if (ab.CX > 0)
                       {
                            Draw2D.AB_pointCLat = ab.CX;
                            Draw2D.AB_pointCLon = ab.CY;                          
                       }
                   }
                   updateABLine();
                }
             }
             
             // Example: "North.log0000.net" offers the field "North". The field is added to
             // allfields and saved only when no field with that name exists yet.
             if (network.startnewfieldname.Length > 0)
             {
                int i = network.startnewfieldname.IndexOf(".log");
                if (i > -1)
                {
                   string f = network.startnewfieldname.Substring(0, i);
                   
                   fieldstruc fld;
                   fld = new fieldstruc();
                   
                   fieldstruc fs = new fieldstruc(f, 0);
                   bool ok = true;
                   for (int i2 = 0; i2 < equipment.allfields.Count; i2++)
                   {
                      fld = (fieldstruc)equipment.allfields[i2];
                      if (fld.name == fs.name)
                      {
                         ok = false;
                      }
                   }
                   string nid = network.ngps[network.startnewfieldnameNetIndex].id;
                   DialogResult res = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Networking", "Networking"), Setup.Getrmstring("NewNet1","Found network file! ")+"  ID:" + nid, 
                      Setup.Getrmstring("NewNet2","Do you want to work on: ")+" " + f + "?", "", Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                   if (res == DialogResult.OK || res == DialogResult.Yes)
                   {
                      if (ok)
                      {
                         equipment.allfields.Add(fs);
                         Setup.writefields(equipment.allfields);
                         updatecmbfield();
                      }

                      // Switching field drops all network data and slot assignments. The 200 ms
                      // interval makes the next scan come soon.
                      NextFreeNetworkNo = 0;
                      xnactl.clearNetdata();
                      selectFieldname(fs.name, false);
                      timerNetwork.Interval = 200;
                   }
                   else
                   {
                       // A declined file name is remembered, and the scan's check against
                       // NewfieldfilesRejected keeps it from being offered again.
                       // tbStatusNetwork_Click clears this list when networking is switched back
                       // on.
                       if (network.NewfieldfilesRejected == null) { network.NewfieldfilesRejected = new ArrayList(); }
                       network.NewfieldfilesRejected.Add(network.startnewfieldname);
                   }
                }
                btnfirst.Focus();
                // Cleared so that the same candidate is not offered again on the next completion.
                network.startnewfieldname = "";
             }

          }
          catch (Exception ex)
          {
              error.log("backgroundworker4_RunWorkerCompleted "+ex.Message + ex.StackTrace);
          }
          // Runs even when the code above threw. Networking that is still on re-arms the timer for
          // the next scan, and the status icon shows whether it is on or off.
          if (network.DisplaybCheckNetworkFiles == 1)
          { timerNetwork.Enabled = true;
            tbStatusNetwork.Image = imageList1.Images[9];
          }
          else
          {
              error.log("backgroundWorker4 network.DisplaybCheckNetworkFiles=" + network.DisplaybCheckNetworkFiles.ToString());
              timerNetwork.Enabled = false;
              tbStatusNetwork.Image = imageList1.Images[10];
          }
      }


      #endregion


      private void btntouch2D3D_Click(object sender, EventArgs e)
      {
         key2D3D();
      }

      private void mnuImportRoute_Click(object sender, EventArgs e)
      {
         OpenFileDialog openFileDialog = new OpenFileDialog();

         try
         {
            openFileDialog.Title = "Select Route File";
            openFileDialog.Multiselect = false;
            openFileDialog.DefaultExt = "route";
            openFileDialog.Filter = "Route Files (*.route)|*.route";
            openFileDialog.InitialDirectory = Setup.logspath;
            openFileDialog.FileName = Setup.LastRouteFilename;
            // The dialog opens in the logs folder with the last route file preselected. The
            // finally block disposes of it on every path.
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
               MessageBox.Show("Import the route file here");
            }
         }
         catch (NullReferenceException ex3)
         { error.log(ex3.ToString()); }
         finally
         { openFileDialog.Dispose(); }
      }

      private void mnuImportObstacle_Click(object sender, EventArgs e)
      {
         OpenFileDialog openFileDialog = new OpenFileDialog();

         try
         {
            openFileDialog.Title = "Select Obstacle File";
            openFileDialog.Multiselect = false;
            openFileDialog.DefaultExt = "obstacle";
            openFileDialog.Filter = "Obstacle Files (*.obstacle)|*.obstacle";
            openFileDialog.InitialDirectory = Setup.logspath;
            openFileDialog.FileName = Setup.LastObstacleFilename;
            // Same pattern as the route import: the dialog starts at the logs folder with the last
            // obstacle file preselected.
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
               MessageBox.Show("Import the obstacle file here");
            }
         }
         catch (NullReferenceException ex3)
         { error.log(ex3.ToString()); }
         finally
         { openFileDialog.Dispose(); }

      }

      private void mnu5m_Click(object sender, EventArgs e)
      {
         res5m(0);
      }
      private void mnu1m_Click(object sender, EventArgs e)
      {
         res1m(0);
      }

      private void grpHandWanding_Enter(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// The first click starts measuring: the cursor becomes a cross, and each left click on the
      /// map adds a point to an emptied list. The second click closes the polygon if any point was
      /// collected, and restores the cursor.
      /// </summary>
      private void tbMeasure_Click(object sender, EventArgs e)
      {
        if (!CollectPolygonList)
        {
             xnactl.Cursor = Cursors.Cross;
             CollectPolygonList = true;
             if (CollectedPolygonList == null) CollectedPolygonList = new ArrayList();
             CollectedPolygonList.Clear();
        }
        else
        {
            if (CollectedPolygonList.Count > 0)
            {
                ClosePolygon();
            }
            xnactl.Cursor = Cursors.Default;
            CollectPolygonList = false;
        }
        // Resets the map's polygon and area-line indexes and the stored mouse position on both
        // start and stop.
        xnactl.cpPolyAreaIndex = 0;
        xnactl.cpAreaLineIndex = 0;
        MousePosX = 0;
        MousePosY= 0;
      }

      /// <summary>
      /// Keeps where the map was clicked or its context menu opened, for the context menu's
      /// actions. While measuring, a left click adds its point to the measured polygon.
      /// </summary>
      private void xnactl_MouseDown(object sender, MouseEventArgs e)
      {
        CMMousePosX = PrintMousePosX = e.X;
        CMMousePosY = PrintMousePosY = e.Y;
        if (CollectPolygonList && e.Button == MouseButtons.Left)
        {
            double lat = 0, lon = 0;
            // Converts the clicked pixel to latitude and longitude, so the polygon is kept in map
            // coordinates rather than screen coordinates.
            xnactl.getlatlon(e.X, e.Y, ref lat, ref lon);
            CollectedPolygonList.Add(new shape.latlon(lat, lon));
        }
      }

      /// <summary>
      /// Paints the heading bar. A grid of 24 columns is centred on the navigation bar's middle,
      /// with the centre column filled. Then |headingbarfields| - 1 arrow-shaped marks are drawn,
      /// capped at 30 fields. They go to the right when the value is negative and to the left
      /// otherwise.
      /// </summary>
      private void pnlHeadingbar_Paint(object sender, PaintEventArgs e)
      {
         using (Pen aPenGreen = new Pen(Color.Green))
         {
            if (Setup.Nightmode == 1) aPenGreen.Color = Color.DarkGreen;

            int antal = 24;
            // Example: Width 500, Left 0 and a label 59 wide give w = 500 - 60 = 440, so each
            // column (bredd) is 440 / 24 = 18 pixels.
            int w = pnlHeadingbar.Width - pnlHeadingbar.Left;

            lblHeading.Width = lblDistance.Width;
            lblHeading.Height = lblDistance.Height;
            lblHeading.Top = 1;
            int lbltop = lblHeading.Width + 1;
            w = w - lbltop;
            int half = ((pnlNavbar.Width - pnlNavbar.Left) / 2);
            int bredd = w / antal;
            if (Setup.Nightmode == 0) e.Graphics.Clear(Color.LightYellow);
            else
               e.Graphics.Clear(Color.DarkGray);

            int cnt1 = half + bredd / 2;
            for (int i = 0; i < antal / 2; i++)
            {
               e.Graphics.DrawLine(aPenGreen, cnt1 - bredd * i, 0, cnt1 - bredd * i, pnlHeadingbar.Height);
            }
            cnt1--;
            for (int i = 1; i < antal / 2; i++)
            {
               e.Graphics.DrawLine(aPenGreen, cnt1 + bredd * i, 0, cnt1 + bredd * i, pnlHeadingbar.Height);
            }

            e.Graphics.DrawLine(aPenGreen, 0, pnlHeadingbar.Height - 1, w + lbltop, pnlHeadingbar.Height - 1);
            aPenGreen.Color = Color.GreenYellow;
            // A pen as wide as the bar turns the centre line into a filled column over the full
            // height.
            aPenGreen.Width = pnlHeadingbar.Height;

            cnt1 = half - bredd / 2 + 1;
            int y = pnlHeadingbar.Height/2-1;
            int ytop = 1;
            int ybottom= pnlHeadingbar.Height - 1;
            e.Graphics.DrawLine(aPenGreen, cnt1, y, cnt1 + bredd-2, y);

            int noofbarfields = Math.Abs(Draw2D.headingbarfields);
            if (noofbarfields > 30) noofbarfields = 30;

            for (int i = 1; i < noofbarfields; i++)
            {
               // The first mark is green-yellow, the second and third orange, and any further
               // marks orange-red.
               if (i > 1) aPenGreen.Color = Color.Orange;
               if (i > 3) aPenGreen.Color = Color.OrangeRed;
               int cnt2=0;
               int cnt3=0;
               if (Draw2D.headingbarfields<0) // Heading to the right-alignment
               {
                  cnt1 += bredd;
                  cnt2 = cnt1 + bredd / 3;
                  cnt3 = cnt1 + bredd - 1;
               }
               else
               {
                  if (i == 1)
                     cnt1 = cnt1 - 4;
                  else
                     cnt1 = cnt1 - bredd;
                  cnt2 = cnt1 - bredd / 3;
                  cnt3 = cnt1 - bredd +4;
               }
				   // The polygon runs from the tip at mid-height to the top and bottom edges one
				   // column further out. The pointed end therefore faces the centre column.
				   Point a = new Point(cnt1, y);
				   Point top = new Point(cnt2, ytop);
				   Point f = new Point(cnt3, ytop);
				   Point bottom = new Point(cnt3, ybottom);
				   Point e2 = new Point(cnt2, ybottom);
				   Point g = new Point(cnt1, y);

               Point[] curvePoints = { a, top, f, bottom, e2, g };
               SolidBrush sb = new SolidBrush(aPenGreen.Color);
               e.Graphics.FillPolygon(sb, curvePoints, System.Drawing.Drawing2D.FillMode.Winding);
               sb.Dispose();
             } // i
         } // pnlHeadingbar
      }

      private void printLCMPrintLatLonatlonOnScreenToolStripMenuItem_MouseDown(object sender, MouseEventArgs e)
      {
          // Acts only on a left click, and only while the menu item's Tag is empty. It uses the
          // position saved when the map was last pressed.
          if (e.Button == MouseButtons.Left && printLCMPrintLatLonatlonOnScreenToolStripMenuItem.Tag.ToString().Length == 0)
          {
              double xlat = 0;
              double xlon = 0;
              xnactl.getlatlon(PrintMousePosX, PrintMousePosY, ref xlat, ref xlon);
              bool bBadCoordinates = false;
              if (xlat > 90 || xlat < -90)
              {
                  DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLat", "Bad latitude values!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                  bBadCoordinates = true;
              }
              // A longitude of exactly 0 is rejected together with values outside ±180.
              if (xlon > 180 || xlon < -180 || xlon ==0)
              {
                  DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLon", "Bad longitude values!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                  bBadCoordinates = true;
              }
              

              if (!bBadCoordinates)
              {
                  // The invariant culture keeps a decimal point in the coordinates whatever the
                  // system locale, for example "53.47, -2.24".
                  string s = xlat.ToString(CultureInfo.InvariantCulture) + ", " + xlon.ToString(CultureInfo.InvariantCulture);

                  xnactl.printon(CMMousePosX, CMMousePosY, s); // Store on screen for printing
                  xnactl.Invalidate();
              }
          }
      }

      private void lblRate_Click(object sender, EventArgs e)
      {
          frmRate frmx = new frmRate(this, toolStrip1.Top + toolStrip1.Height, Screen.PrimaryScreen.WorkingArea.Width / 2);
          // Shown modally, so the main form waits until the rate form is closed.
          frmx.ShowDialog(this);
      }

      private void btntouchX_Click(object sender, EventArgs e)
      {
         SwitchNavMode();
      }

      private void btntouchNextAB_Click(object sender, EventArgs e)
      {
         xnactl.SetActiveABLine();
         // The line number label is refreshed only when headingbaralignment is positive. The
         // updated line is sent in every case.
         if (Setup.headingbaralignment > 0)
         {
            DisplayActiveABLine();
         }
         sendUpdatedABLINE();
      }


      private void DisplayActiveABLine()
      {
         // Only HeliGPS shows the label, as closest line / active line. It is right-aligned 5
         // pixels inside the navigation bar.
         if (Setup.appname == "HeliGPS")
         {
            if (xnactl.ABXYpoints.Count > 0)
            {
               int idx = xnactl.CurrentClosestABLine;
               int active = xnactl.CurrentActiveABLine;
               string sL1 = idx.ToString(); // 1-based index to display
               string sL2 = (active).ToString();
               lblLineNo.Text = sL1 + "/" + sL2;

               lblLineNo.Left = pnlNavbar.Width - lblLineNo.Width - 5;
            }
            else lblLineNo.Text = "";
         }
      }


      /// <summary>
      /// Retries opening serial ports that were lost. The timer is stopped while retrying and
      /// restarted at 900 ms as long as any port remains in LostUSBPorts.
      /// </summary>
      private void timerLostPort_Tick(object sender, EventArgs e)
      {
         timerLostPort.Enabled = false;

         for (int i = 0; i < LostUSBPorts.Count; i++)
         {
            string serialportname = (string)LostUSBPorts[i];
            if (serialportname == "serialPortCONTROLLER")
            {
               // A return value of 0 means the controller port opened again, so it leaves the
               // list.
               if (setupportCONTROLLER(equipment.getequipmentdevicename(equipment.selequip.device), equipment.selequip.comport, equipment.selequip.baudrate, equipment.selequip.name, true) == 0)
               {
                  // Removing inside the loop shifts the next entry into index i, so that entry is
                  // skipped until the next tick.
                  LostUSBPorts.RemoveAt(i);
               }
            }
            // Guards against reading past the end after the removal above.
            if (i < LostUSBPorts.Count)
            {
               if (serialportname == "serialPortGPS")
               {
                  // No reopen attempt is made when Setup.comport is -10 or lower.
                  if (Setup.comport > -10)
                  {
                     int rr = OpenPort(Setup.comport, Setup.baudrate, true);
                     if (rr == 0)
                     {
                        LostUSBPorts.RemoveAt(i);
                     }
                  }
               }
            }
         }
         if (LostUSBPorts.Count == 0) timerLostPort.Enabled = false;
         else
         {
            timerLostPort.Interval = 900;
            timerLostPort.Enabled = true;
         }
      }


      private void CMCreateCpoint_Click(object sender, EventArgs e)
      {
         double xlat = 0; double xlon = 0;
         xnactl.getlatlon(CMMousePosX, CMMousePosY, ref xlat, ref xlon);
         // A C point is set only once an A point exists. The clicked spot snaps to the nearest
         // shape point when getclosestShapePoint finds one within 30.
         if (Draw2D.AB_pointALat != 0)
         {
            int indx = JHGPS.getclosestShapePoint(xlat, xlon, 30);
            if (indx > -1)
            {
               shape.shapepoint sp;
               sp = new shape.shapepoint();
               sp = (shape.shapepoint)Draw2D.DrawShapePoints[indx];
               xlat = sp.dlat;
               xlon = sp.dlon;
            }
            ABpointaction(xlat, xlon, "pointC", "");
         }
      }
      private void tbStatusNetwork_Click(object sender, EventArgs e)
      {
         // Switching on needs a network path and is refused for auto-started files. Clearing the
         // declined list lets earlier field files be offered again, and the 200 ms interval starts
         // a scan quickly.
         if (network.DisplaybCheckNetworkFiles == 0)
         {
            if (autostarted)
            {
               DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning!"), "Networking not available on auto-started files!", "Check Options/Setup for Start on Equipment ON", "", "", "Ok", MessageBoxIcon.Warning);
            }
            else
            {
               if (Setup.netpath.Length > 0)
               {
                  network.NewfieldfilesRejected.Clear();
                  tbStatusNetwork.Image = imageList1.Images[9];
                  network.DisplaybCheckNetworkFiles = 1;
                  timerNetwork.Interval = 200;
                  timerNetwork.Enabled = true;
               }
               else
               {
                  tbStatusNetwork.Image = imageList1.Images[10];
                  network.DisplaybCheckNetworkFiles = 0;
                  DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning!"), "Please configure network settings first!", "Check Options/Setup/Advanced for the network configuration.", "", "", "Ok", MessageBoxIcon.Warning);
               }
            }
         }
         else
         {
            tbStatusNetwork.Image = imageList1.Images[8];
            network.DisplaybCheckNetworkFiles = 0;
            timerNetwork.Enabled = false;
            // Stops every running process named HSynch, not only one started by this program.
            if (network.StartedHSynch > 0)
            {
                Process[] HSynch = Process.GetProcessesByName("HSynch");
                for (int HSynch_loopIndex = 0; HSynch_loopIndex < HSynch.Length; HSynch_loopIndex++)
                {
                    Process p = HSynch[HSynch_loopIndex];
                    p.Kill();
                }
            }
            network.StartedHSynch = 0;
            // Switching off frees all slots and clears the network data from the map.
            NextFreeNetworkNo = 0;
            xnactl.clearNetdata();
         }
      }

      private void btntouchK_Click(object sender, EventArgs e)
      {
         keyK();
      }
      private void btntouchAutosteer_Click(object sender, EventArgs e)
      {
         if (autosteer.BTFGPS > 0)
         {
            keyAutoSteer(0);
         }
         else
         {
            keyAutoSteer(1);
         }
      }

      private void btntouchNudgeR_Click(object sender, EventArgs e)
      {
         keyNudgeR();
      }

      private void btntouchNudgeL_Click(object sender, EventArgs e)
      {
         keyNudgeL();
      }

      private void mnuSpotSpraying_Click(object sender, EventArgs e)
      {
         if (!mnuSpotSpraying.Checked)
         {
            mnuSpotSpraying.Checked = true;
            Setup.opmode = 4; // operation mode = spot spraying
         }
         else
         {
            // Unchecking always sets opmode to 0, whatever mode was set before spot spraying was
            // chosen.
            Setup.opmode = 0;
            mnuSpotSpraying.Checked = false;
         }
      }

      private void tbStatusAutosteer_Click(object sender, EventArgs e)
      {
         // Without an autosteer connection, the user is told and autosteer is switched off via
         // keyAutoSteer(0).
         if (!BTS.AutoSteerIsConnected())
         {
             DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), "No connection to autosteer!", "Please check if autosteer is enabled and if you have a GPS connection.", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Information);
            keyAutoSteer(0);
         }
         else
         {
            // In navigation mode 1, argument 3 is chosen while BTFGPS is 2 or 4, otherwise 2.
            // Other navigation modes always use 1.
            if (JHGPS.navigationmode == 1)
            {
               if (autosteer.BTFGPS == 2 || autosteer.BTFGPS == 4) keyAutoSteer(3);
               else keyAutoSteer(2);
            }
            else
            {
               keyAutoSteer(1);
            }
         }
      }

      private void mnuYield_Click(object sender, EventArgs e)
      {
          frmYield frm = new frmYield(this);
          // Shown modeless, unlike the rate form, so the main form stays usable while the yield
          // form is open.
          frm.Show();
      }
    }
}
