/*
 * Splits raw bytes read from a controller's serial link into messages and hands each one to the
 * handler for the selected device type. The buffers and flags are form fields, so a message split
 * across several reads is pieced together over successive calls. Device 12 uses binary framing;
 * devices 2, 5, 16 and 22 use text lines that end at a line feed. Form resize events are routed to
 * resize().
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        /// <summary>
        /// The device is checked again for every byte, so if equipment.selequip.device changes
        /// partway through a read, the new framing applies from the next byte on.
        /// </summary>
        private void ProcessControllerData(byte[] bytes, int numBytes)
        {
            try
            {
                for (int i = 0; i < numBytes; ++i)
                {
                    char aChar = System.Convert.ToChar(bytes[i]);
                    // For device 5 a line begins at 'D' or 'n'. That character is set as the start
                    // before the append step, so it is kept as the first character of the message.
                    if (equipment.selequip.device == 5)
                    {
                        if ((aChar == 'D') || (aChar == 'n'))
                        {
                            ControllerSequenceStart = true;
                        }
                    }
                    if ((equipment.selequip.device == 2) || (equipment.selequip.device == 16)
                        || (equipment.selequip.device == 22))
                    {
                        if ((aChar == '$') || (aChar == 'n'))
                        {
                            ControllerSequenceStart = true;
                        }
                    }
                    if (equipment.selequip.device == 12)
                    {
                        // A 0x01 restarts the byte count only while no frame is marked started. A
                        // 0x01 inside a started frame is stored like any other byte.
                        if (aChar == 0x01 && !ControllerSequenceStart)
                        {
                            ControllerByteCounter = 0;
                            ControllerSequenceStartPartial = true;
                        }

                        // Every byte is stored at the current count, including bytes that arrive
                        // before any 0x01.
                        ControllerByte[ControllerByteCounter] = bytes[i];
                        ControllerByteCounter++;

                        if ((ControllerSequenceStartPartial == true) && (aChar == '!'))
                        {
                            ControllerSequenceStart = true;
                        }

                        // The frame is passed on only once more than three bytes are stored, so it
                        // holds at least four bytes, counted from the last 0x01 reset.
                        if ((ControllerSequenceStart == true) && (ControllerByteCounter > 3))
                        {
                            LH5000.Process(ControllerByte,ControllerByteCounter);
                            ControllerSequenceStart = false;
                        }

                    }
                    else
                    {
                        //Generated Sequence start and end, check CR and line Feed
                        if (aChar == '\n')//check line feed
                        {
                            if (ControllerSequenceStart == true)
                            {
                                ControllerSequenceEnd = true;
                            }
                        }
                        // Line feeds are kept and only CR and NUL are dropped. For example, with
                        // device 2 the bytes "$GP\r\n" produce the message "$GP\n".
                        if (aChar != 0 && aChar != '\r' && ControllerSequenceStart == true)//strip out CR
                        {
                            ControllerMsg.Append(aChar);
                        }

                        //check for valid data. if valid line only, process
                        if ((ControllerSequenceStart == true) && (ControllerSequenceEnd == true))
                        {
                            // Device 16 is framed here like devices 2 and 22, but no branch below
                            // handles it. Its line is simply cleared.
                            string ControllerMsgString = ControllerMsg.ToString();
                            if (equipment.selequip.device == 5)
                            {
                                MicroTrak.MicroTrakProcess(ControllerMsgString);
                                if (MicroTrak.MessageBoxOpen == false)
                                {
                                    // The Raven timer is started only when MicroTrak reports no
                                    // message box open.
                                    timerRaven.Interval = 400;
                                    timerRaven.Enabled = true;
                                }
                            }
                            if (equipment.selequip.device == 2)
                            {
                                Raven.RavenProcess(ControllerMsgString);
                            }
                            if (equipment.selequip.device == 22)
                            {
                                UpdateEquipData(ControllerMsgString, equipment.selequip.device);
                            }
                            serial2counter = 0;
                            ControllerMsg.Length = 0;
                            //Reset flag
                            ControllerSequenceStart = false;
                            ControllerSequenceEnd = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception drops the rest of this read and clears the line buffer and
                // flags so the next line begins empty.
                error.log("ProcessControllerData" + err.Message + err.StackTrace);
                ControllerMsg.Length = 0;
                ControllerSequenceStart = false;
                ControllerSequenceEnd = false;
            }
        }

        /// <summary>
        /// Each resize of the form runs resize().
        /// </summary>
        protected override void OnResize(EventArgs ea)
        {
            resize();
        }


    }


}
