/*
 * Routes text messages from attached field equipment and autosteer controllers into the JHGPS,
 * Yield, autosteer, AGCO, Raven and EK45 members, and also drives Bluetooth discovery and the
 * file-split controls on the main form. UpdateEquipData dispatches by device code, and
 * AutoSteerRead dispatches by the configured autosteer device string and the tags in each message.
 * Both can pass NMEA sentences on to port_OnRead and state changes on to keyAutoSteer. timerRaven
 * is stopped on each equipment message and started again with an interval and tag from SetRavenTag
 * or from the EK45 branch. Bluetooth scanning runs on a worker thread and reaches the controls
 * only through BeginInvoke. The split helpers walk Draw2D.DrawGPSpoint for on/off edges of
 * equiponoff and keep the chosen indices as strings in the date pickers' Tag properties.
 */
#region Using directives

using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using InTheHand.Net.Sockets;
using InTheHand.Net.Bluetooth;
using Microsoft.Win32;
#endregion // Using directives




using System.Drawing.Imaging;
using Ionic.Zip;

namespace ZALRERIX.GPS
{
    public partial class frmmain
    {
        /// <summary>
        /// Handles one message from the equipment link and branches on the device code. Several
        /// codes can match in a single call: a GPS/yield code, 19, 20, and the EK45 family. At the
        /// end timerRaven is enabled again whenever neither Bluetooth equipment nor autosteer is
        /// connected, so the branches above only matter for its timing when one of those links is
        /// up.
        /// </summary>
        public void UpdateEquipData(string Data, int device)
        {
            Console.WriteLine("UpdateEquipData " + Data);
            // Stopping the timer on every message means its tick is pushed back for as long as
            // data keeps arriving.
            this.timerRaven.Enabled = false;
            if (device == 16 || device == 13)
            {
                // C# runs the declarators left to right, so bTAuto holds the autosteer state from
                // before ProcessSerialMessage updates Yield.
                int bTAuto = autosteer.BTFGPS, num = Yield.ProcessSerialMessage(Data);
                // Status 20 forces state 4. Status 0 drops the state to 3, but only when it was 4
                // before this message, so the key handler below fires just on a real change.
                if (Yield.autosteerstatus == 20)
                {
                    autosteer.BTFGPS = 4;
                }
                if (Yield.autosteerstatus == 0 && bTAuto == 4)
                {
                    autosteer.BTFGPS = 3;
                }
                if (bTAuto != autosteer.BTFGPS)
                {
                    this.keyAutoSteer(autosteer.BTFGPS);
                }
                // A return of 1 is handled as a new position: the first one switches the form to
                // its connected layout, and later ones are stored.
                if (num == 1)
                {
                    if (!(JHGPS.gpsconnected))
                    {
                        JHGPS.gpsconnected = true;
                        this.setStartLayout();
                    }
                    System.TimeSpan span = System.DateTime.Now - this.lastTimelatlon;
                    // A position is stored when the latitude changed or more than one second has
                    // passed since the last store. A stationary receiver is therefore still logged
                    // about once a second while messages keep coming.
                    if (JHGPS.pvt_LASTlatitude != JHGPS.pvt_latitude || span.TotalSeconds > 1)
                    {
                        string carType = "L";
                        this.storepos(this.bLogToFile, JHGPS.pvt_latitude, JHGPS.pvt_longitude, JHGPS.pvt_altitude, JHGPS.pvt_datetime, carType, JHGPS.pvt_speed);
                        JHGPS.pvt_LASTlatitude = JHGPS.pvt_latitude;
                        this.lastTimelatlon = System.DateTime.Now;
                        this.lblGPS11.Text = "NGPSLATLON";
                        this.lblGPS2.Text = JHGPS.pvt_latitude.ToString();
                        this.lblCTS.Text = System.DateTime.Now.ToLongTimeString();
                        this.lblDCD.Text = "";
                        this.lblDSR.Text = "";
                    }
                }
            }
            if (device == 19)
            {
                MicroTrak.MicroTrakProcess(Data);
            }
            if (device == 20)
            {
                // Messages that name a switch or a tank are parsed here. Any other device-20
                // message goes to the Raven parser.
                if (Data.IndexOf("SWITCH") > -1 || Data.IndexOf("TANK") > -1)
                {
                    int found = 0;
                    try
                    {
                        found = Data.IndexOf("MSWITCH");
                        if (found > -1)
                        {
                            Console.WriteLine(Data);
                            // The offset 8 skips the seven letters of the tag and one separator;
                            // for example "MSWITCH,1" yields "1". A value outside the Int16 range,
                            // or one that is not a number, throws and is logged by the catch
                            // below.
                            int swv = System.Convert.ToInt16(Data.Substring(found + 8));
                            if (swv == 1)
                            {
                                AGCO.MSWITCH = 1;
                                Raven.boom18 = 255;
                            }
                            else
                            {
                                AGCO.MSWITCH = 0;
                                Raven.boom18 = 0;
                            }
                        }
                        // The master switch is handled first. When both tags are in one message,
                        // WSWITCH off clears boom18 only if MSWITCH is also off, and MSWITCH off
                        // clears it in any case.
                        found = Data.IndexOf("WSWITCH");
                        if (found > -1)
                        {
                            Console.WriteLine(Data);
                            int swv = System.Convert.ToInt16(Data.Substring(found + 8));
                            if (swv == 1)
                            {
                                AGCO.WSWITCH = 1;
                                Raven.boom18 = 255;
                            }
                            else
                            {
                                AGCO.WSWITCH = 0;
                                if (AGCO.MSWITCH == 0) Raven.boom18 = 0;
                            }
                        }
                        // The tank number is the single character after "TANK", and the level
                        // starts two characters later in tenths. For example "TANK2,253" sets
                        // TANK2 to 25.3. Tank numbers other than 1 to 3 are ignored.
                        found = Data.IndexOf("TANK");
                        if (found > -1)
                        {
                            int tank = System.Convert.ToInt16(Data.Substring(found + 4,1));
                            if (tank == 1)
                            {
                                double level = System.Convert.ToInt16(Data.Substring(found + 6));
                                level = level / 10;
                                AGCO.TANK1 = level;
                            }
                            if (tank == 2)
                            {
                                double level = System.Convert.ToInt16(Data.Substring(found + 6));
                                level = level / 10;
                                AGCO.TANK2 = level;
                            }
                            if (tank == 3)
                            {
                                double level = System.Convert.ToInt16(Data.Substring(found + 6));
                                level = level / 10;
                                AGCO.TANK3 = level;
                            }
                        }
                    }
                    catch (System.Exception Exp)
                    {
                        error.log(Data + "\r\n" + Exp.Message + Exp.StackTrace);
                    }
                }
                else
                {
                    Raven.RavenProcess(Data);
                }
            }
            if (device == 7 || device == 15 || device == 21 || device == 22)
            {
                try
                {
                    this.timerRaven.Enabled = false;
                    this.serial2counter = 0;
                    // Each character is logged as its decimal code followed by a comma, so "AB" is
                    // logged as "65,66,".
                    if (Setup.LogEK45 || Setup.debug == 1 || Setup.tempdebug == 1)
                    {
                        string msg = "";
                        for (int i = 0; i < Data.Length; i++)
                        {
                            byte number = ((byte)Data[i]);
                            msg = msg + System.Convert.ToString(number) + ",";
                        }
                        // Only the first logged message is preceded by the selected equipment
                        // line, written with the true flag.
                        if (Setup.LogEK45msg == 0)
                        {
                            error.writetolog("EK45.log", equipment.getequipmentline("", equipment.selequip), true);
                            error.writetolog("EK45.log", System.DateTime.Now.ToLongTimeString() + "  " + Data + "\r\n" + msg, false);
                        }
                        else
                        {
                            error.writetolog("EK45.log", System.DateTime.Now.ToLongTimeString() + "  " + Data + "\r\n" + msg, false);
                        }
                        Setup.LogEK45msg++;
                        // After 5000 messages the EK45 log flag is cleared; the debug flags still
                        // log on their own.
                        if (Setup.LogEK45msg > 5000) Setup.LogEK45 = false;
                        if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("portCONTROLLER_OnRead EK45 " + Data + "\r\n" + msg);
                    }
                    // Firmware whose version string contains "V1.4" gets a 2-second timer and all
                    // others get 6 seconds. The timer restarts on every message, so it only ticks
                    // after that long without data.
                    if (EK45.EK45version.IndexOf("V1.4") > -1)
                    {
                        this.timerRaven.Interval = 2000;
                    }
                    else this.timerRaven.Interval = 6000;
                    this.timerRaven.Enabled = true;
                }
                catch (System.Exception Exp)
                {
                    error.log("Error attempting to write EK45.log ! \r\n" + Exp.ToString() + "\r\n" + Exp.StackTrace);
                }
                // Keyboard messages take priority. Then RMC or GGA sentences go to the GPS parser,
                // and everything else goes to the EK45 parser.
                if (Data.IndexOf("PC") > -1)
                {
                    error.writedebug("EK-45 ProcessKeyboard(" + Data);
                    this.ProcessKeyboard(Data);
                }
                else
                {
                    if (Data.IndexOf("$GPRMC") > -1 || Data.IndexOf("$GPGGA") > -1)
                    {
                        this.port_OnRead(Data);
                    }
                    else
                    {
                        EK45.CheckData(Data);
                    }
                }
                if (this.pnlStatus.Visible) this.pnlStatus.Visible = false;
                this.xnactl.DisplayMsg2 = false;
            }
            if (!BTS.EquipmentIsConnected() && !BTS.AutoSteerIsConnected()) this.timerRaven.Enabled = true;
        }
        /// <summary>
        /// Handles one line from the autosteer link. A device string containing "Bridge" routes
        /// messages through the Yield parser. Any other device uses the tag chain in the else
        /// branch, where the first matching tag wins.
        /// </summary>
        private void AutoSteerRead(string data)
        {
            autosteer.BytesReceived = data.Length;
            // This test stands alone, and the else further down pairs only with the Bridge test. A
            // device string with "ATU" but no "Bridge" therefore also runs the tag chain.
            if (Setup.AutosteerDevice.IndexOf("ATU") > -1)
            {
                this.ProceedATUStatus(data);
            }
            if (Setup.AutosteerDevice.IndexOf("Bridge") > -1)
            {
                if (data.IndexOf("No CLAAS") > -1)
                {
                    this.DisplayErrorMsg(data);
                }
                else if (data.IndexOf("$DTEST") > -1)
                {
                    string[] words = data.Split(new char[] { ',' });
                    Console.WriteLine("$DTEST,{0},{1}", words[1],JHGPS.dclosestLookAhead.ToString());
                }
                // This check is separate from the chain above, so a version reply hides message 1
                // even when it also matched one of the earlier tags.
                if (data.IndexOf("$VERSION") > -1)
                {
                    this.xnactl.DisplayMsg1 = false;
                }
                if (data.IndexOf("No JD") > -1)
                {
                    autosteer.SteeringMode = 2;
                }
                // The state is saved before parsing so that keyAutoSteer runs only when the parser
                // changed it.
                int old = autosteer.BTFGPS;
                if (data.IndexOf("HVST") > -1)
                {
                    double oldm = Yield.moisture;
                    double oldY = Yield.yield;
                    Yield.ProcessSerialMessage(data);
                    // The yield display is refreshed only when moisture or yield actually changed.
                    if (oldm != Yield.moisture || oldY != Yield.yield)
                    {
                        this.DisplayYield(JHGPS.pvt_speed);
                    }
                }
                else
                {
                    int ret = Yield.ProcessSerialMessage(data);
                    if (ret == 1)
                    {
                        this.JDGPSconnected();
                    }
                    // The error text is shown for 10 seconds after its timestamp. It is hidden
                    // only when a later message arrives after that window, because nothing here
                    // runs on a timer.
                    if (Yield.ErrorMsg.Length > 0)
                    {
                        System.TimeSpan ts = System.DateTime.Now - Yield.ErrorMsgDate;
                        if (ts.TotalSeconds < 10)
                        {
                            this.xnactl.DisplayMsg1 = true;
                            this.xnactl.Msg1 = Yield.ErrorMsg + "  " + Yield.ErrorMsgDate.ToLongTimeString();
                            this.xnactl.Refresh();
                        }
                        else this.xnactl.DisplayMsg1 = false;
                    }
                }
                if (old != autosteer.BTFGPS)
                {
                    this.keyAutoSteer(autosteer.BTFGPS);
                }
            }
            else
            {
                // LogAutosteer is a countdown: each message logged here uses one unit, so a value
                // of N logs the next N messages.
                if (Setup.LogAutosteer > 0)
                {
                    Setup.LogAutosteer--;
                    error.glog(data, autosteer.alogfile);
                }
                if (data.IndexOf("FreePilot") > -1 || data.IndexOf("VERSION") > -1)
                {
                    autosteer.version = data;
                }
                else if (data.IndexOf("FBS") > -1)
                {
                    // FBS messages are passed to UpdateEquipData as device 15, which sends them
                    // through the EK45 path: logging, timer, keyboard or EK45.CheckData.
                    this.UpdateEquipData(data, 15);
                }
                else if (data.IndexOf("$DIST_TO_LINE") > -1)
                {
                    if (Setup.LogAutosteer > 0)
                    {
                        error.glog(data, autosteer.alogfile);
                    }
                }
                else if (data.IndexOf("$CALIBDATA") > -1)
                {
                    // Spaces are removed before splitting, and field 0 (the tag) is skipped. For
                    // example "$CALIBDATA, 12,-3" becomes "$MAGDATA,+0012,-0003", which is stored
                    // in _calibdata.
                    data = data.Replace(" ", "");
                    string[] values = data.Split(new char[] { ',' });
                    string msg = "$MAGDATA";
                    int v;
                    // Each value is written as its sign and at least four digits; for example,
                    // "-12" becomes "-0012" and "0" becomes "+0000".
                    for (int i = 1; i < values.Length; i++)
                    {
                        v = System.Convert.ToInt32(values[i]);
                        if (v >= 0) msg = msg + ",+" + v.ToString().PadLeft(4, '0');
                        else msg = msg + ",-" + System.Math.Abs(v).ToString().PadLeft(4, '0');
                    }
                    this._calibdata = msg;
                }
                else if (data.IndexOf("$MAGDATA") > -1)
                {
                    try
                    {
                        string[] tmp = data.Split(',');
                        // Only a tag plus exactly three fields is accepted. Field 3 is both the
                        // integer heading and the Z string, and the newest heading is inserted at
                        // the front of _headings.
                        if (tmp.Length == 4)
                        {
                            this._gyroHeading = System.Convert.ToInt32(tmp[3]);
                            this._gyroX = tmp[1];
                            this._gyroY = tmp[2];
                            this._gyroZ = tmp[3];
                            this._headings.Insert(0, this._gyroHeading);
                        }
                    }
                    catch
                    {
                        error.log("ERROR PARSING: " + data);
                    }
                }
                else if (data.IndexOf("$ENABLE,1") > -1) /// Autosteer is enabled
                {
                    // The enable message moves the state from 3 to 4 only. Any other state is left
                    // as it is, and the disable branch below does the reverse.
                    if (autosteer.BTFGPS == 3)
                    {
                        this.keyAutoSteer(4);
                    }
                }
                else if (data.IndexOf("$HVST") > -1 || data.IndexOf("$REC") > -1 || data.IndexOf("$THRESH") > -1
                  || data.IndexOf("$GSPEED") > -1 || data.IndexOf("$HWIDTH") > -1 || data.IndexOf("$WEIGHT") > -1)
                {
                    Yield.ProcessSerialMessage(data);
                }
                else if (data.IndexOf("$ENABLE,0") > -1) /// Autosteer is disabled
                {
                    if (autosteer.BTFGPS == 4)
                    {
                        this.keyAutoSteer(3);
                    }
                }
                else if (data.IndexOf("$STEERDATA") > -1)
                {
                    int found = data.IndexOf("dist=");
                    // Reads the five characters after "dist=". A NaN value is skipped, and a
                    // missing or short value or a parse failure is ignored, so the last distance
                    // error is kept.
                    try {
                        string s = data.Substring(found + 5, 5);
                        if (s.IndexOf("nan") > -1)
                        {
                        }
                        else
                        {
                            autosteer._dDistErr = System.Convert.ToDouble(s);
                        }
                    }
                    catch{
                    }
                }
                else if (data.IndexOf("$DEBUG") > -1)
                {
                    this.AutosteerDebug(data);
                }
                else if (data.IndexOf("$GPRMC") > -1 || data.IndexOf("$GNRMC") > -1 || data.IndexOf("$GPVTG") > -1
                  || data.IndexOf("$GPGGA") > -1 || data.IndexOf("$GNGGA") > -1 )
                {
                    this.port_OnRead(data);
                }
            }
        }
        /// <summary>
        /// Called for each position from the Bridge autosteer link. It restarts the watchdog,
        /// stores changed positions and measures the receiver's update interval.
        /// </summary>
        private void JDGPSconnected()
        {
            // Stopping the watchdog here and starting it again at the end restarts its countdown
            // on every fix, so it can only tick after a gap in fixes.
            this.timerWatchdog.Enabled = false;
            if (!(JHGPS.gpsconnected))
            {
                JHGPS.gpsconnected = true;
                this.setStartLayout();
                // The 4-second watchdog interval is set only on the first fix after a disconnect.
                this.timerWatchdog.Interval = 4000;
            }
            // Unlike UpdateEquipData, a position is stored only when the latitude changed, with no
            // time fallback.
            if (!(JHGPS.pvt_LASTlatitude == JHGPS.pvt_latitude))
            {
                string carType = "L";
                this.storepos(this.bLogToFile, JHGPS.pvt_latitude, JHGPS.pvt_longitude, JHGPS.pvt_altitude, JHGPS.pvt_datetime, carType, JHGPS.pvt_speed);
                JHGPS.pvt_LASTlatitude = JHGPS.pvt_latitude;
                if (lblSpeed1.Text.IndexOf("CONNECTION") > -1) lblSpeed1.Text = "";
            }
            // The counter is reset to 0 and then incremented to 1 in the same call. The check
            // first passes 11 calls later, so the elapsed time covers exactly 11 intervals; for
            // example 2200 ms gives 200 ms.
            if (dIntervalCounter > 10)
            {
                System.DateTime dtNow = System.DateTime.Now;
                JHGPS.gpsreceiverinterval = System.Math.Round((dtNow - dIntervalStart).TotalMilliseconds / dIntervalCounter, 0);
                if (mnuGPSInfo1.Checked)
                {
                    this.lblGPS3.Text = JHGPS.gpsreceiverinterval.ToString("0") + " ms";
                    this.lblGPS12.Text = JHGPS.pvt_latitude.ToString() + " , " + JHGPS.pvt_longitude;
                    this.lblGPS11.Text = Setup.AutosteerDevice;
                    this.lblCTS.Text = "";
                    this.lblDCD.Text = "";
                    this.lblDSR.Text = "";
                }
                if (this.lblGPS2.Text == "no data")
                {
                    this.lblGPS2.Text = "Data on serial port";
                }
                dIntervalCounter = 0;
                dIntervalStart = System.DateTime.Now;
            }
            dIntervalCounter++;
            this.timerWatchdog.Enabled = true;
        }
        /// <summary>
        /// Sets timerRaven's tag and interval from the selected equipment. Later branches overwrite
        /// the tag set by earlier ones. When no branch enables the timer, its enabled state is left
        /// as it was.
        /// </summary>
        public void SetRavenTag()
        {
            this.timerRaven.Tag = "BT";
            // When deviceWrite is 1 the timer is enabled with the 11-second interval set next,
            // unless a device branch below changes it.
            if (equipment.selequip.deviceWrite == 1)
            {
                this.timerRaven.Tag = "BT/AUTOCALII";
                this.timerRaven.Enabled = true;
            }
            this.timerRaven.Interval = 11000;
            // Device 19 is the code scanbluetooth gives to "MR96BT" names.
            if (equipment.selequip.device == 19)
            {
                this.timerRaven.Interval = 5000;
                this.timerRaven.Tag = "MicroTrak-BT";
                this.timerRaven.Enabled = true;
            }
            if (equipment.selequip.device == 20)
            {
                this.timerRaven.Interval = 15000;
                this.timerRaven.Tag = "Raven-BT";
                this.timerRaven.Enabled = true;
            }
            // Device 18 is the code scanbluetooth gives to "EI-8BT". In this branch only the
            // interval and the tag are changed, and the timer is not enabled.
            if(equipment.selequip.device == 18)
            {
                this.timerRaven.Interval = 15000;
                this.timerRaven.Tag = "EI8-BT";
            }
        }
        /// <summary>
        /// Parses a comma-separated debug line from the autosteer controller into distance error,
        /// look-ahead error, steer output, angle difference and look-ahead distance.
        /// </summary>
        private void AutosteerDebug(String msg)
        {
            try
            {
                string[] msgs = msg.Split(',');
                if (msgs.Length > 3)
                {

                    // InvariantCulture makes "." the decimal separator whatever the system locale
                    // is. The fields are assigned in order, so a parse error keeps the values
                    // already set from earlier fields and silently skips the rest.
                    autosteer._dDistErr = System.Convert.ToDouble(msgs[1], System.Globalization.CultureInfo.InvariantCulture);
                    autosteer._dDistLookAheadErr = System.Convert.ToDouble(msgs[2], System.Globalization.CultureInfo.InvariantCulture);
                    autosteer._dSteer = System.Convert.ToDouble(msgs[3], System.Globalization.CultureInfo.InvariantCulture);
                    // The cast truncates toward zero; for example a steer value of -3.7 gives an
                    // OutputValue of -3.
                    autosteer.OutputValue = (int)autosteer._dSteer;
                    autosteer._diffangle = System.Convert.ToDouble(msgs[4], System.Globalization.CultureInfo.InvariantCulture);
                    autosteer._dLookAheadDist = System.Convert.ToDouble(msgs[5], System.Globalization.CultureInfo.InvariantCulture);

                    if (Setup.LogAutosteer > 0)
                    {
                        error.glog("FreePilot _dDistErr=" + autosteer._dDistErr.ToString("0.00") + ", _dDistLookAheadErr=" + autosteer._dDistLookAheadErr.ToString("0.00") + ", _diffangle=" + autosteer._diffangle.ToString("0.00")
                            + ", lookaheaddist=" + autosteer._dLookAheadDist.ToString("0.0") + ", steer=" + autosteer._dSteer.ToString("0"),
                            autosteer.alogfile);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Stores fields 1 to 3 of a comma-separated message as the X, Y and Z strings, unparsed.
        /// Shorter messages are ignored.
        /// </summary>
        private void GyroMain(string msg)
        {
            try
            {
                string[] msgs = msg.Split(',');
                if (msgs.Length > 3)
                {
                    this._gyroX = msgs[1];
                    this._gyroY = msgs[2];
                    this._gyroZ = msgs[3];
                }
            }
            catch { }
        }
        /// <summary>
        /// Converts a unit quaternion q (scalar first) into three angles in degrees and writes them
        /// to the caller's euler array. euler[0] is used as the heading, stored as Z and inserted
        /// at the front of _headings; euler[2] is stored as X.
        /// </summary>
        void quaternionToEuler(float[] q, float[] euler)
        {
            euler[0] = (float)(Math.Atan2(2 * q[1] * q[2] - 2 * q[0] * q[3], 2 * q[0] * q[0] + 2 * q[1] * q[1] - 1) / Math.PI) * 180f;
            euler[1] = (float)(-Math.Asin(2 * q[1] * q[3] + 2 * q[0] * q[2]) / Math.PI) * 180f;
            euler[2] = (float)(Math.Atan2(2 * q[2] * q[3] - 2 * q[0] * q[1], 2 * q[0] * q[0] + 2 * q[3] * q[3] - 1) / Math.PI) * 180f;
            _gyroZ = euler[0].ToString("F2");
            _gyroY = euler[1].ToString("F2");
            _gyroX = euler[2].ToString("F2");
            _gyroHeading = euler[0];
            _headings.Insert(0, euler[0]);
        }
        /// <summary>
        /// Returns the Hamilton product a*b in a new array, with index 0 as the scalar part. For
        /// example i*j with a=(0,1,0,0) and b=(0,0,1,0) gives (0,0,0,1), which is k.
        /// </summary>
        private float[] quatProd(float[] a, float[] b)
        {
            float[] c = new float[4];
            c[0] = a[0] * b[0] - a[1] * b[1] - a[2] * b[2] - a[3] * b[3];
            c[1] = a[0] * b[1] + a[1] * b[0] + a[2] * b[3] - a[3] * b[2];
            c[2] = a[0] * b[2] - a[1] * b[3] + a[2] * b[0] + a[3] * b[1];
            c[3] = a[0] * b[3] + a[1] * b[2] - a[2] * b[1] + a[3] * b[0];
            return c;
        }
        /// <summary>
        /// Decodes eight hex digits as a 32-bit float, with the first pair as the least significant
        /// byte. For example "0000803F" gives 0x3F800000, which is 1.0 on a little-endian machine.
        /// A string of any other length leaves all four bytes zero and returns 0.
        /// </summary>
        private float decodeFloat(String inString)
        {
            byte[] asByte = new byte[4];
            if (inString.Length == 8) {
                asByte[0] = System.Convert.ToByte(inString.Substring(0, 2), 16);
                asByte[1] = System.Convert.ToByte(inString.Substring(2, 2), 16);
                asByte[2] = System.Convert.ToByte(inString.Substring(4, 2), 16);
                asByte[3] = System.Convert.ToByte(inString.Substring(6, 2), 16);
            }
              
            int asInt = asByte[3] << 24
                | (asByte[2] & 0xFF) << 16
                | (asByte[1] & 0xFF) << 8
                | (asByte[0] & 0xFF);
            byte[] bytes = BitConverter.GetBytes(asInt);
            return BitConverter.ToSingle(bytes,0);
        }
        /// <summary>
        /// Writes the conjugate of the field q into hq as a new array. The scalar part is kept, the
        /// vector part is negated, and q itself is not changed.
        /// </summary>
        public void quatConjugate() 
        { 
            float[] conjugate = new float[4];
            conjugate[0] = q[0];
            conjugate[1] = -q[1];
            conjugate[2] = -q[2];
            conjugate[3] = -q[3];
            hq = conjugate;
        }
        /// <summary>
        /// Logs the primary radio's details and, unless equipment is already connected, sets
        /// BTStatus to 2 and starts scanbluetooth on a new thread so the form stays responsive
        /// during discovery.
        /// </summary>
        private void BTStartScan()
        {
            this.radBT1.Visible = false;
            this.radBT2.Visible = false;
            this.radBT3.Visible = false;
            error.log("setequipment Bluetooth Supported!");
            error.log("Primary Bluetooth Radio Name : " + BluetoothRadio.PrimaryRadio.Name);
            error.log("Primary Bluetooth Radio Address : " + BluetoothRadio.PrimaryRadio.LocalAddress);
            error.log("Primary Bluetooth Radio Manufacturer : " + BluetoothRadio.PrimaryRadio.Manufacturer);
            error.log("Primary Bluetooth Radio Mode : " + BluetoothRadio.PrimaryRadio.Mode);
            error.log("Primary Bluetooth Radio Software Manufacturer : " + BluetoothRadio.PrimaryRadio.SoftwareManufacturer);
            this.txtConnect.Text = "Starting bluetooth connection";
            this.txtConnect.AppendText("\r\nBT Name : " + BluetoothRadio.PrimaryRadio.Name);
            this.txtConnect.AppendText("\r\nManufacturer : " + BluetoothRadio.PrimaryRadio.Manufacturer);
            if (!(equipment.BTisConnected))
            {
                equipment.BTStatus = 2;
                Thread scansocket = new Thread(new ThreadStart(this.scanbluetooth));
                scansocket.Start();
            }
        }
        /// <summary>
        /// Pairs with BTEquipdeviceInfo using the given PIN only when the device is not already
        /// authenticated. It returns true for an already authenticated device and false only when
        /// the pair request fails.
        /// </summary>
        private bool pairDevice(String pin)
        {
            if (!equipment.BTEquipdeviceInfo.Authenticated)
            {
                this.UpdateUIFromThread(Setup.Getrmstring("Pairing", "Pairing") + "...");
                if (!BluetoothSecurity.PairRequest(equipment.BTEquipdeviceInfo.DeviceAddress, pin))
                {
                    error.log("Pairing failed!");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Runs on a worker thread, so every control update goes through UpdateUIFromThread or
        /// UpdatePNLFromThread. Each device whose name contains a known tag is collected, and the
        /// last match becomes BTEquipdeviceInfo; with exactly one match that device is already
        /// selected.
        /// </summary>
        private void scanbluetooth()
        {
            try
            {
                int i = -1;
                BluetoothClient bc = new BluetoothClient();
                this.UpdateUIFromThread(Setup.Getrmstring("Scanning", "Scanning") + "...");
                equipment.BTdevices = bc.DiscoverDevicesInRange();
                this.aBTEquipFound.Clear();
                foreach (BluetoothDeviceInfo d in equipment.BTdevices)
                {
                    if (d.DeviceName != null)
                    {
                        int iType = -1;
                        if (d.DeviceName.IndexOf("EK45BT") > -1) iType = 15;
                        if (d.DeviceName.IndexOf("EI-4BT") > -1) iType = 17;
                        if (d.DeviceName.IndexOf("EI-8BT") > -1) iType = 18;
                        if (d.DeviceName.IndexOf("MR96BT") > -1) iType = 19;
                        // Names without a known tag keep -1 and are skipped. A name that contains
                        // more than one tag takes the last matching code.
                        if (iType > 0)
                        {
                            i = iType;
                            equipment.BTEquipdeviceInfo = d;
                            this.UpdateUIFromThread(Setup.Getrmstring("Found", "Found") + " " + d.DeviceName);
                            this.aBTEquipFound.Add(d);
                        }
                    }
                }
                // The choice panel is shown only when more than one device was found.
                if (this.aBTEquipFound.Count > 1)
                {
                    this.UpdatePNLFromThread("aEK45Found");
                }
            }
            catch (System.Exception exp)
            {
                error.log("scanbluetooth " + exp.Message);
            }
        }
        /// <summary>
        /// Posts the message to vUpdateUI with BeginInvoke and returns without waiting. When called
        /// on the UI thread, InvokeRequired is false and nothing is shown.
        /// </summary>
        public void UpdateUIFromThread(String msg)
        {
            if (!this.IsDisposed && this.InvokeRequired)
            {
                UpdateUIFromThreadDelegate updateSettings = new UpdateUIFromThreadDelegate(vUpdateUI);
                Object[] vs = { msg };
                this.BeginInvoke(updateSettings, vs);
            }
        }
        private void vUpdateUI(String msg)
        {
            // The cancel button is offered only while no equipment link is up. The exact text
            // "CONNECTED" also hides the status panel.
            if (!(equipment.BTisConnected)) this.btnCancel.Visible = true;
            this.txtConnect.AppendText("\r\n" + msg);
            this.txtConnect.Refresh();
            if (msg == "CONNECTED")
            {
                this.pnlStatus.Visible = false;
            }

        }
        /// <summary>
        /// Posts to vUpdatePNL through BeginInvoke in the same way. Here too a call from the UI
        /// thread does nothing.
        /// </summary>
        public void UpdatePNLFromThread(String msg)
        {
            if (!this.IsDisposed && this.InvokeRequired)
            {
                UpdatePNLFromThreadDelegate updateSettings = new UpdatePNLFromThreadDelegate(vUpdatePNL);
                Object[] vs = { msg };
                this.BeginInvoke(updateSettings, vs);
            }
        }
        /// <summary>
        /// Shows the found devices as up to three radio buttons; devices beyond the third are not
        /// offered. msg is used only in the error log. Errors are caught and logged.
        /// </summary>
        private void vUpdatePNL(String msg)
        {
            try
            {
                this.txtConnect.Text = "Please select Bluetooth device!";
                   BluetoothDeviceInfo d;
                    d = (BluetoothDeviceInfo)this.aBTEquipFound[0];
                    this.radBT1.Text = d.DeviceName;
                    this.radBT1.Visible = true;
                    d = (BluetoothDeviceInfo)this.aBTEquipFound[1];
                    this.radBT2.Text = d.DeviceName;
                    this.radBT2.Visible = true;
                    if (this.aBTEquipFound.Count > 2)
                    {
                        d = (BluetoothDeviceInfo)this.aBTEquipFound[2];
                        this.radBT3.Text = d.DeviceName;
                        this.radBT3.Visible = true;
                    }
            }
            catch (System.Exception exp)
            {
                error.log("vUpdatePNL(" + msg + ") " + exp.Message + exp.StackTrace);
            }
        }
        /// <summary>
        /// Toggles split mode. Turning it on needs at least 10 loaded points; it then selects the
        /// first start and stop from index 0. The layout is resized in every case.
        /// </summary>
        private void mnuFileSplit_Click(object sender, System.EventArgs e)
        {
            if (mnuFileSplit.Checked)
                mnuFileSplit.Checked = false;
            else
            {
                if (Draw2D.DrawGPSpoint.Count < 10)
                {
                    DotNetPerls.BetterDialog.ShowDialog(
                               Setup.Getrmstring("MsgWarning", "Warning"),
                               Setup.Getrmstring("ExportWarning", "Please load operation data first!"), "", "", "",
                               Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                }
                else
                {
                    mnuFileSplit.Checked = true;
                    FindSplit(0, false);
                }
            }
            resize();
        }
        /// <summary>
        /// Finds the first start at or after indexstart and then the first stop after that start,
        /// both using the break time in minutes from numFileSplit.
        /// </summary>
        private void FindSplit(int indexstart, bool KeepStart)
        {
            int start = getNextStart(indexstart, (int)numFileSplit.Value);
            setStart(start);
            start = getNextStop(start, (int)numFileSplit.Value);
            setStop(start);
        }
        /// <summary>
        /// The pickers' tags hold point indices as strings, and an empty tag counts as 0. After
        /// saving, the search continues from the saved stop, so each click writes the next piece in
        /// turn.
        /// </summary>
        private void btnSaveAs_Click(object sender, System.EventArgs e)
        {
            int arraystart = 0;
            int arraystop = 0;
            if (dateTimeStart.Tag.ToString().Length > 0) arraystart = System.Convert.ToInt32(dateTimeStart.Tag);
            if (dateTimeStop.Tag.ToString().Length > 0) arraystop = System.Convert.ToInt32(dateTimeStop.Tag);
            SaveToFile(arraystart, arraystop, false);
            grpFileSplit.Tag = "";
            FindSplit(arraystop, false);
        }
        /// <summary>
        /// Moves only the stop forward, searching from the current stop index.
        /// </summary>
        private void btnNextStop_Click(object sender, System.EventArgs e)
        {
            int start = 0;
            if (dateTimeStop.Tag.ToString().Length > 0) start = System.Convert.ToInt32(dateTimeStop.Tag);
            grpFileSplit.Tag = "STOP";
            start = getNextStop(start, (int)numFileSplit.Value);
            setStop(start);
        }
        private void dateTimeStart_Enter(object sender, System.EventArgs e)
        {
            grpFileSplit.Tag = "START";
        }
        private void dateTimeStart_Leave(object sender, System.EventArgs e)
        {
        }
        private void dateTimeStop_Enter(object sender, System.EventArgs e)
        {
            grpFileSplit.Tag = "STOP";
        }
        /// <summary>
        /// Searches backward for a stop starting from the current start index, not the stop index.
        /// </summary>
        private void btnPrevStop_Click(object sender, System.EventArgs e)
        {
            int start = 0;
            if (dateTimeStart.Tag.ToString().Length > 0) start = System.Convert.ToInt32(dateTimeStart.Tag.ToString());
            int stop = getPrevStop(start, (int)numFileSplit.Value);
            setStop(stop);
        }
        private void btnPrevStart_Click(object sender, System.EventArgs e)
        {
            int start = 0;
            if (dateTimeStart.Tag.ToString().Length > 0) start = System.Convert.ToInt32(dateTimeStart.Tag.ToString());
            start = getPrevStart(start, (int)numFileSplit.Value);
            setStart(start);
        }
        /// <summary>
        /// Enables starting a log only while no log is running. With touch start on a touchscreen
        /// the touch button is enabled, otherwise Start is shown and Stop hidden.
        /// </summary>
        private void setStartLayout()
        {
            if (!bLogToFile)
            {
                tbStart1.Enabled = true;
                if (Setup.touchStart == 1 && Setup.touchscreen == 1)
                {
                    btntouchStart.Enabled = true;
                    btntouchStart.Image = imageListIcon.Images[29];
                }
                else
                {
                    tbStart1.Visible = true;
                    tbStop1.Visible = false;
                }
            }
        }
        /// <summary>
        /// Shows the point's time and date and keeps its index in Tag for the button handlers. An
        /// index outside DrawGPSpoint throws.
        /// </summary>
        private void setStart(int n)
        {
            gpspoint point = (gpspoint)Draw2D.DrawGPSpoint[n];
            dateTimeStart.Value = point.datetime;
            dateTimeStart.Tag = n.ToString();
            lblStartArray.Text = n.ToString();
            lblStartDate.Text = point.datetime.ToShortDateString();
        }
        private void setStop(int n)
        {
            gpspoint point = (gpspoint)Draw2D.DrawGPSpoint[n];
            dateTimeStop.Value = point.datetime;
            dateTimeStop.Tag = n.ToString();
            lblStopArray.Text = n.ToString();
            lblStopDate.Text = point.datetime.ToShortDateString();
        }
        /// <summary>
        /// Scans forward from arraystart for an off-to-on edge of equiponoff. With breaktime 0 the
        /// first edge wins. Otherwise an edge counts only when the equipment was off for more than
        /// breaktime minutes since the last on-to-off edge. It returns 0 when nothing matches.
        /// </summary>
        private int getNextStart(int arraystart, int breaktime)
        {
            int retval = 0;
            gpspoint point = (gpspoint)Draw2D.DrawGPSpoint[0];
            gpspoint tpoint = (gpspoint)Draw2D.DrawGPSpoint[0];
            System.DateTime dt = point.datetime;
            System.DateTime dtl = point.datetime;
            point = (gpspoint)Draw2D.DrawGPSpoint[arraystart];
            bool checkit = false;
            // From index 0 the previous point is point 0 itself, so no edge is seen there, and the
            // first edge is checked against point 0's time. From any other index an on edge is
            // only checked after an off edge has been seen.
            if (arraystart > 0) tpoint = (gpspoint)Draw2D.DrawGPSpoint[arraystart - 1];
            else checkit = true;
            for (int i = arraystart; i < Draw2D.DrawGPSpoint.Count; i++)
            {
                point = (gpspoint)Draw2D.DrawGPSpoint[i];
                if (point.equiponoff == 1 && tpoint.equiponoff == 0)
                {
                    if (breaktime == 0)
                    {
                        retval = i;
                        break;
                    }
                    else
                    {
                        // For example, with breaktime 15, switching off at 10:00 and on at 10:20
                        // is accepted. Switching on at 10:10 is rejected, and checking stays off
                        // until the next off edge.
                        if (checkit)
                        {
                            if ((point.datetime - dt).TotalMinutes > breaktime)
                            {
                                retval = i;
                                break;
                            }
                            else
                                checkit = false;
                        }
                    }
                }
                if (point.equiponoff == 0 && tpoint.equiponoff == 1)
                {
                    dt = point.datetime;
                    checkit = true;
                }
                tpoint = point;
            }
            return retval;
        }
        /// <summary>
        /// Scans backward from two points before arraystart. Because tpoint is the later sample,
        /// the first test finds starts (off at i, on at i+1) and the second finds stops. It returns
        /// the off sample just before a start, or 0 when nothing matches.
        /// </summary>
        private int getPrevStart(int arraystart, int breaktime)
        {
            if (arraystart > 1) arraystart -= 2;
            int retval = 0;
            gpspoint point = (gpspoint)Draw2D.DrawGPSpoint[0];
            gpspoint tpoint = (gpspoint)Draw2D.DrawGPSpoint[0];
            point = (gpspoint)Draw2D.DrawGPSpoint[arraystart];
            tpoint = (gpspoint)Draw2D.DrawGPSpoint[arraystart];
            System.DateTime dt = point.datetime;
            System.DateTime dtl = point.datetime;
            System.DateTime dts = point.datetime;
            int lasti = 0;
            bool checkit = false;
            bool hasstop = false;
            bool stopdate = false;
            for (int i = arraystart; i >= 0; i--)
            {
                point = (gpspoint)Draw2D.DrawGPSpoint[i];
                // lasti keeps the off sample before the most recent start found going backward,
                // and dtl keeps that sample's time for measuring the break.
                if (point.equiponoff == 0 && tpoint.equiponoff == 1)
                {
                    stopdate = true;
                    dtl = point.datetime;
                    // With a break time, the start found before the current one is returned once a
                    // long enough break lies between the two. With breaktime 0, the next earlier
                    // start after any stop is returned.
                    if (hasstop)
                    {
                        if (breaktime > 0)
                        {
                            if (checkit)
                            {
                                retval = lasti;
                                break;
                            }
                        }
                        else
                        {
                            retval = i;
                            break;
                        }
                    }
                    dts = tpoint.datetime;
                    lasti = i;
                }
                // && binds tighter than ||, so index 0 always counts as a stop, letting a break
                // that reaches the first sample qualify.
                if (point.equiponoff == 1 && tpoint.equiponoff == 0 && stopdate || i == 0)
                {
                    hasstop = true;
                    if (breaktime > 0)
                    {
                        // The break runs from the last on sample before the stop to the off sample
                        // before the later start. For example, with breaktime 15, a stop at 9:00
                        // followed by a start at 9:20 marks that later start to be returned.
                        if ((dtl - point.datetime).TotalMinutes > breaktime)
                        {
                            checkit = true;
                            if (i == 0)
                            {
                                retval = lasti;
                            }
                        }
                    }
                }
                tpoint = point;
            }
            return retval;
        }
    }
}
