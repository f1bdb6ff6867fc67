/*
 * Drives a dialog that records application data: operator, customer, products with rates, target,
 * weather and notes. On load it puts the newest saved record, or the values kept in
 * MetadataSet.xml, into the shared metadata.lastmetadata. populate then fills the combos from an
 * XML choices file named after the equipment operation, which is created with defaults when it is
 * missing. Weather comes from the weatherbug object or from a connected station. Saving copies the
 * controls back into lastmetadata, appends it to metadata.MetadataArray and rewrites
 * MetadataSet.xml, then adds the record to the live GPS data string or, after a prompt, to the
 * field file and its zip archive.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using Ionic.Zip;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// A fixed dialog whose constructor takes the main form and a flag that btnOK_Click reads. Most
    /// of the state it edits lives in the static metadata class rather than in the form, so what it
    /// writes there remains after the dialog closes.
    /// </summary>
    public class frmMetadata : System.Windows.Forms.Form
    {
        System.Windows.Forms.Label lblOperator;
        System.Windows.Forms.ComboBox cmbOperator;
        System.Windows.Forms.Button btnNewOp;
        System.Windows.Forms.Label lblProduct1;
        System.Windows.Forms.ComboBox cmbP1;
        System.Windows.Forms.Button btnNewP1;
        System.Windows.Forms.Label lblProduct2;
        System.Windows.Forms.ComboBox cmbP2;
        System.Windows.Forms.GroupBox grpProduct;
        System.Windows.Forms.Label lblP3;
        System.Windows.Forms.ComboBox cmbP3;
        System.Windows.Forms.Button btnNewP3;
        System.Windows.Forms.Button btnNewP2;
        System.Windows.Forms.TextBox txtR3;
        System.Windows.Forms.TextBox txtR2;
        System.Windows.Forms.TextBox txtR1;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.GroupBox grpWeather;
        System.Windows.Forms.Label lblTemp;
        System.Windows.Forms.TextBox txtWeathernotes;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.TextBox txtWind;
        System.Windows.Forms.TextBox txtTemp;
        System.Windows.Forms.Label lblWind;
        System.Windows.Forms.GroupBox groupBox1;
        System.Windows.Forms.TextBox txtNotes;
        JHButton btnOK;
        JHButton btnCancel;
        private System.ComponentModel.IContainer components = null;
        System.Windows.Forms.Label lblTarget;
        System.Windows.Forms.ComboBox cmbTarget;
        System.Windows.Forms.TextBox txtHumidity;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.TextBox txtMoisture;
        System.Windows.Forms.Label label7;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.TextBox txtPrecipitation;
        System.Windows.Forms.Label lblDate;
        System.Windows.Forms.NumericUpDown numRecords;
        System.Windows.Forms.Button btnGet;
        /// <summary>
        /// Addresses from the choices file, kept in customer order, so the address for cmbCustomer
        /// item n is entry n. Load empties it. populate adds an empty entry as each Address element
        /// opens and fills that entry when the element's text arrives.
        /// </summary>
        ArrayList mAddress = new ArrayList();
        /// <summary>
        /// The owning main form. Load centres the dialog over it, and the save, cancel and weather
        /// handlers call back into it to redraw or to pass on weather readings.
        /// </summary>
        private frmmain pmainform;
        /// <summary>
        /// When true, saving appends the record to the in-memory GPS data string. When false, the
        /// record is offered for the field file on disk instead.
        /// </summary>
        private bool pstarted;
        private System.Windows.Forms.ComboBox cmbTargetStage;
        private System.Windows.Forms.ComboBox cmbCustomer;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.ComboBox cmbTargetDensity;
        private System.Windows.Forms.Label lblSoilType;
        private System.Windows.Forms.ComboBox cmbSoilType;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblWaterSource;
        private System.Windows.Forms.ComboBox cmbWatersource;
        private System.Windows.Forms.Label lblweatherstation;
        private System.Windows.Forms.Button btnClear;
        /// <summary>
        /// Wraps the Received handler so that WeatherBug_WeatherReceived can pass itself to Invoke
        /// and run again on the UI thread.
        /// </summary>
        private WeatherBug_ReceivedDlgte m_showWeather;
        private WeatherBug_ErrorDlgte m_showError;
        /// <summary>
        /// Live-weather source. btnGet_Click starts a request through it, and the Received handler
        /// then reads its LiveWeatherData.
        /// </summary>
        private weatherbug m_weatherBug;

        /// <summary>
        /// InitializeComponent runs first so that every control exists before anything else uses
        /// them. The weather handlers are only wrapped in delegates here; they are attached to the
        /// weatherbug events in Metadata_Load.
        /// </summary>
        public frmMetadata(frmmain mainform, bool started)
        {
            InitializeComponent();

            m_weatherBug = new weatherbug();
            m_showWeather = new WeatherBug_ReceivedDlgte(WeatherBug_WeatherReceived);
            m_showError = new WeatherBug_ErrorDlgte(WeatherBug_Error);

            pmainform = mainform;
            pstarted = started;
        }
        /// <summary>
        /// Shared KeyPress filter, wired to every text box and combo box. Letters, digits, control
        /// keys (so Backspace still works), space and the listed punctuation pass. Any other key is
        /// swallowed by setting Handled and is reported in a message box. For example '-' or '/' is
        /// accepted, while '&lt;', '&amp;' or ';' is refused. Text set from code, as populate sets
        /// it, never passes through this filter.
        /// </summary>
        private void txtSpecial_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!(char.IsLetterOrDigit(e.KeyChar) || char.IsControl(e.KeyChar) || e.KeyChar == ' '
                || e.KeyChar == '-' || e.KeyChar == ',' || e.KeyChar == '_' || e.KeyChar == '!'
                || e.KeyChar == '#' || e.KeyChar == '$' || e.KeyChar == '\'' || e.KeyChar == '.' || e.KeyChar == '/'
                || e.KeyChar == '='))
            {
                e.Handled = true;
                MessageBox.Show(this, "Character \"" + e.KeyChar + "\" not allowed!", Setup.Getrmstring("MsgWarning", "Error"));
            }
        }
        /// <summary>
        /// Errors from the weather request only go to the debug output, which exists only in debug
        /// builds, so the user sees nothing when a request fails.
        /// </summary>
        private void WeatherBug_Error(object sender, WeatherBug_ErrorEventArgs args)
        {
            Debug.Write(args.Error.ToString());
        }

        /// <summary>
        /// Runs when the weatherbug object reports data, possibly on a worker thread. In that case
        /// it calls itself again on the UI thread through Invoke, which waits until the update is
        /// done. Only the UI-thread pass touches the controls.
        /// </summary>
        private void WeatherBug_WeatherReceived(object sender, WeatherBug_DataEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(m_showWeather, new Object[] { sender, args });
            }
            else
            {
                txtWeathernotes.Text = "";
                txtWind.Text = m_weatherBug.LiveWeatherData.windspeedText + " " + m_weatherBug.LiveWeatherData.windirectionText;
                txtHumidity.Text = m_weatherBug.LiveWeatherData.humidity.ToString();
                txtTemp.Text = m_weatherBug.LiveWeatherData.temperatureText;
                // savemetadata stores this label's text as the record's Weatherstation, so the
                // station id and name shown here are saved with the record.
                lblweatherstation.Text = m_weatherBug.LiveWeatherData.stationid + " " + m_weatherBug.LiveWeatherData.stationname;
                txtWeathernotes.Text = m_weatherBug.LiveWeatherData.stationname;

                // The numeric readings are also copied into the shared weather fields, cast to int
                // or float, before the main form's weatherData picks them up. The text boxes above
                // keep the service's own formatted text.
                weather.CurrentOutsideHumidity = (int)m_weatherBug.LiveWeatherData.humidity;
                weather.CurrentOutsideTemperature = (float)m_weatherBug.LiveWeatherData.temperature;
                weather.CurrentWindSpeed = (int)m_weatherBug.LiveWeatherData.windspeed;
                weather.WindDirection = (int)m_weatherBug.LiveWeatherData.windirectiondeg;

                pmainform.weatherData();
            }
        }

        /// <summary>
        /// Runs when the form loads, and the order matters. UpdateUI sets the captions, the try
        /// block chooses which record lastmetadata holds, and only after that does populate fill
        /// the controls from it. The weather event handlers are attached here, not in the
        /// constructor.
        /// </summary>
        private void Metadata_Load(object sender, System.EventArgs e)
        {
            m_weatherBug.Received += new WeatherBug_ReceivedDlgte(WeatherBug_WeatherReceived);
            m_weatherBug.Error += new WeatherBug_ErrorDlgte(WeatherBug_Error);

            // Emptied before populate refills it, because addresses are matched to customers only
            // by position.
            mAddress.Clear();

            // Centres the dialog horizontally over the main form and places it 20 pixels below the
            // main form's top. Example: a main form at Left 100 with Width 1000 and a dialog Width
            // of 960 gives 100 + 500 - 480 = 120.
            this.Left = pmainform.Left + pmainform.Width / 2 - this.Width / 2;
            this.Top = pmainform.Top + 20;

            // When weather is disabled, the Get button is disabled and stays hidden, as the
            // designer leaves it. Otherwise it is shown and enabled.
            if (Setup.Weatherenabled == 0)
            {
                btnGet.Enabled = false;
            }
            else
            {
                btnGet.Visible = true;
                btnGet.Enabled = true;
            }
            // The target, density and stage controls are shown only for one product name. populate
            // shows them again whenever the choices file contains Target names, and the default
            // file always writes those.
            if (System.Windows.Forms.Application.ProductName == "TALDAVO gps")
            {
                cmbTarget.Visible = true;
                lblTarget.Visible = true;
                cmbTargetDensity.Visible = true;
                cmbTargetStage.Visible = true;
            }
            else
            {
                cmbTarget.Visible = false;
                lblTarget.Visible = false;
                cmbTargetDensity.Visible = false;
                cmbTargetStage.Visible = false;
            }

            UpdateUI();
            try
            {
                // When records have been saved this session, the newest one becomes lastmetadata
                // and its time is shown.
                if (metadata.MetadataArray.Count > 0)
                {
                    metadata.lastmetadata = (MetadataManual)metadata.MetadataArray[metadata.MetadataArray.Count - 1];
                    lblDate.Text = metadata.lastmetadata.set.ToShortDateString() + " " + metadata.lastmetadata.set.ToShortTimeString();
                    lblDate.Visible = true;

                    // The record spinner is 1-based and starts at the newest record. Any
                    // ValueChanged raised while these limits are set comes while the spinner is
                    // still hidden, so the handler only repoints lastmetadata and skips populate.
                    // It ends on the last record again. With a single record the spinner stays
                    // hidden.
                    if (metadata.MetadataArray.Count > 1)
                    {
                        numRecords.Minimum = 1;
                        numRecords.Maximum = metadata.MetadataArray.Count;
                        numRecords.Value = metadata.MetadataArray.Count;
                        numRecords.Visible = true;
                    }

                }
                else
                {
                    // No record saved yet: lastmetadata is restored from the single row of
                    // MetadataSet.xml, which LoadMetadataSettings writes from defaults when it
                    // cannot be read.
                    lblDate.Visible = false;
                    numRecords.Visible = false;
                    DataSet settings = LoadMetadataSettings();
                    DataRow setrow = settings.Tables[0].Rows[0];
                    // Operator and the weather and notes columns are cast without a DBNull check,
                    // so a null in any of them throws and sends control to the catch below. The
                    // optional columns are copied only when they hold a value.
                    metadata.lastmetadata.Operator = (string)setrow["Operator"];
                    if (setrow["Product1"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Product1 = (string)setrow["Product1"];
                    }
                    if (setrow["Product2"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Product2 = (string)setrow["Product2"];
                    }
                    if (setrow["Product3"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Product3 = (string)setrow["Product3"];
                    }
                    // A positive tank value replaces the stored rate with a formatted figure, e.g.
                    // a TANK1 of 12.34 becomes "12.3 lb/ac". Tanks 2 and 3 follow the same rule.
                    // The override applies only when the rate column itself is not null.
                    if (setrow["Product1Rate"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Product1Rate = (string)setrow["Product1Rate"];
                        if (AGCO.TANK1 > 0)
                        {
                            metadata.lastmetadata.Product1Rate = AGCO.TANK1.ToString("0.0") + " lb/ac";
                        }
                    }
                    if (setrow["Product2Rate"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Product2Rate = (string)setrow["Product2Rate"];
                        if (AGCO.TANK2 > 0)
                        {
                            metadata.lastmetadata.Product2Rate = AGCO.TANK2.ToString("0.0") + " lb/ac";
                        }
                    }
                    if (setrow["Product3Rate"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Product3Rate = (string)setrow["Product3Rate"];
                        if (AGCO.TANK3 > 0)
                        {
                            metadata.lastmetadata.Product3Rate = AGCO.TANK3.ToString("0.0") + " lb/ac";
                        }
                    }
                    if (setrow["Target"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Target = (string)setrow["Target"];
                    }
                    metadata.lastmetadata.Temperature = (string)setrow["Temperature"];
                    metadata.lastmetadata.Humidity = (string)setrow["Humidity"];

                    metadata.lastmetadata.Wind = (string)setrow["Wind"];
                    metadata.lastmetadata.Weathernotes = (string)setrow["Weathernotes"];
                    metadata.lastmetadata.Moisture = (string)setrow["Moisture"];
                    metadata.lastmetadata.Precipitation = (string)setrow["Precipitation"];
                    metadata.lastmetadata.Notes = (string)setrow["Notes"];

                    if (setrow["Targetdensity"] != DBNull.Value)
                    {
                        metadata.lastmetadata.TargetDensity = (string)setrow["Targetdensity"];
                    }
                    if (setrow["Targetstage"] != DBNull.Value)
                    {
                        metadata.lastmetadata.TargetStage = (string)setrow["Targetstage"];
                    }
                    if (setrow["Customer"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Customer = (string)setrow["Customer"];
                    }
                    if (setrow["Address"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Address = (string)setrow["Address"];
                    }
                    if (setrow["Soiltype"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Soiltype = (string)setrow["Soiltype"];
                    }
                    if (setrow["Watersource"] != DBNull.Value)
                    {
                        metadata.lastmetadata.Watersource = (string)setrow["Watersource"];
                    }
                }
            }
            catch
            {
                // Any failure above deletes MetadataSet.xml, ignoring errors from the delete, and
                // rewrites it from whatever lastmetadata holds now, so the next load finds a fresh
                // one-row file.
                string metadatafile = Setup.logspath + "\\" + "MetadataSet.xml";
                System.IO.FileInfo fi = new System.IO.FileInfo(metadatafile);
                try
                {
                    fi.Delete();
                }
                catch { }
                DataSet settings = Msetdefaults(metadatafile);
            }
            // These controls are shown on every load, whatever the product name.
            cmbSoilType.Visible = true;
            lblSoilType.Visible = true;
            lblWaterSource.Visible = true;
            cmbWatersource.Visible = true;
            grpProduct.Visible = true;
            txtAddress.Visible = true;
            // populate runs last so that the controls reflect the lastmetadata chosen above. The
            // form is then raised and kept above other windows.
            populate();
            this.BringToFront();
            this.TopMost = true;
        }

        /// <summary>
        /// Builds a data set with one table and one row from the current lastmetadata, writes it
        /// with its schema to filename and returns it. LoadMetadataSettings also uses it as the
        /// fallback when the settings file cannot be read. On a write error the exception is logged
        /// and the data set built so far is still returned.
        /// </summary>
        DataSet Msetdefaults(string filename)
        {
            DataSet AppSettingsDataSet = new DataSet("AppSettings");
            try
            {
                DataTable table = new DataTable("FormSettings");
                Type intType = System.Type.GetType("System.Int32");
                Type doubleType = System.Type.GetType("System.Double");
                Type stringType = System.Type.GetType("System.String");
                // All 21 columns are strings. Their order must match the data array below, because
                // Rows.Add with an object array fills the columns by position. Adding or moving a
                // column means changing both lists.
                table.Columns.Add("Operator", stringType);
                table.Columns.Add("Product1", stringType);
                table.Columns.Add("Product2", stringType);
                table.Columns.Add("Product3", stringType);
                table.Columns.Add("Product1Rate", stringType);
                table.Columns.Add("Product2Rate", stringType);
                table.Columns.Add("Product3Rate", stringType);
                table.Columns.Add("Target", stringType);
                table.Columns.Add("Temperature", stringType);
                table.Columns.Add("Humidity", stringType);
                table.Columns.Add("Wind", stringType);
                table.Columns.Add("Weathernotes", stringType);
                table.Columns.Add("Moisture", stringType);
                table.Columns.Add("Precipitation", stringType);
                table.Columns.Add("Notes", stringType);
                table.Columns.Add("Customer", stringType);
                table.Columns.Add("Address", stringType);
                table.Columns.Add("TargetDensity", stringType);
                table.Columns.Add("TargetStage", stringType);
                table.Columns.Add("Soiltype", stringType);
                table.Columns.Add("Watersource", stringType);

                Object[] data = { metadata.lastmetadata.Operator
            ,metadata.lastmetadata.Product1
            ,metadata.lastmetadata.Product2
            ,metadata.lastmetadata.Product3
            ,metadata.lastmetadata.Product1Rate
            ,metadata.lastmetadata.Product2Rate
            ,metadata.lastmetadata.Product3Rate
            ,metadata.lastmetadata.Target
            ,metadata.lastmetadata.Temperature
            ,metadata.lastmetadata.Humidity 
            ,metadata.lastmetadata.Wind
            ,metadata.lastmetadata.Weathernotes
            ,metadata.lastmetadata.Moisture
            ,metadata.lastmetadata.Precipitation
            ,metadata.lastmetadata.Notes
            ,metadata.lastmetadata.Customer
            ,metadata.lastmetadata.Address
            ,metadata.lastmetadata.TargetDensity
            ,metadata.lastmetadata.TargetStage
            ,metadata.lastmetadata.Soiltype
            ,metadata.lastmetadata.Watersource};
                table.Rows.Add(data);
                AppSettingsDataSet.Tables.Add(table);
                // WriteSchema stores the column definitions with the data, so a later ReadXml
                // rebuilds the same string columns instead of inferring them.
                AppSettingsDataSet.WriteXml(filename, XmlWriteMode.WriteSchema);
            }
            catch (Exception exc)
            {
                error.log(exc.ToString() + "\n" + exc.StackTrace);
            }
            return AppSettingsDataSet;
        }

        /// <summary>
        /// Writes a fresh choices file and overwrites any existing one. populate matches element
        /// paths such as metadata/Operator/Name, so the element names here must stay in step with
        /// the tag tests there. Repeated Name children become combo entries, and single-text
        /// elements such as Temperature supply a default text.
        /// </summary>
        private void CreateDefaultMetadatafile(string filename)
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, false))
            {
                sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?> ");
                sw.WriteLine("<metadata>");

                sw.WriteLine("   <Operator>");
                sw.WriteLine("      <Name>Alex</Name>");
                sw.WriteLine("      <Name>Sam</Name>");
                sw.WriteLine("      <Name>Robin</Name>");
                sw.WriteLine("   </Operator>");

                // The product lists and rates depend on the application's product name. Only the
                // three names tested here get them. Any other product gets a file with no product
                // lists or rate defaults, so those combos hold only a value restored from
                // lastmetadata.
                if (System.Windows.Forms.Application.ProductName == "TALDAVO gps")
                {
                    sw.WriteLine("   <Product1>");
                    sw.WriteLine("      <Name>Par3 PCP:27884</Name>");
                    sw.WriteLine("      <Name>Tordon 101 PCP:9007</Name>");
                    sw.WriteLine("      <Name>Milestone PCP:28517</Name>");
                    sw.WriteLine("      <Name>Vantage PCP:26172</Name>");
                    sw.WriteLine("      <Name>Vantage Plus Max PCP:27615</Name>  ");
                    sw.WriteLine("      <Name>Arsenal PCP:23713</Name>");
                    sw.WriteLine("      <Name>Escort PCP:23005</Name>");
                    sw.WriteLine("      <Name>Mecoprop PCP:10915</Name>");
                    sw.WriteLine("      <Name>Oracle PCP:26722</Name>");
                    sw.WriteLine("      <Name>Li700 PCP:23026</Name>");
                    sw.WriteLine("   </Product1>");
                    sw.WriteLine("   <Product2>");
                    sw.WriteLine("      <Name>Par3 PCP:27884</Name>");
                    sw.WriteLine("      <Name>Tordon 101 PCP:9007</Name>");
                    sw.WriteLine("      <Name>Milestone PCP:28517</Name>");
                    sw.WriteLine("      <Name>Vantage PCP:26172</Name>");
                    sw.WriteLine("      <Name>Vantage Plus Max PCP:27615</Name>  ");
                    sw.WriteLine("      <Name>Arsenal PCP:23713</Name>");
                    sw.WriteLine("      <Name>Escort PCP:23005</Name>");
                    sw.WriteLine("      <Name>Mecoprop PCP:10915</Name>");
                    sw.WriteLine("      <Name>Oracle PCP:26722</Name>");
                    sw.WriteLine("      <Name>Li700 PCP:23026</Name>");
                    sw.WriteLine("   </Product2>");
                    sw.WriteLine("   <Product3>");
                    sw.WriteLine("      <Name>Par3 PCP:27884</Name>");
                    sw.WriteLine("      <Name>Tordon 101 PCP:9007</Name>");
                    sw.WriteLine("      <Name>Milestone PCP:28517</Name>");
                    sw.WriteLine("      <Name>Vantage PCP:26172</Name>");
                    sw.WriteLine("      <Name>Vantage Plus Max PCP:27615</Name>  ");
                    sw.WriteLine("      <Name>Arsenal PCP:23713</Name>");
                    sw.WriteLine("      <Name>Escort PCP:23005</Name>");
                    sw.WriteLine("      <Name>Mecoprop PCP:10915</Name>");
                    sw.WriteLine("      <Name>Oracle PCP:26722</Name>");
                    sw.WriteLine("      <Name>Li700 PCP:23026</Name>");
                    sw.WriteLine("   </Product3>");
                    sw.WriteLine("   <Product1Rate>5.5 L/Ha</Product1Rate>");
                    sw.WriteLine("   <Product2Rate>100 ML/Ha</Product2Rate>");
                    sw.WriteLine("   <Product3Rate>100 ML/Ha</Product3Rate>");
                }
                if (System.Windows.Forms.Application.ProductName == "HeliGPS")
                {
                    sw.WriteLine("   <Product1>");
                    sw.WriteLine("      <Name>Herbicide1</Name>");
                    sw.WriteLine("      <Name>Herbicide2</Name>");
                    sw.WriteLine("   </Product1>");
                    sw.WriteLine("   <Product2>");
                    sw.WriteLine("      <Name>Product A</Name>");
                    sw.WriteLine("      <Name>Product B</Name>");
                    sw.WriteLine("   </Product2>");
                    sw.WriteLine("   <Product3>");
                    sw.WriteLine("      <Name>Herbicide1</Name>");
                    sw.WriteLine("      <Name>Herbicide2</Name>");
                    sw.WriteLine("   </Product3>");
                    sw.WriteLine("   <Product1Rate></Product1Rate>");
                    sw.WriteLine("   <Product2Rate></Product2Rate>");
                    sw.WriteLine("   <Product3Rate></Product3Rate>");
                }
                if (System.Windows.Forms.Application.ProductName == "FarmerGPS")
                {
                    sw.WriteLine("   <Product1>");
                    sw.WriteLine("      <Name>Achieve Group 1</Name>");
                    sw.WriteLine("      <Name>Assert 300 Group 2</Name>");
                    sw.WriteLine("      <Name>Assert FL Group 2,4</Name>");
                    sw.WriteLine("      <Name>Attain Group 4</Name>");
                    sw.WriteLine("      <Name>Curtail M Group 4</Name>");
                    sw.WriteLine("      <Name>2,4 D Group 4</Name>  ");
                    sw.WriteLine("      <Name>Everest Group 2</Name>");
                    sw.WriteLine("      <Name>Frontline XL Group 2,4</Name>");
                    sw.WriteLine("      <Name>Horizon Group 1</Name>");
                    sw.WriteLine("      <Name>Liberty 150 SN Group 10</Name>");
                    sw.WriteLine("      <Name>Lontrel Group 4</Name>");
                    sw.WriteLine("      <Name>MCPA Group 4</Name>");
                    sw.WriteLine("      <Name>Odyssey Group 2</Name>");
                    sw.WriteLine("      <Name>Odysee DLX Group 1,2</Name>");
                    sw.WriteLine("      <Name>Prepass Group 2,9</Name>");
                    sw.WriteLine("      <Name>Puma Super Group 1</Name>");
                    sw.WriteLine("      <Name>Refine SG Group 2</Name>");
                    sw.WriteLine("      <Name>Reglone Group 22</Name>");
                    sw.WriteLine("      <Name>Roundup Ultra2 Group 9 </Name>");
                    sw.WriteLine("      <Name>Vantage Plus Group 9</Name>");
                    sw.WriteLine("      <Name>Viper Group 2,6</Name>");
                    sw.WriteLine("   </Product1>");
                    sw.WriteLine("   <Product2>");
                    sw.WriteLine("      <Name>Achieve Group 1</Name>");
                    sw.WriteLine("      <Name>Assert 300 Group 2</Name>");
                    sw.WriteLine("      <Name>Assert FL Group 2,4</Name>");
                    sw.WriteLine("      <Name>Attain Group 4</Name>");
                    sw.WriteLine("      <Name>Centurion</Name>");
                    sw.WriteLine("      <Name>Curtail M Group 4</Name>");
                    sw.WriteLine("      <Name>2,4 D Group 4</Name>  ");
                    sw.WriteLine("      <Name>Everest Group 2</Name>");
                    sw.WriteLine("      <Name>Frontline XL Group 2,4</Name>");
                    sw.WriteLine("      <Name>Horizon Group 1</Name>");
                    sw.WriteLine("      <Name>Liberty 150 SN Group 10</Name>");
                    sw.WriteLine("      <Name>Lontrel Group 4</Name>");
                    sw.WriteLine("      <Name>MCPA Group 4</Name>");
                    sw.WriteLine("      <Name>Odyssey Group 2</Name>");
                    sw.WriteLine("      <Name>Odysee DLX Group 1,2</Name>");
                    sw.WriteLine("      <Name>Prepass Group 2,9</Name>");
                    sw.WriteLine("      <Name>Puma Super Group 1</Name>");
                    sw.WriteLine("      <Name>Refine SG Group 2</Name>");
                    sw.WriteLine("      <Name>Reglone Group 22</Name>");
                    sw.WriteLine("      <Name>Roundup Ultra2 Group 9 </Name>");
                    sw.WriteLine("      <Name>Vantage Plus Group 9</Name>");
                    sw.WriteLine("      <Name>Viper Group 2,6</Name>");
                    sw.WriteLine("   </Product2>");
                    sw.WriteLine("   <Product3>");
                    sw.WriteLine("      <Name>Achieve Group 1</Name>");
                    sw.WriteLine("      <Name>Assert 300 Group 2</Name>");
                    sw.WriteLine("      <Name>Assert FL Group 2,4</Name>");
                    sw.WriteLine("      <Name>Attain Group 4</Name>");
                    sw.WriteLine("      <Name>Curtail M Group 4</Name>");
                    sw.WriteLine("      <Name>2,4 D Group 4</Name>  ");
                    sw.WriteLine("      <Name>Everest Group 2</Name>");
                    sw.WriteLine("      <Name>Frontline XL Group 2,4</Name>");
                    sw.WriteLine("      <Name>Horizon Group 1</Name>");
                    sw.WriteLine("      <Name>Liberty 150 SN Group 10</Name>");
                    sw.WriteLine("      <Name>Lontrel Group 4</Name>");
                    sw.WriteLine("      <Name>MCPA Group 4</Name>");
                    sw.WriteLine("      <Name>Odyssey Group 2</Name>");
                    sw.WriteLine("      <Name>Odysee DLX Group 1,2</Name>");
                    sw.WriteLine("      <Name>Prepass Group 2,9</Name>");
                    sw.WriteLine("      <Name>Puma Super Group 1</Name>");
                    sw.WriteLine("      <Name>Refine SG Group 2</Name>");
                    sw.WriteLine("      <Name>Reglone Group 22</Name>");
                    sw.WriteLine("      <Name>Roundup Ultra2 Group 9 </Name>");
                    sw.WriteLine("      <Name>Vantage Plus Group 9</Name>");
                    sw.WriteLine("      <Name>Viper Group 2,6</Name>");
                    sw.WriteLine("   </Product3>");
                    sw.WriteLine("   <Product1Rate>1 l/ac</Product1Rate>");
                    sw.WriteLine("   <Product2Rate></Product2Rate>");
                    sw.WriteLine("   <Product3Rate></Product3Rate>");
                }
                sw.WriteLine("   <Target>");
                sw.WriteLine("      <Name>Nuicance Broadleaf</Name>");
                sw.WriteLine("      <Name>Noxious Broadleaf</Name>");
                sw.WriteLine("      <Name>Thistle</Name>");
                sw.WriteLine("      <Name>Scentless Chamomile</Name>");
                sw.WriteLine("      <Name>Toad Flax</Name>");
                sw.WriteLine("      <Name>Bare Ground</Name>");
                sw.WriteLine("      <Name>Other</Name>");
                sw.WriteLine("   </Target>");

                sw.WriteLine("   <Temperature>20 C</Temperature>");
                sw.WriteLine("   <Wind>5 km/h NW</Wind>");
                sw.WriteLine("   <Moisture>Recent</Moisture>");
                sw.WriteLine("   <Notes>Application notes</Notes>");
                // Each customer Name is followed by its own Address element, even an empty one.
                // populate pairs them by order, so a customer without an Address element would
                // shift every later address onto the wrong customer.
                sw.WriteLine("   <Customer>");
                sw.WriteLine("      <Name>Customer 1</Name>");
                sw.WriteLine("      <Address></Address>");
                sw.WriteLine("      <Name>Customer 2</Name>");
                sw.WriteLine("      <Address></Address>");
                sw.WriteLine("   </Customer>");
                // TargetDensity names matter beyond the combo. populate treats a file that has no
                // Customer or TargetDensity names as an older layout and replaces it with this
                // default.
                sw.WriteLine("   <TargetDensity>");
                sw.WriteLine("      <Name>Sparse</Name>");
                sw.WriteLine("      <Name>Moderate</Name>");
                sw.WriteLine("      <Name>Thick</Name>");
                sw.WriteLine("   </TargetDensity>");
                sw.WriteLine("   <TargetStage>");
                sw.WriteLine("      <Name>1-4</Name>");
                sw.WriteLine("      <Name>juvenile</Name>");
                sw.WriteLine("      <Name>in flower</Name>");
                sw.WriteLine("   </TargetStage>");
                sw.WriteLine("   <Soiltype>");
                sw.WriteLine("      <Name>Clay</Name>");
                sw.WriteLine("      <Name>Sandy</Name>");
                sw.WriteLine("      <Name>Gravel</Name>");
                sw.WriteLine("   </Soiltype>");
                sw.WriteLine("   <Watersource>");
                sw.WriteLine("      <Name>Town Hydrant</Name>");
                sw.WriteLine("   </Watersource>");
                sw.WriteLine("</metadata>");
                sw.Close();
            }
        }
        /// <summary>
        /// Fills every control from lastmetadata and then from the choices file. It resets the
        /// selections, copies lastmetadata into the text boxes, then reads the XML node by node
        /// while tracking the current element path. List entries become combo items, and single
        /// values fill text boxes depending on what lastmetadata holds. Afterwards each saved value
        /// the file lacks is added to its combo and selected. Errors are logged and stop the
        /// remaining steps.
        /// </summary>
        private void populate()
        {
            try
            {
                // Selections are reset so the matching starts clean. An entry is selected only if
                // the file holds the saved value, and the checks after the loop rely on -1 meaning
                // "not found".
                cmbP1.SelectedIndex = -1;
                cmbP2.SelectedIndex = -1;
                cmbP3.SelectedIndex = -1;
                cmbCustomer.SelectedIndex = -1;
                cmbOperator.SelectedIndex = -1;
                cmbSoilType.SelectedIndex = -1;
                cmbTarget.SelectedIndex = -1;
                cmbTargetDensity.SelectedIndex = -1;
                cmbTargetStage.SelectedIndex = -1;
                cmbWatersource.SelectedIndex = -1;

                // The text boxes first take the saved values. The file loop below may replace some
                // of them with file defaults.
                txtWeathernotes.Text = metadata.lastmetadata.Weathernotes;
                txtWind.Text = metadata.lastmetadata.Wind;
                txtHumidity.Text = metadata.lastmetadata.Humidity;
                txtMoisture.Text = metadata.lastmetadata.Moisture;
                txtNotes.Text = metadata.lastmetadata.Notes;
                txtPrecipitation.Text = metadata.lastmetadata.Precipitation;
                txtWeathernotes.Text = metadata.lastmetadata.Weathernotes;
                txtTemp.Text = metadata.lastmetadata.Temperature;
                txtR1.Text = metadata.lastmetadata.Product1Rate;
                txtR2.Text = metadata.lastmetadata.Product2Rate;
                txtR3.Text = metadata.lastmetadata.Product3Rate;
                txtAddress.Text = metadata.lastmetadata.Address;
                lblDate.Text = metadata.lastmetadata.set.ToShortDateString() + " " + metadata.lastmetadata.set.ToShortTimeString();

                // Holds the open elements joined by "/", for example "metadata/Customer/Name".
                // Every tag test below compares against this full path.
                string tagName = "";
                // The choices file is named after the selected equipment's operation, or
                // "metadata" when that is empty, giving metadata.xml in the logs folder. A missing
                // file is created with defaults before it is read.
                string operation = equipment.selequip.operation;
                if (operation.Length == 0)
                    operation = "metadata";
                string filename = Setup.logspath + "\\" + operation + ".xml";

                // The window title shows which choices file is in use.
                this.Text = Setup.Getrmstring("ApplicationData", "Application data") + " - " + operation + ".xml";
                if (!System.IO.File.Exists(filename))
                {
                    CreateDefaultMetadatafile(filename);
                }
                
                // XmlResolver is set to null, so no external resource referenced by the file is
                // fetched while reading.
                XmlTextReader r = new XmlTextReader(filename);
                r.XmlResolver = null;
                bool upgradeversion = true;
                while (r.Read())
                {
                    switch (r.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            // Opening an element extends the path. The root element starts it.
                            if (tagName.Length > 0)
                            {
                                tagName += "/" + r.Name;
                            }
                            else
                            {
                                tagName = r.Name;
                            }
                            // Each Address element holds one entry, empty until its text is read.
                            if (tagName == "metadata/Customer/Address")
                            {
                                mAddress.Add("");
                            }
                            // Moves over any attributes without reading them. The element name is
                            // already recorded.
                            while (r.MoveToNextAttribute()) // Read the attributes.
                            {
                            }
                            break;
                        case XmlNodeType.Text:
                            // Operator names are added only once, even if the file repeats them. A
                            // name equal to the saved operator is selected.
                            if (tagName == "metadata/Operator/Name")
                            {
                                bool exists = false;
                                for (int i = 0; i < cmbOperator.Items.Count; i++)
                                {
                                    if (cmbOperator.Items[i].ToString() == r.Value)
                                    {
                                        exists = true;
                                        break;
                                    }
                                }
                                if (!exists)
                                {
                                    cmbOperator.Items.Add(r.Value);
                                }
                                if (r.Value == metadata.lastmetadata.Operator)
                                {
                                    cmbOperator.SelectedIndex = cmbOperator.Items.Count - 1;
                                }
                            }
                            // The product, target, density, stage, soil and water lists are not
                            // de-duplicated. A name equal to the saved value selects the item just
                            // added, so if a name is repeated the last copy is selected.
                            if (tagName == "metadata/Product1/Name")
                            {
                                cmbP1.Items.Add(r.Value);
                                if (r.Value == metadata.lastmetadata.Product1)
                                {
                                    cmbP1.SelectedIndex = cmbP1.Items.Count - 1;
                                }
                            }
                            if (tagName == "metadata/Product2/Name")
                            {
                                cmbP2.Items.Add(r.Value);
                                if (r.Value == metadata.lastmetadata.Product2)
                                {
                                    cmbP2.SelectedIndex = cmbP2.Items.Count - 1;
                                }
                            }
                            if (tagName == "metadata/Product3/Name")
                            {
                                cmbP3.Items.Add(r.Value);
                                if (r.Value == metadata.lastmetadata.Product3)
                                {
                                    cmbP3.SelectedIndex = cmbP3.Items.Count - 1;
                                }
                            }
                            if (tagName == "metadata/Target/Name")
                            {
                                cmbTarget.Items.Add(r.Value);
                                if (r.Value == metadata.lastmetadata.Target)
                                {
                                    cmbTarget.SelectedIndex = cmbTarget.Items.Count - 1;
                                }
                                // Reading any Target name shows the target controls, whatever Load
                                // decided.
                                cmbTarget.Visible = true;
                                lblTarget.Visible = true;
                                cmbTargetDensity.Visible = true;
                                cmbTargetStage.Visible = true;
                            }
                            // For Temperature and Product1Rate, an empty saved value takes the
                            // file's default and a non-empty one is kept. A null one leaves the
                            // box as it was set above. Example: a saved temperature of "" and a
                            // file value of "20 C" gives "20 C".
                            if (tagName == "metadata/Temperature")
                            {
                                if (metadata.lastmetadata.Temperature != null)
                                {
                                    if (metadata.lastmetadata.Temperature.Length == 0)
                                    {
                                        txtTemp.Text = r.Value;
                                    }
                                    else
                                    {
                                        txtTemp.Text = metadata.lastmetadata.Temperature;
                                    }
                                }
                            }
                            if (tagName == "metadata/Product1Rate")
                            {
                                if (metadata.lastmetadata.Product1Rate != null)
                                {
                                    if (metadata.lastmetadata.Product1Rate.Length == 0)
                                    {
                                        txtR1.Text = r.Value;
                                    }
                                    else
                                    {
                                        txtR1.Text = metadata.lastmetadata.Product1Rate;
                                    }
                                }
                            }
                            // The other single values take the file default only when the saved
                            // value is empty and no record has been saved yet this session. After
                            // the first save, an empty field stays empty instead of returning to
                            // the default.
                            if (tagName == "metadata/Product2Rate")
                            {
                                if (metadata.lastmetadata.Product2Rate != null)
                                {
                                    if (metadata.lastmetadata.Product2Rate.Length == 0)
                                    {
                                        if (metadata.MetadataArray.Count == 0)
                                        {
                                            txtR2.Text = r.Value;
                                        }
                                    }
                                    else
                                    {
                                        txtR2.Text = metadata.lastmetadata.Product2Rate;
                                    }
                                }
                            }
                            if (tagName == "metadata/Product3Rate")
                            {
                                if (metadata.lastmetadata.Product3Rate != null)
                                {
                                    if (metadata.lastmetadata.Product3Rate.Length == 0)
                                    {
                                        if (metadata.MetadataArray.Count == 0)
                                        {
                                            txtR3.Text = r.Value;
                                        }
                                    }
                                    else
                                    {
                                        txtR3.Text = metadata.lastmetadata.Product3Rate;
                                    }
                                }
                            }
                            if (tagName == "metadata/Wind")
                            {
                                if (metadata.lastmetadata.Wind != null)
                                {
                                    if (metadata.lastmetadata.Wind.Length == 0)
                                    {
                                        if (metadata.MetadataArray.Count == 0)
                                        {
                                            txtWind.Text = r.Value;
                                        }
                                    }
                                    else
                                    {
                                        txtWind.Text = metadata.lastmetadata.Wind;
                                    }
                                }
                            }
                            if (tagName == "metadata/Moisture")
                            {
                                if (metadata.lastmetadata.Moisture != null)
                                {
                                    if (metadata.lastmetadata.Moisture.Length == 0)
                                    {
                                        if (metadata.MetadataArray.Count == 0)
                                        {
                                            txtMoisture.Text = r.Value;
                                        }
                                    }
                                    else
                                    {
                                        txtMoisture.Text = metadata.lastmetadata.Moisture;
                                    }
                                }
                            }
                            if (tagName == "metadata/Notes")
                            {
                                if (metadata.lastmetadata.Notes != null)
                                {
                                    if (metadata.lastmetadata.Notes.Length == 0)
                                    {
                                        if (metadata.MetadataArray.Count == 0)
                                        {
                                            txtNotes.Text = r.Value;
                                        }
                                    }
                                    else
                                    {
                                        txtNotes.Text = metadata.lastmetadata.Notes;
                                    }
                                }
                            }
                            if (tagName == "metadata/Weathernotes")
                            {
                                if (metadata.lastmetadata.Weathernotes != null)
                                {
                                    if (metadata.lastmetadata.Weathernotes.Length == 0)
                                    {
                                        if (metadata.MetadataArray.Count == 0)
                                        {
                                            txtWeathernotes.Text = r.Value;
                                        }
                                    }
                                    else
                                    {
                                        txtWeathernotes.Text = metadata.lastmetadata.Weathernotes;
                                    }
                                }
                            }
                            // Finding any customer name marks the file as current, so it is not
                            // replaced after the loop. A repeated name is added only once, but
                            // each Address still adds an entry, so addresses line up with
                            // customers only when the names are unique. IndexOf finds the saved
                            // customer, because the match may be an existing item.
                            if (tagName == "metadata/Customer/Name")
                            {
                                upgradeversion = false;
                                bool exists = false;
                                for (int i = 0; i < cmbCustomer.Items.Count; i++)
                                {
                                    if (cmbCustomer.Items[i].ToString() == r.Value)
                                    {
                                        exists = true;
                                        break;
                                    }
                                }
                                if (!exists)
                                {
                                    cmbCustomer.Items.Add(r.Value);
                                }
                                if (r.Value == metadata.lastmetadata.Customer)
                                {
                                    cmbCustomer.SelectedIndex = cmbCustomer.Items.IndexOf(r.Value);
                                }
                            }
                            // Addresses are paired with customers only by position. The entry
                            // added when the Address element opened takes its text here, so an
                            // element written as <Address></Address> keeps an empty entry.
                            if (tagName == "metadata/Customer/Address")
                            {
                                mAddress[mAddress.Count - 1] = r.Value;
                            }
                            // A TargetDensity name also marks the file as current.
                            if (tagName == "metadata/TargetDensity/Name")
                            {
                                upgradeversion = false;
                                cmbTargetDensity.Items.Add(r.Value);
                                if (r.Value == metadata.lastmetadata.TargetDensity)
                                {
                                    cmbTargetDensity.SelectedIndex = cmbTargetDensity.Items.Count - 1;
                                }
                            }
                            if (tagName == "metadata/TargetStage/Name")
                            {
                                cmbTargetStage.Items.Add((r.Value));
                                if (r.Value == metadata.lastmetadata.TargetStage)
                                {
                                    cmbTargetStage.SelectedIndex = cmbTargetStage.Items.Count - 1;
                                }
                            }
                            if (tagName == "metadata/Soiltype/Name")
                            {
                                cmbSoilType.Items.Add((r.Value));
                                if (r.Value == metadata.lastmetadata.Soiltype)
                                {
                                    cmbSoilType.SelectedIndex = cmbSoilType.Items.Count - 1;
                                }
                            }
                            if (tagName == "metadata/Watersource/Name")
                            {
                                cmbWatersource.Items.Add((r.Value));
                                if (r.Value == metadata.lastmetadata.Watersource)
                                {
                                    cmbWatersource.SelectedIndex = cmbWatersource.Items.Count - 1;
                                }
                            }                            
                            break;
                        // Closing an element trims the last "/name" from the path. Example: at
                        // "metadata/Customer/Name", the end of Name finds "/Name" at index 17 and
                        // leaves "metadata/Customer". The root's end finds no match, so the path
                        // stays "metadata". A self-closing element raises no end node, so the path
                        // stays correct only for elements written with separate open and close
                        // tags, as CreateDefaultMetadatafile writes them.
                        case XmlNodeType.EndElement:
                            int i2 = tagName.LastIndexOf("/" + r.Name);
                            if (i2 > 0)
                                tagName = tagName.Substring(0, i2);
                            break;
                        case XmlNodeType.Attribute:
                            break;
                    }
                }
                // After reading, the selected customer's address is taken from its position in
                // mAddress. The guard means a customer with no address entry keeps the text set
                // earlier.
                if (cmbCustomer.SelectedIndex > -1 && mAddress.Count > cmbCustomer.SelectedIndex)
                {
                    txtAddress.Text = (string)mAddress[cmbCustomer.SelectedIndex];
                }
                // The reader is closed before the upgrade step, because that step copies and
                // deletes the file.
                r.Close();
                // A file with no Customer or TargetDensity names is treated as an older layout. It
                // is copied to the same name plus ".txt" and replaced by the default file.
                // File.Copy does not overwrite, so if that copy already exists the copy fails, the
                // delete is skipped, and the default writer still overwrites the file. The new
                // file is first read on the next populate.
                if (upgradeversion)
                {
                    // update operator file to the new version
                    try
                    {
                        System.IO.File.Copy(filename, filename + ".txt");
                        System.IO.File.Delete(filename);
                    }
                    catch { }
                    CreateDefaultMetadatafile(filename);
                }
                // If the saved operator was not matched, it is found in the list or appended, then
                // selected. With no saved operator, the first item is selected if there is one.
                // Example: a saved operator "X" that is missing from the file is added as the last
                // item and selected.
                if (cmbOperator.SelectedIndex == -1 || cmbOperator.SelectedItem.ToString() != metadata.lastmetadata.Operator)
                {
                    if (metadata.lastmetadata.Operator.Length > 0)
                    {
                        bool exists = false;
                        int index = 0;
                        for (index = 0; index < cmbOperator.Items.Count; index++)
                        {
                            if (cmbOperator.Items[index].ToString() == metadata.lastmetadata.Operator)
                            {
                                exists = true;
                                break;
                            }
                        }
                        if (!exists)
                        {
                            cmbOperator.Items.Add(metadata.lastmetadata.Operator);
                            index = cmbOperator.Items.Count - 1;
                        }
                        cmbOperator.SelectedIndex = index;
                    }
                    else {
                        if (cmbOperator.Items.Count > 0)
                            cmbOperator.SelectedIndex = 0;
                    }
                }
                // Each remaining combo gets the same treatment: a non-empty saved value that the
                // file lacks is appended and selected. A null saved value throws here; the catch
                // logs it, and the steps after it are skipped.
                if (cmbP1.SelectedIndex == -1 && metadata.lastmetadata.Product1.Length > 0)
                {
                    cmbP1.Items.Add(metadata.lastmetadata.Product1);
                    cmbP1.SelectedIndex = cmbP1.Items.Count - 1;
                }
                if (cmbP2.SelectedIndex == -1 && metadata.lastmetadata.Product2.Length > 0)
                {
                    cmbP2.Items.Add(metadata.lastmetadata.Product2);
                    cmbP2.SelectedIndex = cmbP2.Items.Count - 1;
                }
                if (cmbP3.SelectedIndex == -1 && metadata.lastmetadata.Product3.Length > 0)
                {
                    cmbP3.Items.Add(metadata.lastmetadata.Product3);
                    cmbP3.SelectedIndex = cmbP3.Items.Count - 1;
                }
                if (cmbTarget.SelectedIndex == -1 && metadata.lastmetadata.Target.Length > 0)
                {
                    cmbTarget.Items.Add(metadata.lastmetadata.Target);
                    cmbTarget.SelectedIndex = cmbTarget.Items.Count - 1;
                }
                // A saved customer not in the file is appended, with its address, also an empty
                // one, so addresses stay paired with customers.
                if (cmbCustomer.SelectedIndex == -1 && metadata.lastmetadata.Customer.Length > 0)
                {
                    cmbCustomer.Items.Add(metadata.lastmetadata.Customer);
                    cmbCustomer.SelectedIndex = cmbCustomer.Items.Count - 1;
                    mAddress.Add(metadata.lastmetadata.Address);
                    if (metadata.lastmetadata.Address.Length > 0)
                    {
                        txtAddress.Text = metadata.lastmetadata.Address;
                    }
                }
                else
                {
                    // When the saved customer was found in the file, its saved address replaces
                    // the address read from the file.
                    if (cmbCustomer.SelectedItem != null)
                    {
                        if (cmbCustomer.SelectedItem.ToString() == metadata.lastmetadata.Customer)
                        {
                            txtAddress.Text = metadata.lastmetadata.Address;
                        }
                    }
                }

                if (cmbTargetDensity.SelectedIndex == -1 && metadata.lastmetadata.TargetDensity.Length > 0)
                {
                    cmbTargetDensity.Items.Add(metadata.lastmetadata.TargetDensity);
                    cmbTargetDensity.SelectedIndex = cmbTargetDensity.Items.Count - 1;
                }
                if (cmbTargetStage.SelectedIndex == -1 && metadata.lastmetadata.TargetStage.Length > 0)
                {
                    cmbTargetStage.Items.Add(metadata.lastmetadata.TargetStage);
                    cmbTargetStage.SelectedIndex = cmbTargetStage.Items.Count - 1;
                }
                if (cmbWatersource.SelectedIndex == -1 && metadata.lastmetadata.Watersource.Length > 0)
                {
                    cmbWatersource.Items.Add(metadata.lastmetadata.Watersource);
                    cmbWatersource.SelectedIndex = cmbWatersource.Items.Count - 1;
                }
                if (cmbSoilType.SelectedIndex == -1 && metadata.lastmetadata.Soiltype.Length > 0)
                {
                    cmbSoilType.Items.Add(metadata.lastmetadata.Soiltype);
                    cmbSoilType.SelectedIndex = cmbSoilType.Items.Count - 1;
                }
            }
            catch (Exception exc)
            {
                error.log(exc.ToString() + "\n" + exc.StackTrace);
            }
        }

        /// <summary>
        /// Replaces captions with localised strings from Setup.Getrmstring, passing the designer
        /// text or a literal as the fallback. label2 and label3 copy label1, and groupBox1 and
        /// label8 fall back on label5's text. Those lines must stay after the ones they copy from.
        /// </summary>
        private void UpdateUI()
        {
            btnClear.Text = Setup.Getrmstring("Clear", "Clear");
            btnGet.Text = Setup.Getrmstring("Get", "Get");

            grpWeather.Text = Setup.Getrmstring("Weather", grpWeather.Text);
            grpProduct.Text = Setup.Getrmstring("Product", grpProduct.Text);
            lblOperator.Text = Setup.Getrmstring("Operator", lblOperator.Text);
            // The product labels reuse the "Product" string plus a number, e.g. "Product 1". The
            // fallback is grpProduct's caption, which the line above has already translated.
            lblProduct1.Text = Setup.Getrmstring("Product", grpProduct.Text) + " 1";
            lblProduct2.Text = Setup.Getrmstring("Product", grpProduct.Text) + " 2";
            lblP3.Text = Setup.Getrmstring("Product", grpProduct.Text) + " 3";
            lblTemp.Text = Setup.Getrmstring("Temperature", lblTemp.Text);
            label1.Text = Setup.Getrmstring("Rate", label1.Text);
            label2.Text = label1.Text;
            label3.Text = label1.Text;
            label4.Text = Setup.Getrmstring("Humidity", label4.Text);
            label5.Text = Setup.Getrmstring("Notes", label5.Text);
            label7.Text = Setup.Getrmstring("Precipitation", label7.Text);
            groupBox1.Text = Setup.Getrmstring("Notes", label5.Text);
            lblTarget.Text = Setup.Getrmstring("Target", lblTarget.Text);
            btnNewOp.Text = Setup.Getrmstring("New", "New");
            lblCustomer.Text = Setup.Getrmstring("Customer", "Customer");
            lblSoilType.Text = Setup.Getrmstring("SoilType", "Soil type");
            lblWaterSource.Text = Setup.Getrmstring("Watersource", "Water source");
            lblWind.Text = Setup.Getrmstring("Wind", "Wind");
            label8.Text = Setup.Getrmstring("Notes", label5.Text);
            label6.Text = Setup.Getrmstring("Moisture", label6.Text);
            btnCancel.Text = Setup.Getrmstring("Cancel", "Cancel");
            btnOK.Text = Setup.Getrmstring("Save", "Save");
        }

        /// <summary>
        /// Saves the form into lastmetadata and the record list, then decides where the metadata
        /// string goes. While logging has started, it is appended to the live GPS data string.
        /// Otherwise the dialog closes and, if a field file exists with more than 50 drawn points,
        /// the user is asked whether to append the record there. A refusal removes the record just
        /// added. Any exception is logged, and the main form is then not refreshed.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                string metadatastring = savemetadata(true);
                if (pstarted)
                {
                    // The record is wrapped in METADATA marker lines. The buffer is not emptied
                    // first, so the record follows any GPS data already waiting in it.
                    JHGPS.gpsdatastring.Append("<METADATA>\r\n");
                    JHGPS.gpsdatastring.Append(metadatastring + "\r\n");
                    JHGPS.gpsdatastring.Append("</METADATA>\r\n");
                    this.Close();
                }
                else
                {
                    // The dialog closes before the prompt is shown. The handler keeps running, and
                    // the prompt appears on its own.
                    this.Close();
                    // and save the application
                    if (equipment.fieldpathname.Length > 0 && Draw2D.DrawGPSpoint.Count > 50)
                    {
                        string svfilename = equipment.fieldpathname;
                        // The prompt names the original field file when one is set, and the
                        // current field file otherwise.
                        if(equipment.origfieldpathname.Length>0)
                        {
                            svfilename = equipment.origfieldpathname;
                        }
                        System.Windows.Forms.DialogResult dr = DotNetPerls.BetterDialog.ShowDialog(
                      Setup.Getrmstring("MsgWarning", "Warning"),
                      Setup.Getrmstring("AppDataAdd", "Do you want to add this application data to:"),
                      svfilename,
                      "",
                      Setup.Getrmstring("Yes", "Yes"),
                      Setup.Getrmstring("No", "No"),
                      System.Windows.Forms.MessageBoxIcon.Warning);

                        // Either OK or Yes counts as consent.
                        if (dr == DialogResult.OK || dr == DialogResult.Yes)
                        {
                            // The shared buffer is emptied first so that only this record is
                            // written. It is emptied again after writing.
                            JHGPS.gpsdatastring.Length = 0;
                            JHGPS.gpsdatastring.Append("<METADATA>\r\n");
                            JHGPS.gpsdatastring.Append(metadatastring + "\r\n");
                            JHGPS.gpsdatastring.Append("</METADATA>\r\n");

                            // The field file is opened in append mode, so the record goes after
                            // the existing log data.
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(equipment.fieldpathname, true))
                            {
                                sw.Write(JHGPS.gpsdatastring.ToString());
                                JHGPS.gpsdatastring.Length = 0;
                                sw.Close();
                            }
                            // The log is then stored in a zip named after the field file with "z"
                            // appended, e.g. "field.log" becomes "field.logz". If the original
                            // name differs from the field file name and contains "logz", that
                            // archive is updated instead. UpdateFile with an empty folder puts the
                            // log at the archive root and replaces any entry of the same name.
                            string zippedfile = equipment.fieldpathname + "z";
                            if (svfilename != equipment.fieldfilename && svfilename.IndexOf("logz") > -1)
                            {
                                zippedfile = svfilename;
                            }
                            using (ZipFile zip = new ZipFile(zippedfile))
                            {
                                zip.UpdateFile(equipment.fieldpathname, "");
                                zip.Save();
                            }
                        }
                        else
                        {
                            // remove from array
                            metadata.MetadataArray.RemoveAt(metadata.MetadataArray.Count - 1);
                        }
                    }
                    else
                    {
                        // Without a field file, or with 50 points or fewer, only a warning is
                        // shown. The record stays in the list, but nothing is written to disk.
                        System.Windows.Forms.DialogResult dr = DotNetPerls.BetterDialog.ShowDialog(
                     Setup.Getrmstring("MsgWarning", "Warning"),
                     Setup.Getrmstring("MetaSave", "Data is NOT saved to file!"),
                     Setup.Getrmstring("MetaSave2", "You must have started a field to save to a file."),
                     "",
                     "",
                     Setup.Getrmstring("OK", "OK"),
                     System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
                // Runs after both paths so that the main form redraws with the new record.
                pmainform.refreshscreen();
            }
            catch (Exception exc)
            {
                error.log(exc.ToString() + "\n" + exc.StackTrace);
            }
        }

        /// <summary>
        /// Copies every control into lastmetadata, optionally stamps it and appends it to
        /// MetadataArray, builds the metadata string, and stores the same values in MetadataSet.xml
        /// for the next session. Returns the string, or an empty string if a failure happens before
        /// the string is built.
        /// </summary>
        private string savemetadata(bool addtoarray)
        {
            string m_mdat = "";
            try
            {

                // Each combo's Text is read, so a typed value is saved just like one picked from
                // the list.
                metadata.lastmetadata.Operator = cmbOperator.Text;
                metadata.lastmetadata.Product1 = cmbP1.Text;
                metadata.lastmetadata.Product2 = cmbP2.Text;
                metadata.lastmetadata.Product3 = cmbP3.Text;
                metadata.lastmetadata.Target = cmbTarget.Text;
                metadata.lastmetadata.Temperature = txtTemp.Text;
                metadata.lastmetadata.Wind = txtWind.Text;
                metadata.lastmetadata.Humidity = txtHumidity.Text;
                metadata.lastmetadata.Weathernotes = txtWeathernotes.Text;
                metadata.lastmetadata.Moisture = txtMoisture.Text;
                metadata.lastmetadata.Precipitation = txtPrecipitation.Text;
                metadata.lastmetadata.Notes = txtNotes.Text;
                metadata.lastmetadata.Product1Rate = txtR1.Text;
                metadata.lastmetadata.Product2Rate = txtR2.Text;
                metadata.lastmetadata.Product3Rate = txtR3.Text;
                metadata.lastmetadata.Address = txtAddress.Text;
                metadata.lastmetadata.Customer = cmbCustomer.Text;
                metadata.lastmetadata.TargetDensity = cmbTargetDensity.Text;
                metadata.lastmetadata.TargetStage = cmbTargetStage.Text;
                metadata.lastmetadata.Watersource = cmbWatersource.Text;
                metadata.lastmetadata.Soiltype = cmbSoilType.Text;
                metadata.lastmetadata.Weatherstation = lblweatherstation.Text;
                if (addtoarray)
                {
                    // The record is tied to the current position in the drawn GPS array. It is
                    // stamped with GPS time when that time's year is after 2009, and with the
                    // local clock otherwise; e.g. a GPS time in 2005 is replaced by DateTime.Now.
                    metadata.lastmetadata.recordref = Draw2D.DrawGPSarraypos;
                    if (JHGPS.pvt_datetime.Year > 2009)
                    {
                        metadata.lastmetadata.set = JHGPS.pvt_datetime;
                    }
                    else
                    {
                        metadata.lastmetadata.set = System.DateTime.Now;
                    }

                    MetadataManual mdat = new MetadataManual();
                    mdat = metadata.lastmetadata;
                    metadata.MetadataArray.Add(mdat);
                }
                // The string is built from lastmetadata whether or not it was added to the list.
                m_mdat = metadata.createmetadatastring(metadata.lastmetadata);

                DataSet settings = new DataSet();
                string metadatafile = Setup.logspath + "\\" + "MetadataSet.xml";
                // The settings file must already exist with its single row. A read failure or a
                // missing row is logged, and the file is left as it was.
                try
                {
                    settings.ReadXml(metadatafile);
                    DataRow setrow = settings.Tables[0].Rows[0];

                    setrow["Operator"] = metadata.lastmetadata.Operator;
                    setrow["Product1"] = metadata.lastmetadata.Product1;
                    setrow["Product2"] = metadata.lastmetadata.Product2;
                    setrow["Product3"] = metadata.lastmetadata.Product3;
                    setrow["Product1Rate"] = metadata.lastmetadata.Product1Rate;
                    setrow["Product2Rate"] = metadata.lastmetadata.Product2Rate;
                    setrow["Product3Rate"] = metadata.lastmetadata.Product3Rate;
                    setrow["Target"] = metadata.lastmetadata.Target;
                    setrow["Temperature"] = metadata.lastmetadata.Temperature;
                    setrow["Humidity"] = metadata.lastmetadata.Humidity;
                    setrow["Wind"] = metadata.lastmetadata.Wind;
                    setrow["Weathernotes"] = metadata.lastmetadata.Weathernotes;
                    setrow["Moisture"] = metadata.lastmetadata.Moisture;
                    setrow["Precipitation"] = metadata.lastmetadata.Precipitation;
                    setrow["Notes"] = metadata.lastmetadata.Notes;
                    setrow["Customer"] = metadata.lastmetadata.Customer;
                    setrow["Address"] = metadata.lastmetadata.Address;
                    setrow["TargetDensity"] = metadata.lastmetadata.TargetDensity;
                    setrow["TargetStage"] = metadata.lastmetadata.TargetStage;
                    setrow["Soiltype"] = metadata.lastmetadata.Soiltype;
                    setrow["Watersource"] = metadata.lastmetadata.Watersource;
                    // Written back with its schema so that the column types survive the next read.
                    settings.WriteXml(metadatafile, XmlWriteMode.WriteSchema);
                }
                catch (Exception exc)
                {
                    error.log(exc.ToString() + "\n" + exc.StackTrace);
                }
            }
            catch (Exception exc)
            {
                // On a failure before this point the settings are loaded, which rewrites the file
                // from lastmetadata if it cannot be read, and the error is logged.
                DataSet settings = LoadMetadataSettings();
                error.log(exc.ToString() + "\n" + exc.StackTrace);
            }
            return (m_mdat);
        }
        /// <summary>
        /// Reads MetadataSet.xml. If reading fails for any reason, a fresh file is written from the
        /// current lastmetadata and that data set is returned instead.
        /// </summary>
        private DataSet LoadMetadataSettings()
        {
            string metadatafile = Setup.logspath + "\\MetadataSet.xml";
            DataSet settings = new DataSet("MetadataSettings");
            try
            {
                settings.ReadXml(metadatafile);
            }
            catch {
                settings = Msetdefaults(metadatafile);
            }
            return (settings);
        }
        private void grpWeather_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Closes without saving. lastmetadata keeps any record that was chosen with the spinner.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
            pmainform.refreshscreen();
        }

        /// <summary>
        /// The spinner is 1-based, so value 3 of 5 selects MetadataArray[2]. populate is skipped
        /// while the spinner is hidden, which lets Load set its range without refilling the form.
        /// </summary>
        private void numRecords_ValueChanged(object sender, System.EventArgs e)
        {
            metadata.lastmetadata = (MetadataManual)metadata.MetadataArray[(int)numRecords.Value - 1];
            if (numRecords.Visible)
                populate();
        }

        /// <summary>
        /// Fills the weather fields from whichever source Setup.Weatherstationmodel names. Models
        /// are matched by substring, so more than one branch can run. The web request needs a
        /// position, and a latitude of exactly 0 is treated as none. Results from that request
        /// arrive through the Received handler. The main form's weather display is updated in every
        /// case.
        /// </summary>
        private void btnGet_Click(object sender, System.EventArgs e)
        {
            if (Setup.Weatherstationmodel.IndexOf("weatherbug") > -1)
            {
                if (JHGPS.currentlat != 0)
                {
                    string metric = "1";
                    // The request's unit flag is "1" only when the unit setting is exactly
                    // "metric", and "0" for anything else.
                    if (Setup.Weatherunit != "metric")
                        metric = "0";
                    m_weatherBug.getliveweatherbylatlon(JHGPS.currentlat, JHGPS.currentlon, metric);
                    txtWeathernotes.Text = "Checking www.weatherbug.com....";
                }
                else
                {
                    txtWeathernotes.Text="No valid position!";
                }
            }
            // For this station model, a null wind-speed text means no data has arrived yet.
            // Humidity is skipped for models whose name contains "Wizard". The model name goes
            // into the station label, which is saved with the record.
            if (Setup.Weatherstationmodel.IndexOf("Davis") > -1)
            {
                if (Setup.Weatherstationmodel.IndexOf("Wizard") == -1)
                {
                    txtHumidity.Text = weather.LastWeatherInfo.OutsideHumidityText;
                }
                lblweatherstation.Text = Setup.Weatherstationmodel;
                if (weather.LastWeatherInfo.WindSpeedText == null)
                {
                    txtWeathernotes.Text = "No data for " + Setup.Weatherstationmodel + ". Please check weather setup!" ;
                }
                else {
                    txtWind.Text = weather.LastWeatherInfo.WindSpeedText + " " + weather.LastWeatherInfo.WindDirectionText;
                    txtTemp.Text = weather.LastWeatherInfo.OutsideTemperatureText;
                    txtWeathernotes.Text = "Checking " + Setup.Weatherstationmodel + "....";
                }
            }

            // For these two station models, the last readings are copied without a null check.
            if (Setup.Weatherstationmodel.IndexOf("WatchDog") > -1 || Setup.Weatherstationmodel.IndexOf("AIRMAR") > -1)
            {
                txtHumidity.Text = weather.LastWeatherInfo.OutsideHumidityText;
                lblweatherstation.Text = Setup.Weatherstationmodel;
                txtWind.Text = weather.LastWeatherInfo.WindSpeedText + " " + weather.LastWeatherInfo.WindDirectionText;
                txtTemp.Text = weather.LastWeatherInfo.OutsideTemperatureText;
            }
            pmainform.updateweather();
        }

        /// <summary>
        /// Selecting a customer shows the address at the same position in mAddress. A hand-typed
        /// customer (index -1) or an index past the end of the list leaves the address text
        /// unchanged.
        /// </summary>
        private void cmbCustomer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbCustomer.SelectedIndex > -1 && mAddress.Count > cmbCustomer.SelectedIndex)
            {
                txtAddress.Text = (string)mAddress[cmbCustomer.SelectedIndex];
            }
        }

        private void txtR1_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtAddress_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtNotes_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Clears only temperature, weather notes, wind and humidity. Moisture, precipitation and
        /// the station label are kept.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            txtTemp.Text = "";
            txtWeathernotes.Text = "";
            txtWind.Text = "";
            txtHumidity.Text = "";
        }

        private void label28_Click(object sender, System.EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Numeric filter: digits, control keys, '.' and ',' pass, and every other key is dropped
        /// without a message.
        /// </summary>
        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == ','))
            {
                e.Handled = true;
            }

        }
        private void cmbTarget_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void cmbOperator_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Standard dispose pattern. components is disposed only on explicit disposal, and then the
        /// base form releases its controls.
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

        /// <summary>
        /// Creates and lays out the controls and wires their events. Every text box and combo box
        /// shares the txtSpecial_KeyPress filter, and Load is hooked to Metadata_Load. The Get
        /// button, record spinner, station label and New buttons start hidden, and no Click handler
        /// is attached to the New buttons here. Layout is suspended during setup and resumed at the
        /// end so positions are applied in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOperator = new System.Windows.Forms.Label();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.btnNewOp = new System.Windows.Forms.Button();
            this.lblProduct1 = new System.Windows.Forms.Label();
            this.cmbP1 = new System.Windows.Forms.ComboBox();
            this.btnNewP1 = new System.Windows.Forms.Button();
            this.lblProduct2 = new System.Windows.Forms.Label();
            this.cmbP2 = new System.Windows.Forms.ComboBox();
            this.grpProduct = new System.Windows.Forms.GroupBox();
            this.cmbTargetDensity = new System.Windows.Forms.ComboBox();
            this.cmbTargetStage = new System.Windows.Forms.ComboBox();
            this.lblTarget = new System.Windows.Forms.Label();
            this.cmbTarget = new System.Windows.Forms.ComboBox();
            this.btnNewP3 = new System.Windows.Forms.Button();
            this.btnNewP2 = new System.Windows.Forms.Button();
            this.txtR3 = new System.Windows.Forms.TextBox();
            this.txtR2 = new System.Windows.Forms.TextBox();
            this.txtR1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblP3 = new System.Windows.Forms.Label();
            this.cmbP3 = new System.Windows.Forms.ComboBox();
            this.grpWeather = new System.Windows.Forms.GroupBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnGet = new System.Windows.Forms.Button();
            this.txtHumidity = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtWeathernotes = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtWind = new System.Windows.Forms.TextBox();
            this.txtTemp = new System.Windows.Forms.TextBox();
            this.lblWind = new System.Windows.Forms.Label();
            this.lblTemp = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPrecipitation = new System.Windows.Forms.TextBox();
            this.txtMoisture = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.numRecords = new System.Windows.Forms.NumericUpDown();
            this.cmbCustomer = new System.Windows.Forms.ComboBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.lblSoilType = new System.Windows.Forms.Label();
            this.cmbSoilType = new System.Windows.Forms.ComboBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblWaterSource = new System.Windows.Forms.Label();
            this.cmbWatersource = new System.Windows.Forms.ComboBox();
            this.lblweatherstation = new System.Windows.Forms.Label();
            this.btnCancel = new JHButton();
            this.btnOK = new JHButton();
            this.grpProduct.SuspendLayout();
            this.grpWeather.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRecords)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOperator
            // 
            this.lblOperator.AutoSize = true;
            this.lblOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOperator.Location = new System.Drawing.Point(17, 10);
            this.lblOperator.Name = "lblOperator";
            this.lblOperator.Size = new System.Drawing.Size(61, 16);
            this.lblOperator.TabIndex = 0;
            this.lblOperator.Text = "Operator";
            // 
            // cmbOperator
            // 
            this.cmbOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbOperator.FormattingEnabled = true;
            this.cmbOperator.Location = new System.Drawing.Point(122, 7);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(221, 24);
            this.cmbOperator.TabIndex = 1;
            this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
            this.cmbOperator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // btnNewOp
            // 
            this.btnNewOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNewOp.Location = new System.Drawing.Point(869, 33);
            this.btnNewOp.Name = "btnNewOp";
            this.btnNewOp.Size = new System.Drawing.Size(63, 25);
            this.btnNewOp.TabIndex = 2;
            this.btnNewOp.Text = "New";
            this.btnNewOp.UseVisualStyleBackColor = true;
            this.btnNewOp.Visible = false;
            // 
            // lblProduct1
            // 
            this.lblProduct1.AutoSize = true;
            this.lblProduct1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct1.Location = new System.Drawing.Point(6, 17);
            this.lblProduct1.Name = "lblProduct1";
            this.lblProduct1.Size = new System.Drawing.Size(64, 16);
            this.lblProduct1.TabIndex = 30;
            this.lblProduct1.Text = "Product 1";
            // 
            // cmbP1
            // 
            this.cmbP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbP1.FormattingEnabled = true;
            this.cmbP1.Location = new System.Drawing.Point(110, 14);
            this.cmbP1.Name = "cmbP1";
            this.cmbP1.Size = new System.Drawing.Size(221, 24);
            this.cmbP1.TabIndex = 2;
            this.cmbP1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // btnNewP1
            // 
            this.btnNewP1.Location = new System.Drawing.Point(591, 13);
            this.btnNewP1.Name = "btnNewP1";
            this.btnNewP1.Size = new System.Drawing.Size(57, 23);
            this.btnNewP1.TabIndex = 4;
            this.btnNewP1.Text = "New";
            this.btnNewP1.UseVisualStyleBackColor = true;
            this.btnNewP1.Visible = false;
            // 
            // lblProduct2
            // 
            this.lblProduct2.AutoSize = true;
            this.lblProduct2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct2.Location = new System.Drawing.Point(6, 47);
            this.lblProduct2.Name = "lblProduct2";
            this.lblProduct2.Size = new System.Drawing.Size(64, 16);
            this.lblProduct2.TabIndex = 31;
            this.lblProduct2.Text = "Product 2";
            // 
            // cmbP2
            // 
            this.cmbP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbP2.FormattingEnabled = true;
            this.cmbP2.Location = new System.Drawing.Point(110, 44);
            this.cmbP2.Name = "cmbP2";
            this.cmbP2.Size = new System.Drawing.Size(221, 24);
            this.cmbP2.TabIndex = 5;
            this.cmbP2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // grpProduct
            // 
            this.grpProduct.Controls.Add(this.cmbTargetDensity);
            this.grpProduct.Controls.Add(this.cmbTargetStage);
            this.grpProduct.Controls.Add(this.lblTarget);
            this.grpProduct.Controls.Add(this.cmbTarget);
            this.grpProduct.Controls.Add(this.btnNewP3);
            this.grpProduct.Controls.Add(this.btnNewP2);
            this.grpProduct.Controls.Add(this.txtR3);
            this.grpProduct.Controls.Add(this.btnNewP1);
            this.grpProduct.Controls.Add(this.txtR2);
            this.grpProduct.Controls.Add(this.txtR1);
            this.grpProduct.Controls.Add(this.label3);
            this.grpProduct.Controls.Add(this.label2);
            this.grpProduct.Controls.Add(this.label1);
            this.grpProduct.Controls.Add(this.lblP3);
            this.grpProduct.Controls.Add(this.cmbP3);
            this.grpProduct.Controls.Add(this.cmbP1);
            this.grpProduct.Controls.Add(this.lblProduct2);
            this.grpProduct.Controls.Add(this.cmbP2);
            this.grpProduct.Controls.Add(this.lblProduct1);
            this.grpProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpProduct.Location = new System.Drawing.Point(12, 64);
            this.grpProduct.Name = "grpProduct";
            this.grpProduct.Size = new System.Drawing.Size(920, 109);
            this.grpProduct.TabIndex = 8;
            this.grpProduct.TabStop = false;
            this.grpProduct.Text = "Product";
            // 
            // cmbTargetDensity
            // 
            this.cmbTargetDensity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTargetDensity.FormattingEnabled = true;
            this.cmbTargetDensity.Location = new System.Drawing.Point(725, 73);
            this.cmbTargetDensity.Name = "cmbTargetDensity";
            this.cmbTargetDensity.Size = new System.Drawing.Size(189, 24);
            this.cmbTargetDensity.TabIndex = 35;
            this.cmbTargetDensity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // cmbTargetStage
            // 
            this.cmbTargetStage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTargetStage.FormattingEnabled = true;
            this.cmbTargetStage.Location = new System.Drawing.Point(725, 44);
            this.cmbTargetStage.Name = "cmbTargetStage";
            this.cmbTargetStage.Size = new System.Drawing.Size(189, 24);
            this.cmbTargetStage.TabIndex = 34;
            this.cmbTargetStage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTarget.Location = new System.Drawing.Point(654, 17);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(48, 16);
            this.lblTarget.TabIndex = 1;
            this.lblTarget.Text = "Target";
            // 
            // cmbTarget
            // 
            this.cmbTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTarget.FormattingEnabled = true;
            this.cmbTarget.Location = new System.Drawing.Point(725, 14);
            this.cmbTarget.Name = "cmbTarget";
            this.cmbTarget.Size = new System.Drawing.Size(189, 24);
            this.cmbTarget.TabIndex = 13;
            this.cmbTarget.SelectedIndexChanged += new System.EventHandler(this.cmbTarget_SelectedIndexChanged);
            this.cmbTarget.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // btnNewP3
            // 
            this.btnNewP3.Location = new System.Drawing.Point(591, 72);
            this.btnNewP3.Name = "btnNewP3";
            this.btnNewP3.Size = new System.Drawing.Size(57, 24);
            this.btnNewP3.TabIndex = 10;
            this.btnNewP3.Text = "New";
            this.btnNewP3.UseVisualStyleBackColor = true;
            this.btnNewP3.Visible = false;
            // 
            // btnNewP2
            // 
            this.btnNewP2.Location = new System.Drawing.Point(591, 44);
            this.btnNewP2.Name = "btnNewP2";
            this.btnNewP2.Size = new System.Drawing.Size(57, 23);
            this.btnNewP2.TabIndex = 7;
            this.btnNewP2.Text = "New";
            this.btnNewP2.UseVisualStyleBackColor = true;
            this.btnNewP2.Visible = false;
            // 
            // txtR3
            // 
            this.txtR3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtR3.Location = new System.Drawing.Point(443, 73);
            this.txtR3.Name = "txtR3";
            this.txtR3.Size = new System.Drawing.Size(142, 22);
            this.txtR3.TabIndex = 9;
            this.txtR3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // txtR2
            // 
            this.txtR2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtR2.Location = new System.Drawing.Point(443, 44);
            this.txtR2.Name = "txtR2";
            this.txtR2.Size = new System.Drawing.Size(142, 22);
            this.txtR2.TabIndex = 6;
            this.txtR2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // txtR1
            // 
            this.txtR1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtR1.Location = new System.Drawing.Point(443, 14);
            this.txtR1.Name = "txtR1";
            this.txtR1.Size = new System.Drawing.Size(142, 22);
            this.txtR1.TabIndex = 3;
            this.txtR1.TextChanged += new System.EventHandler(this.txtR1_TextChanged);
            this.txtR1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(353, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 16);
            this.label3.TabIndex = 33;
            this.label3.Text = "Rate";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(353, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 16);
            this.label2.TabIndex = 33;
            this.label2.Text = "Rate";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(353, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 16);
            this.label1.TabIndex = 33;
            this.label1.Text = "Rate";
            // 
            // lblP3
            // 
            this.lblP3.AutoSize = true;
            this.lblP3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblP3.Location = new System.Drawing.Point(6, 76);
            this.lblP3.Name = "lblP3";
            this.lblP3.Size = new System.Drawing.Size(64, 16);
            this.lblP3.TabIndex = 32;
            this.lblP3.Text = "Product 3";
            // 
            // cmbP3
            // 
            this.cmbP3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbP3.FormattingEnabled = true;
            this.cmbP3.Location = new System.Drawing.Point(110, 73);
            this.cmbP3.Name = "cmbP3";
            this.cmbP3.Size = new System.Drawing.Size(221, 24);
            this.cmbP3.TabIndex = 8;
            this.cmbP3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // grpWeather
            // 
            this.grpWeather.Controls.Add(this.btnClear);
            this.grpWeather.Controls.Add(this.btnGet);
            this.grpWeather.Controls.Add(this.txtHumidity);
            this.grpWeather.Controls.Add(this.label4);
            this.grpWeather.Controls.Add(this.txtWeathernotes);
            this.grpWeather.Controls.Add(this.label5);
            this.grpWeather.Controls.Add(this.txtWind);
            this.grpWeather.Controls.Add(this.txtTemp);
            this.grpWeather.Controls.Add(this.lblWind);
            this.grpWeather.Controls.Add(this.lblTemp);
            this.grpWeather.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpWeather.Location = new System.Drawing.Point(12, 172);
            this.grpWeather.Name = "grpWeather";
            this.grpWeather.Size = new System.Drawing.Size(920, 77);
            this.grpWeather.TabIndex = 9;
            this.grpWeather.TabStop = false;
            this.grpWeather.Text = "Weather";
            this.grpWeather.Enter += new System.EventHandler(this.grpWeather_Enter);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(857, 11);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(57, 23);
            this.btnClear.TabIndex = 35;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(794, 11);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(57, 23);
            this.btnGet.TabIndex = 34;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Visible = false;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // txtHumidity
            // 
            this.txtHumidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHumidity.Location = new System.Drawing.Point(258, 21);
            this.txtHumidity.Name = "txtHumidity";
            this.txtHumidity.Size = new System.Drawing.Size(73, 22);
            this.txtHumidity.TabIndex = 15;
            this.txtHumidity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(192, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 16);
            this.label4.TabIndex = 33;
            this.label4.Text = "Humidity";
            // 
            // txtWeathernotes
            // 
            this.txtWeathernotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWeathernotes.Location = new System.Drawing.Point(110, 49);
            this.txtWeathernotes.Multiline = true;
            this.txtWeathernotes.Name = "txtWeathernotes";
            this.txtWeathernotes.Size = new System.Drawing.Size(804, 22);
            this.txtWeathernotes.TabIndex = 17;
            this.txtWeathernotes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 16);
            this.label5.TabIndex = 33;
            this.label5.Text = "Notes";
            // 
            // txtWind
            // 
            this.txtWind.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWind.Location = new System.Drawing.Point(443, 21);
            this.txtWind.Name = "txtWind";
            this.txtWind.Size = new System.Drawing.Size(142, 22);
            this.txtWind.TabIndex = 16;
            this.txtWind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // txtTemp
            // 
            this.txtTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTemp.Location = new System.Drawing.Point(110, 21);
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(61, 22);
            this.txtTemp.TabIndex = 14;
            this.txtTemp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // lblWind
            // 
            this.lblWind.AutoSize = true;
            this.lblWind.Location = new System.Drawing.Point(353, 24);
            this.lblWind.Name = "lblWind";
            this.lblWind.Size = new System.Drawing.Size(39, 16);
            this.lblWind.TabIndex = 33;
            this.lblWind.Text = "Wind";
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemp.Location = new System.Drawing.Point(5, 24);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(86, 16);
            this.lblTemp.TabIndex = 33;
            this.lblTemp.Text = "Temperature";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtPrecipitation);
            this.groupBox1.Controls.Add(this.txtMoisture);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtNotes);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 255);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(920, 74);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Notes";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(331, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 16);
            this.label8.TabIndex = 33;
            this.label8.Text = "Notes";
            // 
            // txtPrecipitation
            // 
            this.txtPrecipitation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrecipitation.Location = new System.Drawing.Point(110, 42);
            this.txtPrecipitation.Name = "txtPrecipitation";
            this.txtPrecipitation.Size = new System.Drawing.Size(206, 22);
            this.txtPrecipitation.TabIndex = 19;
            this.txtPrecipitation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // txtMoisture
            // 
            this.txtMoisture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMoisture.Location = new System.Drawing.Point(110, 12);
            this.txtMoisture.Name = "txtMoisture";
            this.txtMoisture.Size = new System.Drawing.Size(206, 22);
            this.txtMoisture.TabIndex = 18;
            this.txtMoisture.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(82, 16);
            this.label7.TabIndex = 33;
            this.label7.Text = "Precipitation";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 16);
            this.label6.TabIndex = 33;
            this.label6.Text = "Moisture";
            // 
            // txtNotes
            // 
            this.txtNotes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNotes.Location = new System.Drawing.Point(391, 12);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(523, 48);
            this.txtNotes.TabIndex = 20;
            this.txtNotes.TextChanged += new System.EventHandler(this.txtNotes_TextChanged);
            this.txtNotes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(422, 12);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(0, 13);
            this.lblDate.TabIndex = 23;
            // 
            // numRecords
            // 
            this.numRecords.Location = new System.Drawing.Point(893, 7);
            this.numRecords.Name = "numRecords";
            this.numRecords.Size = new System.Drawing.Size(39, 20);
            this.numRecords.TabIndex = 24;
            this.numRecords.Visible = false;
            this.numRecords.ValueChanged += new System.EventHandler(this.numRecords_ValueChanged);
            // 
            // cmbCustomer
            // 
            this.cmbCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCustomer.FormattingEnabled = true;
            this.cmbCustomer.Location = new System.Drawing.Point(122, 38);
            this.cmbCustomer.Name = "cmbCustomer";
            this.cmbCustomer.Size = new System.Drawing.Size(221, 24);
            this.cmbCustomer.TabIndex = 25;
            this.cmbCustomer.SelectedIndexChanged += new System.EventHandler(this.cmbCustomer_SelectedIndexChanged);
            this.cmbCustomer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomer.Location = new System.Drawing.Point(17, 41);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(65, 16);
            this.lblCustomer.TabIndex = 26;
            this.lblCustomer.Text = "Customer";
            // 
            // lblSoilType
            // 
            this.lblSoilType.AutoSize = true;
            this.lblSoilType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoilType.Location = new System.Drawing.Point(365, 10);
            this.lblSoilType.Name = "lblSoilType";
            this.lblSoilType.Size = new System.Drawing.Size(57, 16);
            this.lblSoilType.TabIndex = 27;
            this.lblSoilType.Text = "Soiltype";
            // 
            // cmbSoilType
            // 
            this.cmbSoilType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSoilType.FormattingEnabled = true;
            this.cmbSoilType.Location = new System.Drawing.Point(455, 7);
            this.cmbSoilType.Name = "cmbSoilType";
            this.cmbSoilType.Size = new System.Drawing.Size(176, 24);
            this.cmbSoilType.TabIndex = 28;
            this.cmbSoilType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.Location = new System.Drawing.Point(642, 4);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(221, 54);
            this.txtAddress.TabIndex = 34;
            this.txtAddress.TextChanged += new System.EventHandler(this.txtAddress_TextChanged);
            this.txtAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // lblWaterSource
            // 
            this.lblWaterSource.AutoSize = true;
            this.lblWaterSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaterSource.Location = new System.Drawing.Point(365, 42);
            this.lblWaterSource.Name = "lblWaterSource";
            this.lblWaterSource.Size = new System.Drawing.Size(88, 16);
            this.lblWaterSource.TabIndex = 35;
            this.lblWaterSource.Text = "Water source";
            // 
            // cmbWatersource
            // 
            this.cmbWatersource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbWatersource.FormattingEnabled = true;
            this.cmbWatersource.Location = new System.Drawing.Point(455, 39);
            this.cmbWatersource.Name = "cmbWatersource";
            this.cmbWatersource.Size = new System.Drawing.Size(176, 24);
            this.cmbWatersource.TabIndex = 36;
            this.cmbWatersource.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpecial_KeyPress);
            // 
            // lblweatherstation
            // 
            this.lblweatherstation.AutoSize = true;
            this.lblweatherstation.Location = new System.Drawing.Point(107, 345);
            this.lblweatherstation.Name = "lblweatherstation";
            this.lblweatherstation.Size = new System.Drawing.Size(76, 13);
            this.lblweatherstation.TabIndex = 37;
            this.lblweatherstation.Text = "weatherstation";
            this.lblweatherstation.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(694, 335);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(116, 32);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(816, 335);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(116, 32);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "Save";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmMetadata
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 379);
            this.Controls.Add(this.lblweatherstation);
            this.Controls.Add(this.cmbWatersource);
            this.Controls.Add(this.lblWaterSource);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.cmbSoilType);
            this.Controls.Add(this.lblSoilType);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.cmbCustomer);
            this.Controls.Add(this.numRecords);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpWeather);
            this.Controls.Add(this.grpProduct);
            this.Controls.Add(this.btnNewOp);
            this.Controls.Add(this.cmbOperator);
            this.Controls.Add(this.lblOperator);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMetadata";
            this.ShowIcon = false;
            this.Text = "Application data";
            this.Load += new System.EventHandler(this.Metadata_Load);
            this.grpProduct.ResumeLayout(false);
            this.grpProduct.PerformLayout();
            this.grpWeather.ResumeLayout(false);
            this.grpWeather.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRecords)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
