/*
 * Turns the current implement state into four by-reference outputs: iEquip as a 0/1 on flag,
 * boom18 and boom28 as section bitmasks with bit 0 as the first section, and masteroff.
 * setONOFFsize clears boom18, boom28 and iEquip first. It then runs a chain of independent
 * if-blocks keyed on mequip.device, each reading one source: the panel state, serial modem-status
 * lines, Delcom USB reply packets, or the boom and rate fields of EK45, MicroTrak, LH5000, Raven
 * and equipment. The blocks are not chained with else, so a later block overwrites what an earlier
 * one assigned. Write-back and spot-spray rules at the end adjust the result last. An exception
 * disables Delcom reading and sets equipment.selequip.device to 0.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using ZALRERIX;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        #region Init
        /// <summary>
        /// masteroff is not reset on entry. It keeps the caller's value unless the device 1 branch
        /// (with sections or a wired main), the 5/19 branch, the 12 branch or a write-back rule
        /// assigns it. In mequip, device selects the branch and nobooms gives the section count.
        /// wiredmain says whether the main on/off is read from an input, and mainonat12Volt and
        /// boomonat12Volt give the polarity of the main and section inputs.
        /// </summary>
        public void setONOFFsize(equipmentstruc mequip, ref byte iEquip, ref byte boom18, ref byte boom28, double speedinkmh, ref bool masteroff)
        {
            //iEquip  is actual on/off indication of equipment
            //BOOM18 out stop/start primary Each machine is different
            //BOOM28 out stop/start secondary Each machine is different
            try
            {
                // Outputs start cleared so each branch only sets what it reads. Take a device code
                // that matches no branch, with tempDisableDelcom and disableEquipReading both 0:
                // it ends with all three outputs at 0, unless opmode 4 spot spraying sets them.
                boom18 = 0;
                boom28 = 0;
                if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("setONOFFsize( device=" + mequip.device + " boom18=" + boom18);

                iEquip = 0;

                // In opmode 4 the panel fallback below is skipped entirely. iEquip starts at 1
                // only while spotsprayStatus is 1, and the spot-spray block at the end can still
                // change it.
                if (Setup.opmode == 4)
                {
                    if (equipment.spotsprayStatus == 1)
                        iEquip = 1;
                }
                else
                {
                    // The panel fallback runs for device 0, and also whenever Delcom reading is
                    // temporarily disabled or equipment reading is disabled, whatever
                    // mequip.device is. With only tempDisableDelcom set, the device blocks below
                    // still run and overwrite whatever they assign. For example, device 1 with no
                    // booms and no wired main assigns nothing, so the panel values survive.
                    if (mequip.device == 0 || Setup.tempDisableDelcom == 1 || equipment.disableEquipReading == 1)
                    {
                        // The on state comes from comparing the status-strip text with the
                        // localised "ON" string from Setup.Getrmstring, so it follows what the
                        // toolbar currently shows rather than any hardware input.
                        if (toolStripStatusONOFF.Text == Setup.Getrmstring("ON", "ON"))
                        {
                            iEquip = 1;
                        }
                        else
                        {
                            iEquip = 0;
                        }
                        // PanelClicked is consumed by clearing it; nothing else in this method
                        // acts on it.
                        if (equipment.PanelClicked)
                        {
                            equipment.PanelClicked = false;
                        }
                        boom18 = equipment.PanelBoom18;
                        boom28 = equipment.PanelBoom28;
                        // With automatic boom control engaged, the manual panel sections are
                        // ignored and both masks are forced to 0. iEquip keeps the value taken
                        // from the status text.
                        if (equipment.autoboomengaged)
                        {
                            boom18 = 0;
                            boom28 = 0;
                        }
                    }
                }
                // Device 1 reads switches through RS-232 modem-status lines. ar holds the
                // carrier-detect state and defaults to true, so with no usable port it behaves
                // like a high line. Nothing here runs when nobooms and wiredmain are both 0, which
                // leaves the cleared outputs, or the panel values, in place.
                if (mequip.device == 1 && equipment.disableEquipReading == 0)
                {
                    bool ar = true;
                    if (mequip.nobooms > 0 || mequip.wiredmain == 1)
                    {
                        // A non-zero comport selects the dedicated serialPortINTERFACE. Comport 0
                        // reuses serialPortGPS, which is not opened here and is only sampled if it
                        // is already open.
                        if (mequip.comport != 0)
                        {
                            if (serialPortINTERFACE != null)
                            {
                                // The interface port is opened on the first call that finds it
                                // closed, and only for a positive comport. It opens at 4800 baud
                                // with 2 s timeouts, DTR raised and RTS low. The 500 ms sleep
                                // after Open delays the first carrier-detect read and blocks the
                                // calling thread for that time.
                                if (!serialPortINTERFACE.IsOpen && mequip.comport > 0)
                                {
                                    serialPortINTERFACE.PortName = "COM" + mequip.comport;
                                    serialPortINTERFACE.BaudRate = 4800;
                                    serialPortINTERFACE.ReadTimeout = 2000;
                                    serialPortINTERFACE.WriteTimeout = 2000;
                                    serialPortINTERFACE.DtrEnable = true;
                                    serialPortINTERFACE.RtsEnable = false;
                                    serialPortINTERFACE.Open();
                                    Thread.Sleep(500);
                                }
                                ar = serialPortINTERFACE.CDHolding;
                            }
                        }
                        else
                        {
                            if (serialPortGPS != null)
                            {
                                if (serialPortGPS.IsOpen)
                                {
                                    // DTR is raised on the shared GPS port each time, before its
                                    // carrier line is read.
                                    serialPortGPS.DtrEnable = true;
                                    ar = serialPortGPS.CDHolding;
                                }
                            }
                        }
                        // masteroff is cleared before the wired-main test. So with wiredmain 0 and
                        // nobooms above 0, the section lines below are always read.
                        masteroff = false;
                        // Wired-main truth table. CD high with mainonat12Volt 1, or CD low with
                        // mainonat12Volt 0, gives iEquip 1 and masteroff false. The other two
                        // cases give iEquip 0, masteroff true and both masks 0. boom18 = 255 marks
                        // every section on; in the low-line case it is set only when nobooms is 0,
                        // and with sections configured boom18 is rebuilt from the lines below
                        // anyway.
                        if (mequip.wiredmain == 1)
                        {
                            if (ar == true)  //main equipment is ON
                            {
                                if (mequip.mainonat12Volt == 1) //main is "on" at 12 Volt so its ON
                                {
                                    iEquip = 1;
                                    boom18 = 255;
                                    masteroff = false;
                                }
                                else  //main is off at 12 volt 
                                {
                                    iEquip = 0;
                                    boom18 = 0;
                                    boom28 = 0;
                                    masteroff = true;
                                }
                            }
                            else //main equipment is off
                            {
                                if (mequip.mainonat12Volt == 1) //main is "on" at 12 Volt so its OFF
                                {
                                    iEquip = 0;
                                    boom18 = 0;
                                    boom28 = 0;
                                    masteroff = true;
                                }
                                else  //main is off at 12 volt so its ON
                                {
                                    iEquip = 1;
                                    if (mequip.nobooms == 0)
                                        boom18 = 255;
                                    masteroff = false;
                                }
                            }
                        }
                        // Section bits are rebuilt from 0 using three modem-status lines: CTS, CD,
                        // and DSR (held in dtrboom). A master-off result skips this block, so the
                        // zeros set above stand.
                        if (mequip.nobooms > 0 && !masteroff)
                        {
                            boom18 = 0;
                            bool ctsboom = false;
                            bool carrierboom = false;
                            bool dtrboom = false;
                            // The port is chosen as for the main line: the interface port when
                            // comport is non-zero, otherwise the GPS port if it is open. If the
                            // chosen port is null, or the GPS port is closed, all three lines stay
                            // false.
                            if (mequip.comport != 0)
                            {
                                if (serialPortINTERFACE != null)
                                {
                                    serialPortINTERFACE.DtrEnable = true;
                                    ctsboom = serialPortINTERFACE.CtsHolding;
                                    carrierboom = serialPortINTERFACE.CDHolding;
                                    dtrboom = serialPortINTERFACE.DsrHolding;
                                }
                            }
                            else
                            {
                                if (serialPortGPS != null)
                                {
                                    if (serialPortGPS.IsOpen)
                                    {
                                        serialPortGPS.DtrEnable = true;
                                        ctsboom = serialPortGPS.CtsHolding;
                                        carrierboom = serialPortGPS.CDHolding;
                                        dtrboom = serialPortGPS.DsrHolding;
                                    }
                                }
                            }
                            // With boomonat12Volt 1 a high line means the section is on: CTS sets
                            // bit 0, CD bit 1 and DSR bit 2, and with a wired main the main's CD
                            // state is copied into bit 3 too. Example: nobooms 3, wiredmain 0, CTS
                            // high, CD low and DSR high give 0x01 | 0x04 = 5, so iEquip becomes 1.
                            if (mequip.boomonat12Volt == 1)
                            {
                                // With exactly one section and a wired main, CTS is not read and
                                // bit 0 stays 0. The CD line that carries the main still sets bit
                                // 1.
                                if (!(mequip.nobooms == 1 && mequip.wiredmain == 1))
                                {
                                    if (ctsboom == true)
                                    {
                                        boom18 = (byte)(boom18 | 0x01);
                                    }
                                    else
                                    {
                                        boom18 = (byte)(boom18 & 0xfe);
                                    }
                                }
                                if (carrierboom == true)
                                {
                                    boom18 = (byte)(boom18 | 0x02);
                                }
                                else
                                {
                                    boom18 = (byte)(boom18 & 0xfd);
                                }
                                if (dtrboom == true)
                                {
                                    boom18 = (byte)(boom18 | 0x04);
                                }
                                else
                                {
                                    boom18 = (byte)(boom18 & 0xfb);
                                }
                                if (mequip.wiredmain == 1)
                                {
                                    if (ar == true)
                                    {
                                        boom18 = (byte)(boom18 | 0x08);
                                    }
                                    else
                                    {
                                        boom18 = (byte)(boom18 & 0xf7);
                                    }
                                }							
                            }
                            else
                            {
                                // Inverted polarity: a low line means the section is on. When
                                // Setup.appname matches the string tested here, bit 0 comes from
                                // the carrier line (ar) instead of CTS.
                                if (!(mequip.nobooms == 1 && mequip.wiredmain == 1))
                                {
                                    if (Setup.appname == "HeliGPS")
                                    {
                                        if (ar == false)
                                        {
                                            boom18 = (byte)(boom18 | 0x01);
                                        }
                                        else
                                        {
                                            boom18 = (byte)(boom18 & 0xfe);
                                        }
                                        // EK45Mode turns the low two bits into a mode code. Only
                                        // bit 0 has been written at this point, so x is 0 or 1. In
                                        // mode 1, x = 1 gives boom18 3 and x = 0 gives 0.
                                        if (Setup.EK45Mode == 1)
                                        {
                                            byte x = (byte)(boom18 & 0x03);
                                            if (x == 1) boom18 = 3; //on0box
                                            if (x == 3) boom18 = 2; //on2box
                                            if (x == 2 || x == 0) boom18 = 0; //off
                                        }
                                        // In mode 3 the same two values of x are reachable: x = 1
                                        // gives 2 and x = 0 gives 0. Bit 1 is set or cleared after
                                        // this remap.
                                        if (Setup.EK45Mode == 3)
                                        {
                                            byte x = (byte)(boom18 & 0x03);
                                            if (x == 3) boom18 = 3;  //prim
                                            if (x == 1) boom18 = 2; //sec
                                            if (x == 2 || x == 0) boom18 = 0; //off
                                        }
                                    }
                                    else
                                    {
                                        // Other app names take bit 0 from CTS, with low meaning
                                        // on.
                                        if (ctsboom == false)
                                        {
                                            boom18 = (byte)(boom18 | 0x01);
                                        }
                                        else
                                        {
                                            boom18 = (byte)(boom18 & 0xfe);
                                        }
                                    }
                                }
                                // For the app name tested here, bit 1 comes from DSR and CD is not
                                // used for sections. Other names take bit 1 from CD and bit 2 from
                                // DSR, low meaning on in both cases.
                                if (Setup.appname == "HeliGPS")
                                {
                                    if (dtrboom == false)
                                    {
                                        boom18 = (byte)(boom18 | 0x02);
                                    }
                                    else
                                    {
                                        boom18 = (byte)(boom18 & 0xfd);
                                    }
                                }
                                else
                                {
                                    if (carrierboom == false)
                                    {
                                        boom18 = (byte)(boom18 | 0x02);
                                    }
                                    else
                                    {
                                        boom18 = (byte)(boom18 & 0xfd);
                                    }
                                    if (dtrboom == false)
                                    {
                                        boom18 = (byte)(boom18 | 0x04);
                                    }
                                    else
                                    {
                                        boom18 = (byte)(boom18 & 0xfb);
                                    }
                                }
                                // Without a wired main, a low carrier line turns on bit 3 as a
                                // further section. With a wired main, bit 3 is cleared in this
                                // polarity, whereas the high-polarity branch copies the main state
                                // into bit 3.
                                if (mequip.wiredmain == 0)
                                {
                                    if (ar == false)
                                    {
                                        boom18 = (byte)(boom18 | 0x08);
                                    }
                                    else
                                    {
                                        boom18 = (byte)(boom18 & 0xf7);
                                    }
                                }
                                else boom18 = (byte)(boom18 & 0xf7);
                            }
                            // When no section bit is set, the implement counts as off, even if the
                            // main is on; with a section bit set it counts as on, wired main or not.
                            if (boom18 == 0) iEquip = 0;
                            if (boom18 > 0) iEquip = 1;
                        }
                    }
                }
                // Devices 7, 15, 21 and 22 take the section mask directly from EK45.boom18 as it
                // stands. iEquip is raised when any bit is set but is not cleared here, and boom28
                // stays 0.
                if ((mequip.device == 7 || mequip.device == 15 || mequip.device == 21 || mequip.device == 22) && equipment.disableEquipReading == 0)  //EK45  BJC600 -840P - JC3000
                {
                    if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("boom18=" + boom18 + "  mequip.boomonat12Volt=" + mequip.boomonat12Volt);
                    boom18 = EK45.boom18;
                    if (boom18 == 15) Console.WriteLine("EK45.boom18=" + boom18);
                    if (boom18 > 0) iEquip = 1;
                    if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("boom18=" + boom18 + "  mequip.boomonat12Volt=" + mequip.boomonat12Volt);
                }
                // Devices 5 and 19 read the MicroTrak fields. For device 5 only, timerRaven is
                // started with an 800 ms interval once the controller port is open. It is not
                // stopped here, so once the timer is running this check is skipped.
                if ((mequip.device == 5 || mequip.device == 19) && equipment.disableEquipReading == 0)  //raven
                {
                    if (timerRaven.Enabled == false)
                    {
                        if (mequip.device == 5)
                        {
                            if (serialPortCONTROLLER != null)
                            {
                                if (serialPortCONTROLLER.IsOpen)
                                {
                                    timerRaven.Interval = 800;
                                    timerRaven.Enabled = true;
                                }
                            }
                        }
                    }
                    boom18 = MicroTrak.boom18;
                    boom28 = MicroTrak.boom28;
                    // Sections beyond nobooms are masked out for counts 1 to 5; for example,
                    // nobooms 3 keeps 0x07. Any other count, including 0, leaves MicroTrak.boom18
                    // unmasked, and boom28 is never masked.
                    switch (mequip.nobooms)
                    {
                        case 1: boom18 = (byte)(boom18 & 0x01); break;
                        case 2: boom18 = (byte)(boom18 & 0x03); break;
                        case 3: boom18 = (byte)(boom18 & 0x07); break;
                        case 4: boom18 = (byte)(boom18 & 0x0f); break;
                        case 5: boom18 = (byte)(boom18 & 0x1f); break;
                    }
                    // MicroTrak.mainONOFF decides masteroff. With the main on but both masks 0,
                    // the implement still counts as off (iEquip 0) while masteroff stays false.
                    if (MicroTrak.mainONOFF == true)
                    {
                        iEquip = 1;//equipment on
                        masteroff = false;
                        if (boom18 == 0 && boom28 == 0) iEquip = 0;//all booms off
                    }
                    else  //main is off
                    {
                        iEquip = 0;
                        masteroff = true;
                        boom18 = 0;
                        boom28 = 0;
                    }

                    // Rate-deviation colour: inc is ratechange percent of baserate, and each
                    // further inc of deviation moves one band. Example: baserate 100 and
                    // ratechange 10 give inc 10. Actual 125 gives diff 25, under 30, so mcolor 2;
                    // actual 75 gives the matching band below target, mcolor 4. With baserate 0,
                    // inc is 0 and every diff falls to the last band, 8 or 9.
                    if (boom18 > 0 && mequip.colorchange == 1)
                    {
                        byte mcolor = 0;
                        {//micro
                            double inc = ((MicroTrak.baserate) / 100d * mequip.ratechange);
                            double diff = MicroTrak.actual_rate - MicroTrak.baserate;
                            bool neg = false;
                            if (diff < 0) { neg = true; diff = diff * -1; }
                            if (diff < inc) mcolor = 0;
                            else if (diff < inc * 2) { if (neg) mcolor = 6; else mcolor = 3; }
                            else if (diff < inc * 3) { if (neg) mcolor = 4; else mcolor = 2; }
                            else if (diff < inc * 4) { if (neg) mcolor = 7; else mcolor = 5; }
                            else { if (neg) mcolor = 9; else mcolor = 8; }
                        }

                        // Draw2D.setfillcolor is called only when the band changes, using
                        // MicroTrak.lastcolor as the remembered value. Each controller class keeps
                        // its own lastcolor.
                        if (MicroTrak.lastcolor != mcolor)
                        {
                            Draw2D.setfillcolor(mcolor);
                            MicroTrak.lastcolor = mcolor;
                        }
                    }
                    // The status-bar rate text is rewritten only when actual_rate differs from the
                    // last shown value, with one decimal; 12.345 shows as AR=12.3.
                    if (MicroTrak.lastactual_rate != MicroTrak.actual_rate)
                    {
                        MicroTrak.lastactual_rate = MicroTrak.actual_rate;
                        toolStripStatusRATE.Text = "AR=" + MicroTrak.actual_rate.ToString("0.0");
                    }
                }
                // Device 12 is polled. A status request is written when LH5000.Ready is set, or on
                // the first call more than 800 ms after the last request, so a missing reply does
                // not stop polling. Ready is cleared after each write.
                if (mequip.device == 12 && equipment.disableEquipReading == 0)  //lh 5000
                {
                    if (serialPortCONTROLLER != null)
                    {
                        if (serialPortCONTROLLER.IsOpen)
                        {
                            TimeSpan pz = DateTime.Now - serialPortCONTROLLERLastRequest;
                            if (LH5000.Ready || pz.TotalMilliseconds > 800)
                            {
                                serialPortCONTROLLER.Write(LH5000.GetLH5000cmd(LH5000.LH5000V4_SERIAL_ACTUAL_IMPLEMENT_STATUS, 0));
                                serialPortCONTROLLERLastRequest = DateTime.Now;
                                LH5000.Ready = false;
                            }
                        }
                    }
                    // This branch reads no section inputs. The main state alone decides, with 255
                    // marking every primary section on and boom28 left at 0.
                    if (LH5000.mainONOFF == true)
                    {
                        iEquip = 1;
                        masteroff = false;
                        boom18 = 255;//all booms on
                    }
                    else  //main is off
                    {
                        iEquip = 0;
                        masteroff = true;
                        boom18 = 0;
                        boom28 = 0;
                    }

                    // The colour code here is fixed at 0, so setfillcolor runs only when
                    // LH5000.lastcolor holds some other value.
                    if (boom18 > 0 && mequip.colorchange == 1)
                    {
                        byte mcolor = 0;
                        mcolor = 0;
                        if (LH5000.lastcolor != mcolor)
                        {
                            Draw2D.setfillcolor(mcolor);
                            LH5000.lastcolor = mcolor;
                        }
                    }
                    if (LH5000.lastactual_rate != LH5000.actual_rate)
                    {
                        LH5000.lastactual_rate = LH5000.actual_rate;
                        toolStripStatusRATE.Text = "AR=" + LH5000.actual_rate.ToString("0.0");
                    }
                }
                // Device 14 only makes sure the controller port exists. It opens the port through
                // setupportCONTROLLER, using the comport and baudrate from equipment.selequip
                // rather than from mequip. No section state is read, so the outputs stay as
                // cleared.
                if (mequip.device == 14 && equipment.disableEquipReading == 0)   //ECSurveyor
                {
                    if (serialPortCONTROLLER == null)
                    {
                        setupportCONTROLLER("ECSurveyor", equipment.selequip.comport, equipment.selequip.baudrate, "", true);
                    }
                    else
                    {
                    }
                }
                if ((mequip.device == 17 || mequip.device == 18) && equipment.disableEquipReading == 0)  //CombineM
                {
                    // The input byte is inverted first. The 12 V polarity flags then invert it
                    // again when needed. With a wired main, only bit 0 survives, and for
                    // mainonat12Volt a main that is on sets all bits, so every section reads as on.
                    boom18 = (byte)(~equipment.EIBTboom18);
                    // Example with wiredmain 1 and mainonat12Volt 1: EIBTboom18 0x06 inverts to
                    // 0xF9, keeping bit 0 as 1, and that non-zero value becomes 0, so every
                    // section is off. EIBTboom18 0x07 gives 0 and then 0xFF. With mainonat12Volt
                    // 0, a 1 stays 1, so only the first section is on.
                    if (mequip.wiredmain == 1)  //Master is actually ON so set all booms as on
                    {
                        boom18 = (byte)(boom18 & 0x01);
                        if (mequip.mainonat12Volt == 1) boom18 = (byte)(boom18 == 0 ? 0xff : 0); ;
                    }
                    else
                    {
                        // Example without a wired main: EIBTboom18 0x05 inverts to 0xFA. With
                        // boomonat12Volt 1 it is inverted back to 0x05, sections 1 and 3. With
                        // boomonat12Volt 0 it stays 0xFA, which nobooms 3 masks to 0x02.
                        if (mequip.boomonat12Volt == 1) boom18 = (byte)(~boom18); ;
                    }
                    // The masks keep the low nobooms bits for counts 1 to 8; a count of 0 or more
                    // than 8 keeps every bit. iEquip is raised by any remaining bit but is never
                    // cleared here.
                    if (mequip.nobooms == 1) boom18 = (byte)(boom18 & 0x01);
                    if (mequip.nobooms == 2) boom18 = (byte)(boom18 & 0x03);
                    if (mequip.nobooms == 3) boom18 = (byte)(boom18 & 0x07);
                    if (mequip.nobooms == 4) boom18 = (byte)(boom18 & 0x0f);
                    if (mequip.nobooms == 5) boom18 = (byte)(boom18 & 0x1f);
                    if (mequip.nobooms == 6) boom18 = (byte)(boom18 & 0x3f);
                    if (mequip.nobooms == 7) boom18 = (byte)(boom18 & 0x7f);
                    if (mequip.nobooms == 8) boom18 = (byte)(boom18 & 0xff);
                    if (boom18 > 0) iEquip = 1;
                }
                // Devices 2 and 20 copy the Raven masks and set iEquip from whether either mask
                // has a bit set. masteroff is not assigned in this branch.
                if ((mequip.device == 2 || mequip.device == 20) && equipment.disableEquipReading == 0)  //raven
                {
                    boom18 = Raven.boom18;
                    boom28 = Raven.boom28;
                    if (boom18 == 0 && boom28 == 0) iEquip = 0;
                    else iEquip = 1;
                    if (Raven.lastactual_rate != Raven.actual_rate)
                    {
                        Raven.lastactual_rate = Raven.actual_rate;
                        toolStripStatusRATE.Text = "AR=" + Raven.actual_rate.ToString("0.0");
                    }

                    if (boom18 > 0 && mequip.colorchange == 1)
                    {
                        byte mcolor = 0;
                        // For these two versionID values the colour comes from bit pairs of
                        // Raven.product rather than from rate deviation. The checks run in order
                        // and later ones overwrite earlier ones. Product 0x3C gives 2, then 1,
                        // then 11 because the 0x30 pair is also set. Product 0x3F restarts at 0 in
                        // the 0x03 check and ends at 6 from the 0x30 pair.
                        if (Raven.versionID == "014" || Raven.versionID == "047")
                        {
                            if ((Raven.product & 0x30) > 0) { mcolor = 2; }
                            if ((Raven.product & 0x0C) > 0)
                            {
                                mcolor = 1;
                                if ((Raven.product & 0x30) > 0) mcolor = 11;
                            }
                            if ((Raven.product & 0xC0) > 0)
                            {
                                mcolor = 3;
                                if ((Raven.product & 0x30) > 0) mcolor = 9;
                            }
                            if ((Raven.product & 0x300) > 0) { mcolor = 4; }
                            if ((Raven.product & 0x03) > 0)
                            {
                                mcolor = 0;
                                if ((Raven.product & 0x0C) > 0) { mcolor = 5; }
                                if ((Raven.product & 0x30) > 0) { mcolor = 6; }
                                if ((Raven.product & 0xC0) > 0) { mcolor = 7; }
                                if ((Raven.product & 0x300) > 0) { mcolor = 8; }
                            }
                        }
                        else
                        {
                            {//raven
                                // Other Raven versions use the same rate bands as the MicroTrak
                                // branch, computed from Raven.baserate and Raven.actual_rate.
                                double inc = ((Raven.baserate) / 100d * mequip.ratechange);
                                double diff = Raven.actual_rate - Raven.baserate;
                                bool neg = false;
                                if (diff < 0) { neg = true; diff = diff * -1; }
                                if (diff < inc) mcolor = 0;
                                else if (diff < inc * 2) { if (neg) mcolor = 6; else mcolor = 3; }
                                else if (diff < inc * 3) { if (neg) mcolor = 4; else mcolor = 2; }
                                else if (diff < inc * 4) { if (neg) mcolor = 7; else mcolor = 5; }
                                else { if (neg) mcolor = 9; else mcolor = 8; }
                            }
                        }

                        if (Raven.lastcolor != mcolor)
                        {
                            Draw2D.setfillcolor(mcolor);
                            Raven.lastcolor = mcolor;
                        }
                    }
                }
                // This block is skipped once tempDisableDelcom is set, which either catch below
                // does. After one exception, outside opmode 4, the panel fallback above supplies
                // the state instead.
                if ((mequip.device == 3 || mequip.device == 8 || mequip.device == 9 || mequip.device == 10 || mequip.device == 11) && Setup.tempDisableDelcom == 0 && equipment.disableEquipReading == 0)
                {


                    // With no open handle, the cached masks are returned and an open is attempted,
                    // with iEquip following the cached boom18. If the handle is non-zero
                    // afterwards, the read below runs in the same call.
                    if (equipment.hDelcomUSB == 0 && Setup.tempDisableDelcom == 0)
                    {
                        boom18 = equipment.DelcomBoom18;
                        boom28 = equipment.DelcomBoom28;
                        equipment.OpenDelcom(false, false);
                        if (boom18 > 0) iEquip = 1;
                    }

                    try
                    {
                        if (equipment.hDelcomUSB != 0)
                        {

                            // A non-zero DelcomError from the previous call counts towards a
                            // reset: once the counter passes 15, the device is closed and reopened
                            // by name. The counter is not cleared at the reopen, so every later
                            // failing call reopens again until a read succeeds and clears it.
                            if (equipment.DelcomError != 0)  //resat device
                            {
                                equipment.DelcomErrorCounter++;
                                if (equipment.DelcomErrorCounter > 15)
                                {
                                    Delcom.DelcomCloseDevice(equipment.hDelcomUSB);
                                    error.log("Closing Delcom ! equipment.DelcomError=" + equipment.DelcomError);
                                    equipment.hDelcomUSB = Delcom.DelcomOpenDevice(equipment.DelcomDeviceName, 0);
                                }
                            }
                            // The request is built from fixed field values and sent. A non-zero
                            // return is retried once, and only the second result is kept in
                            // DelcomError. The reply's Recipient and DeviceModel bytes are then
                            // read as input bits.
                            Delcom.PacketStructure commandPacket = new Delcom.PacketStructure();
                            Delcom.PacketStructure responsePacket = new Delcom.PacketStructure();
                            commandPacket.Recipient = 0x08;
                            commandPacket.DeviceModel = 0x12;
                            commandPacket.DataLSB = 0xa5;
                            commandPacket.DataMSB = 0xa5;
                            commandPacket.MajorCmd = 0x0B;
                            commandPacket.MinorCmd = 0x00;
                            commandPacket.Length = 0x0;
                            int bi = Delcom.DelcomSendPacket(equipment.hDelcomUSB, ref commandPacket, out responsePacket);

                            if (bi != 0)
                            {
                                bi = Delcom.DelcomSendPacket(equipment.hDelcomUSB, ref commandPacket, out responsePacket);
                            }
                            // Matching data bytes in request and reply are only logged; processing
                            // continues with the reply.
                            if (commandPacket.DataLSB == responsePacket.DataLSB && commandPacket.DataMSB == responsePacket.DataMSB)
                            {
                                error.log("Delcom-USB error commandPacket equals responsePacket!");
                            }
                            equipment.DelcomError = bi;
                            // On failure, the cached masks stand in for this cycle and the error
                            // counter is bumped again. So a call that starts with an earlier error
                            // and also fails adds two. iEquip is not changed here.
                            if (bi != 0)
                            {
                                error.log("USB-IO error! " + bi.ToString() + "  - reset hDelcomUSB=" + equipment.hDelcomUSB);
                                boom18 = equipment.DelcomBoom18;
                                boom28 = equipment.DelcomBoom28;
                                equipment.DelcomErrorCounter++;
                                if (equipment.DelcomErrorCounter > 15)
                                {
                                    Delcom.DelcomCloseDevice(equipment.hDelcomUSB);
                                    equipment.hDelcomUSB = Delcom.DelcomOpenDevice(equipment.DelcomDeviceName, 0);
                                }
                            }
                            else
                            {
                                // Success resets the counter. With neither sections nor a wired
                                // main configured, nothing is decoded and iEquip keeps its value,
                                // though the masks are still cached below.
                                equipment.DelcomErrorCounter = 0;
                                if (mequip.nobooms > 0 || mequip.wiredmain == 1)
                                {
                                    // The wired main comes from Recipient bit 0. A set bit with
                                    // mainonat12Volt 1, or a clear bit with 0, means on and sets
                                    // boom18 to 15. Only the bit-clear cases write
                                    // equipment.equipmentstatus.mainONOFF. Without a wired main,
                                    // iEquip is 1 and the sections decide below.
                                    if (mequip.wiredmain == 1)
                                    {
                                        if ((responsePacket.Recipient & 0x01) >= 1)
                                        {
                                            if (mequip.mainonat12Volt == 1) { iEquip = 1; boom18 = 15; }
                                            else { iEquip = 0; }
                                        }
                                        else
                                        {
                                            if (mequip.mainonat12Volt == 1) { iEquip = 0; equipment.equipmentstatus.mainONOFF = 0; }
                                            else
                                            {
                                                iEquip = 1; boom18 = 15;
                                                equipment.equipmentstatus.mainONOFF = 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        iEquip = 1;
                                    }
                                    // Section n (1 to 7) reads Recipient bit n, section 8 reads
                                    // DeviceModel bit 0, and sections 9 and 10 read DeviceModel
                                    // bits 1 and 2 into boom28 bits 0 and 1. With boomonat12Volt 1
                                    // a set bit means on; with 0 a clear bit means on. Bits beyond
                                    // nobooms are cleared, so every boom18 bit is rewritten and
                                    // the 15 set for a wired main does not survive. Example:
                                    // nobooms 2, boomonat12Volt 1, Recipient 0x06 gives 0x03.
                                    if (mequip.nobooms > 0 && iEquip == 1)
                                    {
                                        if ((responsePacket.Recipient & 0x02) >= 1)
                                        {
                                            if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 | 0x01);
                                            else boom18 = (byte)(boom18 & 0xFE);
                                        }
                                        else
                                        {
                                            if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0xFE);
                                            else boom18 = (byte)(boom18 | 0x01);
                                        }
                                        if (mequip.nobooms > 1)
                                        {
                                            if ((responsePacket.Recipient & 0x04) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 | 0x02);
                                                else boom18 = (byte)(boom18 & 0xFD);
                                            }
                                            else
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0xFD);
                                                else boom18 = (byte)(boom18 | 0x02);
                                            }
                                        }
                                        else boom18 = (byte)(boom18 & 0xFD);
                                        if (mequip.nobooms > 2)
                                        {
                                            if ((responsePacket.Recipient & 0x08) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 | 0x04);
                                                else boom18 = (byte)(boom18 & 0xFB);
                                            }
                                            else
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0xFB);
                                                else boom18 = (byte)(boom18 | 0x04);
                                            }
                                        }
                                        else boom18 = (byte)(boom18 & 0xFB);
                                        if (mequip.nobooms > 3)
                                        {
                                            if ((responsePacket.Recipient & 0x10) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 | 0x08);
                                                else boom18 = (byte)(boom18 & 0xF7);
                                            }
                                            else
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0xF7);
                                                else boom18 = (byte)(boom18 | 0x08);
                                            }
                                        }
                                        else boom18 = (byte)(boom18 & 0xF7);
                                        if (mequip.nobooms > 4)
                                        {
                                            if ((responsePacket.Recipient & 0x20) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 | 0x10);
                                                else boom18 = (byte)(boom18 & 0xEF);
                                            }
                                            else
                                            {
                                                {
                                                    if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0xEF);
                                                    else boom18 = (byte)(boom18 | 0x10);
                                                }
                                            }
                                        }
                                        else boom18 = (byte)(boom18 & 0xEF);
                                        if (mequip.nobooms > 5)
                                        {
                                            if ((responsePacket.Recipient & 0x40) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 | 0x20);
                                                else boom18 = (byte)(boom18 & 0xDF);
                                            }
                                            else
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0xDF);
                                                else boom18 = (byte)(boom18 | 0x20);
                                            }
                                        }
                                        else boom18 = (byte)(boom18 & 0xDF);
                                        if (mequip.nobooms > 6)
                                        {
                                            if ((responsePacket.Recipient & 0x80) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 | 0x40);
                                                else boom18 = (byte)(boom18 & 0xBF);
                                            }
                                            else
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0xBF);
                                                else boom18 = (byte)(boom18 | 0x40);
                                            }
                                        }
                                        else boom18 = (byte)(boom18 & 0xBF);
                                        if (mequip.nobooms > 7)
                                        {
                                            if ((responsePacket.DeviceModel & 0x01) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) { boom18 = (byte)(boom18 | 0x80); }
                                                else boom18 = (byte)(boom18 & 0x7F);
                                            }
                                            else
                                            {
                                                if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0x7f);
                                                else { boom18 = (byte)(boom18 | 0x80); }
                                            }
                                        }
                                        else { boom18 = (byte)(boom18 & 0x7f); }
                                        if (mequip.nobooms > 8)
                                        {
                                            if ((responsePacket.DeviceModel & 0x02) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) { boom28 = (byte)(boom28 | 0x01); }
                                                else boom28 = (byte)(boom28 & 0xFE);
                                            }
                                            else
                                            {
                                                if (mequip.boomonat12Volt == 1) boom28 = (byte)(boom28 & 0xFE);
                                                else { boom28 = (byte)(boom28 | 0x01); }
                                            }
                                        }
                                        else boom28 = (byte)(boom28 & 0xFE);
                                        if (mequip.nobooms > 9)
                                        {
                                            if ((responsePacket.DeviceModel & 0x04) >= 1)
                                            {
                                                if (mequip.boomonat12Volt == 1) { boom28 = (byte)(boom28 | 0x02); }
                                                else boom28 = (byte)(boom28 & 0xFD);
                                            }
                                            else
                                            {
                                                if (mequip.boomonat12Volt == 1) boom28 = (byte)(boom28 & 0xFD);
                                                else { boom28 = (byte)(boom28 | 0x02); }
                                            }
                                        }
                                        else boom28 = (byte)(boom28 & 0xFD);
                                        // Device codes above 7 shift the sections up one place,
                                        // which drops bit 7. Without a wired main, Recipient bit 0
                                        // fills the freed bit 0 under the same polarity rule.
                                        // Example: nobooms 2, boomonat12Volt 1 and Recipient 0x07
                                        // give 0x03, shifted to 0x06, then 0x07.
                                        if (mequip.device > 7)
                                        {
                                            boom18 = (byte)(boom18 << 1);
                                            if (mequip.wiredmain == 0)
                                            {
                                                if ((responsePacket.Recipient & 0x01) >= 1)
                                                {
                                                    if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 | 0x01);
                                                    else boom18 = (byte)(boom18 & 0xFE);
                                                }
                                                else
                                                {
                                                    if (mequip.boomonat12Volt == 1) boom18 = (byte)(boom18 & 0xFE);
                                                    else boom18 = (byte)(boom18 | 0x01);
                                                }
                                            }
                                        }
                                        // Without a wired main, the implement counts as off when
                                        // no section bit is set. With a wired main, iEquip keeps
                                        // the main result even if every section reads off.
                                        if (mequip.wiredmain == 0)
                                            if (boom18 == 0 && boom28 == 0) iEquip = 0;
                                    }
                                }
                                // For the app name tested here and device 8, the mask is reduced
                                // to a mode code and the remaining DeviceModel input bits act as
                                // key presses.
                                if (Setup.appname == "HeliGPS")
                                {
                                    if (mequip.device == 8)
                                    {
                                        // Mode 1: low bits 3 give 2, 2 give 3, and 1 or 0 give 0.
                                        // Mode 3: 3 and 2 pass through, and 1 or 0 give 0. Every
                                        // value of x matches one case, so in both modes any higher
                                        // bits are dropped.
                                        if (Setup.EK45Mode == 1)
                                        {
                                            byte x = (byte)(boom18 & 0x03);
                                            if (x == 3) boom18 = 2; //on
                                            if (x == 2) boom18 = 3; //on2box
                                            if (x == 1 || x == 0) boom18 = 0; //off
                                        }
                                        if (Setup.EK45Mode == 3)
                                        {
                                            byte x = (byte)(boom18 & 0x03);
                                            if (x == 3) boom18 = 3;  //prim
                                            if (x == 2) boom18 = 2; //sec
                                            if (x == 1 || x == 0) boom18 = 0; //off
                                        }
                                        // The new boom18 is compared with equipment.DelcomBoom18
                                        // before the cache is updated below, so a section change
                                        // counts as this cycle's press and suppresses the keys.
                                        // Otherwise DeviceModel bits 2 to 7 send PC5 to PC10 to
                                        // ProcessKeyboard. Only the lowest set bit can fire, and
                                        // only when more than 400 ms have passed since
                                        // equipment.key1, which every press or change resets. A
                                        // held key therefore repeats on the first call after each
                                        // 400 ms.
                                        bool pressed = false;
                                        if (equipment.DelcomBoom18 != boom18)
                                        {
                                            pressed = true;
                                            equipment.key1 = DateTime.Now;
                                        }
                                        if ((responsePacket.DeviceModel & 0x04) >= 1 && !pressed)
                                        {
                                            TimeSpan ts = (DateTime.Now - equipment.key1);
                                            if (ts.TotalMilliseconds > 400)
                                            {
                                                ProcessKeyboard("PC5" + "\r");
                                                pressed = true;
                                                equipment.key1 = DateTime.Now;
                                            }
                                        }
                                        if ((responsePacket.DeviceModel & 0x08) >= 1 && !pressed)
                                        {
                                            TimeSpan ts = (DateTime.Now - equipment.key1);
                                            if (ts.TotalMilliseconds > 400)
                                            {
                                                ProcessKeyboard("PC6" + "\r");
                                                pressed = true;
                                                equipment.key1 = DateTime.Now;
                                            }
                                        }
                                        if ((responsePacket.DeviceModel & 0x10) >= 1 && !pressed)
                                        {
                                            TimeSpan ts = (DateTime.Now - equipment.key1);
                                            if (ts.TotalMilliseconds > 400)
                                            {
                                                ProcessKeyboard("PC7" + "\r");
                                                pressed = true;
                                                equipment.key1 = DateTime.Now;
                                            }
                                        }
                                        if ((responsePacket.DeviceModel & 0x20) >= 1 && !pressed)
                                        {
                                            TimeSpan ts = (DateTime.Now - equipment.key1);
                                            if (ts.TotalMilliseconds > 400)
                                            {
                                                ProcessKeyboard("PC8" + "\r");
                                                pressed = true;
                                                equipment.key1 = DateTime.Now;
                                            }
                                        }
                                        if ((responsePacket.DeviceModel & 0x40) >= 1 && !pressed)
                                        {
                                            TimeSpan ts = (DateTime.Now - equipment.key1);
                                            if (ts.TotalMilliseconds > 400)
                                            {
                                                ProcessKeyboard("PC9" + "\r");
                                                pressed = true;
                                                equipment.key1 = DateTime.Now;
                                            }
                                        }
                                        if ((responsePacket.DeviceModel & 0x80) >= 1 && !pressed)
                                        {
                                            TimeSpan ts = (DateTime.Now - equipment.key1);
                                            if (ts.TotalMilliseconds > 400)
                                            {
                                                ProcessKeyboard("PC10" + "\r");
                                                pressed = true;
                                                equipment.key1 = DateTime.Now;
                                            }
                                        }
                                    }
                                }
                            }
                            // A live handle stores this call's masks as the cache used on errors
                            // and while the handle is 0. A handle that is 0 by now returns the
                            // cache instead.
                            if (equipment.hDelcomUSB != 0)
                            {
                                equipment.DelcomBoom18 = boom18;
                                equipment.DelcomBoom28 = boom28;
                            }
                            else
                            {
                                boom18 = equipment.DelcomBoom18;
                                boom28 = equipment.DelcomBoom28;

                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception in the Delcom read stops further Delcom reads and sets
                        // equipment.selequip.device to 0. The outputs keep whatever was assigned
                        // before the throw.
                        Setup.tempDisableDelcom = 1;
                        equipment.selequip.device = 0;
                        error.log("setONOFFsize device=5 " + e.ToString() + "\r\n" + e.StackTrace);
                    }
                }
                // Write-back rules apply to device 0 or 2 with automatic booms engaged, and for
                // the app name tested here nothing changes. For deviceWrite 1, masteroff follows
                // equipment.Kit108Input, where non-zero means the master is on; the masks are not
                // touched.
                if (Setup.appname == "HeliGPS")
                {
                    //nothing set to OFF
                }
                else
                {
                    if (mequip.deviceWrite == 1 && (mequip.device == 0 || mequip.device == 2) && equipment.autoboomengaged)  //Cutout
                    {
                        if (equipment.Kit108Input > 0)
                        {
                            masteroff = false;
                        }
                        else
                        {
                            masteroff = true;
                        }
                    }
                }
                // deviceWrite 2 applies for every app name. With checkio 1 and an open port, a
                // non-zero Kit108Input keeps boom18 and clears boom28. A zero input clears boom18
                // and sets masteroff.
                if (mequip.deviceWrite == 2 && (mequip.device == 0 || mequip.device == 2) && equipment.autoboomengaged)  //Serial Write
                {
                    if (serialPortSEND1 != null && mequip.checkio == 1)
                    {
                        if (serialPortSEND1.IsOpen)
                        {
                            // serialPortSEND1counter counts calls since the last write and keeps
                            // rising while the input is non-zero. While the input is zero, I0 is
                            // written once gpsreceiverinterval / 1000 times the count exceeds 0.6.
                            // With an interval of 200, three calls give exactly 0.6 and the fourth
                            // gives 0.8, so the write goes out on the fourth and the count
                            // restarts.
                            serialPortSEND1counter++;
                            if (equipment.Kit108Input > 0)
                            {
			                    boom28 = 0;
			                    masteroff = false;
                            }
                            else
                            {
                                boom18 = 0;
                                masteroff = true;
                                if ((JHGPS.gpsreceiverinterval / 1000d) * serialPortSEND1counter > 0.6)
                                {
                                    try
                                    {
                                        serialPortSEND1.Write("I0" + "\r\n");
                                    }
                                    catch (Exception e)
                                    {
                                        // Only a write timeout, recognised by its message text,
                                        // sets serialSEND1Writetimeout and is logged. Other write
                                        // exceptions are dropped, and the counter is reset either
                                        // way.
                                        if (e.Message.IndexOf("write timed out") > -1)
                                        {
                                            serialSEND1Writetimeout = true;
                                            error.log("serialSEND1Writetimeout TRUE " + e.Message + " port=" + serialPortSEND1.PortName);
                                        }
                                    }
                                    serialPortSEND1counter = 0;
                                }
                            }
                            // iEquip is raised when boom18 survives, but a cleared boom18 does not
                            // lower an iEquip set earlier in the call.
                            if (boom18 > 0) iEquip = 1;
                        }
                    }
                    else
                    {
                        // When the port is null or checkio is not 1, masteroff is cleared in
                        // simulation or when checkio is 0. An existing but closed port with
                        // checkio 1 changes nothing.
                        if (Setup.simulation || mequip.checkio == 0)
                        {
                            masteroff = false;
                        }
                    }
                }
                // Spot-spray cycle in opmode 4: status 1 while the implement is on moves to 2,
                // storing the current boom18 in spotboom18. When the implement then reads off,
                // status 2 returns to 1. Status 1 then forces iEquip 1 with the stored pattern, or
                // all sections (0xFF) if none was stored, and draws with colour 12.
                if (Setup.opmode == 4)
                {
                    if (iEquip == 0)
                    {
                        if (equipment.spotsprayStatus == 2)
                            equipment.spotsprayStatus = 1;
                        if (equipment.spotsprayStatus == 1)
                        {
                            iEquip = 1;
                            boom18 = equipment.spotboom18;
                            if (boom18 == 0) boom18 = 0xff;

                            // The status-strip colour is changed only when Draw2D.lastdrawcolor is
                            // not already 12, so repeated off cycles do not redo it.
                            if (Draw2D.lastdrawcolor != 12)
                            {
                                toolStripStatusColor.BackColor = Draw2D.setdrawcolor(12);
                                toolStripStatusColor.Visible = true;
                                toolStripStatusColor.Text = Draw2D.lastdrawcolor.ToString();
                            }
                        }
                    }
                    else
                    {
                        // This part runs only with a non-zero device code, so the panel-only setup
                        // never moves status 1 to 2. A spotcolor of 12 is reset to 0 and shown on
                        // the status strip.
                        if (mequip.device > 0)
                        {
                            if (equipment.spotsprayStatus == 1)
                            {
                                equipment.spotsprayStatus = 2;
                                equipment.spotboom18 = boom18;
                                toolStripStatusColor.BackColor = Draw2D.setdrawcolor(equipment.spotcolor);
                                toolStripStatusColor.Visible = true;
                                toolStripStatusColor.Text = Draw2D.lastdrawcolor.ToString();
                            }
                            if (equipment.spotcolor == 12)
                            {
                                equipment.spotcolor = 0;
                                toolStripStatusColor.BackColor = Draw2D.setdrawcolor(equipment.spotcolor);
                                toolStripStatusColor.Visible = true;
                                toolStripStatusColor.Text = Draw2D.lastdrawcolor.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The outer catch handles every branch the same way: it disables Delcom reads and
                // sets equipment.selequip.device to 0, whichever branch threw. The outputs keep
                // the values assigned before the exception.
                Setup.tempDisableDelcom = 1;
                equipment.selequip.device = 0;
                error.log("setONOFFsize " + mequip.name + "\r\n" + e.ToString() + "\r\n" + e.StackTrace);
            }
        }
        #endregion
    }
}
