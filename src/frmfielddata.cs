/*
 * A dialog for editing field notes as plain text and saving them through error.savefieldlog. On
 * load it shows records.txt from Setup.recordspath, if present, and puts the caret at the start of
 * its last line. The field-specific button instead fills the box from a template named after the
 * equipment's operation, expanded by fielddata.parsetemplate. It also switches saving from the
 * automatic record to a name built from the field and the month and year in fieldstart. A hidden
 * analyze button expands a chosen .xls template and writes the result to another file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Summary description for Fieldrecord.
	/// </summary>
	public class frmfielddata : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RichTextBox txtTemplate;
        private System.Windows.Forms.Button btnAnalyse;
        private System.Windows.Forms.Button btnFieldspecific;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Main form passed on to fielddata.parsetemplate.
        /// </summary>
        private frmmain pmainform;
        /// <summary>
        /// Operation from the constructor, passed to parsetemplate in both the analyze and
        /// field-specific paths.
        /// </summary>
        string poperation;
        /// <summary>
        /// True while the box holds the automatic records. btnFieldspecific_Click clears it, which
        /// changes the file name used in btnSave_Click.
        /// </summary>
        private bool autorecord = true;
        /// <summary>
        /// Passed by ref to parsetemplate, which may replace it. Its month and year name the file
        /// saved when autorecord is false.
        /// </summary>
        DateTime fieldstart = DateTime.Now;
        public frmfielddata(frmmain mainform, string operation)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            pmainform = mainform;
            poperation = operation;

            btnAnalyse.Text = Setup.Getrmstring("Analyze", btnAnalyse.Text);
            btnCancel.Text = Setup.Getrmstring("Cancel", btnCancel.Text);
            btnFieldspecific.Text = Setup.Getrmstring("LoadRec", btnFieldspecific.Text);
            btnSave.Text = Setup.Getrmstring("Save", btnSave.Text);
            this.Text = Setup.Getrmstring("SaveRec", this.Text);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtTemplate = new System.Windows.Forms.RichTextBox();
            this.btnAnalyse = new System.Windows.Forms.Button();
            this.btnFieldspecific = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(445, 303);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(344, 303);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtTemplate
            // 
            this.txtTemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTemplate.DetectUrls = false;
            this.txtTemplate.Location = new System.Drawing.Point(6, -1);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(534, 298);
            this.txtTemplate.TabIndex = 2;
            this.txtTemplate.Text = "";
            this.txtTemplate.WordWrap = false;
            // 
            // btnAnalyse
            // 
            this.btnAnalyse.Location = new System.Drawing.Point(258, 303);
            this.btnAnalyse.Name = "btnAnalyse";
            this.btnAnalyse.Size = new System.Drawing.Size(80, 23);
            this.btnAnalyse.TabIndex = 3;
            this.btnAnalyse.Text = "Analyze";
            this.btnAnalyse.UseVisualStyleBackColor = true;
            this.btnAnalyse.Visible = false;
            this.btnAnalyse.Click += new System.EventHandler(this.btnAnalyse_Click);
            // 
            // btnFieldspecific
            // 
            this.btnFieldspecific.Location = new System.Drawing.Point(6, 303);
            this.btnFieldspecific.Name = "btnFieldspecific";
            this.btnFieldspecific.Size = new System.Drawing.Size(159, 23);
            this.btnFieldspecific.TabIndex = 4;
            this.btnFieldspecific.Text = "Load field specific records";
            this.btnFieldspecific.UseVisualStyleBackColor = true;
            this.btnFieldspecific.Click += new System.EventHandler(this.btnFieldspecific_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // frmfielddata
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 333);
            this.Controls.Add(this.btnFieldspecific);
            this.Controls.Add(this.btnAnalyse);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmfielddata";
            this.ShowIcon = false;
            this.Text = "Save field notes";
            this.Load += new System.EventHandler(this.frmfielddata_Load);
            this.Resize += new System.EventHandler(this.frmfielddata_Resize);
            this.ResumeLayout(false);

        }
        #endregion

        private void btnCancel_Click(object sender, System.EventArgs e)
        {

            this.Close();

        }

        /// <summary>
        /// Joins the box's lines with CRLF, so every line, the last included, ends with a break. In
        /// automatic mode the name is the selected field's name. Otherwise it is the name, a space,
        /// the month number without padding, a dash and the four-digit year, so month 7 gives "name
        /// 7-" plus the year.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string[] lines = txtTemplate.Lines;
            string newrecords = "";
            for (int i = 0; i < lines.GetLength(0); i++)
            {
                newrecords += lines[i] + "\r\n";
            }
            string Filename = equipment.selfield.name;
            if (!autorecord)
            {
                Filename = equipment.selfield.name + " "+fieldstart.Month.ToString() + "-" +fieldstart.Year.ToString() ;
            }
            error.savefieldlog(newrecords,Filename,autorecord,false);

            this.Close();



        }

        private void frmfielddata_Load(object sender, System.EventArgs e)
        {
            // Shrinks the form to the working-area width minus 50 when it does not fit, then
            // centres it.
            if (Screen.PrimaryScreen.WorkingArea.Width < this.Width - 50)
            {
                this.Width = Screen.PrimaryScreen.WorkingArea.Width - 50;
            }
            this.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
            this.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
            autorecord = true;
            string Filename = Setup.recordspath + "\\records.txt";
            FileInfo fi = new FileInfo(Filename);
            this.Text = Setup.Getrmstring("AutoRec",this.Text) +": " + Filename;
            if (fi.Exists)
            {

                string output = fielddata.readfile(Filename);
                txtTemplate.Text = output;
            }
            // Passing the line count puts the caret at column 0 of the last loaded line.
            GoToLineAndColumn(txtTemplate,  txtTemplate.Lines.GetLength(0) , 0);
            txtTemplate.Focus();
        }
        #region gotolinecolumn
        private void GoToLineAndColumn(RichTextBox RTB, int Line, int Column)
        {
            int p = 0;
            for (int i = 0; i < Line - 1 && i < RTB.Lines.Length; i++)
                p += RTB.Lines[i].Length + 1;

            RTB.Focus();
            RTB.Select(p + Column, 0);

        } 
        #endregion
        #region analyze
        /// <summary>
        /// Picks an .xls template, expands it with parsetemplate and writes the text to a file
        /// chosen by the user. BinaryWriter.Write(string) prefixes the text with its encoded
        /// length. The "no operation set" message is replaced when a template is parsed.
        /// </summary>
        private void btnAnalyse_Click(object sender, System.EventArgs e)
        {

            string result = "";

            string templateoperation = equipment.selequip.operation;
            if (equipment.selequip.operation.Length < 2)
            {
                result = "The equipment selected has no operation set!! Please update the equipment in Setup!\r\n";
                templateoperation = "Sample Operation";//we use this for template;
            }


                #region load template file
                openFileDialog1.Filter = "xls files (*.xls)|*.xls";
                openFileDialog1.InitialDirectory = Setup.logspath;
                openFileDialog1.Multiselect = false;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    string Filename = openFileDialog1.FileName;


                    result =fielddata.parsetemplate(pmainform,Filename,poperation,ref fieldstart);



                #region folder save as


                saveFileDialog1.DefaultExt = "xls";
                saveFileDialog1.Filter = "xls files (*.xls)|*.xls";
                saveFileDialog1.FileName = equipment.selfield.name;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create);
                    BinaryWriter writer = new BinaryWriter(fs);
                    writer.Write(result);
                    writer.Close();
                    fs.Close();

                }
                #endregion folder save as
                }
                #endregion //load template



        }
        #endregion analyse
        #region loadtemplate
        /// <summary>
        /// The template path is Setup.recordspath plus the equipment's operation plus ".txt", and
        /// an operation shorter than 2 characters becomes "Sample Operation". Parsing itself is
        /// given the constructor's operation.
        /// </summary>
        private void btnFieldspecific_Click(object sender, System.EventArgs e)
        {
            string result = "";
            string operation = equipment.selequip.operation;
            if (equipment.selequip.operation.Length < 2)
            {
                result = "The equipment selected has no operation set!! Please update the equipment in Setup!\r\n";
                operation = "Sample Operation";
 
            }
            string Filename = Setup.recordspath + "\\" + operation + ".txt";
            FileInfo fi = new FileInfo(Filename);
            this.Text = Setup.Getrmstring("FieldDat",this.Text) +": " + equipment.selfield.name;
            if (fi.Exists)
            {

                result = fielddata.parsetemplate(pmainform, Filename, poperation, ref fieldstart);
                txtTemplate.Text = result;
            }
            else
            {
                // With no template, a sample listing the #GPS-...# placeholders is written through
                // error.savefieldlog and the file is checked again. If it is still missing, the
                // field's saved log is shown, or autofieldrecords(2, false) when that log is
                // shorter than 2 characters.
                result += "Modify " + Filename + " to create your own personal data file.\r\n\r\n";
                result += "The following text could be embedded into any kind of layout.\r\n";
                result += "The filename must match the operation on your equipment and must end with .txt \r\n";
                result += "This must be text file ONLY (use notepad or wordpad). Formatting is not supported!\r\n\r\n";
                result += "Fieldname: #GPS-Fieldname#\r\n";
                result += "Area calculated:#GPS-Calcacre#\r\n";
                result += "Equipment: #GPS-Equipment# //equipment info\r\n";
                result += "Startdate: #GPS-Startdate#\r\n";
                result += "Stopdate: #GPS-Stopdate#\r\n";
                result += "Duration: #GPS-Duration#\r\n";
                result += "Counter 1: #GPS-Equipacre1#\r\n";
                result += "Counter 2: #GPS-Equipacre2#\r\n";
                result += "Average operation speed: #GPS-AvgSpeed#\r\n";
                result += "Coverage: #GPS-AvgCoverage#\r\n";
                result += "Breaks: #GPS-Breaks#\r\n";

                error.savefieldlog(result, operation, false, false);
                fi = new FileInfo(Filename);
                if (fi.Exists)
                {
                    result =fielddata.parsetemplate(pmainform,Filename,poperation,ref fieldstart);
                    txtTemplate.Text = result;
                }
                else
                {
                    string records = error.readfieldlog(equipment.selfield.name);
                    if (records.Length < 2)
                    {
                        records = fielddata.autofieldrecords(2, false);
                    }
                    txtTemplate.Text = records;
                }
            }
            txtTemplate.Focus();
            // From here on, Save writes to the field-and-date name instead of the automatic
            // record.
            autorecord = false;
        }
        #endregion
        #region resize load
        /// <summary>
        /// Keeps the text box filling the form and lines up all four buttons 5 pixels below it.
        /// </summary>
        private void frmfielddata_Resize(object sender, System.EventArgs e)
        {
            txtTemplate.Width = this.Width - 20;
            txtTemplate.Height = this.Height - btnCancel.Height - 45;
            btnCancel.Top = txtTemplate.Height + 5;
            btnFieldspecific.Top = btnCancel.Top;
            btnSave.Top = btnCancel.Top;
            btnAnalyse.Top = btnCancel.Top;
        } 
        #endregion
        private void btnExcelReport_Click(object sender, System.EventArgs e)
        {

        }

        #region class record
        //////record class
        public class POINT
        {
            public int x;

            public int y;

            public POINT()
            {
            }
            /// <summary>
            /// Plain pair of integer coordinates.
            /// </summary>
            public POINT(int x, int y)
            {
                this.x = x; this.y = y;
            }
        }
        #endregion
	}
}
