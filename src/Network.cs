/*
 * Exchanges GPS track points and shape points through files on a network path, using five
 * per-source slots in ngps. writetoFile appends newly recorded points from Draw2D.DrawGPSpoint to
 * Setup.Networkfile, tracks progress in LastFileWriteOffset, and moves on to a new numbered file
 * after a set number of writes. writeShapepointstoFile rebuilds one file from
 * Draw2D.DrawShapePoints. readdata reads a source's track file from a saved byte offset into a
 * slot, and readShapepoints loads shape points, building AB lines from pointA/pointB markers. Each
 * method catches its own exceptions and logs them through error.log.
 */
using System;
using System.Text;
using System.Collections;
using System.IO.Ports;
using System.Runtime;
using System.Windows.Forms;
using System.IO;
using Microsoft.Xna.Framework.Graphics;


namespace ZALRERIX.GPS
{
    // network
    public struct Netgpslog
    {
        /// <summary>
        /// Cleared to empty by clearNetArraydata, and passed to equipment.AddABLine when
        /// readShapepoints reads a pointB into this slot.
        /// </summary>
        public string id;
        public short equipmentid;
        public double acres;
        /// <summary>
        /// Track points that readdata appends in file order; records that fail its year check are
        /// not added.
        /// </summary>
        public ArrayList gpsarray;
        public ArrayList lFiles;

        public int flinecount;

        public string fullpath;
        public short lastfilenumber;
        public DateTime lastfiledate;
        public int aoffset;
        public string fieldname;
        public gpspoint lastNetmg;

        public TimeSpan Totalduration;
        public DateTime Operationstartdatetime;
        public DateTime OperationNEXTstartdatetime;
        public DateTime Operationstopdatetime;
        public DateTime OperationENDstopdatetime;
        public bool lastposNetmorepolygons;
        public bool lastposNetBoomsInSequence;

        /// <summary>
        /// Indexed by a record's equipmentID; readdata casts the entry to equipmentstruc, so an ID
        /// past the end throws and ends that read through its catch.
        /// </summary>
        public ArrayList NetEquipment;
        /// <summary>
        /// Equipment of the latest record whose ID differed from the one before it; readdata reuses
        /// it for later records with the same ID and checks its device code before computing
        /// colors.
        /// </summary>
        public equipmentstruc mNetequip;
        public long lastshapepointfilesize;
        /// <summary>
        /// Purple with alpha 127, about half transparent.
        /// </summary>
        public Color ONColor;

        /// <summary>
        /// Line ends that readShapepoints fills from pointA and pointB shape points for this slot.
        /// </summary>
        public double AB_pointALat;
        public double AB_pointALon;
        public double AB_pointBLat;
        public double AB_pointBLon;

        /// <summary>
        /// Every list and object field gets a new empty instance here. A slot left as
        /// default(Netgpslog) in an array keeps null lists, which is why clearNetArraydata checks
        /// for null. The four operation times all start at construction time.
        /// </summary>
        public Netgpslog(string pid)
        {
            this.id = pid;
            this.acres = 0.0;
            this.gpsarray = new ArrayList();
            this.lFiles = new ArrayList();
            this.lastNetmg = new gpspoint();
            this.fullpath = "";
            this.flinecount = 0;
            this.lastfilenumber = 0;
            this.equipmentid = 0;
            this.aoffset = 0;
            this.lastfiledate = new DateTime(2000, 1, 1);
            this.fieldname = "";
            this.Totalduration = TimeSpan.Zero;
            this.Operationstartdatetime = DateTime.Now;
            this.OperationNEXTstartdatetime = DateTime.Now;
            this.Operationstopdatetime = DateTime.Now;
            this.OperationENDstopdatetime = DateTime.Now;
            this.lastposNetmorepolygons = false;
            this.lastposNetBoomsInSequence = false;
            this.NetEquipment = new ArrayList();
            this.mNetequip = new equipmentstruc();
            this.ONColor = new Color(Color.Purple, 127);
            this.lastshapepointfilesize = 0;
            this.AB_pointALat = 0;
            this.AB_pointALon = 0;
            this.AB_pointBLat = 0;
            this.AB_pointBLon = 0;
        }
    }

