/*
 * Handles the main form's context menu, touch buttons, boom panel and hand-wanding panel. The
 * context menu shows key/value pairs, the field metadata for a record, and the yield of a point. A
 * bulk weight typed into it fills points that have no weight. Notes are added, edited or deleted
 * at the last mouse position: that position is turned into latitude and longitude, and the nearest
 * shape point is looked up in Draw2D.DrawShapePoints. shownote and lognote must run in that order
 * so that only the note this dialog leaves is appended to the live log. Boom panel clicks turn
 * bits on or off in equipment.PanelBoom18 and PanelBoom28, based on the current equipmentstatus.
 */
#region using

using System;
using System.Timers;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Linq;

#endregion

namespace ZALRERIX.GPS
{
    public partial class frmmain : Form
    {
        private Panel panel1;
        private JHButton btnfirst;
        private ToolStrip toolStrip1;
        private ToolStripComboBox cmbField1;
        private SaveFileDialog saveFileDialog1;
        private Panel pnBooms;
        private ContextMenuStrip contextMenuPictureBox;
        /// <summary>
        /// Before the weight is entered this holds a point index as integer text. CMtxtWeight_KeyUp
        /// reads that index and then replaces the text with the point's yield.
        /// </summary>
        private ToolStripMenuItem CMYield;
        private ToolStripTextBox CMtxtWeight;
        private ToolStripMenuItem mnuDeleteFile;
        private ToolStripMenuItem mnuhandwanding;
        private GroupBox grpHandWanding;
        private CheckBox chkHandwandDrawmode;
        /// <summary>
        /// Its Tag holds the selected palette index, 0 to 4 in the order pnColor1 to pnColor5.
        /// </summary>
        private Panel pnColorSel;
        private Panel pnColor3;
        private Panel pnColor2;
        private Panel pnColor1;
        private Panel pnSize1;
        private Panel pnColor4;
        private Panel pnColor5;
        /// <summary>
        /// Its Tag holds the selected size factor, from 0.1 to 5. displaysize multiplies it by 10
        /// for the label.
        /// </summary>
        private Panel pnSizeSel;
        private Panel pnSize4;
        private Panel pnSize3;
        private Panel pnSize2;
        private Label label8;
        private Panel pnSize5;
        private Panel pnSColor5;
        private Panel pnSColor4;
        private Panel pnSColor3;
        private Panel pnSColor2;
        private Panel pnSColor1;
        private Label lblCounter;
        private ToolStripMenuItem CMSubTemperature;
        private ToolStripMenuItem CMSubWind;
        private ToolStripMenuItem CMSubHumidity;
        private ToolStripMenuItem CMSubOperator;
        private ToolStripMenuItem CMSubProducts;
        private ToolStripMenuItem CMSubDate;
        private ToolStripMenuItem CMSubNotes;
        private XNARender xnactl;
        /// <summary>
        /// CMKeyVal1 to CMKeyVal7 are filled and made visible by CMDisplayKeyValuePairs. Nothing in
        /// this code hides them again.
        /// </summary>
        private ToolStripMenuItem CMKeyVal1;
        private ToolStripMenuItem CMKeyVal2;
        private ToolStripMenuItem CMKeyVal3;
        private ToolStripMenuItem CMKeyVal4;
        private ToolStripMenuItem CMKeyVal5;
        private ToolStripMenuItem CMKeyVal6;
        private ToolStripMenuItem CMKeyVal7;
        /// <summary>
        /// The mouse position, in pixels, at which the context menu was opened. The note handlers
        /// pass it to xnactl.getlatlon to get the map position.
        /// </summary>
        private int CMMousePosX;
        private int CMMousePosY;


