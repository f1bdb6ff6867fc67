/*
 * Parses text lines from the main GPS receiver and from a second, equipment-side receiver, turning
 * NMEA sentences into the shared position, speed, time and satellite fields on JHGPS and into
 * status labels on the form. port_OnRead handles the main receiver: it thins the incoming lines,
 * passes yield-mapping messages to Yield, and dispatches checksum-valid sentences by type. It then
 * stores a position through storepos and re-arms the watchdog timer it switched off on entry. RMC
 * and GGA sentences share counters (bRMCreceived, countRMCread, countNORMCread, dIntervalCounter)
 * that decide which sentence supplies the position and how the receiver's update interval is
 * measured. port_OnReadEquip writes the equipment receiver's data into separate *Equip fields,
 * connected and connectedEquip switch the interface into its connected state on the first usable
 * sentence, and averagespeed smooths speed over a three-sample window.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using System.Net.Sockets;


namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        /// <summary>
        /// Handles one line from the main receiver. Every step runs inside the try, so any
        /// exception ends processing of that line and is written to the error log with the line
        /// attached. Several branches return early, which skips the position store and the watchdog
        /// re-arm at the end.
        /// </summary>
        public void port_OnRead(string Data)
        {
            try
            {
                // While the connection status panel is shown, the raw line is echoed there so data
                // arriving can be seen before a fix is reported.
                if (pnlStatus.Visible)
                {
                   txtConnect2.Text= Data;
                   txtConnect2.Refresh();
                   pnlStatus.Refresh();
                }

                // Lines that arrive after the receiver is marked disconnected are dropped here,
                // after the status echo but before any parsing.
                if (ZALRERIX.GPS.JHGPS.gpsDisconnected) return;
                Thread.Sleep(5); // wait a bit

                // A null line is treated as a read timeout: it is reported on the info label and
                // logged, and nothing else runs.
                if (Data == null)
                {
                    lblGPS11.Text = "RS232 data is null !!";
                    error.log("TimeOut on port_OnRead()! ");
                    return;
                }

                if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("port_OnRead(" + Data + ")");
                // logInErrorLog is a one-shot flag: the next line received is copied to the error
                // log once and the flag is cleared, so later lines are not logged this way.
                if (logInErrorLog)
                {
                    error.hlog(Data, false);
                    logInErrorLog = false;
                }
                // A line arrived, so the timeout count starts again from zero.
                timeouterror = 0;
          
                // The watchdog is stopped while the line is processed and only restarted at the
                // end if the receiver counts as connected; an early return below leaves it stopped
                // until a later line reaches the end.
                timerWatchdog.Enabled = false; watchdogcounter = 0;
              
                // With a divider above 1, lines are thinned: the counter must exceed the divider
                // before a line is processed. With a divider of 3, lines one to three are dropped,
                // the fourth is processed, and the count restarts at zero.
                if (Setup.datapointdivider > 1)
                {
                    portonreadpoints++;
                    if (portonreadpoints <= Setup.datapointdivider) return;
                    portonreadpoints = 0;
                }


                // In simulation, lines may carry a four-character SIMU prefix, which is removed so
                // the remainder parses as a normal sentence.
                if (Setup.simulation)
                {
                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                    {
                        error.writedebug("port_OnRead SIMULATION");
                    }
                    string sss = Data.Substring(0, 4);
                    if (sss.Equals("SIMU"))
                    {
                        Data = Data.Substring(4);
                    }
                }
                // When the GPS info view is enabled, the labels show how the receiver is attached:
                // port and baud rate for an open serial port, or fixed text for the Bluetooth
                // (-10) and TCP-IP (-20) port codes.
                if (mnuGPSInfo1.Checked)
                {
                    if (serialPortGPS != null)
                    {
                        if (serialPortGPS.IsOpen)
                        { 
                            lblGPS11.Text = "COM" + Setup.comport.ToString() + " - " + serialPortGPS.BaudRate.ToString();
                            // For equipment device 1, the CTS, DCD and DSR modem lines carry the
                            // boom and main-switch inputs. They are read from the interface port
                            // if one exists, otherwise from the GPS port itself.
                            if (equipment.selequip.device == 1)
                            {
                                if (serialPortINTERFACE != null)
                                {
                                    lblCTS.Text = "CTS (Boom1)=" + serialPortINTERFACE.CtsHolding.ToString();
                                    lblDCD.Text = "MAIN (DCD)=" + serialPortINTERFACE.CDHolding.ToString();
                                    lblDSR.Text = "DSR (Boom3)=" + serialPortINTERFACE.DsrHolding.ToString();
                                }
                                else
                                {
                                    lblCTS.Text = "CTS (Boom1)=" + serialPortGPS.CtsHolding.ToString();
                                    lblDCD.Text = "MAIN (DCD)=" + serialPortGPS.CDHolding.ToString();
                                    lblDSR.Text = "DSR (Boom3)=" + serialPortGPS.DsrHolding.ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Setup.comport == -10)
                        {
                            lblGPS11.Text = "Bluetooth GPS";
                            lblCTS.Text = "";
                            lblDCD.Text = "";
                            lblDSR.Text = "";
                        }
                        if (Setup.comport == -20)
                        {
                            lblGPS11.Text = "TCP-IP";
                            lblCTS.Text = Setup.GPStcpipPort.ToString();
                            lblDCD.Text = Setup.GPStcpip;
                            lblDSR.Text = "";
                        }
                    }
                    // Only the initial "no data" placeholder is replaced; a satellite count
                    // written by the GGA branch is left alone.
                    if (lblGPS2.Text == "no data")
                    {
                        lblGPS2.Text = "Data on serial port";
                    }
                }
                // When raw logging is on, every line that got this far is written unparsed to the
                // log file, before any filtering by sentence type.
                if (bLograwGPSdata)
                {
                    error.writepLOGFile(Data);
                }


                // yield mapping //
                if (Data.IndexOf("$0C") > -1)
                {
                    // Lines containing $0C are yield-monitor messages and go to
                    // Yield.ProcessSerialMessage, where a result of 1 marks a usable message.
                    // These lines still continue into the NMEA parse below.
                    int res = Yield.ProcessSerialMessage(Data);
                    if (ZALRERIX.GPS.JHGPS.gpsconnected == false) // simulation
                    {
                        // Without a connected GPS, a usable yield message is enough to set JDGPS
                        // and switch the form into its connected state.
                        ZALRERIX.GPS.JHGPS.JDGPS = 1;
                        if (res == 1) connected();
                    }
                    if (res == 1)
                    {
                        JDGPSconnected();
                    }
                }
                // end yield mapping //
                 
                NMEASentence nmea = new NMEASentence(Data);
                // startpos -2 marks a sentence whose checksum failed. It is counted, the counter
                // wraps back to zero after exceeding 3, and the line is not dispatched, because
                // only startpos 0 enters the switch below.
                if (nmea.startpos == -2)
                {
                    NMEAchecksumcounter++;
                    if (NMEAchecksumcounter > 3)
                    {
                        NMEAchecksumcounter = 0;
                    }
                    if (mnuGPSInfo1.Checked) lblGPS11.Text = "NMEA checksum invalid!";
                }

                #region NMEAparse
                // Extra NMEA sentences //
                if (nmea.startpos == 0)
                {
                    // Dispatches on sentence type. Only GSA, FGPS, RMC, GSV, VTG and GGA have any
                    // effect; the other listed types are accepted and ignored.
                    switch (nmea.TypeID)
                    {
                        #region NMEA no parse
                        case "GSA":
                            // For Generic devices GSA is ignored. The return leaves port_OnRead
                            // altogether, so this line stores no position and does not re-arm the
                            // watchdog.
                            if (Setup.device.IndexOf("Generic") > -1) return;
                            NMEASentenceGSA nmeaGSA = new NMEASentenceGSA(Data);
                            // The three dilution-of-precision values are copied into the shared
                            // JHGPS fields.
                            ZALRERIX.GPS.JHGPS.pvt_HDOP = nmeaGSA.HDOP;
                            ZALRERIX.GPS.JHGPS.pvt_VDOP = nmeaGSA.VDOP;
                            ZALRERIX.GPS.JHGPS.pvt_PDOP = nmeaGSA.PDOP;
                            break;
                        case "FGPS": // GGA Equipment interface PIC
                            try
                            {
                                // The FGPS string is comma separated: field 1 is the main switch
                                // ("1" means on, anything else off), field 2 the boom state byte,
                                // and field 4 the last draw colour; field 3 is not read.
                                string[] arr = Data.Split(',');
                                byte m = 0;
                                if (arr[1] == "1") m = 1;
                                equipment.equipmentstatus.mainONOFF = m;
                                equipment.equipmentstatus.boom18 = System.Convert.ToByte(arr[2]);
                                // Device 5 mirrors the main switch and boom state into MicroTrak.
                                if (equipment.selequip.device == 5)
                                { // Muleta receiver
                                    MicroTrak.boom18 = equipment.equipmentstatus.boom18;
                                    if (m == 1) MicroTrak.mainONOFF = true;
                                    else MicroTrak.mainONOFF = false;
                                }
                                // A missing or non-numeric field throws into the empty catch
                                // below; values assigned before the failing field keep their new
                                // values.
                                Draw2D.lastdrawcolor = System.Convert.ToByte(arr[4]);
                            }
                            catch
                            {
                            }
                            break;
                        #endregion NMEA no parse

                        #region NMEA parse
                        case "RMC":
                            // An RMC shows that this receiver sends RMC. countNORMCread returns to
                            // zero, countRMCread feeds the GGA throttle below, and the connect
                            // timer timer1 is stopped.
                            bRMCreceived = true;
                            countRMCread++;
                            countNORMCread = 0;
                            iConnectCounter = 0; // Find the correct receiver speed
                            if (Setup.debug > 0 || Setup.tempdebug > 0)
                            {
                                error.writedebug("port_OnRead Received RMC message");
                            }
                            timer1.Enabled = false;
                            NMEASentenceRMC rmc = new NMEASentenceRMC(Data);
                            LastNMEA_RMC = Data;
                            // The first RMC after connecting connects the form, sets the map home
                            // position from its latitude and longitude with zero altitude, and
                            // applies the equipment settings.
                            if (ZALRERIX.GPS.JHGPS.gpsconnected == false)
                            {
                                connected();
                                xnactl.sethomelatlon(rmc.Latitude, rmc.Longitude, 0, false);
                                setequipment();
                                // With the campo setup option, the first equipment and field
                                // entries are selected and a session is started automatically; a
                                // failure is logged and does not stop the RMC processing.
                                if (Setup.campo == 1)
                                {
                                    try
                                    {
                                        if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("/campo ");
                                        cmbEquipment1.SelectedIndex = 0;
                                        cmbField1.SelectedIndex = 0;
                                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                                        {
                                            error.writedebug("campo start = Equipment:" + cmbEquipment1.SelectedItem + " Field: " + cmbField1.SelectedItem);
                                        }
                                        start("", "", false, false);
                                    }
                                    catch (Exception campoerror)
                                    {
                                        error.log("port_OnRead /campo" + campoerror.ToString() + "\r\n" + campoerror.StackTrace);
                                    }
                                }
                                btnfirst.Focus();
                            }

                            #region Interval
                            // On every twelfth RMC (counter above 10), the receiver's update
                            // interval is measured and stored in gpsreceiverinterval, and the
                            // counter and start time restart; otherwise the counter just
                            // increments.
                            if (dIntervalCounter > 10)
                            { // start interval check
                                if (serialPortINTERFACE != null)
                                {
                                    if (serialPortINTERFACE.IsOpen)
                                    { // to send firmware settings to the equipment
                                        // Raises DTR and drops RTS on the open interface port.
                                        serialPortINTERFACE.DtrEnable = true;
                                        serialPortINTERFACE.RtsEnable = false;
                                    }
                                }
                                double inter = 0;
                                try
                                {
                                    // The interval is first taken from field 1, the UTC time
                                    // hhmmss.ss, of LastNMEA_RMC and of this line. The difference
                                    // in seconds times 1000 gives milliseconds: 123519.20 minus
                                    // 123519.00 gives 200 ms.
                                    string[] arr = LastNMEA_RMC.Split(',');
                                    if (arr[1].Length > 0)
                                    {
                                        string[] arr2 = Data.Split(',');
                                        if (arr2[1].Length > 0)
                                        {
                                            double r1 = System.Convert.ToDouble(arr[1], CultureInfo.InvariantCulture);
                                            double r2 = System.Convert.ToDouble(arr2[1], CultureInfo.InvariantCulture);
                                            inter = (r2 - r1) * 1000;
                                            ZALRERIX.GPS.JHGPS.gpsreceiverinterval = Math.Round(inter, 0);
                                        }
                                    }
                                }
                                catch
                                {

                                }
                                // If the time fields are empty, unparsable or show no difference,
                                // the interval falls back to elapsed wall-clock time divided by
                                // the counted sentences, for example 2200 ms over 11 gives 200 ms.
                                if (inter == 0)
                                {
                                    DateTime dTimeNow = DateTime.Now;
                                    TimeSpan dTimeSpan = dTimeNow - dIntervalStart;
                                    ZALRERIX.GPS.JHGPS.gpsreceiverinterval = Math.Round((dTimeSpan.TotalMilliseconds / dIntervalCounter), 0);
                                }
                                if (mnuGPSInfo1.Checked)
                                {
                                    lblGPS3.Text = ZALRERIX.GPS.JHGPS.gpsreceiverinterval.ToString("0") + " ms";
                                }
                                dIntervalCounter = 0;
                                // start new interval check
                                dIntervalStart = System.DateTime.Now;
                            }
                            else
                                dIntervalCounter++;
                            #endregion End Interval Check
                            if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("port_OnRead RMC: " + Data);
                            if (mnuGPSInfo1.Checked)
                            {
                                lblGPS12.Text = Data;
                                lblGPS12.Refresh();
                            }
                            // Fields are only used when the RMC parser reported no error;
                            // otherwise the shared time, speed and sp keep their previous values.
                            if (rmc.error == 0)
                            {


                                #region NMEA Autosteer data send
                                // With autosteer set up and RMC output selected, the raw RMC line
                                // is forwarded unchanged to the autosteer serial port when that
                                // port is open.
                                if (Setup.autosteer == 1)
                                { // send NMEA to an external autosteer device
                                    if (autosteer.AOutputNMEARMC == 1)
                                    {
                                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                                        {
                                            error.writedebug("port_OnRead AOutputNMEARMC");
                                        }
                                        if (serialPortAutosteer != null)
                                        {
                                            if (serialPortAutosteer.IsOpen)
                                            {
                                                serialPortAutosteer.Write(Data);
                                            }
                                        }
                                    }
                                }
                                #endregion NMEA Autosteer data send

                                // A latitude of exactly zero is treated as no fix.
                                if (rmc.Latitude != 0)
                                {
                                    bool dostore = true;

                                    // For the Novatel Smart-AG+TILT device outside simulation, RMC
                                    // positions go only into the pvt_RMC fields and leave
                                    // pvt_latitude, pvt_longitude, heading and speed unchanged.
                                    // Every other device stores them as the main position.
                                    if (Setup.device.CompareTo("Novatel Smart-AG+TILT") == 0)
                                    {
                                        dostore = false;
                                        if (Setup.simulation) dostore = true;
                                    }
                                    if (dostore)
                                    {
                                        // A stored position ends a run of invalid RMCs.
                                        RMCinvalid = 0;
                                        ZALRERIX.GPS.JHGPS.pvt_latitude = rmc.Latitude;
                                        ZALRERIX.GPS.JHGPS.pvt_longitude = rmc.Longitude;
                                        ZALRERIX.GPS.JHGPS.pvt_Heading = rmc.THeading;
                                        ZALRERIX.GPS.JHGPS.pvt_speed = rmc.Speed;
                                    }
                                    else 
                                    {
                                        ZALRERIX.GPS.JHGPS.pvt_RMClatitude = rmc.Latitude;
                                        ZALRERIX.GPS.JHGPS.pvt_RMClongitude = rmc.Longitude;
                                    }
                                    // Status V is the NMEA receiver-warning flag; the position is
                                    // still used.
                                    if (rmc.Status == "V") toolStripStatusLat.Text = "Receiver warning!";
                                }
                                else
                                {
                                    if (rmc.DateTime.Year < 2006) // Invalid RMC data and no speed (1 jan 2006: 12:00)
                                    {
                                        // Consecutive invalid RMCs are counted. The first three
                                        // are logged, the fourth logs a final message, and later
                                        // ones are silent. On the eighth, the speed label shows a
                                        // red position-lost text.
                                        RMCinvalid++;
                                        if (RMCinvalid == 8)
                                        {
                                            lblSpeed1.ForeColor = Color.Red;
                                            lblSpeed1.Text = Setup.Getrmstring("LostPosition", "Position LOST");
                                            bSpeedTextSET = true;
                                        }
                                        if (RMCinvalid < 4) error.log("port_OnRead RMC: Error processing " + Data);
                                        else if (RMCinvalid == 4) error.log("STOPPED recording error ! port_OnRead RMC: Error processing " + Data);
                                    }
                                }
                                // Time and speed are taken from every error-free RMC, with or
                                // without a fix. last_RMCdatetime records the local receipt time,
                                // which the GGA branch uses to judge whether RMC is still current,
                                // and sp is the speed later passed to storepos.
                                ZALRERIX.GPS.JHGPS.pvt_datetime = rmc.DateTime;
                                ZALRERIX.GPS.JHGPS.last_RMCdatetime = DateTime.Now;
                                sp = rmc.Speed;
                            }
                            break;
                        case "GSV":
                            // The satellite list is only maintained while the GPS info view is
                            // shown.
                            if (mnuGPSInfo1.Checked)
                            {
                                NMEASentenceGSV nmeaGSV = new NMEASentenceGSV(Data);
                                // The list restarts on the first message of a GSV set, when no
                                // satellites are reported, or once it holds more than 30 entries.
                                if (nmeaGSV.GSVno == 1 || nmeaGSV.NoOfSatellites == 0 || ZALRERIX.GPS.JHGPS.SatInView.Count > 30)
                                { // Reset
                                    ZALRERIX.GPS.JHGPS.SatInView.Clear();
                                }
                                JHGPS.Sat s = new JHGPS.Sat();
                                // Each GSV message carries up to four satellites, and a PRN of -1
                                // marks an empty slot. If the first satellite's PRN is already in
                                // the list, the list is cleared before adding it, so a repeated
                                // cycle starts fresh.
                                if (nmeaGSV.SatPRN1 > -1)
                                {
                                    for (int n = 0; n < ZALRERIX.GPS.JHGPS.SatInView.Count; n++)
                                    { // check if already in list
                                        s = (JHGPS.Sat)ZALRERIX.GPS.JHGPS.SatInView[n];
                                        if (s.prn == nmeaGSV.SatPRN1)
                                        {
                                            ZALRERIX.GPS.JHGPS.SatInView.Clear();
                                            break; //exists already
                                        }
                                    }
                                    s.azi = nmeaGSV.SatAzimuth1;
                                    s.elevation = nmeaGSV.SatElevation1;
                                    s.db = nmeaGSV.SatDB1;
                                    s.prn = nmeaGSV.SatPRN1;
                                    ZALRERIX.GPS.JHGPS.SatInView.Add(s);
                                }
                                if (nmeaGSV.SatPRN2 > -1)
                                {
                                    s.azi = nmeaGSV.SatAzimuth2;
                                    s.elevation = nmeaGSV.SatElevation2;
                                    s.db = nmeaGSV.SatDB2;
                                    s.prn = nmeaGSV.SatPRN2;
                                    ZALRERIX.GPS.JHGPS.SatInView.Add(s);
                                }
                                if (nmeaGSV.SatPRN3 > -1)
                                {
                                    s.azi = nmeaGSV.SatAzimuth3;
                                    s.elevation = nmeaGSV.SatElevation3;
                                    s.db = nmeaGSV.SatDB3;
                                    s.prn = nmeaGSV.SatPRN3;
                                    ZALRERIX.GPS.JHGPS.SatInView.Add(s);
                                }
                                if (nmeaGSV.SatPRN4 > -1)
                                {
                                    s.azi = nmeaGSV.SatAzimuth4;
                                    s.elevation = nmeaGSV.SatElevation4;
                                    s.db = nmeaGSV.SatDB4;
                                    s.prn = nmeaGSV.SatPRN4;
                                    ZALRERIX.GPS.JHGPS.SatInView.Add(s);
                                }
                            }
                            break;
                        case "GLL":
                            break;
                        case "VTG":
                            // VTG supplies the speed in km/h to sp; it does not change the stored
                            // position.
                            NMEASentenceVTG nmeaVTG = new NMEASentenceVTG(Data);
                            sp = nmeaVTG.SpeedKM;
                            if (mnuGPSInfo1.Checked)
                            {
                                lblRI.Text = Data;
                            }
                            break;
                        case "GGA":
                            // While RMC is arriving, GGA is thinned to roughly one every two
                            // seconds. With a 200 ms interval, 2000 / 200 gives 10, so GGA lines
                            // return from port_OnRead here until countRMCread reaches 10, and then
                            // the count restarts.
                            if (bRMCreceived) 
                            {
                                if (ZALRERIX.GPS.JHGPS.gpsreceiverinterval > 0)
                                {
                                    int ggainterval = (int)(2000 / ZALRERIX.GPS.JHGPS.gpsreceiverinterval);
                                    if (countRMCread < ggainterval) return;
                                    countRMCread = 0;
                                }
                            }
                            // Each GGA that passes clears bRMCreceived, so position storage after
                            // the switch then depends on countNORMCread.
                            bRMCreceived = false;
                            iConnectCounter = 0; // Find the correct receiver speed
                            countGGAread++;
                            // countNORMCread counts GGAs since the last RMC. Past 1000 it drops
                            // back to 11, which stays above the 3 needed for GGA-only processing.
                            countNORMCread++;
                            if (countNORMCread > 1000) countNORMCread = 11;

                            // A GGA is parsed once countGGAread exceeds Setup.maxGGA, or on every
                            // GGA after three in a row without an RMC.
                            if (countGGAread > Setup.maxGGA || countNORMCread > 3)
                            {
                                countGGAread = 0;
                                timer1.Enabled = false;
                                NMEASentenceGGA gga = new NMEASentenceGGA(Data);
                                // The first parsed GGA after connecting connects the form and sets
                                // the home position, here including altitude.
                                if (ZALRERIX.GPS.JHGPS.gpsconnected == false)
                                {
                                    connected();
                                    xnactl.sethomelatlon(gga.Latitude, gga.Longitude, gga.Altitude, false);
                                    setequipment();
                                }

                                #region Interval
                                // The interval is measured from GGAs only after more than 50 GGAs
                                // have come without an RMC, so GGA-only receivers also get the
                                // wall-clock measurement.
                                if (dIntervalCounter > 10 && countNORMCread > 50)
                                { // start interval check
                                    if (serialPortGPS != null)
                                    {
                                        if (serialPortGPS.IsOpen)
                                        { // to send firmware settings to the GPS
                                            serialPortGPS.DtrEnable = true;
                                            // DTR is raised and RTS dropped on the GPS port,
                                            // except that RTS is left as it is for the
                                            // G-RaysI/UBlox 4T device.
                                            if (Setup.device.CompareTo("G-RaysI/UBlox 4T") != 0)
                                                serialPortGPS.RtsEnable = false;
                                        }
                                    }
                                    if (serialPortINTERFACE != null)
                                    {
                                        if (serialPortINTERFACE.IsOpen)
                                        { // to send firmware settings to the equipment
                                            serialPortINTERFACE.DtrEnable = true;
                                            serialPortINTERFACE.RtsEnable = false;
                                        }
                                    }
                                    DateTime dTimeNow = DateTime.Now;
                                    TimeSpan dTimeSpan = dTimeNow - dIntervalStart;
                                    ZALRERIX.GPS.JHGPS.gpsreceiverinterval = Math.Round((dTimeSpan.TotalMilliseconds / dIntervalCounter), 0);
                                    if (mnuGPSInfo1.Checked)
                                    {
                                        lblGPS3.Text = ZALRERIX.GPS.JHGPS.gpsreceiverinterval.ToString() + " ms";
                                    }
                                    dIntervalCounter = 0;
                                    // start new interval check
                                    dIntervalStart = System.DateTime.Now;
                                }
                                else
                                    dIntervalCounter++;
                                #endregion End Interval Check

                                if (gga.error == 0)
                                {
                                    if (mnuGPSInfo1.Checked)
                                    {
                                        lblGPS2.Text = "Satellites: " + gga.SatellitesInView;
                                    }
                                    // Correction age, satellite count, horizontal dilution and fix
                                    // quality are copied from every parsed GGA without error.
                                    ZALRERIX.GPS.JHGPS.pvt_correctionage = gga.DGPSsec;
                                    ZALRERIX.GPS.JHGPS.pvt_satinview = (byte)gga.SatellitesInView;
                                    ZALRERIX.GPS.JHGPS.pvt_dilution = gga.HorizontalDil;
                                    ZALRERIX.GPS.JHGPS.pvt_gpsquality = gga.FixQuality;
                                    // Status labels are rewritten only when altitude changes. In
                                    // km/h mode altitude is shown in metres; otherwise it is
                                    // converted to feet, so 100 m shows as 328'.
                                    if (gga.Altitude != ZALRERIX.GPS.JHGPS.pvt_altitude)
                                    {
                                        ZALRERIX.GPS.JHGPS.pvt_altitude = gga.Altitude;

                                        toolStripStatusLabel6.Text = Setup.Getrmstring("sat", "Sat:") +  ZALRERIX.GPS.JHGPS.pvt_satinview.ToString();
                                        if (Setup.speed == "km/h")
                                        {
                                            toolStripStatusLabel7.Text = Setup.Getrmstring("alt", "alt") + gga.Altitude.ToString("####.#", CultureInfo.InvariantCulture) + " m";
                                        }
                                        else
                                        {
                                            double alt = gga.Altitude / 0.3048;
                                            toolStripStatusLabel7.Text = Setup.Getrmstring("alt", "alt") + alt.ToString("#####", CultureInfo.InvariantCulture) + "'";
                                        }
                                    }
                                    // GGA only overwrites the position when it differs and RMC is
                                    // stale: no RMC for more than 2 s, or last_RMCdatetime before
                                    // 2013, which covers its default value when no RMC has been
                                    // received. The time is then set to local now, because GGA
                                    // carries no date.
                                    if ((ZALRERIX.GPS.JHGPS.pvt_latitude != gga.Latitude) || (ZALRERIX.GPS.JHGPS.pvt_longitude != gga.Longitude))
                                    {
                                        TimeSpan ageRMC = (DateTime.Now - ZALRERIX.GPS.JHGPS.last_RMCdatetime);
                                        if (ageRMC.TotalSeconds > 2 || ZALRERIX.GPS.JHGPS.last_RMCdatetime.Year < 2013)
                                        {
                                            // Take position if not yet taken (time is null)
                                            ZALRERIX.GPS.JHGPS.pvt_latitude = gga.Latitude;
                                            ZALRERIX.GPS.JHGPS.pvt_longitude = gga.Longitude;
                                            ZALRERIX.GPS.JHGPS.pvt_datetime = System.DateTime.Now;
                                        }
                                    }
                                }
                            }
                            if (mnuGPSInfo1.Checked)
                            {
                                lblGPS13.Text = Data;
                            }
                            break;
                        case "PGRMF":
                            break;
                        case "PGRMB":
                            break;
                        case "PGRMT":
                            break;
                        case "PGRMC":
                            break;
                        #endregion NMEA parse
                        default:
                            break;
                    }
                #endregion NMEAparse
                    // A position is stored after three or more GGAs in a row, or right after an
                    // RMC, provided latitude is non-zero and starthandwandMouseDown is not set;
                    // the direction is always L.
                    if (ZALRERIX.GPS.JHGPS.pvt_latitude != 0 && (countNORMCread > 2 || bRMCreceived))
                    { // 3 x GGA read or RMC read
                        if (ZALRERIX.GPS.JHGPS.pvt_latitude != 0 && starthandwandMouseDown == false)
                        {
                            string dir = "L"; // default Left start
                            storepos(bLogToFile,ZALRERIX.GPS.JHGPS.pvt_latitude, ZALRERIX.GPS.JHGPS.pvt_longitude, ZALRERIX.GPS.JHGPS.pvt_altitude, ZALRERIX.GPS.JHGPS.pvt_datetime, dir, (float)sp);
                        }
                    }
                    else
                    {
                        // When no position is stored, the boom panel is still repainted if a boom
                        // state differs from its last recorded state.
                        if (equipment.equipmentstatus.boom18 != equipment.equipmentstatus.lastboom18 || equipment.equipmentstatus.boom28 != equipment.equipmentstatus.lastboom28)
                        {
                            pnBooms.Invalidate();
                        }
                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                        {
                            error.writedebug("port_OnRead()  \r\n- JHGPS.pvt_latitude=" +ZALRERIX.GPS.JHGPS.pvt_latitude + " \r\n- JHGPS.pvt_longitude=" + ZALRERIX.GPS.JHGPS.pvt_longitude + "\r\n- countNORMCread="+countNORMCread.ToString()+"\r\n- bRMCreceived="+bRMCreceived.ToString());
                        }
                    }
                }
                // When the GGA-only count hits exactly 50, a note is logged. The count is then
                // bumped past 50, so following non-GGA lines, which leave it unchanged, do not log
                // the note again.
                if (countNORMCread == 50)
                {
                    string ss = "countNORMCread=" + countNORMCread.ToString();
                    ss += " " + Setup.device + " Interval=" + ZALRERIX.GPS.JHGPS.gpsreceiverinterval.ToString() + " ms";
                    error.log("No error but GGA only readings! " + ss);
                    countNORMCread++; // don't give any more warnings
                }
                // The watchdog is re-armed only for a connected receiver: 4000 ms normally, 14000
                // ms with temporary debugging, and 3000 ms for a connected Bluetooth GPS. When a
                // Bluetooth GPS object exists, the watchdog is only enabled while that link is not
                // cancelled. Each line disables it on entry, so it can only run out when lines
                // stop reaching this point.
                if (ZALRERIX.GPS.JHGPS.gpsconnected)
                {
                    timerWatchdog.Interval = 4000;
                    if (Setup.tempdebug > 0) timerWatchdog.Interval = 14000;
                    if (BTS.GpsIsConnected()) { timerWatchdog.Interval = 3000; }
                    if (BTS.GpsBT != null) { if (!BTS.GpsBT._btCancel)  {timerWatchdog.Enabled = true;} }
                    else timerWatchdog.Enabled = true;
                }

            }
            catch (Exception serror)
            {
            	// The exception is logged with the line that caused it and does not leave this
            	// method.
            	error.log("port_OnRead " + serror.ToString() + "\r\n" + serror.StackTrace + "\r\nData:" + Data);
            }
        }

        /// <summary>
        /// Handles lines from the equipment receiver like port_OnRead, but with no thinning, info
        /// display or watchdog. Only RMC and GGA change state, writing to the *Equip fields, while
        /// sp, lblSpeed1 and bSpeedTextSET are shared with the main receiver.
        /// </summary>
        public void port_OnReadEquip(string Data)
        {
            try
            {
                if (ZALRERIX.GPS.JHGPS.gpsDisconnected) return;
                Thread.Sleep(5); // wait a bit

                if (Data == null)
                {
                    error.log("TimeOut on port_OnRead()! ");
                    return;
                }
                if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("port_OnReadEquip(" + Data + ")");
                if (bLograwGPSdata)
                {
                    error.writepLOGFile("Equip:" + Data);
                }
                NMEASentence nmea = new NMEASentence(Data);
                // Checksum failures are counted in the same NMEAchecksumcounter as the main
                // receiver's.
                if (nmea.startpos == -2)
                {
                    NMEAchecksumcounter++;
                    if (NMEAchecksumcounter > 3)
                    {
                        NMEAchecksumcounter = 0;
                    }
                }
                #region NMEAparse
                // Extra NMEA sentences //
                if (nmea.startpos == 0)
                {
                    switch (nmea.TypeID)
                    {
                        #region NMEA no parse
                        case "GSA":
                            // As in port_OnRead, GSA from Generic devices returns early; otherwise
                            // it is parsed, but its values are not stored.
                            if (Setup.device.IndexOf("Generic") > -1) return;
                            NMEASentenceGSA nmeaGSA = new NMEASentenceGSA(Data);
                            break;
                        #endregion NMEA no parse
                        #region NMEA parse
                        case "RMC":
                            NMEASentenceRMC rmc = new NMEASentenceRMC(Data);
                            // Any RMC, even one with a parse error, marks the equipment receiver
                            // as connected.
                            connectedEquip();

                            if (rmc.error == 0)
                            {
                                if (rmc.Latitude != 0)
                                {
                                    ZALRERIX.GPS.JHGPS.pvt_latitudeEquip = rmc.Latitude;
                                    ZALRERIX.GPS.JHGPS.pvt_longitudeEquip = rmc.Longitude;
                                    ZALRERIX.GPS.JHGPS.pvt_HeadingEquip = rmc.THeading;
                                    ZALRERIX.GPS.JHGPS.pvt_speedEquip = rmc.Speed;
                                    if (rmc.Status == "V") toolStripStatusLat.Text = "Receiver warning!";
                                }
                                else
                                {
                                    // Invalid-RMC handling mirrors the main receiver's, with its
                                    // own RMCinvalidEquip counter.
                                    if (rmc.DateTime.Year < 2006) // Invalid RMC data and no speed (1 jan 2006: 12:00)
                                    {
                                        RMCinvalidEquip++;
                                        if (RMCinvalidEquip == 8)
                                        {
                                            lblSpeed1.ForeColor = Color.Red;
                                            lblSpeed1.Text = Setup.Getrmstring("LostPosition", "Position LOST");
                                            bSpeedTextSET = true;
                                        }
                                        if (RMCinvalidEquip < 4) error.log("port_OnReadEquip RMC: Error processing " + Data);
                                        else if (RMCinvalidEquip == 4) error.log("STOPPED recording error ! port_OnRead RMC: Error processing " + Data);
                                    }
                                }
                                ZALRERIX.GPS.JHGPS.pvt_datetimeEquip = rmc.DateTime;
                                ZALRERIX.GPS.JHGPS.last_RMCdatetimeEquip = DateTime.Now;
                                // The equipment RMC speed also overwrites sp, the speed used when
                                // the main receiver stores a position.
                                sp = rmc.Speed;
                            }
                            break;
                        case "GSV":
                            break;
                        case "GLL":
                            break;
                        case "VTG":
                           break;
                        case "GGA":
                            // GGA positions are stored with no check on fix or parse error. GGA
                            // has no heading, so the main receiver's heading is copied.
                            connectedEquip();
                            NMEASentenceGGA gga = new NMEASentenceGGA(Data);
                            ZALRERIX.GPS.JHGPS.pvt_latitudeEquip = gga.Latitude;
                            ZALRERIX.GPS.JHGPS.pvt_longitudeEquip = gga.Longitude;
                            ZALRERIX.GPS.JHGPS.pvt_HeadingEquip = ZALRERIX.GPS.JHGPS.pvt_Heading;

                            break;
                        case "PGRMF":
                            break;
                        case "PGRMB":
                            break;
                        case "PGRMT":
                            break;
                        case "PGRMC":
                            break;
                        #endregion NMEA parse
                        default:
                            break;
                    }
                    #endregion NMEAparse
                }
            }
            catch (Exception serror)
            {
                error.log("port_OnReadEquip " + serror.ToString() + "\r\n" + serror.StackTrace + "\r\nData:" + Data);
            }
        }
        #region connect
        private void connectedEquip()
        {
            // Stopping timerEquip and hiding the status panel is all that marks the equipment
            // receiver as connected.
            timerEquip.Enabled = false;
            if (pnlStatus.Visible) pnlStatus.Visible = false;
        }

        /// <summary>
        /// Clears the speed text and map message, disables the connect menu, and sets gpsconnected
        /// so the first-sentence branches skip this while it stays set. It also stops the connect
        /// timer, hides the status panel and rotate controls, and starts Bluetooth initialisation.
        /// </summary>
        private void connected() // GPS receiver is connected
        {
            lblSpeed1.Text = "";
            xnactl.DisplayMsg1 = false;
            bSpeedTextSET = false;
            mnuConnect1.Enabled = false;
            ZALRERIX.GPS.JHGPS.gpsconnected = true;
            setStartLayout();
            timer1.Enabled = false; // for connect

            pnlStatus.Visible = false;
            statusStrip1.Focus();
            toolStripStatusLat.Text = Setup.Getrmstring("Connected", "Connected");
            tbRotate.Visible = false;
            toolStripSeparator5.Visible = false;
            BluetoothInitialize();
        }
        #endregion

        /// <summary>
        /// Returns a speed smoothed over the last three readings and rounded to 0.1; for the first
        /// three calls it averages the readings so far. Each new reading is compared with the
        /// newest stored one: a jump over 50 is discarded and replaced by that stored speed, and a
        /// jump over 5 is accepted and fills the whole window, so the average follows it at once.
        /// </summary>
        double averagespeed(double sp)
        {
            try
            {
                int n;
                // moving average
                if (speedcounter < 3)
                {
                    // The window list is created on first use.
                    if (speedavg == null) speedavg = new System.Collections.ArrayList(); 
                    speedavg.Add(sp);
                    speedcounter++;
                }
                else
                {
                    int maxpos = 0;
                    // Shifts the window left by one. With three entries n ends at 2, and slot 2
                    // still holds the previous newest speed, which is read as lastsp.
                    for (n = 0; n <= speedavg.Count - 2; n++)
                    {
                        speedavg[n] = speedavg[n + 1];
                    }
                    maxpos = n;
                    double lastsp = (double)speedavg[n];
                    double sd = Math.Abs(lastsp - sp);
                    // With a window of 10, 11, 12: a new 13 gives 11, 12, 13 and average 12. A new
                    // 20 differs by 8 and gives 20, 20, 20. A new 100 differs by 88, is replaced
                    // by 12, and gives 11, 12, 12 with average 11.7.
                    if (sd > 50) sp = lastsp;
                    else if (sd > 5)
                    {
                        // two position backwards also adjust if first speed in the row is far-off 
                        speedavg[n - 2] = sp; // fix for a single wrong speed
                        speedavg[n - 1] = sp;
                    }
                    speedavg[maxpos] = sp;

                }
                double s = 0;
                for (n = 0; n < speedavg.Count; n++)
                {
                    s += (double)speedavg[n];
                }
                // After the loop n equals the number of entries, so the sum is divided by the
                // entries present.
                if (n > 0)
                {
                    s = s / n;
                    sp = Math.Round(s, 1);
                }
            }
            catch (Exception aerror)
            {
                // On an exception the error is logged and the input speed is returned, possibly
                // already replaced by the jump check.
                error.log("averagespeed(" + sp.ToString() + ") " + aerror.Message + aerror.StackTrace);
            }

            return sp;

        }


    }
}
