/*
 * Drives the GPS connection retry loop from a timer tick and handles text read from the
 * controller, keypad and send ports. On each tick, timer1_Elapsed turns timer1 off, shows modem
 * line states and, while JHGPS.gpsconnected is false, writes device-specific start-up strings
 * before calling connect(false). Each OnRead handler gets one received string. A null string means
 * a read timeout and is only logged. Otherwise the handler routes the data by timerRaven.Tag or
 * the equipment device codes and zeroes serial2counter or serial3counter. ProcessKeyboard turns a
 * keypad message into a Setup key code for GPS_Keyboard.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.IO.Ports;
using System.Drawing;
using System.Text;

namespace ZALRERIX.GPS
{
    public partial class frmmain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Turns timer1 off at entry. Inside this method it is turned back on only in the catch
        /// block, so a tick that ends normally leaves it off.
        /// </summary>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                timer1.Enabled = false;
                // Line states come from the interface port whenever that object exists. If it
                // exists but is closed, the labels are left unchanged and the GPS port is not
                // consulted. Values show as "CTS=True" or "CTS=False".
                if (mnuGPSInfo1.Checked)
                {
                    if (serialPortINTERFACE != null)
                    {
                        if (serialPortINTERFACE.IsOpen)
                        {
                            lblCTS.Text = "CTS=" + serialPortINTERFACE.CtsHolding;
                            lblDCD.Text = "DCD=" + serialPortINTERFACE.CDHolding;
                            lblDSR.Text = "DSR=" + serialPortINTERFACE.DsrHolding;
                        }
                    }
                    else
                    {
                        if (serialPortGPS != null && serialPortGPS.IsOpen)
                        {
                            lblCTS.Text = "CTS=" + serialPortGPS.CtsHolding;
                            lblDCD.Text = "DCD=" + serialPortGPS.CDHolding;
                            lblDSR.Text = "DSR=" + serialPortGPS.DsrHolding;
                        }
                      
                    }
                }
                // With Setup.comport at -20, a null tcpipGPS makes a connect(false) call and
                // execution still falls through to the counter logic below. A connected socket
                // hides the status panel and returns with the timer off. A non-null socket that is
                // not connected falls through without that extra call.
                if (Setup.comport == -20)
                {
                    if (tcpipGPS == null)
                        connect(false);
                    else
                    if (tcpipGPS.Connected)
                    {
                        timer1.Enabled = false;
                        pnlStatus.Visible = false;
                        return;
                    }
                }
                // Counts ticks. From the sixth tick onward autobaudrate is set to 1 on every tick,
                // but the device checks below run afterwards. For "G-Rays" on tick 6 it goes 1,
                // then back to 0, with baudrate forced to 57600.
                iConnectCounter++;
                if (iConnectCounter > 5) Setup.autobaudrate = 1;

                // Both checks are substring matches, so any device name containing these words is
                // affected.
                if (Setup.device.IndexOf("G-Rays") > -1)
                {
                    Setup.autobaudrate = 0;
                    Setup.baudrate = 57600;
                }
                if (Setup.device.IndexOf("RTKLIB") > -1)
                {
                    Setup.autobaudrate = 0;
                }

                if (!JHGPS.gpsconnected)
                {
                    if (Setup.device == "Garmin 16A" || Setup.device == "Garmin 18PC 5Hz")
                    {
                        // The first tick only connects. The write here starts on the second tick,
                        // and it is repeated on every tick until the GPS connects.
                        if (iConnectCounter > 1)
                        {
                            string str;
                            str = "\x14";
                            if (serialPortGPS != null) serialPortGPS.Write(str);
                            if (Setup.comport == -11)
                            {
                                if (BTS.AutoSteerIsConnected())
                                    BTS.AutosteerBT.SendMessage(str);
                            }
                        }
                    }
                    if (Setup.device.CompareTo("Novatel Smartantenna") == 0)
                    {
                        if (iConnectCounter > 1)
                        {
                            // After the port write, str holds the second string, so the Bluetooth
                            // link gets that string. When serialPortGPS is null, str is never
                            // reassigned and the Bluetooth link gets the log command instead.
                            string str = "log gpgga ontime 0.2\r\n";
                            if (serialPortGPS != null)
                            {
                                serialPortGPS.Write(str);
                                str = "\x14";
                                serialPortGPS.Write(str);
                            }
                            if (Setup.comport == -11)
                            {
                                if (BTS.AutoSteerIsConnected())
                                    BTS.AutosteerBT.SendMessage(str);
                            }
                        }
                    }
                    if (Setup.device.CompareTo("i.Trek M7") == 0)
                    {
                        if (iConnectCounter > 1)
                        {
                            string str = "$PMTK251,,38400⨟\r\n";
                            if (serialPortGPS != null) serialPortGPS.Write(str);
                            if (Setup.comport == -11)
                            {
                                if (BTS.AutoSteerIsConnected())
                                    BTS.AutosteerBT.SendMessage(str);
                            }
                        }
                    }
                    // For "Novatel Smart-AG", when watchdogcounter exceeds 1 and this is tick 3,
                    // the counter jumps to 10. The next tick makes it 11, which is above 5, so
                    // autobaudrate becomes 1 at once instead of on tick 6.
                    if (watchdogcounter > 1)
                    {
                        if (Setup.device.CompareTo("Novatel Smart-AG") == 0)
                        {
                            if (iConnectCounter == 3) iConnectCounter = 10;
                        }
                    }
                    connect(false);   
                }

            }
            catch (Exception ex)
            {
                // The failure is logged and the timer runs again, so the connect retries go on.
                error.log("timer1_Elapsed " + ex.Message + ex.StackTrace);
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// A non-null read stops timerRaven, parses the data and restarts the timer with a fresh
        /// interval. While data keeps arriving, the timer therefore fires only after a quiet gap of
        /// 10 s for Raven or 500 ms for MicroTrak.
        /// </summary>
        private void portCONTROLLER_OnRead(string Data)
        {
            try
            {

                if (Data == null)
                {
                    error.log("TimeOut on portCONTROLLER_OnRead()!");
                }
                else
                {
                    // Casts Tag to string. A null Tag compares false, and a non-string Tag throws
                    // into the catch below.
                    if (((string)timerRaven.Tag) == "Raven")
                    {
                        timerRaven.Enabled = false;
                        Raven.RavenProcess(Data);
                        // The warning form is closed once the parser reports a message box open
                        // and data is flowing again, and the flag is cleared so this happens once.
                        if (Raven.MessageBoxOpen)
                        {
                            myfrmWarning.Close();
                            Raven.MessageBoxOpen = false;
                        }
                        timerRaven.Interval = 10000;
                        timerRaven.Enabled = true;
                    }
                    if (((string)timerRaven.Tag) == "MicroTrak")
                    {
                        timerRaven.Enabled = false;
                        MicroTrak.MicroTrakProcess(Data);
                        if (MicroTrak.MessageBoxOpen)
                        {
                            myfrmWarning.Close();
                            MicroTrak.MessageBoxOpen = false;
                        }
                        timerRaven.Interval = 500;
                        timerRaven.Enabled = true;
                    }
                    // For device 14 with checkio 1, raw data is appended to a file named after the
                    // selected field, but only while Started is true.
                    if (equipment.selequip.device == 14)
                    {
                        if (equipment.selequip.checkio == 1)
                        {
                            if (Started)
                            {
                                error.glog(Data, equipment.selfield.name + ".DAT");
                            }
                        }
                    }
                    // Device 7 is accepted from either the selected or the temporary equipment.
                    if (equipment.selequip.device == 7 || equipment.tempequip.device == 7)
                    {
                        
                        error.log("Update1");
                        UpdateEquipData(Data, 7);
                        
                    }
                    if (equipment.selequip.device == 13) UpdateEquipData(Data, 13);
                    // Zeroed on every non-null read, including reads that matched no device branch
                    // above.
                    serial2counter = 0;
                }
            }
            catch (Exception m)
            {
                error.log(m.ToString() + "\r\n" + m.StackTrace);
            }
        }

        private void portKeyboard_OnRead(string Data)
        {
            try
            {

                if (Data == null)
                {
                    error.log("TimeOut on portKeyboard_OnRead()!");
                }
                else
                {
                    ProcessKeyboard(Data);
                }

            }
            catch (Exception m)
            {
                error.log(m.ToString() + "\r\n" + m.StackTrace);
            }
        }

        private void portKeyboard_OnWritten(int bytes_written)
        {
        }

        /// <summary>
        /// Debounces by time. A message within 200 ms of the last accepted one is dropped, and
        /// dLastKey moves only on accepted messages. An empty string, or a '$' message shorter than
        /// 3 characters, throws here outside the inner try, and the caller logs it.
        /// </summary>
        private void ProcessKeyboard(string data)
        {
            TimeSpan aDiff = DateTime.Now - dLastKey;
            if (aDiff.TotalMilliseconds < 200)
                return;

            dLastKey = DateTime.Now;

            int i, keyselected;
            i = 0;
            keyselected = 0;
            // Drops the prefix. Any message starting with "$FB" is ignored; other '$' messages
            // lose 4 characters and the rest lose 2, so "$AB:7" and "K:7" both leave "7".
            if (data[0] == '$')
            {
                if ((data[1] == 'F') && (data[2] == 'B')) return;
                data = data.Substring(4);
            }
            else
                data = data.Substring(2);
            if (data == "Starting")
            {
                error.log("Keyboard found, starting... " + Setup.Keyboardcomport);
            }
            else
            {
                try
                {
                    byte bt = (byte)data[0];
                    // Codes 48–59 are '0' to ';'. If the rest is not a plain integer,
                    // Convert.ToInt32 throws into the catch below.
                    if ((bt >= 48) && (bt <= 59))
                    {
                        i = Convert.ToInt32(data);
                        // Except for devices 15 and 22 the key number is shifted down by 4, so "9"
                        // becomes 5 and selects Setup.Key5.
                        if ((equipment.selequip.device != 15) && (equipment.selequip.device != 22))
                            i -= 4;
                        // Keeps a short history. Once the string exceeds 14 characters it is
                        // cleared before the new "n," is added.
                        if (EK45.lastpressedkey.Length > 14)
                            EK45.lastpressedkey = "";
                        EK45.lastpressedkey += i.ToString() + ",";
                        // 0 maps to 100 and 1–10 to Setup.Key1–Key10. Any other number leaves
                        // keyselected at 0, and GPS_Keyboard(0) is still called.
                        switch (i)
                        {
                            case 0: keyselected = 100; break;
                            case 1: keyselected = Setup.Key1; break;
                            case 2: keyselected = Setup.Key2; break;
                            case 3: keyselected = Setup.Key3; break;
                            case 4: keyselected = Setup.Key4; break;
                            case 5: keyselected = Setup.Key5; break;
                            case 6: keyselected = Setup.Key6; break;
                            case 7: keyselected = Setup.Key7; break;
                            case 8: keyselected = Setup.Key8; break;
                            case 9: keyselected = Setup.Key9; break;
                            case 10: keyselected = Setup.Key10; break;
                        }
                        GPS_Keyboard(keyselected);
                        if (Setup.LogEK45)
                        {
                            error.writetolog("EK45.log", "GPS_Keyboard(" + keyselected.ToString() + ")", true);
                        }

                        error.writedebug("EK-45 ProcessKeyboard (" + keyselected.ToString() + ") " + data);
                    }
                }
                catch (Exception err)
                {
                    error.log(err.Message + "\r\n" + err.StackTrace);
                    error.log("ProcessKeyboard() keyselected=" + keyselected.ToString());
                    error.log("ProcessKeyboard() data=" + data);
                }
            }
        }

        private void portKeyboard_OnForceClose(int code)
        {
            error.log("ForceWClose " + code.ToString());
        }

        private void portW_OnWritten(int bytes_written)
        {
        }

        private void portW_OnForceClose(int code)
        {
            error.log("ForceWClose " + code.ToString());
        }

        /// <summary>
        /// The rate label turns red for any AutoCalStatus other than 1. Black is assigned only when
        /// the colour differs.
        /// </summary>
        private void UpdateAutoCalStatus()
        {
            if (autocal.AutoCalStatus != 1)
            {
                lblRate.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                if (lblRate.ForeColor != System.Drawing.Color.Black)
                {
                    lblRate.ForeColor = System.Drawing.Color.Black;
                }
            }
        }


        /// <summary>
        /// serial3counter is zeroed on every non-null read. Branches are chosen by deviceWrite on
        /// the selected or temporary equipment, and both branches can run for the same data when
        /// the two objects hold 1 and 2.
        /// </summary>
        private void portSEND1_OnRead(string Data)
        {
            try
            {
                if (Data == null)
                {
                    error.log("TimeOut on portSEND1_OnRead()!");
                }
                else
                {
                    serial3counter = 0;
                    if (equipment.selequip.deviceWrite == 1 || equipment.tempequip.deviceWrite == 1)
                    {
                        serial2counter = 0;
                        if (ZALRERIX.GPS.Setup.appname == "HeliGPS")
                        {

                            if (equipment.selequip.deviceWrite == 1 || equipment.tempequip.deviceWrite == 1)
                            {
                                autocal.ProcessData(Data);
                                UpdateAutoCalStatus();
                            }
                        }
                        else
                        {
                            // Here timerRaven is retagged and stopped, and nothing in this method
                            // restarts it.
                            timerRaven.Tag = "OPTIMA";
                            timerRaven.Enabled = false;
                            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                            Byte[] bytes = enc.GetBytes(Data);
                            // Data needs at least 9 characters. Kit108Input is 0 only when
                            // characters 7 and 8 are both NUL (char code 0); otherwise it is 1.
                            if (Data.Length > 8)
                            {
                                if ((Data[7] == 0) && (Data[8] == 0))
                                {
                                    equipment.Kit108Input = 0;
                                }
                                else
                                    equipment.Kit108Input = 1;
                            }
                        }
                    }
                    
                    if (equipment.selequip.deviceWrite == 2 || equipment.tempequip.deviceWrite == 2)
                    {
                        // timerAUTOBOOM is paused while the reply is handled and resumed at the
                        // end. An exception in between jumps to the catch and leaves it stopped.
                        timerAUTOBOOM.Enabled = false;
                        equipment.Kit108Data = Data;
                        int ipos = Data.IndexOf("#");
                        if (ipos > -1)
                        {
                            // Takes the 3 characters starting at '#'. Fewer than 3 characters from
                            // there throws. A pending serialPortSEND1tobesend is written once when
                            // a '#' reply arrives, and it is cleared even if the write fails.
                            string scmd = Data.Substring(ipos, 3);
                            if (serialPortSEND1tobesend.Length > 0)
                            {

                                try
                                {
                                    serialPortSEND1.Write(serialPortSEND1tobesend);
                                }
                                catch { }
                                serialPortSEND1tobesend = "";
                            }
                            if (scmd == "#I0")
                            {
                                // The input is the character three places after the first '\r'
                                // following '#', minus 48. For "#I0\r\nx5" that character is '5',
                                // giving 5.
                                ipos = Data.IndexOf('\r', ipos);
                                byte input = (byte)(Data[ipos + 3] - 48);
                                equipment.Kit108Input = input;
                            }
                            if (scmd == "#S0")
                            {
                                // Characters two and three after '\r' are compared with
                                // lastsendstr[1] and [2]. On a mismatch lastsendstr is written
                                // once and then set to "123", which blocks further resends until
                                // another value is stored.
                                if (lastsendstr.Length > 1)
                                {
                                    ipos = Data.IndexOf('\r', ipos);
                                    if (Data[ipos + 2] != lastsendstr[1] || Data[ipos + 3] != lastsendstr[2])
                                    {
                                        if (lastsendstr != "123")
                                        {
                                            try
                                            {
                                                serialPortSEND1.Write(lastsendstr);
                                            }
                                            catch { }
                                            lastsendstr = "123";
                                        }
                                    }
                                }
                            }
                        }
                        timerAUTOBOOM.Enabled = true;
                    }
                     

                }
            }
            catch (Exception err)
            {
                error.log("portSEND1_OnRead(" + Data + "\r\n" + err.ToString() + "\r\n" + err.StackTrace);
            }
        }

        private void port_OnWritten(int bytes_written)
        {
            if (JHGPS.gpsconnected)
            {

            }
        }
    }
}