    /// <summary>
    /// Holds a file's full path, name and length; the line count starts at 0.
    /// </summary>
    public struct FInfo
    {
        public string fullname;
        public string name;
        public long length;
        public long flinecount;

        public FInfo(string fname, string pname, long len)
        {
            this.fullname = fname;
            this.name = pname;
            this.length = len;
            this.flinecount = 0;
        }
    } 

    public static class network
    {
        public static int LastShapePointCount = 0;
        public static bool readfiles = false;

        public static int netdebug = 0;
        public static string netlogfile = "network.log";
        public static int bCheckNetworkFiles = 0;
        public static int StartedHSynch = 0;
        public static int DisplaybCheckNetworkFiles = 0;
        public static int CheckNetworkFilesInterval = 20;

        /// <summary>
        /// The five slots start as default structs, so their lists stay null until a constructed
        /// Netgpslog is stored. readdata takes a 1-based slot number, while readShapepoints indexes
        /// this array directly (0-based).
        /// </summary>
        public static Netgpslog[] ngps = new Netgpslog[5];
        public static ArrayList NewfieldfilesRejected = new ArrayList();
        public static int NoABLines = 0;
        public static StringBuilder networkbackup = new StringBuilder();

        public static DateTime startnewfieldnameDateTime;
        public static int createnetfiles = 0;
        public static string startnewfieldname = "";
        public static int startnewfieldnameNetIndex=-1;

        /// <summary>
        /// Index in Draw2D.DrawGPSpoint of the next point writetoFile appends; a value of 0 also
        /// forces a write on the next call.
        /// </summary>
        public static int LastFileWriteOffset = 0;
        /// <summary>
        /// Number of new points past LastFileWriteOffset that must be exceeded before writetoFile
        /// writes unforced; drops to 20 after each file rollover.
        /// </summary>
        public static int FileWriteInterval = 50;
        public static DateTime lastNetfolderCheck;
        public static DateTime P1Start, P2Start;

        public static void clearNetArraydata()
        {
            // Acts only when Setup.Network is 1; otherwise the slots keep their data.
            if (Setup.Network == 1)
            {
                for (int i = 0; i < ngps.Length; i++)
                {
                    // The null checks cover slots that never received a constructed Netgpslog.
                    // Assigning through ngps[i] changes the array element in place, because a
                    // struct array element is a variable and not a copy.
                    if (ngps[i].gpsarray != null) ngps[i].gpsarray.Clear();
                    if (ngps[i].lFiles != null) ngps[i].lFiles.Clear();
                    ngps[i].id = "";
                    ngps[i].aoffset = 0;
                    ngps[i].lastfilenumber = 0;
                    ngps[i].fullpath = "";
                    ngps[i].lastNetmg.latitude = 0;
                    ngps[i].lastshapepointfilesize = -1;
                }
            }
        }

