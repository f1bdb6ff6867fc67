/*
 * Turns a signed cross-track distance into steering commands and keeps the settings that shape
 * them. PIDSteer applies one of several PID forms to the distance and hands the result to
 * ControlSteerFilter, which runs it through one or two cascaded lead-lag IIR stages, scales it
 * into a byte centred on 127 and asks Steer for an "$ASTEER" sentence. Steer and SendEngage only
 * return sentences, while SendClosest, Wheelangle and MoveWheeltoTarget write straight to the
 * given SerialPort. Gains, filter settings and sensitivities live in static fields that init loads
 * from an XML DataSet and SaveApplicationSettings writes back; setdefaults creates the file from
 * the current field values. The coefficient arrays start at zero, so SetDigitalFilter must run
 * before the filter does anything; init and SendEngage run it for filter 0. An exception in the
 * sending or steering code increments Err_aPort, and while that count is nonzero most senders
 * produce nothing.
 */
using System;
using System.IO.Ports;
using System.Data;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// Every member is static, so all callers share one set of gains, filter histories, PID state
    /// and port error count.
    /// </summary>
    class autosteer
    {
        /// <summary>
        /// Terms of the PID == 1 branch of PIDSteer. Integral is also accumulated by the PID == 3
        /// branch, so switching between those modes carries the sum across.
        /// </summary>
        public static double Proportional;
        public static double Derivative;
        public static double Integral;
        /// <summary>
        /// Set in PID mode 1 to 10 when TimeDerivative is 1, otherwise to the current speed. The
        /// ratio 10 / Velocity scales the derivative and integral terms, so the fixed value 10
        /// makes that factor exactly 1.
        /// </summary>
        public static double Velocity;
        /// <summary>
        /// Time of the last "$ASTEER" sentence produced by Steer. ControlSteerFilter also sets it
        /// while steering is inactive. Steer uses it to resend an unchanged neutral value after 2
        /// seconds.
        /// </summary>
        public static DateTime LastCommunication;
        /// <summary>
        /// Scaled integral, proportional and derivative parts and their sum from the PID == 3
        /// branch of PIDSteer.
        /// </summary>
        public static double _i;
        public static double _p;
        public static double _d;
        public static double _pidOut;

        public static int SteeringMode = 0;

        public static int BTFGPS = 0;

        public static double _influence = 1;
        public static double _regulatedValue = 0;
        public static bool _gyroEnabled = false;

        public static double _speed = 0;

        public static int FPPosition = 1;

        public static double _threshold = 5;

        public static int _corr0 = 100;
        public static int _corr255 = 154;

        /// <summary>
        /// This is the distance from the axle back to the hitch
        /// </summary>
        public static double  Steeraxle = 0;

        public static double MaxAngle = 0;

        public static double ZeroOffset = 0.0;

        public static double _dDistErr = 0;
        public static double _dDistLookAheadErr = 0;
        public static double _dLookAheadDist = 0;
        public static double _dSteer = 0;
        public static double _diffangle = 0;
        /// <summary>
        /// Seconds per step in the PID == 1 derivative and integral. SetDigitalFilter does not read
        /// it and uses its own fixed 0.200 s.
        /// </summary>
        public static double SamplingInterval = 0.2;
        /// <summary>
        /// Clamp for the PID == 1 integral. A value of 0 is replaced by 2 on the first mode-1 step,
        /// and that 2 is then saved with the other settings.
        /// </summary>
        public static double AntiWindUpLimit = 0.0;

        public static double SpeedN = 0;

        /// <summary>
        /// In PID mode 2, Kp / Ki and Kd / Kp are both formed, so Kp must be nonzero there; with Kp
        /// at zero the products give NaN.
        /// </summary>
        public static double Kp = 0.6;
        public static double Ki = 0.2;
        public static double Kd = 0.2;

        /// <summary>
        /// When 1, the PID mode 1 terms ignore speed, because Velocity is fixed at 10.
        /// </summary>
        public static int TimeDerivative = 1;
        /// <summary>
        /// Values above 1 feed the first filter's output through a second stage built from
        /// coefficient slot 1; otherwise the second stage just copies the first.
        /// </summary>
        public static int iFilterCount = 1;
        /// <summary>
        /// Count of exceptions caught in the port and steering code. It is never reset in this
        /// class, so one failure keeps SendClosest, SendEngage, Wheelangle and Steer silent from
        /// then on.
        /// </summary>
        public static int Err_aPort = 0;
        public static int AOutputNMEARMC = 0;
        public static int AOutputDistSpeed = 0;
        public static int AOutputTargetLL = 0;
        public static int AOutputLeftRight = 0;
        /// <summary>
        /// Log file name. SetDigitalFilter, PIDSteer and ControlSteerFilter each overwrite it with
        /// their own pattern before logging.
        /// </summary>
        public static string alogfile = "";

        ////////////////////////////

        private static int order = 1;

        /// <summary>
        /// Difference-equation coefficients, indexed by filter number 0 or 1: y[n] = B0·x[n] +
        /// B1·x[n-1] + B2·x[n-2] + B3·x[n-3] − A1·y[n-1] − A2·y[n-2] − A3·y[n-3]. For orders below
        /// 3 the unused terms are zero.
        /// </summary>
        private static double[] B0 = new double[2];
        private static double[] B1 = new double[2];
        private static double[] B2 = new double[2];
        private static double[] B3 = new double[2];
        private static double[] A1 = new double[2];
        private static double[] A2 = new double[2];
        private static double[] A3 = new double[2];

        /// <summary>
        /// Multiplier applied to the distance before it enters the filter; with 50, a distance of
        /// 0.1 becomes 5.
        /// </summary>
        public static int FilterGain = 50;
        /// <summary>
        /// Multiplier from filtered value to steering byte offset from 127. ControlSteerFilter
        /// raises it by half when the distance is larger than 0.5.
        /// </summary>
        public static double scale = 2.5;

        /// <summary>
        /// Per-filter design settings, indexed like the coefficients: centre time constant before
        /// division by 2π, phase advance in degrees, and order. They are kept as doubles, but the
        /// order is cast back to int when used.
        /// </summary>
        public static double[] m_Tcenter = new double[2];
        public static double[] mphaseadv = new double[2];
        public static double[] morder = new double[2];
        public static double lookaheaddist = 0;
        
        private static double LastPIDOutput = 0;

        public static int lastwheelangle = 0;
        public static int currentwheelangle = 0;
        public static int straightwheelangle = 0;

        public static int maxwheelangle = 0;
        public static int minwheelangle = 1024;

        public static bool ErrorMsgOpen = false;

        public static int Timer1counter = 0;


        /// <summary>
        /// 0 = no PID active
        /// 1 = Use PID as usual
        /// 2 = Use PID derivative as velocity base
        /// </summary>
        public static int PID = 0;

        public static int Averaging = 6;

        public static float lookaheadtime = 4;

        public static int LockedABLine = -1; // -1 use the  GPS closest ABLine 

        public static int BytesReceived = 0;

        public static int FreePilotMessage = 0;

        /// <summary>
        /// Four-sample histories for ControlSteerFilter: mx holds scaled input, my the first stage
        /// output and mz the second stage output. Index 3 is the newest sample and index 0 the
        /// oldest.
        /// </summary>
        private static double[] my = new double[4];
        private static double[] mx = new double[4];
        private static double[] mz = new double[4];

        /// <summary>
        /// Distance history for PIDSteer, newest at index 0. Only indexes 0 to 2 are used.
        /// </summary>
        private static double[] PosError = new double[4];

        /// <summary>
        /// Last clamped steering byte passed to Steer; 127 is the neutral value that
        /// ControlSteerFilter centres on.
        /// </summary>
        public static int OutputValue = 127;
        /// <summary>
        /// Value of the last sentence Steer actually produced. It lets Steer skip repeated neutral
        /// values.
        /// </summary>
        public static int LastOutputValue = 127;
        public static int OutputTime = 0;
        public static int ErrorMsg = 0;
        public static int ATimeBase = 30;

        // Collect Quality is 1, when switching on auto. In the next seconds then quality data is collected
        public static int CollectQualityData = 0;
        /// <summary>
        /// While CollectQualityData is positive, ControlSteerFilter adds the square of each
        /// receiver offset here and the speed to SumReceiverSpeeds, and counts the samples. Sum
        /// divided by count is the mean square offset.
        /// </summary>
        public static double SumReceiverOffsets = 0;
        public static double SumReceiverSpeeds = 0;
        public static int SumReceiverOffsetsCount = 0;
        /// <summary>
        /// Keeps the sign of the offset with the largest magnitude seen, for example −0.4 wins over
        /// 0.3.
        /// </summary>
        public static double MaxReceiverError = 0;

        public static int BTStatus = 0;
        public static bool BTisConnected = false;
        public static volatile bool BTContinue = true;
        public static bool BTCancel = false;
        public static long BTAddress = 0;
        public static string BTAddressName = "";

        public static string version = "";
        public static bool GotVersion = false;    

        public static double _gryoRegulated = 0;
        /// <summary>
        /// Offset from the previous PID == 3 step, used for that mode's derivative. Only mode 3
        /// updates it.
        /// </summary>
        private static double _previousOffset = 0;

        public static int LineTrackingSen = 75;
        public static int LineHeadingSen = 100;
        public static int CurveSen = 100;
        public static int AcquireSen = 100;
        public static int HeadingLeadSen = 50;
        public static int SteeringResponse = 80;
        public static int SteerSen = 80;
        public static float StarfireHeight = 120;
        public static float StarfireFA = 0;
 
        /// <summary>
        /// Copies row 0 of the settings DataSet into the static fields, then designs filter 0. The
        /// casts are unboxing casts, so each column must hold exactly the stored type; setdefaults
        /// writes the schema so that the types survive a reload. A missing column or wrong type
        /// throws, and the catch rewrites the file from the current fields.
        /// </summary>
        public static void init(string filename)
        {
            try
            {
                // LoadApplicationSettings never returns without a row: on a read failure it
                // returns a DataSet built by setdefaults from the current field values.
                DataSet ds = LoadApplicationSettings(filename);
                DataRow r = ds.Tables[0].Rows[0];

                // Copy dataset values to the various entries

                iFilterCount = (int)r["filtercount"];
                morder[0] = (int)r["order1"];
                mphaseadv[0] = (int)r["phaseadv1"];
                m_Tcenter[0] = (double)r["tcenter1"];
                morder[1] = (int)r["order2"];
                mphaseadv[1] = (int)r["phaseadv2"];
                m_Tcenter[1] = (double)r["tcenter2"];
                scale = (double)r["scale"];
                FilterGain = (int)r["filtergain"];
                Kp = (double)r["kp"];
                Ki = (double)r["ki"];
                Kd = (double)r["kd"];
                lookaheaddist = (double)r["lookaheaddist"];
                ATimeBase = (int)r["ATimeBase"];
                PID = (int)r["PID"];
                AntiWindUpLimit = (double)r["AntiWindUpLimit"];
                TimeDerivative = (int)r["TimeDerivative"];
                SpeedN = (double)r["SpeedN"];
                lookaheadtime = (float)(double)r["lookaheadtime"];
                // Zero values for the first filter's centre time and order are replaced before the
                // filter design below. The second filter gets no such fallback.
                if (m_Tcenter[0] == 0) m_Tcenter[0] = 4.6;
                if (morder[0] == 0) morder[0] = 1;
                Averaging = (int)r["Averaging"];

                LineTrackingSen = (int)r["LineTrackingSen"];
                LineHeadingSen = (int)r["LineHeadingSen"];
                CurveSen = (int)r["CurveSen"];
                AcquireSen = (int)r["AcquireSen"];
                HeadingLeadSen = (int)r["HeadingLeadSen"];
                SteeringResponse = (int)r["SteeringResponse"];
                SteerSen = (int)r["SteerSen"];
                MaxAngle = (double)r["MaxAngle"];
                Steeraxle = (double)r["Steeraxle"];
                StarfireHeight = (float)(double)r["StarfireHeight"];
                StarfireFA = (float)(double)r["StarfireFA"];

                // Only filter 0's coefficients are computed here. init leaves filter 1's arrays as
                // they were.
                SetDigitalFilter((int)morder[0], mphaseadv[0], m_Tcenter[0],0);
            }
            catch (Exception ex)
            {
                // Fields copied before the failing column keep their new values, so the rewritten
                // file mixes file values with earlier defaults.
                setdefaults(filename);
                error.log("autosteer.init(" + filename + ")" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// An empty name falls back to autosteer.xml under Setup.logspath. A null name throws at
        /// the Length check, outside the try, so the exception reaches the caller.
        /// </summary>
        public static DataSet LoadApplicationSettings(string strFileName)
        {
            // If file name is not supplied
            if (strFileName.Length == 0)
            {
                // Use file name specified in settings
                strFileName = Setup.logspath + "\\autosteer.xml";
            }

            // Create temporary dataset definition
            DataSet tempDataSet = new DataSet("AppSettings");

            try
            {
                // Load settings(schema and data) in dataset
                tempDataSet.ReadXml(strFileName);
                // ReadXml restores the column types from the written schema, which keeps the
                // unboxing casts in init valid.
                return tempDataSet;
            }
            catch (Exception ex)// Unable to load user settings
            {
                error.log(ex.Message + ex.StackTrace);
            }

            // Return default application settings
            tempDataSet = setdefaults(strFileName);
            // setdefaults also writes that default file, replacing the unreadable one.
            return tempDataSet;
        }

        /// <summary>
        /// Builds a one-row settings table from the current static field values and writes it with
        /// its schema. With the initial field values it acts as the defaults, but after a load it
        /// repeats whatever was loaded.
        /// </summary>
        public static DataSet setdefaults(string filename)
        {
            DataSet ds = new DataSet("AppSettings");

try
{
            //Create table for storing user settings
            DataTable tempTable = new DataTable("FormSettings");

            // Create Columns for storing settings
            Type typeInteger = System.Type.GetType("System.Int32");
            // The 31 columns below carry the names that init reads and SaveApplicationSettings
            // updates; a new setting needs an entry in all three places.
            Type TypeDouble = System.Type.GetType("System.Double");
            Type typeString = System.Type.GetType("System.String");

            tempTable.Columns.Add("filtercount", typeInteger);
            tempTable.Columns.Add("order1", typeInteger);
            tempTable.Columns.Add("phaseadv1", typeInteger);
            tempTable.Columns.Add("tcenter1", TypeDouble);
            tempTable.Columns.Add("order2", typeInteger);
            tempTable.Columns.Add("phaseadv2", typeInteger);
            tempTable.Columns.Add("tcenter2", TypeDouble);
            tempTable.Columns.Add("scale", TypeDouble);
            tempTable.Columns.Add("filtergain", typeInteger);
            tempTable.Columns.Add("kp", TypeDouble);
            tempTable.Columns.Add("ki", TypeDouble);
            tempTable.Columns.Add("kd", TypeDouble);
            tempTable.Columns.Add("lookaheaddist", TypeDouble);
            tempTable.Columns.Add("ATimeBase", typeInteger);
            tempTable.Columns.Add("PID", typeInteger);
            tempTable.Columns.Add("AntiWindUpLimit", TypeDouble);
            tempTable.Columns.Add("TimeDerivative", typeInteger);
            tempTable.Columns.Add("SpeedN", TypeDouble);
            tempTable.Columns.Add("Averaging", typeInteger);
            tempTable.Columns.Add("lookaheadtime", TypeDouble);
            tempTable.Columns.Add("LineTrackingSen", typeInteger);
            tempTable.Columns.Add("LineHeadingSen", typeInteger);
            tempTable.Columns.Add("CurveSen", typeInteger);
            tempTable.Columns.Add("AcquireSen", typeInteger);
            tempTable.Columns.Add("HeadingLeadSen", typeInteger);
            tempTable.Columns.Add("SteeringResponse", typeInteger);
            tempTable.Columns.Add("SteerSen", typeInteger);
            tempTable.Columns.Add("MaxAngle", TypeDouble);
            tempTable.Columns.Add("Steeraxle", TypeDouble);
            tempTable.Columns.Add("StarfireHeight", TypeDouble);
            tempTable.Columns.Add("StarfireFA", TypeDouble);

            // Rows.Add maps these values to columns by position, so this order must match the
            // order of the Columns.Add calls above.
            object[] values = 
                    new object[]
                    {
iFilterCount, morder[0], mphaseadv[0], m_Tcenter[0], morder[1], mphaseadv[1], m_Tcenter[1],
scale, FilterGain, Kp, Ki, Kd, lookaheaddist, ATimeBase, PID, AntiWindUpLimit, TimeDerivative, 
SpeedN, Averaging, lookaheadtime,
LineTrackingSen, LineHeadingSen, CurveSen, AcquireSen, HeadingLeadSen, SteeringResponse, SteerSen, 
MaxAngle, Steeraxle, StarfireHeight, StarfireFA
                    };

            // The tempTable is empty at this point and has no rows, so let's populate it with some default values.
            tempTable.Rows.Add(values);


            // Add DataTable objects to DataSet
            ds.Tables.Add(tempTable);

            // Save DataSet(settings) to file
            ds.WriteXml(filename, XmlWriteMode.WriteSchema);
}
catch (Exception ex)
{
// A failure here is only logged, and the DataSet is still returned to the caller.
error.log(ex.ToString()+"\r\n"+ex.StackTrace);
}
            // If the write failed after the table was added, the caller still gets the filled row
            // even though the file was not written.
            return ds;
        }
        /// <summary>
        /// Writes the current fields into the existing settings file. A missing file is first
        /// created by setdefaults, then read back and updated, which keeps its schema.
        /// </summary>
        public static void SaveApplicationSettings(bool endapplication, string filename)
        {
            try
            {
                AppLicense.setlogpath(Setup.logspath);
                //Create new DataSet to hold information about the application's configuration
                DataSet tempDataSet = new DataSet();

                // setdefaults already writes the current values, so the update that follows writes
                // the same numbers again.
                if (!System.IO.File.Exists(filename))
                {
                    setdefaults(filename);
                }
                // Read schema and data in the DataSet from specified configuration file
                tempDataSet.ReadXml(filename);

                    // Find row in table to be updated
                    DataRow row = tempDataSet.Tables[0].Rows[0];

                    // Update that row with new values
                    row["filtercount"] = iFilterCount;
                    row["order1"] = morder[0];
                    row["phaseadv1"] = mphaseadv[0];
                    row["tcenter1"] = m_Tcenter[0];
                    row["order2"] = morder[1];
                    row["phaseadv2"] = mphaseadv[1];
                    row["tcenter2"] = m_Tcenter[1];
                    row["scale"] = scale;
                    row["filtergain"] = FilterGain;
                    row["kp"] = Kp;
                    row["ki"] = Ki;
                    row["kd"] = Kd;
                    row["lookaheaddist"] = lookaheaddist;
                    row["ATimeBase"] = ATimeBase;
                    row["PID"] = PID;
                    row["AntiWindUpLimit"] = AntiWindUpLimit;
                    row["TimeDerivative"] = TimeDerivative;
                    row["SpeedN"] = SpeedN;
                    row["Averaging"] = Averaging;
                    row["lookaheadtime"] = lookaheadtime;

                    row["LineTrackingSen"] = LineTrackingSen;
                    row["LineHeadingSen"] = LineHeadingSen;
                    row["CurveSen"] = CurveSen;
                    row["AcquireSen"] = AcquireSen;
                    row["HeadingLeadSen"] = HeadingLeadSen;
                    row["SteeringResponse"] = SteeringResponse;
                    row["SteerSen"] = SteerSen;
                    row["MaxAngle"] = MaxAngle;
                    row["Steeraxle"] = Steeraxle;
                    row["StarfireHeight"] = StarfireHeight;
                    row["StarfireFA"] = StarfireFA;

                    // Finally save modified contents of dataset in the file
                        tempDataSet.WriteXml(filename, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                // During shutdown (endapplication true) errors are dropped without logging.
                // Otherwise the file is rebuilt from the current fields and the error is logged.
                if (!endapplication)
                {
                    setdefaults(filename);
                    error.log(ex.ToString() + "\r\n" + ex.StackTrace);
                }
            }
        }

        // just set filter parameters, move along that line

        public static void SetDigitalFilter(int porder, double phaseadv, double _Tcenter,int filternumber)
        {
            try
            {
                    // The settings are stored before the division by 2π below, so the arrays keep
                    // the value as given and a later call with them repeats the same design.
                    m_Tcenter[filternumber] = _Tcenter;
                    mphaseadv[filternumber] = phaseadv;
                    morder[filternumber] = porder;
                    _Tcenter = _Tcenter / 2.0 / Math.PI;
                    alogfile = "AUTO-" + equipment.fieldfilename + ".txt";

                    order = porder;

                    // Example: φ = 30° gives sin 0.5 and a ratio of 1.5 / 0.5 = 3. φ must stay
                    // below 90° for the ratio to be finite.
                    double T1T2ratio = (1 + Math.Sin((phaseadv * Math.PI) / 180.0)) / (1 - Math.Sin((phaseadv * Math.PI) / 180.0));
                    // Continuing the example with Tcenter 4.6: 4.6 / 2π = 0.732, so T1 = √3 ·
                    // 0.732 = 1.268 and T2 = 0.423.
                    double T1 = (Math.Sqrt(T1T2ratio) * _Tcenter);
                    double T2 = T1 / T1T2ratio;
                    double Ts = 0.200;
                    // Bilinear transform of 1 + T s gives (1 + 2T/Ts) + (1 − 2T/Ts)·z⁻¹. w1 + w2
                    // and w3 + w4 both equal 2, so the steady-state gain is 1 for every order.
                    // Example: w1 = 13.68, w2 = −11.68, w3 = 5.23, w4 = −3.23.
                    double w1 = 1 + 2 * T1 / Ts;
                    double w2 = 1 - 2 * T1 / Ts;
                    double w3 = 1 + 2 * T2 / Ts;
                    double w4 = 1 - 2 * T2 / Ts;

                    // Orders 0 and 1 share the first-order design. Any other order matches no
                    // case, which leaves the slot's previous coefficients in place while order is
                    // updated.
                    switch (order)
                    {
                        case 3:
                            B0[filternumber] = Math.Pow(w1, 3.0) / Math.Pow(w3, 3.0);
                            B1[filternumber] = 3 * Math.Pow(w1, 2.0) * w2 / Math.Pow(w3, 3.0);
                            B2[filternumber] = 3 * w1 * Math.Pow(w2, 2.0) / Math.Pow(w3, 3.0);
                            B3[filternumber] = Math.Pow(w2, 3.0) / Math.Pow(w3, 3.0);
                            A1[filternumber] = 3 * (w4) / (w3);
                            A2[filternumber] = 3 * Math.Pow(w4, 2.0) / Math.Pow(w3, 2.0);
                            A3[filternumber] = Math.Pow(w4, 3.0) / Math.Pow(w3, 3.0);
                            break;

                        case 2:
                            B0[filternumber] = Math.Pow(w1, 2.0) / Math.Pow(w3, 2.0);
                            B1[filternumber] = 2 * w1 * w2 / Math.Pow(w3, 2.0);
                            B2[filternumber] = Math.Pow(w2, 2.0) / Math.Pow(w3, 2.0);
                            B3[filternumber] = 0;
                            A1[filternumber] = 2 * (w4) / (w3);
                            A2[filternumber] = Math.Pow(w4, 2.0) / Math.Pow(w3, 2.0);
                            A3[filternumber] = 0.0;
                            break;
                        case 1:
                        case 0:
                            // With the example numbers, B0 = 2.617, B1 = −2.235 and A1 = −0.617;
                            // (B0 + B1) / (1 + A1) ≈ 1, which confirms the unit steady-state gain.
                            B0[filternumber] = (w1) / (w3);
                            B1[filternumber] = (w2) / (w3);
                            B2[filternumber] = 0;
                            B3[filternumber] = 0;
                            A1[filternumber] = (w4) / (w3);
                            A2[filternumber] = 0.0;
                            A3[filternumber] = 0.0;
                            break;
                    }//end switch

                // The logged _TCenter is the value after division by 2π, not the stored setting.
                if (Setup.LogAutosteer > 0)
                {
                    error.glog("\r\nSetDigitalFilter " + filternumber + "\r\nOrder=" + porder + "\r\npaseadv=" + phaseadv + "\r\n_TCenter=" + _Tcenter + "\r\nT1T2ratio=" + T1T2ratio + "\r\nB0[" + filternumber + "]=" + B0[filternumber] + "\r\nB1[" + filternumber + "]=" + B1[filternumber] + "\r\nB2[" + filternumber + "]=" + B2[filternumber] + "\r\nB3[" + filternumber + "]=" + B3[filternumber] + "\r\nA1[" + filternumber + "]=" + A1[filternumber] + "\r\nA2[" + filternumber + "]=" + A2[filternumber] + "\r\nA3[" + filternumber + "]=" + A3[filternumber] + "\r\n",alogfile);
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\r\n" + ex.StackTrace);
            }
        }

        public static void SendClosestABLine(SerialPort aPort)
        {
        }


        /// <summary>
        /// Sends an "$ASDIST" sentence without a checksum. The field order is distance, speed,
        /// heading, target heading, look-ahead distance, receiver distance, JHGPS.angleofintercept
        /// and engaged, which differs from the parameter order. Invariant-culture formatting keeps
        /// the decimal point as '.', so commas only ever separate fields.
        /// </summary>
        public static void SendClosest(SerialPort aPort, double distance, double distRECEIVER, double distLookAhead, double speed, double heading,double targetheading,int engaged)
        {
            try
            {
                if (aPort != null  && Err_aPort == 0)
                {
                    string sOut = "$ASDIST,";
                    sOut = sOut + distance.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + ",";
                    sOut = sOut + speed.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)+ ",";
                    sOut = sOut + heading.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)+ ",";
                    sOut = sOut + targetheading.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)+",";
                    sOut = sOut + distLookAhead.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + ",";
                    sOut = sOut + distRECEIVER.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)+",";
                    sOut = sOut + JHGPS.angleofintercept.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)+",";
                    sOut = sOut + engaged.ToString();

                    if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("SendClosest " + sOut);
                    // Open Serial Port
                    if (!aPort.IsOpen)
                        aPort.Open();
                    // The port is opened on demand here; a failing Open throws into the catch and
                    // blocks later sends through Err_aPort.
                    if (aPort.IsOpen)
                    {
                        if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("aPort.Write");
                        aPort.Write(sOut + "\r\n");
                    }
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
                Err_aPort++;
            }
        }
 
        /// <summary>
        /// Returns the engage sentence for the caller to send, or "" once Err_aPort is nonzero. It
        /// writes nothing to a port.
        /// </summary>
        public static string SendEngage(int engage)
        {
            string sOut = "";
            try
            {
                if (engage == 1)
                {
                    sOut = "$ASENG,1";
                }
                else
                {
                    sOut = "$ASENG,0";
                }
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                {
                    error.writedebug("SendEngage " + engage);
                }

                if (Err_aPort == 0)
                {
                    // Filter 0 is redesigned from its stored settings on every engage or
                    // disengage, so changes to morder, mphaseadv or m_Tcenter take effect here.
                    SetDigitalFilter((int)morder[0], mphaseadv[0], m_Tcenter[0],0);
 
                    sOut = sOut + "*";
                    // NMEASentence.GetChecksum receives the text including the trailing '*', and
                    // its result follows the '*'.
                    sOut = sOut + NMEASentence.GetChecksum(sOut);

                    if (Setup.debug > 0 || Setup.tempdebug > 0) error.writedebug("SendEngage " + sOut);
                    sOut += "\r\n";
                }
                else
                    sOut = "";
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
                Err_aPort++;
            }
            return sOut;
        }

        /// <summary>
        /// Writes "$ASWHEEL,pin,1" or "$ASWHEEL,pin,0" without a checksum. Unlike SendClosest, it
        /// does not open a closed port, so the call does nothing until the port is open.
        /// </summary>
        public static void Wheelangle(SerialPort aPort, int pin,bool enable)
        {
            try
            {
                if (aPort != null && Err_aPort == 0)
                {
                    if (aPort.IsOpen)
                    {
                        string sOut;

                        if (enable)
                        {
                            sOut = "$ASWHEEL," + pin.ToString() + ",1";
                            aPort.Write(sOut + "\r\n");
                        }
                        else
                        {
                            sOut = "$ASWHEEL," + pin.ToString() + ",0";
                            aPort.Write(sOut + "\r\n");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
                Err_aPort++;
            }
        }


        /// <summary>
        /// Writes a checksummed "$ASTARGET" sentence: the target with the fixed field 500 when
        /// enabled, or 0,0 to release. It does not check Err_aPort, so it still writes after other
        /// sends have stopped, although its own failures still raise the count.
        /// </summary>
        public static void MoveWheeltoTarget(SerialPort aPort, int target, bool enable)
        {
            try
            {
                if (aPort != null)
                {
                    if (aPort.IsOpen)
                    {
                        string sOut;

                        if (enable)
                        {
                            sOut = "$ASTARGET," + target.ToString() + ",500";
                            sOut = sOut + "*";
                            sOut = sOut + NMEASentence.GetChecksum(sOut);
                            aPort.Write(sOut + "\r\n");
                            // Only the enabling command is logged, to auto4cmd.log.
                            error.glog(sOut, "auto4cmd.log");
                        }
                        else
                        {
                            sOut = "$ASTARGET,0,0";
                            sOut = sOut + "*";
                            sOut = sOut + NMEASentence.GetChecksum(sOut);
                            aPort.Write(sOut + "\r\n");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
                Err_aPort++;
            }
        }

        /// <summary>
        /// Clamps value to 0–255 and returns an "$ASTEER,value,time" sentence without a checksum,
        /// or "" when nothing should be sent.
        /// </summary>
        public static string Steer(int ActiveTime, int value)
        {
            string sOut = "";
            try
            {

                if (Err_aPort == 0)
                {
                    if (value < 0) value = 0;
                    if (value > 255) value = 255;

                    OutputValue = value;
                    OutputTime = ActiveTime;

                    TimeSpan t = DateTime.Now - LastCommunication;
                    // A neutral 127 that was also the last value is suppressed until more than 2
                    // seconds have passed since the last sentence. Example: repeated 127 calls
                    // return "" until the 2 seconds pass and then one refresh sentence. Any other
                    // value, or any change, is always sent.
                    if (OutputValue != 127 || LastOutputValue != OutputValue || t.TotalSeconds > 2)
                    {
                        sOut = "$ASTEER," + value.ToString() + "," + ActiveTime.ToString() + "\r\n";

                        LastOutputValue = OutputValue;
                        Timer1counter = 0;
                        LastCommunication = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);
                Err_aPort++;
            }
            return sOut;
        }

        /// <summary>
        /// Initialize the Filter Buffer before starting
        /// </summary>
        public static void InitPrepFilter(double dist)
        {
            for (int x = 0; x < 4; x++)
            {
                mx[x] = 0;
                my[x] = 0;
            }
        }

        /// <summary>
        /// Applies the PID form chosen by the PID field to the distance and passes the result
        /// through ControlSteerFilter. It returns that method's sentence, or "" when nothing is
        /// sent or an exception occurs. PID 0, or a mode with no branch here, passes the raw
        /// distance straight to the filter.
        /// </summary>
        public static string PIDSteer(int ActiveTime, double distAUTOL, double lahead, double Speed, bool steer)
        {
            string sSteeroutput = "";

            try
            {
                bool resetPID = false;
                alogfile = equipment.selfield.name + ".txt";
                bool steerActive = true;
                // Without a given time, the duration falls as speed rises: speed 10 gives 30 + 200
                // = 230.
                if (ActiveTime == 0)
                {
                    ActiveTime = (int)(30 + 2000/Speed);
                }

                // e keeps the raw distance (the 5000 value included) unless a PID branch replaces
                // it; ControlSteerFilter then turns 5000 into zero.
                double e = distAUTOL;
            // The position history is shifted on every call, whatever the PID mode, so modes 1 and
            // 2 always see the last three samples. It holds the raw distance, with the 5000 value
            // stored as zero.
            PosError[2] = PosError[1];
            PosError[1] = PosError[0];
            PosError[0] = (distAUTOL == 5000) ? 0 : distAUTOL;
            // PosError[1] already holds the previous sample at this point, because the shift above
            // runs first. Example with default gains, the previous sample 0.2, the current 0.3 and
            // Integral 0: Derivative = 0.1 / 0.2 = 0.5 and Integral = 0.06. The output is 0.6·0.3
            // + 0.2·0.5 + 0.2·0.06 = 0.292.
            if (PID == 1)
            {
                if (TimeDerivative == 1)
                    Velocity = 10;
                else
                    Velocity = Speed;
                if (distAUTOL == 5000)
                    distAUTOL = 0;

                Derivative = (Velocity != 0) ? (distAUTOL - PosError[1]) / SamplingInterval * 10 / Velocity : 0;
                Proportional = distAUTOL;
                Integral = Integral + ((distAUTOL * SamplingInterval) * Velocity / 10);

                // Once the limit is forced to 2, the check below always applies, so the integral
                // stays within ±2 in this mode.
                if (AntiWindUpLimit == 0) AntiWindUpLimit = 2;
                if (AntiWindUpLimit != 0)
                {
                    if (Integral > AntiWindUpLimit) Integral = AntiWindUpLimit;
                    if (Integral < -AntiWindUpLimit) Integral = -AntiWindUpLimit;
                }

                e = 
                 Kp * Proportional + Kd * Derivative + Ki * Integral;
                
                if (Setup.LogAutosteer > 0)
                {

                    // LogAutosteer counts down the remaining log entries; each logged step uses
                    // one.
                    Setup.LogAutosteer--;
                    sSteeroutput = "\r\n" + DateTime.Now.ToLongTimeString() + "\r\nPIDSteer(" + ActiveTime.ToString() + ", " + distAUTOL.ToString("0.000") + ", " + lahead.ToString("0.000") + ", " + Speed.ToString("0.0") + ", " + steer + ")\r\n - Output=" + e + " ki=" + Ki + " kd=" + Kd + " kp=" + Kp + "Derivative=" + Derivative + " Proportional=" + Proportional + " Integral=" + Integral;
                    if (resetPID)
                    {
                        sSteeroutput = sSteeroutput + " RESET dclosestLookAhead=" + JHGPS.dclosestLookAhead;
                    }
                    sSteeroutput = sSteeroutput + " AntiWindUpLimit=" + AntiWindUpLimit + " distAUTOL=" + distAUTOL.ToString("0.000") + "m lookahead=" + lahead;
                    error.glog(sSteeroutput, alogfile);

                }
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                {
                    error.writedebug("PIDSteer Output=" + e.ToString("0.000") + " ki=" + Ki + " kd=" + Kd + " kp=" + Kp + " Derivative=" + Derivative.ToString("0.0000") + " Proportional=" + Proportional.ToString("0.0000") + " Integral=" + Integral.ToString("0.0000") + " AntiWindUpLimit=" + AntiWindUpLimit);
                }
            }

        
            // Expands to Kp·(e0 − e1) + Ki·delay·e0 + Kd/delay·(e0 − 2e1 + e2), using the GPS
            // receiver interval as delay. Example with default gains, delay 0.2 and samples 0.3,
            // 0.2, 0.15: 0.06 + 0.012 + 0.05 = 0.122.
            if (PID == 2)
            {
                double fGewichtsfaktorIN = Kp / Ki;
                double fGewichtsfaktorD = Kd / Kp;

                double delay = JHGPS.gpsreceiverinterval;

                // A delay of zero or less drops the second-difference term instead of dividing by
                // it.
                double fDeltaPosAverage = (delay > 0) ? Kp*fGewichtsfaktorD/delay*(PosError[0]-2*PosError[1]+PosError[2]) : 0;
                double fPIAverage = Kp*delay/fGewichtsfaktorIN * PosError[0] ;
                double fPAverage = Kp * (PosError[0] - PosError[1]);
                e = fPAverage + fPIAverage + fDeltaPosAverage;

                if (Setup.LogAutosteer > 0)
                {
                    Setup.LogAutosteer--;
                    sSteeroutput = "\r\n" + DateTime.Now.ToLongTimeString() + "\r\nPID-V-Steer(" + ActiveTime.ToString() + ", " + distAUTOL.ToString("0.000") + ", " + lahead.ToString("0.000") + ", " + Speed.ToString("0.0") + ", " + steer + ")\r\n - Output=" + e + " ki=" + Ki + " kd=" + Kd + " kp=" + Kp + "differential=" + fPAverage + " Proportional=" + fPIAverage + " accelleration=" + fDeltaPosAverage;
                    error.glog(sSteeroutput, alogfile);
                }

                LastPIDOutput = e;
            }

            // Mode 3 uses a fixed 0.2 s step and has no integral clamp, unlike mode 1.
            if (PID == 3)
            {
                double timestep = 0.2;
                double offset = PosError[0];   // the distance, with the 5000 no-line value as zero

                Integral = Integral + offset * timestep;

                Derivative = (offset - _previousOffset) / timestep;

                _i = Ki * Integral;
                _p = Kp * offset;
                _d = Derivative * Kd;
                _pidOut = _p + _i + _d;

                _previousOffset = offset;

                e = _pidOut;
            }

            // steerActive is true here, so only the speed check inside ControlSteerFilter decides
            // whether a sentence is produced. This replaces any log text built above with the
            // returned sentence.
            sSteeroutput = ControlSteerFilter(ActiveTime, e, lahead,Speed,steerActive);
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);

                Err_aPort++;
            }
            return sSteeroutput;
            
        }

        /// <summary>
        /// Filters the value and converts it to a steering byte. It returns Steer's sentence when
        /// steering applies and "" otherwise, and the filter histories advance on every call either
        /// way.
        /// </summary>
        public static string ControlSteerFilter(int ActiveTime, double distAUTOL, double lddist,double speed, bool steer)
        {
            string s = "";
            try
            {
                // Quality data comes from JHGPS.dclosestReceiverPOS, not from the value being
                // filtered.
                if (CollectQualityData > 0)
                {
                    SumReceiverOffsets+=JHGPS.dclosestReceiverPOS*JHGPS.dclosestReceiverPOS;
                    SumReceiverSpeeds += speed;
                    SumReceiverOffsetsCount++;
                    if (Math.Abs(JHGPS.dclosestReceiverPOS) > Math.Abs(MaxReceiverError))
                    {
                        MaxReceiverError = JHGPS.dclosestReceiverPOS;
                    }
                }

                alogfile = equipment.selfield.name + ".txt";
                int MAXPIXEL = 3;
                float correction = 0;

                // A B0 of 9999 in slot 0 triggers a redesign of filter 0 with fixed parameters
                // before the filter runs.
                if (B0[0] == 9999)
                {
                    SetDigitalFilter(2, 47,0.6684507609859605,0);
                }

                    if (distAUTOL == 5000)
                        distAUTOL = 0;
                // Below speed 1 no sentence is sent, but the histories below are still updated, so
                // the filter keeps its state when steering resumes.
                if (speed < 1)
                    steer = false;

                // MAXPIXEL is 3, so each history shifts one place toward index 0 before the newest
                // sample is written at index 3.
                mx[MAXPIXEL - 3] = mx[MAXPIXEL - 2];
                mx[MAXPIXEL - 2] = mx[MAXPIXEL - 1];
                mx[MAXPIXEL - 1] = mx[MAXPIXEL];
                mx[MAXPIXEL] = distAUTOL* FilterGain;


                my[MAXPIXEL - 3] = my[MAXPIXEL - 2];
                my[MAXPIXEL - 2] = my[MAXPIXEL - 1];
                my[MAXPIXEL - 1] = my[MAXPIXEL];
                mz[MAXPIXEL - 3] = mz[MAXPIXEL - 2];
                mz[MAXPIXEL - 2] = mz[MAXPIXEL - 1];
                mz[MAXPIXEL - 1] = mz[MAXPIXEL];

                // Difference equation of the first stage, using slot 0 coefficients on the scaled
                // input.
                my[MAXPIXEL] = -A1[0] * my[MAXPIXEL - 1] - A2[0] * my[MAXPIXEL - 2] - A3[0] * my[MAXPIXEL - 3] + B0[0] * mx[MAXPIXEL] + B1[0] * mx[MAXPIXEL - 1] + B2[0] * mx[MAXPIXEL - 2] + B3[0] * mx[MAXPIXEL - 3];
                if (iFilterCount > 1)
                {
                    // The second stage filters the first stage's output with slot 1 coefficients,
                    // so its design comes from a SetDigitalFilter call with filternumber 1.
                    mz[MAXPIXEL] = -A1[1] * mz[MAXPIXEL - 1] - A2[1] * mz[MAXPIXEL - 2] - A3[1] * mz[MAXPIXEL - 3] + B0[1] * my[MAXPIXEL] + B1[1] * my[MAXPIXEL - 1] + B2[1] * my[MAXPIXEL - 2] + B3[1] * my[MAXPIXEL - 3];
                }
                else
                {
                    mz[MAXPIXEL] = my[MAXPIXEL];
                }

                float filtered = (float)mz[MAXPIXEL];
                double fscale = scale;
                // Both thresholds apply the same factor, so any distance beyond 0.5 gets 1.5 ×
                // scale. Example: scale 2.5 becomes 3.75.
                if (Math.Abs(distAUTOL) > 0.5)
                    fscale = scale * 1.5;
                if (Math.Abs(distAUTOL) > 1.5)
                    fscale = scale * 1.5;
                correction = (float)(filtered * fscale);
                // Speed adjustment (10 / speed)^SpeedN: SpeedN 0 leaves the value unchanged, and
                // SpeedN 1 at speed 5 doubles it.
                correction = (float)(correction * Math.Pow(10 / speed, SpeedN));
                // Example: filtered 5, scale 2.5 and speed 10 give 12.5 and then 139.5, which the
                // int cast truncates to 139. A negative −12.5 gives 114.5, which becomes 114.
                correction = 127 + correction;
                if (correction >= 255)
                    correction = 255;
                if (correction <= 0)
                    correction = 0;
                int value = (int)correction;

                    if (steer)
                    {
                        s = Steer(ActiveTime, value);
                        if (Setup.LogAutosteer > 0)
                        {
                            Setup.LogAutosteer--;
                            error.glog("ControlSteerFilter(" + ActiveTime + " ms, dist=" + distAUTOL.ToString("0.000") + ", look=" + lddist.ToString("0.0") + "m, " + speed.ToString("0.0") + " " + Setup.Getrmstring("kmh","km/h") + "\r\n -Steer(" + ActiveTime + "ms," + value + ")\r\n - FilterGain=" + FilterGain + " , y=" + filtered + ", value=" + value + " , order=" + order + ", scale=" + scale+", phaseadv=" + mphaseadv[0].ToString("0.0") + ", Tcenter=" + m_Tcenter[0].ToString("0.0") + ", angleofintercept=" + JHGPS.angleofintercept.ToString("0.0") + ", ABLINEangle=" + JHGPS.Guideangle.ToString("0.0") + ", currentangle=" + JHGPS.currentangle.ToString("0.0"), alogfile);
                        }
                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                        {
                            error.writedebug("ControlSteerFilter - filter " + Draw2D.sLogFile + " dist=" + distAUTOL.ToString("0.000") + " , FilterGain=" + FilterGain + " , y=" + filtered + " value=" + value + " , order=" + order + " ,scale=" + scale);
                        }
                    }
                    else
                    {
                        // While steering is inactive, the neutral resend timer in Steer keeps
                        // restarting, so no refresh sentence goes out until 2 seconds after
                        // steering resumes.
                        LastCommunication = DateTime.Now;
                        if (Setup.LogAutosteer > 0)
                        {
                            Setup.LogAutosteer--;
                            error.glog("Steering INACTIVE dist=" + distAUTOL + " , FilterGain=" + FilterGain + " , y=" + filtered + " value=" + value + " , order=" + order, alogfile);
                        }
                        if (Setup.debug > 0 || Setup.tempdebug > 0)
                        {
                            error.writedebug("ControlSteerFilter - Steering INACTIVE dist=" + distAUTOL + " , FilterGain=" + FilterGain + " , y=" + filtered + " value=" + value + " , order=" + order);
                        }
                    }
            }
            catch (Exception ex)
            {
                error.log(ex.ToString() + "\n" + ex.StackTrace);

                Err_aPort++;
            }
            return s;
        }
    }
}
