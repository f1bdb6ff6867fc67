/*
 * Shows a Bluetooth device dialog whose rows come from a caller-supplied dictionary that maps
 * small integer codes to a connected flag, shown as Yes or No. Selecting a row that is not
 * connected enables Connect and stores its code in _whatBT. Selecting a connected row disables
 * Connect and stores -1. Connect closes the dialog with DialogResult.OK and Cancel closes it with
 * DialogResult.Cancel, so a ShowDialog caller can read _whatBT after an OK result. A small
 * EventArgs subclass carrying one integer follows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRERIX.GPS
{
    public class frmBluetooth : Form
    {
        /// <summary>
        /// Each code serves three purposes: it is a key into dict_BtStatus, the Tag of its list
        /// row, and the value stored in _whatBT when that row is chosen.
        /// </summary>
        private const int comGPS = 1;
        private const int comEquipment = 2;
        private const int comAutosteer = 3;
        private const int comWeather = 4;
        private const int comCombineConnection = 5;

        private Button button_OK;
        private Button button_Cancel;
        private ListView listView_Devices;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        /// <summary>
        /// The caller's dictionary itself is stored. The list is built from it once, in the
        /// constructor, but each selection change reads it again.
        /// </summary>
        private Dictionary<int, bool> dict_BtStatus;
        private int az;

        /// <summary>
        /// Stays 0 until a row is selected, and keeps its last value when the selection is cleared.
        /// </summary>
        public int _whatBT { get => az; private set => az = value; }  // [-]no bluetooth  [1]GPS  [2]Equipment  [3]Steering

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.listView_Devices = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Enabled = false;
            this.button_OK.Location = new System.Drawing.Point(16, 164);
            this.button_OK.Margin = new System.Windows.Forms.Padding(4);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(100, 31);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "Connect";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(199, 165);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(4);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(100, 30);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // listView_Devices
            // 
            this.listView_Devices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView_Devices.FullRowSelect = true;
            this.listView_Devices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Devices.Location = new System.Drawing.Point(16, 15);
            this.listView_Devices.Margin = new System.Windows.Forms.Padding(4);
            this.listView_Devices.MultiSelect = false;
            this.listView_Devices.Name = "listView_Devices";
            this.listView_Devices.Size = new System.Drawing.Size(281, 139);
            this.listView_Devices.TabIndex = 18;
            this.listView_Devices.UseCompatibleStateImageBehavior = false;
            this.listView_Devices.View = System.Windows.Forms.View.Details;
            this.listView_Devices.SelectedIndexChanged += new System.EventHandler(this.listView_Devices_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Device";
            this.columnHeader1.Width = 140;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Connected";
            this.columnHeader2.Width = 110;
            // 
            // frmBluetooth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(315, 208);
            this.Controls.Add(this.listView_Devices);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmBluetooth";
            this.Text = "Bluetooth";
            this.Load += new System.EventHandler(this.frmBluetooth_Load);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        // -------------------------------------------------------------------
        public frmBluetooth(Dictionary<int, bool> whatBTs)
        {
            StartPosition = FormStartPosition.CenterParent;

            InitializeComponent();

            // Must be assigned before UpdateListView runs, because that method reads the
            // dictionary; a null argument would throw there.
            dict_BtStatus = whatBTs;

            // Replaces the designer captions with strings from Setup.Getrmstring.
            listView_Devices.Columns[0].Text = Setup.Getrmstring("Device", "Device");
            listView_Devices.Columns[1].Text = Setup.Getrmstring("Connected", "Connected");
            button_OK.Text = Setup.Getrmstring("Connect", "Connect");
            button_Cancel.Text = Setup.Getrmstring("Cancel", "Cancel");

            UpdateListView();
        }

        // -------------------------------------------------------------------
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The Cancel button needs no handler, because the designer gives it
            // DialogResult.Cancel and makes it the form's CancelButton.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void listView_Devices_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected. The event also fires with zero
            // items when the selection is cleared; that case is skipped, leaving Connect's state
            // and _whatBT as they were.
            if (listView_Devices.SelectedItems.Count == 1)
            {
                // Every row carries an int Tag, and a row exists only if its key is present, so
                // the dictionary lookups below cannot miss. Example: with {1: false, 3: true},
                // picking GPS enables Connect and sets _whatBT to 1, while picking the autosteer
                // row disables Connect and sets _whatBT to -1.
                switch ((int)listView_Devices.SelectedItems[0].Tag)
                {
                    case comGPS:
                        button_OK.Enabled = !dict_BtStatus[comGPS];
                        if (!dict_BtStatus[comGPS])
                            _whatBT = comGPS;
                        else
                            _whatBT = -1;
                        break;
                    case comEquipment:
                        button_OK.Enabled = !dict_BtStatus[comEquipment];
                        if (!dict_BtStatus[comEquipment])
                            _whatBT = comEquipment;
                        else
                            _whatBT = -1;
                        break;
                    case comAutosteer:
                        button_OK.Enabled = !dict_BtStatus[comAutosteer];
                        if (!dict_BtStatus[comAutosteer])
                            _whatBT = comAutosteer;
                        else
                            _whatBT = -1;
                        break;
                    case comWeather:
                        button_OK.Enabled = !dict_BtStatus[comWeather];
                        if (!dict_BtStatus[comWeather])
                            _whatBT = comWeather;
                        else
                            _whatBT = -1;
                        break;
                    case comCombineConnection:
                        button_OK.Enabled = !dict_BtStatus[comCombineConnection];
                        if (!dict_BtStatus[comCombineConnection])
                            _whatBT = comCombineConnection;
                        else
                            _whatBT = -1;
                        break;
                }

            }
        }

        /// <summary>
        /// Adds one row per code present in the dictionary, always in the order 1 to 5 whatever the
        /// dictionary's order, and skips absent codes. The second column shows Yes or No from the
        /// flag.
        /// </summary>
        private void UpdateListView()
        {
            listView_Devices.Items.Clear();

            ListViewItem l_item;
            if (dict_BtStatus.ContainsKey(comGPS))
            {
                l_item = new ListViewItem("GPS");
                l_item.Tag = comGPS;
                if (dict_BtStatus[comGPS]) l_item.SubItems.Add(Setup.Getrmstring("Yes", "Yes"));
                else l_item.SubItems.Add(Setup.Getrmstring("No", "No"));

                listView_Devices.Items.Add(l_item);
            }
            if (dict_BtStatus.ContainsKey(comEquipment))
            {
                l_item = new ListViewItem(equipment.getequipmentdevicename(equipment.selequip.device));
                l_item.Tag = comEquipment;
                if (dict_BtStatus[comEquipment]) l_item.SubItems.Add(Setup.Getrmstring("Yes", "Yes"));
                else l_item.SubItems.Add(Setup.Getrmstring("No", "No"));

                listView_Devices.Items.Add(l_item);
            }
            if (dict_BtStatus.ContainsKey(comAutosteer))
            {
                l_item = new ListViewItem(Setup.AutosteerDevice);
                l_item.Tag = comAutosteer;
                if (dict_BtStatus[comAutosteer]) l_item.SubItems.Add(Setup.Getrmstring("Yes", "Yes"));
                else l_item.SubItems.Add(Setup.Getrmstring("No", "No"));

                listView_Devices.Items.Add(l_item);
            }
            if (dict_BtStatus.ContainsKey(comWeather))
            {
                l_item = new ListViewItem(Setup.Getrmstring("Weather", "Weather"));
                l_item.Tag = comWeather;
                if (dict_BtStatus[comWeather]) l_item.SubItems.Add(Setup.Getrmstring("Yes", "Yes"));
                else l_item.SubItems.Add(Setup.Getrmstring("No", "No"));

                listView_Devices.Items.Add(l_item);
            }
            if (dict_BtStatus.ContainsKey(comCombineConnection))
            {
                // Rows 2 and 3 take their labels from equipment and Setup state as it is when the
                // list is built.
                l_item = new ListViewItem(Setup.Getrmstring("WRITE", "WRITE"));
                l_item.Tag = comCombineConnection;
                if (dict_BtStatus[comCombineConnection]) l_item.SubItems.Add(Setup.Getrmstring("Yes", "Yes"));
                else l_item.SubItems.Add(Setup.Getrmstring("No", "No"));

                listView_Devices.Items.Add(l_item);
            }
        }

        private void frmBluetooth_Load(object sender, EventArgs e)
        {

        }

    }

    // ==========================================================

    public class myEventArgs : EventArgs
    {
        /// <summary>
        /// Event payload holding a single integer, which the constructor sets and MyInt can read or
        /// change afterwards.
        /// </summary>
        private int m_myInt;
        public int MyInt
        {
            get { return m_myInt; }
            set { m_myInt = value; }
        }

        public myEventArgs(int myInt)
        {
            m_myInt = myInt;
        }
    }


}