        /// <summary>
        /// Reads track records from byte foffset to the end of filename into slot whicharray - 1,
        /// then leaves foffset at the end so the next call reads only appended data. points counts
        /// every record read, including the ones the year check skips.
        /// </summary>
        public static void readdata(int whicharray,string filename, ref long foffset, ref long points)
        {
            try
            {
                gpspoint mg = new gpspoint();
                using (System.IO.FileStream stream = new System.IO.FileStream(filename, FileMode.Open, System.IO.FileAccess.Read))
                {
                    BinaryReader reader = new BinaryReader(stream);
                    // This runs before the seek, at position 0, so it only tests that the file is
                    // not empty.
                    if (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        int prevequipmentID = -1;
                        reader.BaseStream.Seek(foffset, SeekOrigin.Begin);
                        do
                        {
                            mg = JHGPS.ReadFromStream(reader);
                            points++;
                            // A record that fails this year check is counted in points but not
                            // stored, and foffset still moves past it.
                            if (mg.datetime.Year > 2010)
                            {
                                // The lookup runs only when the ID changes, so a run of records
                                // from one equipment costs one lookup. prevequipmentID starts at
                                // -1, so the first record always does the lookup.
                                if (mg.equipmentID != prevequipmentID)
                                {
                                    if (ngps[whicharray - 1].NetEquipment != null)
                                    {
                                        ngps[whicharray - 1].mNetequip = (equipmentstruc ) ngps[whicharray - 1].NetEquipment[mg.equipmentID];
                                    }
                                    prevequipmentID = mg.equipmentID;
                                }

                                // The two colors are computed from the yield legend only for these
                                // device codes; other records keep the colors they were read with.
                                if (ngps[whicharray - 1].mNetequip.device == 16 || ngps[whicharray - 1].mNetequip.device == 13 || ngps[whicharray - 1].mNetequip.device == 4)
                                {
                                    mg.color = Yield.getRangefromLegend(mg.val1, mg.equipsize * 0.3048, mg.speed, 2);
                                    mg.color2 = Yield.getRangefromLegend(mg.val2, mg.equipsize * 0.3048, mg.speed, 3);

                                }
                                ngps[whicharray-1].gpsarray.Add(mg);

                                // A pointA record resets the shared line in Draw2D: A becomes this
                                // position, B is zeroed, and navigationmode returns to 0.
                                if (mg.note == "pointA")
                                {
                                    Draw2D.AB_pointALat = mg.latitude;
                                    Draw2D.AB_pointALon = mg.longitude;
                                    Draw2D.AB_pointBLat = 0;
                                    Draw2D.AB_pointBLon = 0;
                                    JHGPS.navigationmode = 0;
                                }
                            }
                            foffset = reader.BaseStream.Position;
                        }
                        while (reader.BaseStream.Position != reader.BaseStream.Length);
                        // If a read throws partway through, control goes to the catch before this
                        // line, so foffset stays after the last whole record and only unread data
                        // is read again next time.
                        foffset = reader.BaseStream.Length;
                    }
                    reader.Close();
                    stream.Close();
                }
            }
            catch (Exception er)
            {
                error.log("network.readdata " + er.Message + er.StackTrace);
            }
        }

