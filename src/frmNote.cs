/*
 * Dialog that either edits a map note or names an AB point, using shared static state in Draw2D,
 * shape and Setup. The constructor chooses the mode: "pointB" gives AB naming (iMode 1), and
 * anything else gives note editing (iMode 0). In note mode, a non-negative DrawShapePOS loads an
 * existing note; otherwise a new note is built at the given position. The three checkboxes act as
 * a mutually exclusive image choice. On OK, the dialog updates or appends a shape point, or
 * renames the AB entry, then closes and asks the main form to redraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRERIX.GPS
    {
    public partial class frmNote : Form
        {
        /// <summary>
        /// The position of a new note. When an existing note is edited, it is replaced by that
        /// note's own position. OK saves nothing while the latitude is exactly 0.
        /// </summary>
        double mlat = 0.0;
        double mlon = 0.0;
        string mynote = "";
        /// <summary>
        /// An index into Draw2D.DrawShapePoints in note mode, or into Draw2D.ABpoints in AB mode.
        /// -1 means a new note.
        /// </summary>
        int pDrawShapePOS = -1;
        /// <summary>
        /// Captured when the dialog opens and stored as arrayref on a newly added note.
        /// </summary>
        int arraypos = 0;
        int iMode = 0;
        frmmain pmainform;

        public frmNote (string pNote, frmmain mainform, double lat, double lon, int DrawShapePOS)
            {
            try
                {

                InitializeComponent ();
                iMode = 0;
                mlat = lat;
                mlon = lon;
                arraypos = Draw2D.DrawGPSarraypos;
                pDrawShapePOS = DrawShapePOS;
                pmainform = mainform;
                // Checking a box here fires its CheckedChanged handler, already wired by
                // InitializeComponent. The handler unchecks the others and sets mynote and
                // Setup.imagenumber, so the last box checked in this constructor decides the
                // starting choice.
                if (Setup.imagenumber == 0)
                    {
                    chkNoImage.Checked = true;
                    Setup.imagenumber = 0;
                    }
                if (Setup.imagenumber == 1)
                    {
                    chkImage1.Checked = true;
                    Setup.imagenumber = 1;
                    }
                if (Setup.imagenumber == 2)
                    {
                    chkImage2.Checked = true;
                    Setup.imagenumber = 2;
                    }
                // The Tag is set to empty text so that btnOK_Click can call Tag.ToString() safely.
                // "note4" is stored here when the image choice is hidden.
                chkNoImage.Tag = "";
                if (pNote.Length > 0)
                    {
                    mynote = pNote;
                    if (pNote == "note1")
                        {
                        chkImage1.Checked = true;
                        Setup.imagenumber = 1;
                        }
                    if (pNote == "note2")
                        {
                        chkImage2.Checked = true;
                        Setup.imagenumber = 2;
                        }
                    // For "note4" the image boxes are hidden and the Tag marks the mode, so OK
                    // saves "note4" regardless of the checkboxes.
                    if (pNote == "note4")
                        {
                        chkImage2.Visible = false;
                        chkImage1.Visible = false;
                        chkNoImage.Visible = false;
                        chkNoImage.Tag = "note4";
                        }
                    }
                if (pNote == "pointB")
                    {
                    chkImage1.Visible = false;
                    chkImage2.Visible = false;
                    chkNoImage.Visible = false;
                    txtNote.Multiline = false;
                    lblNote.Text = "AB - Name:";
                    this.Text = "AB - Line";
                    iMode = 1;
                    // In AB mode, the buttons are moved under the single-line box and the form is
                    // shrunk to fit.
                    btnCancel.Top = txtNote.Top + txtNote.Height + 20;
                    btnOK.Top = btnCancel.Top;
                    this.Height = btnOK.Top + btnOK.Height + 50;
                    }

                if (iMode == 0)
                    {
                    // Editing an existing note loads its position, image, text and ident. The
                    // ident is shown in place of the "Note:" label.
                    if (DrawShapePOS > -1)
                        {
                        // Edit existing note point
                        shape.shapepoint sp = new shape.shapepoint ();
                        sp = (shape.shapepoint)Draw2D.DrawShapePoints[DrawShapePOS];
                        mlat = sp.dlat;
                        mlon = sp.dlon;
                        if (sp.imagename.Length > 0)
                            {
                            mynote = sp.imagename;
                            if (mynote == "note1") chkImage1.Checked = true;
                            if (mynote == "note2") chkImage2.Checked = true;
                            }
                        else
                            chkNoImage.Checked = true;

                        txtNote.Text = sp.Info;
                        lblNote.Text = sp.Ident;
                        this.Text = ZALRERIX.GPS.Setup.Getrmstring ("Note", "Note") + " [" + DrawShapePOS.ToString () + "]";
                        }
                    }
                }
            catch (Exception ex)
                {

                error.log (ex.Message + "\n" + ex.StackTrace);
                }

            }


        private void frmNote_Load (object sender, EventArgs e)
            {
            // Centres the dialog on the primary screen's working area, then applies fonts and
            // texts.
            this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
            this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
            UpdateUI ();
            }

        private void UpdateUI ()
            {
            lblNote.Font = Setup.msgfont;
            txtNote.Font = Setup.msgfont;
            btnCancel.Font = Setup.msgfont;
            btnOK.Font = Setup.msgfont;
            if (iMode == 0) this.Text = Setup.Getrmstring ("Note", "Note");
            else
                this.Text = Setup.Getrmstring ("SABLine", "AB-Line");
            btnOK.Text = Setup.Getrmstring ("OK", "OK");
            btnCancel.Text = Setup.Getrmstring ("Cancel", "Cancel");
            // The height is recomputed from the Cancel button's bottom edge plus 40.
            this.Height = btnCancel.Top + btnCancel.Height + 40;
            }




        private void btnCancel_Click (object sender, EventArgs e)
            {
            this.Close ();
            }

        private void btnOK_Click (object sender, EventArgs e)
            {
            try
                {
                // With a zero latitude, nothing is stored, but the dialog still closes and the
                // main form is refreshed.
                if (mlat == 0)
                    {
                    }
                else
                    {
                    if (iMode == 1)
                        {
                        // The AB entry at pDrawShapePOS gets the typed name and is stored back
                        // into Draw2D.ABpoints. The name is also kept in Draw2D.AB_pointName.
                        Draw2D.ABLATLON aSp = new Draw2D.ABLATLON ();
                        aSp = (Draw2D.ABLATLON)Draw2D.ABpoints[pDrawShapePOS];
                        aSp.name = txtNote.Text;
                        Draw2D.ABpoints[pDrawShapePOS] = aSp;
                        Draw2D.AB_pointName = aSp.name;
                        }

                    else
                        {
                        // Later lines override earlier ones: "None" beats image 1, image 1 beats
                        // image 2, and a "note4" tag beats all. If no box is checked, mynote keeps
                        // whatever value it already had.
                        if (chkImage2.Checked) mynote = "note2";
                        if (chkImage1.Checked) mynote = "note1";
                        if (chkNoImage.Checked) mynote = "";
                        if (chkNoImage.Tag.ToString () == "note4") mynote = "note4";
                        shape.shapepoint aSp = new shape.shapepoint (0, 0);
                        if (pDrawShapePOS > -1)
                            {
                            // Edit the existing note
                            aSp = (shape.shapepoint)Draw2D.DrawShapePoints[pDrawShapePOS];
                            aSp.Info = txtNote.Text;
                            aSp.imagename = mynote;
                            // The edited point is also recorded in shape.lastspoint, with
                            // shape.Addlastspoint set, before being written back to its slot.
                            shape.lastspoint = aSp;
                            shape.Addlastspoint = true;
                            Draw2D.DrawShapePoints[pDrawShapePOS] = aSp;
                            }
                        else
                            {
                            // Add a new note
                            aSp.Info = txtNote.Text;
                            aSp.arrayref = arraypos;
                            // A new note's ident comes from the incremented shared counter. For
                            // example, a lastNotenumber of 4 gives ident "5".
                            Draw2D.lastNotenumber++;
                            aSp.Ident = Draw2D.lastNotenumber.ToString ();
                            aSp.dlat = mlat;
                            aSp.dlon = mlon;
                            aSp.imagename = mynote;
                            shape.addshapepoint (aSp, false, false);
                            }
                        }



                    }
                // The dialog closes before the main form redraws, so the redraw includes the
                // change.
                this.Close ();

                pmainform.refreshscreen ();
                }
            catch (Exception ex)
                {

                error.log (ex.Message + "\n" + ex.StackTrace);
                }
            }

        private void txtNote_KeyPress (object sender, KeyPressEventArgs e)
            {




            }
        /// <summary>
        /// The KeyCode name of the previous key pressed in the note box.
        /// </summary>
        string sLastKey;
        private void txtNote_KeyDown (object sender, KeyEventArgs e)
            {
            // Enter submits the dialog unless the key just before it was Shift. With Shift+Enter
            // the key is not marked handled, so the multiline box keeps the new line.
            if (e.KeyCode == Keys.Return && sLastKey != "ShiftKey")
                {
                EventArgs address = new EventArgs ();
                e.Handled = true;

                btnOK_Click (sender, address);
                }
            sLastKey = e.KeyCode.ToString ();
            }

        /// <summary>
        /// The three image handlers act like radio buttons: checking one unchecks the other two and
        /// records the choice in Setup.imagenumber and mynote. Unchecking a box does nothing here.
        /// </summary>
        private void chkImage1_CheckedChanged (object sender, EventArgs e)
            {
            if (chkImage1.Checked)
                {
                chkNoImage.Checked = false;
                chkImage2.Checked = false;
                Setup.imagenumber = 1;
                mynote = "note1";
                }
            }

        private void chkImage2_CheckedChanged (object sender, EventArgs e)
            {
            if (chkImage2.Checked)
                {
                chkNoImage.Checked = false;
                chkImage1.Checked = false;
                Setup.imagenumber = 2;
                mynote = "note2";
                }
            }

        private void chkNoImage_CheckedChanged (object sender, EventArgs e)
            {
            if (chkNoImage.Checked)
                {
                chkImage1.Checked = false;
                chkImage2.Checked = false;
                Setup.imagenumber = 0;
                mynote = "";
                }
            }

        private void chkImage1_MouseClick (object sender, MouseEventArgs e)
            {
            }


        }


    }