        /// <summary>
        /// Splits a semicolon-separated list and shows each neighbouring non-empty pair as
        /// "key:value". An empty input does nothing.
        /// </summary>
        void CMDisplayKeyValuePairs(string valpairs)
        {
            if (valpairs.Length > 0)
            {
                int wti = 0;
                // Every index is tried, not every second one, so a value can also serve as the
                // next key. Example: "a;1;b;2" matches at i=0 (a:1), i=1 (1:b) and i=2 (b:2).
                string[] words = valpairs.Split(';');
                for (int i = 0; i < words.Length; i++)
                {
                    if ((words[i].Length > 0) && (i + 1 < words.Length) && (words[i+1].Length > 0))
                    {
                        // wti counts every match but only even counts have a menu item. In the
                        // "a;1;b;2" example, a:1 (wti 0) goes to CMKeyVal1, 1:b (wti 1) is not
                        // shown, and b:2 (wti 2) goes to CMKeyVal2.
                        switch (wti)
                        {
                            case 0:
                                CMKeyVal1.Text = words[i] + ":" + words[i + 1];
                                CMKeyVal1.Visible = true;
                                break;
                            case 2:
                                CMKeyVal2.Text = words[i] + ":" + words[i + 1];
                                CMKeyVal2.Visible = true;
                                break;
                            case 4:
                                CMKeyVal3.Text = words[i] + ":" + words[i + 1];
                                CMKeyVal3.Visible = true;
                                break;
                            case 6:
                                CMKeyVal4.Text = words[i] + ":" + words[i + 1];
                                CMKeyVal4.Visible = true;
                                break;
                            case 8:
                                CMKeyVal5.Text = words[i] + ":" + words[i + 1];
                                CMKeyVal5.Visible = true;
                                break;
                            case 10:
                                CMKeyVal6.Text = words[i] + ":" + words[i + 1];
                                CMKeyVal6.Visible = true;
                                break;
                            case 12:
                                CMKeyVal7.Text = words[i] + ":" + words[i + 1];
                                CMKeyVal7.Visible = true;
                                break;
                        }
                        wti++;
                    }
                    else
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Picks the metadata entry whose record range holds Arrayposition and shows its weather,
        /// operator, product and time values in the context submenu. Nothing happens when no
        /// metadata is loaded.
        /// </summary>
        void SetCMSubAppData(int Arrayposition)
        {
            try
            {
                if (metadata.MetadataArray.Count > 0)
                {
                    MetadataManual met = new MetadataManual();
                    MetadataManual mfound = new MetadataManual();
                    //set default as first
                    mfound = (MetadataManual)metadata.MetadataArray[0];
                    //find correct MetadataManual
                    for (int i = 1; i < metadata.MetadataArray.Count; i++)
                    {
                        met = (MetadataManual)metadata.MetadataArray[i];
                        // Both bounds are exclusive, and a zero end means the range is open-ended.
                        // Each later match overwrites the earlier one. Example: ranges (0,100) and
                        // (50,0) with position 75 pick the second entry.
                        if ((Arrayposition > met.recordref) && ((Arrayposition < met.recordENDref) || (met.recordENDref == 0)))
                        {
                            //point to correct record
                            mfound = met;
                        }
                    }
                    if (mfound.Humidity.Length > 0)
                    {
                        CMSubHumidity.Visible = true;
                        CMSubHumidity.Text = mfound.Humidity;
                    }
                    else
                    {
                        CMSubHumidity.Visible = false;
                    }
                    if (mfound.Temperature.Length > 0)
                    {
                        CMSubTemperature.Text = mfound.Temperature;
                        CMSubTemperature.Visible = true;
                    }
                    else
                    {
                        CMSubTemperature.Visible = false;
                    }
                    if (mfound.Wind.Length > 0)
                    {
                        CMSubWind.Text = mfound.Wind;
                        CMSubWind.Visible = true;
                    }
                    else
                    {
                        CMSubWind.Visible = false;
                    }
                    
                    if (mfound.Operator.Length > 0)
                    {
                        CMSubOperator.Text = mfound.Operator;
                        CMSubOperator.Visible = true;
                    }
                    else
                    {
                        CMSubOperator.Visible = false;
                    }
                    // Product1 is always shown. Product2 and Product3 are appended after commas
                    // only when they are present and non-empty, e.g. "Urea,Potash".
                    CMSubProducts.Text = mfound.Product1;
                    if (mfound.Product2 != null)
                    {
                        if (mfound.Product2.Length > 0)
                            CMSubProducts.Text = CMSubProducts.Text + "," + mfound.Product2;
                    }
                    if (mfound.Product3 != null)
                    {
                        if (mfound.Product3.Length > 0)
                            CMSubProducts.Text = CMSubProducts.Text + "," + mfound.Product3;
                    }
                    
                    if (mfound.Weathernotes.Length > 0)
                    {
                        CMSubNotes.Text = mfound.Weathernotes;
                        CMSubNotes.Visible = true;
                    }
                    else
                        CMSubNotes.Visible = false;
                    // Only the time part of the entry's set value is shown, in the current
                    // culture's short format.
                    CMSubDate.Text = mfound.set.ToShortTimeString();

                }
            }
            catch (Exception err)
            {
                // Any failure while filling the items is logged. Items set before the failure keep
                // their new values.
                error.log(err.ToString() + "\n" + err.StackTrace);
            }
        }

        private void btntouchspace_Click(object sender, EventArgs e)
        {
            keySpace();
        }

        private void btntouchShiftF5_Click(object sender, EventArgs e)
        {
            bNote("note1", "ShiftKey");
        }

        private void btntouchC_Click(object sender, EventArgs e)
        {
            // In the HeliGPS application this button beeps and records point C at the current GPS
            // position. In other applications it switches the navigation mode.
            if (Setup.appname == "HeliGPS")
                {
                System.Media.SystemSounds.Beep.Play();
   			    ABpointaction(ZALRERIX.GPS.JHGPS.currentlat, ZALRERIX.GPS.JHGPS.currentlon, "pointC", "");
            }
			else
			{
            SwitchNavMode();
            }
        }

        private void CMtxtWeight_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On Return, parses a bulk weight from the text box and stores it on every point that has
        /// no weight yet. It then swaps the text box for the yield of the point whose index CMYield
        /// holds.
        /// </summary>
        private void CMtxtWeight_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // This default is used when no number can be read. In acre mode it is passed
                // through the lb-to-g/l conversion like a typed value.
                double weight = 772;
                int iindex;
                if (Setup.area == "acre")
                {
                    // Text up to "lb" is read as the number, e.g. "56 lb" gives 56. If "lb" is
                    // missing or at position 0, the default 772 is converted instead.
                    iindex = CMtxtWeight.Text.IndexOf("lb");
                    try
                    {
                        if (iindex > 0)
                            weight = Convert.ToDouble(CMtxtWeight.Text.Substring(0, iindex));
                        // Because this line sits inside the same try, a parse failure skips the
                        // conversion, and weight stays at the unconverted 772.
                        weight = Yield.convertlbbutogl(weight);
                    }
                    catch
                    {

                    }
                }
                else
                {
                    // In the other mode an empty box is filled with "600 g/l" before it is read.
                    // The number is read up to "g"; a space before it is allowed.
                    if (CMtxtWeight.Text.Length == 0)
                        CMtxtWeight.Text = "600 g/l";
                    iindex = CMtxtWeight.Text.IndexOf("g");
                    try
                    {
                        if (iindex > 0)
                            weight = Convert.ToDouble(CMtxtWeight.Text.Substring(0, iindex));
                    }
                    catch
                    {

                    }
                }
                gpspoint gps = new gpspoint();
                for (int i = 0; i < Draw2D.DrawGPSpoint.Count; i++)
                {
                    gps = (gpspoint)Draw2D.DrawGPSpoint[i];
                    // Only points with a zero weight are filled. Weights already set on points are
                    // kept.
                    if (gps.val3 == 0)
                        gps.val3 = weight;
                }
                if (CMYield.Text.Length > 0)
                {
                    // CMYield.Text must hold an integer here. Conversion is outside any try, so
                    // other text throws out of the handler.
                    int j = Convert.ToInt32(CMYield.Text);
                    if (j < Draw2D.DrawGPSpoint.Count)
                    {
                        gps = (gpspoint)Draw2D.DrawGPSpoint[j];
                        // The equipment size is multiplied by 0.3048, turning feet into metres,
                        // before the yield text is computed.
                        CMYield.Text = Yield.getYieldText(gps.speed, gps.equipsize * 0.3048, gps.val1, gps.val3, 0);
                        CMtxtWeight.Visible = false;
                        CMYield.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Finds which boom section was clicked, then turns that boom's bit on or off relative to
        /// the current equipment status and repaints the panel.
        /// </summary>
        private void pnBooms_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Sets the flag showing that the boom state now comes from a panel click.
                equipment.PanelClicked = true;
                int nobooms = equipment.selequip.nobooms;
                if (nobooms == 0)
                    nobooms = 1;
                // The panel is split into equal parts. A zero boom count is treated as one for the
                // width, but the loop below then runs zero times.
                int panelsize = pnBooms.Width / nobooms;
                int boomcount = 1;
                int startpos = 2;
                int endpos = panelsize;
                for (int p = 1; p <= equipment.selequip.nobooms; p++)
                {
                    if (Setup.debug > 0 || Setup.tempdebug > 0)
                        error.writedebug("startx=" + startpos.ToString() + " endx=" + endpos.ToString());

                    // The bounds are exclusive, with a two-pixel gap after each boundary. Example:
                    // width 400 and 4 booms give parts (2,100), (102,200), (202,300) and
                    // (302,400), so X=150 selects boom 2. A click in a gap or on an edge leaves
                    // boomcount at 1.
                    if (e.X < endpos & e.X > startpos)
                    {
                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                            error.writedebug("boomclicked=" + p.ToString());
                        boomcount = p;
                        break;
                    }
                    startpos = (panelsize * p) + 2;
                    endpos = startpos + panelsize;
                }
                byte onlyone;
                // Booms 1 to 8 map to bits 0 to 7 of boom18, and boom 9 and above map to boom28
                // starting at bit 0.
                if (boomcount < 9)//Use Boom18 bits first
                {
                    onlyone = (byte)(1 << (boomcount - 1));
                    // The toggle reads equipmentstatus, not the last panel value. Example:
                    // boom18=0101 and a click on boom 2 gives 0111; a click on boom 3 then gives
                    // 0001 if the status has not changed.
                    if ((equipment.equipmentstatus.boom18 & onlyone) == 0)
                    {
                        // With no booms configured, the whole implement is a single on/off value,
                        // 1 or 0.
                        if (equipment.selequip.nobooms == 0)
                            equipment.PanelBoom18 = 1;
                        else
                            equipment.PanelBoom18 = (byte)(equipment.equipmentstatus.boom18 | onlyone);
                    }
                    else
                    {
                        if (equipment.selequip.nobooms == 0)
                            equipment.PanelBoom18 = 0;
                        else
                        {
                            onlyone = (byte)~onlyone;
                            equipment.PanelBoom18 = (byte)(equipment.equipmentstatus.boom18 & onlyone);
                        }
                    }
                    // Masks the result to the low nobooms bits, so bits for booms that do not
                    // exist are cleared. Example: nobooms 3 keeps bits 0 to 2, mask 7.
                    if (equipment.selequip.nobooms == 1)
                        equipment.PanelBoom18 = (byte)(equipment.PanelBoom18 & 1);
                    if (equipment.selequip.nobooms == 2)
                        equipment.PanelBoom18 = (byte)(equipment.PanelBoom18 & 3);
                    if (equipment.selequip.nobooms == 3)
                        equipment.PanelBoom18 = (byte)(equipment.PanelBoom18 & 7);
                    if (equipment.selequip.nobooms == 4)
                        equipment.PanelBoom18 = (byte)(equipment.PanelBoom18 & 15);
                    if (equipment.selequip.nobooms == 5)
                        equipment.PanelBoom18 = (byte)(equipment.PanelBoom18 & 31);
                    if (equipment.selequip.nobooms == 6)
                        equipment.PanelBoom18 = (byte)(equipment.PanelBoom18 & 63);
                    if (equipment.selequip.nobooms == 7)
                        equipment.PanelBoom18 = (byte)(equipment.PanelBoom18 & 127);
                }
                else
                {
                    onlyone = (byte)(1 << (boomcount - 9));
                    if ((equipment.equipmentstatus.boom28 & onlyone) == 0)
                    {
                        equipment.PanelBoom28 = (byte)(equipment.equipmentstatus.boom28 | onlyone);
                    }
                    else
                    {
                        onlyone = (byte)~onlyone;
                        equipment.PanelBoom28 = (byte)(equipment.equipmentstatus.boom28 & onlyone);
                    }
                }
                pnBooms.Invalidate();
            }
            catch (Exception err)
            {
                error.log(err.ToString() + "\n" + err.StackTrace);
            }
        }


        /// <summary>
        /// Exports the yield data to a text file chosen in a save dialog. The default file name is
        /// the field name.
        /// </summary>
        private void mnuyieldMapTXTFile_Click(object sender, EventArgs e)
        {
            try
            {
                // When the selected field has no name, the selected combo entry is used instead.
                string filename = equipment.selfield.name;
                if (filename.Length == 0 && cmbField1.SelectedIndex > -1)
                    filename = (string)cmbField1.Items[cmbField1.SelectedIndex];


                saveFileDialog1.DefaultExt = "txt";
                saveFileDialog1.Filter = "txt files (*.txt)|*.txt";
                saveFileDialog1.FileName = filename;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    Yield.SaveAsAgLeader(saveFileDialog1.FileName);
                }
            }
            catch (Exception err)
            {
                error.log(err.ToString() + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Asks for confirmation and then permanently deletes the current field data file, logs the
        /// action and clears the display. Without a file path it only shows a warning.
        /// </summary>
        private void mnuDeleteFile_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult res;
                if (equipment.fieldpathname.Length > 0)
                {
                    res = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("Title", "GPS"), Setup.Getrmstring("DelFile1", "Delete data file?"),
                    Setup.Getrmstring("DelFile2", "Clicking Yes will permanently delete this data file:") + "\r\n" + equipment.fieldpathname, "",
                    Setup.Getrmstring("Yes", "Yes"), Setup.Getrmstring("No", "No"), MessageBoxIcon.Question);
                    // Both OK and Yes count as confirmation, since either may be returned
                    // depending on the button that was pressed.
                    if (res == DialogResult.OK || res == DialogResult.Yes)
                    {
                        System.IO.File.Delete(equipment.fieldpathname);
                        error.log("User action: mnuDeleteFile " + equipment.fieldpathname);
                        clear();
                    }
                }
                else
                {
                    res = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("DelFile3", "No data file specified"),
                             "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                }
            }
            catch (Exception err)
            {
                error.log(err.ToString() + "\n" + err.StackTrace);
            }
        }

        /// <summary>
        /// Shows the note dialog; on OK it leaves the note it added or edited in shape.lastspoint, which then goes
        /// into the live log.
        /// </summary>
        private void shownote(frmNote frm)
        {
            // lastspoint is reset before the dialog opens, so lognote only sees what this dialog
            // leaves there, not an earlier note.
            shape.lastspoint = new shape.shapepoint();
            frm.ShowDialog(this);
            lognote();
        }

        /// <summary>
        /// While recording, writes shape.lastspoint, the note just added, edited or deleted, into the live log
        /// as the SHAPEPOINTS or DEL-SHAPEPOINTS block that the log readers take back.
        /// </summary>
        private void lognote()
        {
            if (bLogToFile && shape.lastspoint.imagename != null)
                JHGPS.gpsdatastring.Append(shape.storeshapepoint());
        }

        /// <summary>
        /// Adds a new note at the map position under the mouse. The note gets index -1 and the name
        /// "note1".
        /// </summary>
        private void CMAddnotes_Click(object sender, EventArgs e)
        {
            double latitude = 0.0;
            double longitude = 0.0;
            xnactl.getlatlon(CMMousePosX, CMMousePosY, ref latitude, ref longitude);
            bool cancel = false;
            // Each bad coordinate shows its own warning, so both may appear before the note is
            // cancelled.
            if (latitude > 90 || latitude < -90)
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLat", "Bad latitude values!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                cancel = true;
            }
            if (longitude > 180 || longitude < -180)
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLon", "Bad longitude values!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                cancel = true;
            }
            if (!cancel)
            {
                frmNote fmnote = new frmNote("note1", this, latitude, longitude, -1);
                shownote(fmnote);
            }
        }

        /// <summary>
        /// Opens the note dialog for the shape point nearest the mouse position, passing that
        /// point's image name and list index.
        /// </summary>
        private void CMEditNotes_Click(object sender, EventArgs e)
        {
            double latitude = 0.0;
            double longitude = 0.0;
            xnactl.getlatlon(CMMousePosX, CMMousePosY, ref latitude, ref longitude);
            bool cancel = false;
            if (latitude > 90 || latitude < -90)
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLat", "Bad latitude values!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                cancel = true;
            }
            if (longitude > 180 || longitude < -180)
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLon", "Bad longitude values!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                cancel = true;
            }
            if (!cancel)
            {
                // The search is limited to 100 by the call. A result of -1 means no point is close
                // enough, and nothing opens.
                int closestpos = JHGPS.getclosestShapePoint(latitude, longitude, 100);
                if (closestpos > -1)
                {
                    shape.shapepoint spoint = (shape.shapepoint)Draw2D.DrawShapePoints[closestpos];

                    frmNote frmnote = new frmNote(spoint.imagename, this, latitude, longitude, closestpos);

                    shownote(frmnote);

                }

            }

        }