        /// <summary>
        /// Reads every shape point in filename into the shared shape list and tags each point with
        /// slot whicharray. A record with dlat of -1 stops the read; the file is deleted after it
        /// is closed, so later calls do not meet the same record again.
        /// </summary>
        public static void readShapepoints(int whicharray, string filename)
        {
            try
            {
                bool deletefile=false;
                shape.shapepoint mg = new shape.shapepoint();
                using (System.IO.FileStream fs = new System.IO.FileStream(filename,System.IO.FileMode.Open))
                {
                    BinaryReader reader = new BinaryReader(fs);
                    bool canadd = false;
                    do
                    {
                        mg = JHGPS.ReadShapepointFromStream(reader);
                        if (mg.dlat != -1)
                        {
                            mg.narray = whicharray;
                            // Only points that addshapepoint accepts can set AB coordinates or add
                            // a line.
                            canadd = shape.addshapepoint(mg, true, false);
                            if (canadd)
                            {
                                if (mg.imagename == "pointA")
                                {
                                    ngps[whicharray].AB_pointALat = mg.dlat;
                                    ngps[whicharray].AB_pointALon = mg.dlon;
                                }

                                // pointB adds the line using whatever A coordinates the slot
                                // holds. That is 0 for a fresh slot, because clearNetArraydata
                                // does not reset them.
                                if (mg.imagename == "pointB")
                                {
                                    ngps[whicharray].AB_pointBLat = mg.dlat;
                                    ngps[whicharray].AB_pointBLon = mg.dlon;
                                    // A struct copy, read only for its id.
                                    Netgpslog ng = ngps[whicharray];
                                    equipment.AddABLine(ngps[whicharray].AB_pointALat, ngps[whicharray].AB_pointALon, ngps[whicharray].AB_pointBLat, ngps[whicharray].AB_pointBLon, 0, 0, 0, 0, ng.id, whicharray);
                                }
                            }
                        }
                        else
                        {
                            error.log("RStream filename = "+filename+"  Position:"+reader.BaseStream.Position);
                            deletefile = true;
                            break;
                        }
                    }
                    while (reader.BaseStream.Position != reader.BaseStream.Length);
                    reader.Close();
                    fs.Close();
                    // The delete comes after both Close calls, because an open handle on the file
                    // would make File.Delete fail.
                    if (deletefile)
                    {
                        try
                        {
                            File.Delete(filename);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception er)
            {
                error.log("network.readdata " + er.Message + er.StackTrace);
            }
        }


        /// <summary>
        /// Rebuilds filename with each shape point in Draw2D.DrawShapePoints whose arrayref is
        /// above 0 and nbackground is 0; points with arrayref of 0 or less are reported on the
        /// console instead. If an attempt throws, the file is deleted and rebuilt, with at most two
        /// attempts in all. c reaching the list count ends the loop after a clean pass.
        /// </summary>
        public static void writeShapepointstoFile(string filename)
        {
            try
            {
                int c=0;
                long errorcount = 0;
                do
                {
                    try
                    {
                        // FileMode.CreateNew throws if the file exists, so it must be deleted
                        // first; a failed delete or create sends this attempt to the retry catch.
                        if (File.Exists(filename)) File.Delete(filename);
                        using (System.IO.FileStream stream = new System.IO.FileStream(filename, FileMode.CreateNew))
                        {
                            shape.shapepoint sh = new shape.shapepoint();
                            Console.WriteLine("Shapepoints written");
                            int safetyvalue = 10;
                            for (c = 0; c < Draw2D.DrawShapePoints.Count; c++)
                            {
                                sh = (shape.shapepoint)Draw2D.DrawShapePoints[c];
                                if (sh.arrayref > 0)
                                {
                                    if (sh.nbackground == 0)
                                    {
                                        byte[] bytes = JHGPS.getBytesShapepoint(sh);
                                        // This loop retries a failed write; once 10 writes of this
                                        // file have failed, a failing point is dropped and the loop
                                        // moves on.
                                        while (true)
                                        {
                                            try
                                            {
                                                stream.Write(bytes, 0, bytes.Length);
                                                break;
                                            }
                                            catch (Exception)
                                            {
                                                safetyvalue--;
                                                if (safetyvalue < 0)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("Shapepoint not written to network!!! " + sh.imagename + " ." + sh.Info);
                                }
                            }
                            try
                            {
                                stream.Flush();
                                stream.Close();
                                stream.Dispose();
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                        errorcount++;
                    }
                }
                while (c < Draw2D.DrawShapePoints.Count && errorcount < 2);
            }
            catch (Exception er)
            {
                error.log("network.writetoFile " + er.Message + er.StackTrace);
            }
        }

        /// <summary>
        /// Appends recorded points in batches when more than FileWriteInterval points have arrived
        /// past LastFileWriteOffset, when all is true, or when the offset is 0. For example, with
        /// offset 100 and interval 50, a DrawGPSarraypos of 151 triggers a write and 150 does not.
        /// </summary>
        public static void writetoFile(bool all)
        {
            try
            {
                if (LastFileWriteOffset + FileWriteInterval < Draw2D.DrawGPSarraypos || all || LastFileWriteOffset == 0)
                {
                    int i = 0;
                    long errorcount = 0;
                    DateTime P1Start = DateTime.Now;

                    // By default the last point written is the one just before DrawGPSarraypos.
                    int endpoint = (Draw2D.DrawGPSarraypos - 1);


                    do
                    {
                        try
                        {
                            if (Setup.Networkfile.Length > 0)
                            {
                                using (System.IO.FileStream stream = new System.IO.FileStream(Setup.Networkfile, FileMode.Append))
                                {
                                    error.log(Setup.Networkfile + " WRITE");

                                    gpspoint mg = new gpspoint();
                                    // When opmode is above 1, endpoint moves back to the latest
                                    // point with a nonzero val1 found within about 300 points of
                                    // the end, so trailing points without a value wait for a later
                                    // call. If no such point is found, endpoint keeps the value
                                    // set above.
                                    if (Setup.opmode > 1)
                                    {
                                        for (i = Draw2D.DrawGPSarraypos; i > 0; i--)
                                        {
                                            mg = (gpspoint)Draw2D.DrawGPSpoint[i];
                                            if (mg.val1 != 0)
                                            {
                                                endpoint = i;
                                                break;
                                            }
                                            if (Draw2D.DrawGPSarraypos - i > 300)
                                            {
                                                //end after first 300 have been backwards iterated.
                                                break;
                                            }
                                        }
                                    }

                                    // to stop log locking on slow networks
                                    int safetyvalue = 10;

                                    // Points with color 200 or above are skipped but still advance
                                    // the offset. A pass stops once i passes LastFileWriteOffset +
                                    // 8000, and while i is still below endpoint the outer loop
                                    // starts another pass from there.
                                    for (i = LastFileWriteOffset; i <= endpoint;i++)
                                    {
                                        mg = (gpspoint)Draw2D.DrawGPSpoint[i];
                                        if (mg.color < 200)
                                        {
                                            byte[] bytes = JHGPS.getBytesWithManualWrite(mg);
                                            while (true)
                                            {
                                                try
                                                {
                                                    stream.Write(bytes, 0, bytes.Length);
                                                    break;
                                                }
                                                catch
                                                {
                                                    safetyvalue--;
                                                    if (safetyvalue < 0)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            // Counts only the points handed to a write; this count
                                            // drives the rollover below.
                                            Setup.NetworkFwritecounter++;
                                        }
                                        if (i > LastFileWriteOffset + 8000)
                                        {
                                            break;
                                        }
                                    }
                                    // Reached only when the pass ends without an exception. After
                                    // a full pass i is endpoint + 1, so the next call starts just
                                    // after the last point handled. If the pass throws, the offset
                                    // keeps its old value and a retry starts from it.
                                    LastFileWriteOffset = i;
                                }
                            }
                            else break;

                            GC.Collect();

                            // Rollover: once the write count exceeds the maximum, later writes go
                            // to a new file named from the log file and a four-digit counter. For
                            // example, counter 7 gives a name ending in -0007.net.
                            if (Setup.NetworkFwritecounter > Setup.NetworkFwritecounterMAX)
                            {
                                Setup.NetworkFwritecounter = 0;
                                Setup.Networkfilecounter++;
                                FileWriteInterval = 20;
                                Setup.Networkfile = Setup.netpath + "\\" + Setup.NetworkID + "\\" + Path.GetFileName(Draw2D.sLogFile) + "-" + Setup.Networkfilecounter.ToString("0000") + ".net";
                            }
                        }
                        catch
                        {

                            // errorcount reaching 2 ends the outer loop, so a failing pass gets at
                            // most one more try.
                            errorcount++;
                            TimeSpan ts = DateTime.Now - P1Start;
                            Console.WriteLine("Error writetofile " + Setup.Networkfile+ " " + errorcount + " Time used: " + ts.TotalMilliseconds + " ms");
                            error.log("Error writetofile " + Setup.Networkfile + " " + errorcount + " Time used: " + ts.TotalMilliseconds + " ms");
                        }
                    }
                    while (i < endpoint && errorcount<2);
                }
            }
            catch (Exception er)
            {
                error.log("network.writetoFile " + er.Message + er.StackTrace);
            }
        }
    }
}