        /// <summary>
        /// Deletes the shape point nearest the mouse after confirmation, logs the deletion and
        /// refreshes the screen.
        /// </summary>
        private void CMDelNotes_Click(object sender, EventArgs e)
        {
            int locx = (this.contextMenuPictureBox.Left - this.Left - this.xnactl.Left - this.panel1.Left);
            int locy = (this.contextMenuPictureBox.Top - this.Top - this.xnactl.Top - this.panel1.Top - this.toolStrip1.Height - 10);
            double latitude = 0.0;
            double longitude = 0.0;
            xnactl.getlatlon(CMMousePosX, CMMousePosY, ref latitude, ref longitude);
            bool cancel = false;
            if (latitude > 90 || latitude < -90)
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLat", "Bad latitude values!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                cancel = true;
            }
            if (longitude > 180 || longitude < -180)
            {
                DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("BadLon", "Bad longitude values!"), "", "", "", Setup.Getrmstring("OK", "OK"), MessageBoxIcon.Warning);
                cancel = true;
            }
            if (!cancel)
            {
                int closestpos = JHGPS.getclosestShapePoint(latitude, longitude, 100);
                if (closestpos > -1)
                {
                    shape.shapepoint spoint = new shape.shapepoint();
                    spoint = (shape.shapepoint)Draw2D.DrawShapePoints[closestpos];

                    // A point with no Info gets a label from its image name and Ident. The checks
                    // run in order, so a later match overrides an earlier one; for example, a name
                    // containing both "pointA" and "note" gets "Note ".
                    if (spoint.Info.Length == 0)
                    {
                        if (spoint.imagename.IndexOf("pointA") > -1)
                            spoint.Info = "A- ";
                        if (spoint.imagename.IndexOf("pointB") > -1)
                            spoint.Info = "B- ";
                        if (spoint.imagename.IndexOf("note") > -1)
                            spoint.Info = "Note ";
                        spoint.Info = spoint.Info + spoint.Ident;
                    }
                    // The label is still empty only if no prefix matched and Ident is empty. In
                    // that case the list index is shown instead.
                    if (spoint.Info.Length == 0)
                        spoint.Info = closestpos.ToString();

                    DialogResult dr = DotNetPerls.BetterDialog.ShowDialog(Setup.Getrmstring("MsgWarning", "Warning"), Setup.Getrmstring("DelConfirm", "Are you sure you want to delete this entry?"),
                    spoint.Info, "", Setup.Getrmstring("OK", "OK"), Setup.Getrmstring("Cancel", "Cancel"), MessageBoxIcon.Question);

                    if (dr == DialogResult.Yes || dr == DialogResult.OK)
                    {
                        shape.lastspoint = spoint;
                        // Marking lastspoint as not added makes lognote record a deletion rather
                        // than a new point.
                        shape.Addlastspoint = false;
                        // The point is removed before logging, so closestpos is no longer valid
                        // afterwards.
                        Draw2D.DrawShapePoints.RemoveAt(closestpos);
                        lognote();
                    }

                    // The screen is redrawn whether or not the deletion was confirmed.
                    refreshscreen();
                }

            }
        }

        /// <summary>
        /// Turns hand-wanding mode on or off and always re-lays out the form afterwards. Turning it
        /// on fills the palettes and the area counter.
        /// </summary>
        private void mnuhandwanding_Click(object sender, EventArgs e)
        {
            if (mnuhandwanding.Checked)
            {
                Setup.HandwandModeON = 0;
                mnuhandwanding.Checked = false;
                chkHandwandDrawmode.Checked = false;
                grpHandWanding.Visible = false;
            }
            else
            {
                Setup.HandwandModeON = 1;
                grpHandWanding.Visible = true;
                mnuhandwanding.Checked = true;
                // The fill colours use Setup.shadenormal as alpha, so the palette matches the
                // map's normal shading.
                pnColor1.BackColor = Color.FromArgb((int)Setup.shadenormal, Color.BlueViolet);
                pnColor2.BackColor = Color.FromArgb((int)Setup.shadenormal, Color.Blue);
                pnColor3.BackColor = Color.FromArgb((int)Setup.shadenormal, Color.DarkOrange);
                pnColor4.BackColor = Color.FromArgb((int)Setup.shadenormal, Color.Green);
                pnColor5.BackColor = Color.FromArgb((int)Setup.shadenormal, Color.Red);
                pnColorSel.BackColor = Draw2D.pencolor;
                // The Tag is the palette index of the current pen colour, the same index the
                // pnColor handlers store.
                pnColorSel.Tag = (int)Draw2D.getfillcolor(pnColorSel.BackColor);

                pnSColor1.BackColor = Color.Black;
                pnSColor2.BackColor = Color.Gray;
                pnSColor3.BackColor = Color.DarkGray;
                pnSColor4.BackColor = Color.Blue;
                pnSColor5.BackColor = Color.Red;

                chkHandwandDrawmode.Checked = true;
                double acres;
                if (Setup.area == "acre")
                {
                    // In every branch the label shows handwandcounter with two decimals followed
                    // by unitarea.
                    lblCounter.Text = handwandcounter.ToString("0.00") + " " + unitarea;
                    if (Setup.strCulture == "nb-NO") //Norway
                    {
                        acres = handwandcounter / 0.24710538;
                        lblCounter.Text = handwandcounter.ToString("0.00") + " " + unitarea;
                    }
                }
                else
                {
                    acres = handwandcounter / 2.4710538;
                    lblCounter.Text = handwandcounter.ToString("0.00") + " " + unitarea;
                }
            }
            resize();
        }

        private void chkHandwandDrawmode_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHandwandDrawmode.Checked)
            {
            }
            else
            {
            }
        }

        private void pnColor1_MouseClick(object sender, MouseEventArgs e)
        {
            pnColorSel.BackColor = pnColor1.BackColor;
            // The Tag values 0 to 4 follow the palette order of pnColor1 to pnColor5.
            pnColorSel.Tag = (int)0;
            btnfirst.Focus();
        }

        private void pnColor2_MouseClick(object sender, MouseEventArgs e)
        {
            pnColorSel.BackColor = pnColor2.BackColor;
            pnColorSel.Tag = (int)1;
            btnfirst.Focus();
        }

        private void pnColor3_MouseClick(object sender, MouseEventArgs e)
        {
            pnColorSel.BackColor = pnColor3.BackColor;
            pnColorSel.Tag = (int)2;
        }

        private void pnColor4_MouseClick(object sender, MouseEventArgs e)
        {
            pnColorSel.BackColor = pnColor4.BackColor;
            pnColorSel.Tag = (int)3;
        }

        private void pnColor5_MouseClick(object sender, MouseEventArgs e)
        {
            pnColorSel.BackColor = pnColor5.BackColor;
            pnColorSel.Tag = (int)4;
        }

        private void pnSize1_MouseClick(object sender, MouseEventArgs e)
        {
            pnSizeSel.Width = pnSize1.Width;
            // The size Tags are 0.1, 0.5, 1, 2.5 and 5. Each click also copies the sample panel's
            // width to show the choice.
            pnSizeSel.Tag = 0.1;
            displaysize(pnSizeSel.Tag.ToString());
        }

        private void pnSize2_MouseClick(object sender, MouseEventArgs e)
        {
            pnSizeSel.Width = pnSize2.Width;
            pnSizeSel.Tag = 0.5;
            displaysize(pnSizeSel.Tag.ToString());
        }

        private void pnSize3_MouseClick(object sender, MouseEventArgs e)
        {
            pnSizeSel.Width = pnSize3.Width;
            pnSizeSel.Tag = 1;
            displaysize(pnSizeSel.Tag.ToString());
        }
        /// <summary>
        /// Shows the selected brush size as ten times the Tag value, in feet, or converted to
        /// metres when Setup.squares is 1. Example: 2.5 gives 25.0', or 7.6 m.
        /// </summary>
        private void displaysize(string ssize)
        {
            // The value is parsed with the current culture because Tag.ToString() uses the
            // current culture. In a comma-decimal culture, "0,5" then parses as 0.5.
            // Example: 0.5 gives 5.0', or 1.5 m in metric mode.
            double dbl = 10 * Convert.ToDouble(ssize, CultureInfo.CurrentCulture);
            string sm = "'";
            if (Setup.squares == 1)
            {
                dbl = dbl * 0.3048;
                sm = " m";
            }
            label8.Text = "Size: " + dbl.ToString("0.0") + sm;
        }

        private void pnSize4_MouseClick(object sender, MouseEventArgs e)
        {
            pnSizeSel.Width = pnSize4.Width;
            pnSizeSel.Tag = 2.5;
            displaysize(pnSizeSel.Tag.ToString());
        }

        private void pnSize5_MouseClick(object sender, MouseEventArgs e)
        {
            pnSizeSel.Width = pnSize5.Width;
            pnSizeSel.Tag = 5;
            displaysize(pnSizeSel.Tag.ToString());
        }


        /// <summary>
        /// Saves the current hand-wanding data.
        /// </summary>
        private void btnHandSave_Click(object sender, EventArgs e)
        {
            Handwandsave();
        }
 
    }
}
