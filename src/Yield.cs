/*
 * Decodes combine and guidance data that arrives either as comma-separated "$TAG,value" text or as
 * raw CAN frames read through PCANBasic. The decoded values are kept in static fields shared with
 * the rest of the program and turned into yield text, running averages, legend colours and export
 * lines. initPEAK_CAN must open the channel before checkCANBus drains the receive queue and passes
 * each frame to ProcessCANMessage, which decodes by the selected equipment's device number;
 * ProcessSerialMessage handles the text messages. A crop change from either path goes through
 * getCropNameWeight and SetLegend, which loads six-band yield and moisture legends through
 * SetYieldMoistureLegends and writes default legend XML with YMsetdefaults when a file is missing.
 * getYieldText, calcavgyield, getRangefromLegend and getColorbyRange read these fields and the
 * points in Draw2D.DrawGPSpoint, while storeYIELD and readYIELD write and read back the crop,
 * serial number, calibration and version.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using Peak.Can.Basic;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// All members are static, so every caller in the program reads and writes one shared set of
	/// yield, crop, legend and CAN state.
	/// </summary>
	public class Yield
	{
        #region Structure

        /// <summary>
        /// Holds six YieldMoistureLegend bands in file order, so a list index 0–5 is the range
        /// number that getRangefromLegend returns and getColorbyRange looks up. It stays null until
        /// SetYieldMoistureLegends first runs.
        /// </summary>
        public static ArrayList YieldLegend;
        /// <summary>
        /// Same six-band layout as YieldLegend but filled from the MMin/MMax/MColor columns and
        /// used when Setup.opmode is 3 or getRangefromLegend is called with mode 3.
        /// </summary>
        public static ArrayList MoistureLegend;
        /// <summary>
        /// Sent back unchanged through BTS.AutosteerBT.SendMessage whenever a "$GETFGPSABLINE" text
        /// message arrives.
        /// </summary>
        public static string LastFGPSABLINE = "";
        /// <summary>
        /// Its bytes are only written out, hex-encoded, in the log line for a large ATU position
        /// jump in ProcessCANMessage.
        /// </summary>
        public static Byte[] TestATU1;
        /// <summary>
        /// Filled from CAN frames only while equipment.selequip.device is 6; ProcessCANMessage sets
        /// MainClutch, ATUpos and ATUResumeSwitch.
        /// </summary>
        public static JD1830 JD1830drill;


        /// <summary>
        /// One colour band of a legend: a value v falls in the band when min &lt;= v &lt; max.
        /// SetYieldMoistureLegends sets range (1–6) only when the colour column is present, and it
        /// fills weight, unit and cropnumber only on the first yield band.
        /// </summary>
        public struct YieldMoistureLegend
        {
            public Color sColor;
            /// <summary>
            /// Stored as float after narrowing the double read from the legend file, so comparisons
            /// in getRangefromLegend use the float value.
            /// </summary>
            public float min;
            public float max;
            /// <summary>
            /// One-based band number, while the list position used for lookups is zero-based; a
            /// band whose colour column was empty keeps 0.
            /// </summary>
            public int range;
            public string unit;
            public string grain;
            public int cropnumber;
            public double bucalc;
            public double drymoisture;
            public double weight;
        }

        /// <summary>
        /// Grouped state for one device-6 implement; the struct is a value type, so it is updated
        /// in place through the static JD1830drill field.
        /// </summary>
        public struct JD1830
        {
            public double Tank1;
            public double Tank2;
            public double Tank3;
            public bool Tank1Clutch;
            public bool Tank2Clutch;
            public bool Tank3Clutch;
            public bool MainClutch;
            /// <summary>
            /// Computed from bytes 3 and 4 of frame 0x18FFFB13; see ProcessCANMessage for the
            /// formula.
            /// </summary>
            public int ATUpos;
            public int ATUResumeSwitch;
        }


        #endregion

        #region variables

        public static int YieldStartArrayPos = -1;
		public static int YieldStartArrayNo = 0;
		public static bool MessageBoxOpen = false;
		public static bool InitCAN = false;

		/// <summary>
		/// Mean of val1 over qualifying points, updated by calcavgyield only once more than five
		/// points qualify; getYieldText uses it for the value shown in brackets.
		/// </summary>
		public static double yieldaverage = 0;
		/// <summary>
		/// Mean of the speed of qualifying points, updated together with yieldaverage.
		/// </summary>
		public static double speedaverage = 0;
		public static double moistureaverage = 0;
		/// <summary>
		/// Mean of val3 over qualifying points with val3 &gt; 0; getYieldText falls back to it when
		/// the weight passed in is 0.
		/// </summary>
		public static double weightaverage = 0;
		public static int yieldpoints = 0;

		/// <summary>
		/// Time of the most recent calcavgyield call, set at its start even if the call then fails.
		/// </summary>
		public static DateTime avgcalc;

		/// <summary>
		/// Last raw yield value, set by "$HVST" text or by the device-13 and device-4 yield frames;
		/// the @ lets the contextual keyword be used as a field name.
		/// </summary>
		public static double @yield = 0;
		/// <summary>
		/// Set in different scales by different sources: "$HVST" divides its value by 100, the CAN
		/// frames divide by 10.
		/// </summary>
		public static double moisture = 0;
		public static int autosteerstatus = 0;
		public static int csteering = 0;
		/// <summary>
		/// Stays -1 until a "$3PT" message supplies its third field.
		/// </summary>
		public static int c3pt = -1;

		public static double returnelevator = 0;
		/// <summary>
		/// Shown error text; "$NGPSLATLON" clears it and "$VERSION" clears it once it is older than
		/// 10 seconds.
		/// </summary>
		public static string ErrorMsg = "";
		public static string versioninfo = "";
		public static int JDPIESTATUS = 0;
		public static DateTime ErrorMsgDate;
		/// <summary>
		/// Weight used for bushel conversions. It is set by "$WEIGHT", by legend files, by CAN
		/// weight frames and, only while it is still 0, from the crop default or the equipment's
		/// boom10 value.
		/// </summary>
		public static double weight = 0;
		public static double cropweight = 0;
		public static double drymoisture = 0;
		public static double bucalc = 0;
		public static double haspelspeed = 0;
		public static double headerheight = 0;
		public static double gspeed = 0;
		public static int headerseg = 0;
		public static int workwidthseg = 0;
		public static double headerwidth = 0;
		public static double Lastheaderwidth = 0;
		/// <summary>
		/// Read back from the third field of a YIELD block and written out by createYIELDstr with
		/// one decimal.
		/// </summary>
		public static double yieldcal = 0;
		public static double lastyieldcal = 0;
		public static double fuelflow = 0;
		public static string serialno = "";
		public static int WarningHeaderwidth = 0;
		/// <summary>
		/// Threshold against which "$HEADHEIGHT" values set recording; while it is 0 it is taken
		/// from equipment.selequip.boom1 when that is positive.
		/// </summary>
		public static double workposition = 0;
		/// <summary>
		/// -1 until a source sets it; afterwards 0 or 1 from the header height comparison, from
		/// "$REC" or from CAN frame 0x1423007D.
		/// </summary>
		public static int recording = -1;
		public static int threshing = -1;
		/// <summary>
		/// -1 until a crop arrives from "$CROPTYPE", a YIELD block or a device-13 CAN frame;
		/// getCropNameWeight maps it to a name and weights.
		/// </summary>
		public static int cropnumber = -1;
		public static int lastcropnumber = 0;
		public static string cropname = "";
		public static double concavespeed = 0;
		public static int concavesize = 0;
		public static double fanspeed = 0;
		/// <summary>
		/// Time of the last received text message, or of the last CAN frame while the device is 13
		/// or 4.
		/// </summary>
		public static DateTime LastUpdate;
		/// <summary>
		/// 0 after a good initialisation or read, otherwise the last PCANBasic status code from
		/// initPEAK_CAN.
		/// </summary>
		public static int CANerror = 0;
		public static int LastUpdatedRecord = -1;
		public static int UpdateYieldCounter = 0;
		/// <summary>
		/// 1 turns on logging of raw text messages and CAN frames; ProcessSerialMessage sets it
		/// back to 0 after more than 15000 logged text messages.
		/// </summary>
		public static int CANlog = 0;
		/// <summary>
		/// Counts logged text messages and is never reset here, so turning CANlog on again after
		/// the limit stops logging after one more message.
		/// </summary>
		public static int CANlogcounter = 0;
        public static int lastATUpos = 0;

        public static string yieldfile = "";
        public static StringBuilder yielddatastring = new StringBuilder(20000);
        public static bool YieldDisplay = false;
        private static Stopwatch stopwatch2 = new Stopwatch();

		/// <summary>
		/// Incremented by each initPEAK_CAN call and reset to 0 by closePEAK_CAN, which a failed
		/// initialisation also calls. checkCANBus stops reading once it reaches 20.
		/// </summary>
		private static int initattempts = 0;
		/// <summary>
		/// Counts failed initialisations and non-empty read errors; a successful read resets it,
		/// and checkCANBus stops its read loop once it reaches 5.
		/// </summary>
		public static int errorcounter = 0;

		/// <summary>
		/// Index in Draw2D.DrawGPSpoint from which calcavgyield resumes; it and the following
		/// running sums carry the totals between calls.
		/// </summary>
		private static int LastAvgYieldPoint = 0;
		private static double LastAvgYieldSum1 = 0;
		private static double LastAvgYieldSum2 = 0;
		private static double LastAvgYieldSum3 = 0;
		private static int LastAvgYieldNoPoints = 0;
		private static int LastAvgYieldWeightPoints = 0;
		private static double Lastspeedsum = 0;
		/// <summary>
		/// Set to PCANBasic.PCAN_USBBUS1 by initPEAK_CAN and used for every read, write and
		/// uninitialisation.
		/// </summary>
		public static byte m_PcanHandle;
		private static TPCANBaudrate m_Baudrate;
		private static TPCANType m_HwType;
		/// <summary>
		/// Set to 1 by a 0x1CE6C426 frame whose first byte is 0xA3 and cleared when the following
		/// 0xA8 frame is handled.
		/// </summary>
		private static int prevA3 = 0;



		/// <summary>
		/// Time of the last write to the time log in the "$0CFEE61C" case; it throttles those
		/// writes to one per 30 minutes.
		/// </summary>
		private static DateTime LastStarfirelog;
        /// <summary>
        /// Time of the last "$NGPSLATLON" message; it starts at DateTime.MinValue, so the first
        /// "NGPS request send " message always takes the more-than-3-seconds branch.
        /// </summary>
        private static DateTime lastNGPSLATLONreceived;
        /// <summary>
        /// Set to 1 by the first "$NGPSLATLON" message and not reset here. From then on the decoded
        /// position, time, speed and heading are written to JHGPS whatever JHGPS.JDGPS holds.
        /// </summary>
        public static int ngps = 0;

		#endregion variables

		#region tyield calc

		public static double tyield;
		public static double tyieldR;
		public static double tyieldT;
		public static double tyieldC;

		#endregion

		#region CalcYield

		/// <summary>
		/// Converts a mass per hour to bushels per hour using the crop weight. For example, 7500 kg
		/// with cweight 750 gives 7500 × (1000/750 × 0.0283775918) ≈ 283.8. A cweight of 0 makes
		/// the double division return Infinity instead of throwing.
		/// </summary>
		private static double KgToBu(double kg, double cweight)
		{
			return kg * ((1000.0 / (cweight)) * 0.0283775918);
		}

		/// <summary>
		/// Divides the bushel rate by the area worked per hour, the same steps as the public
		/// five-argument convertkghtobuarea.
		/// </summary>
		private static double KgToBU_Area(double kg, double cweight, double speed, double esize_inmeter, string area)
		{
			double val = KgToBu(kg, cweight);

			// Width times speed divided by 1000: a 9 m header at 6 km/h gives 0.054, then 13.34
			// for "acre" or 5.4 otherwise. A zero width or speed makes m zero and the result
			// Infinity or NaN.
			double m = esize_inmeter * speed / 1000;
			if (area == "acre")
				m *= 247.105381467;
			else
				m *= 100;

			val /= m;

			return val;
		}

		#endregion CalcYield

		#region PeakCAN

		#region initialze CAN bus

		/// <summary>
		/// Opens the CAN channel at 250K, or 50K for device 4. It returns 0 on success, the
		/// PCANBasic status code on failure, or 10 if an exception occurs, and it updates InitCAN,
		/// CANerror and errorcounter to match.
		/// </summary>
		public static int initPEAK_CAN(int device) 
		{
			int iRet = 0;
			// Counted before the attempt. A failed attempt calls closePEAK_CAN, which sets the
			// count back to 0, so only successful initialisations without a close in between move
			// it toward the limit of 20 in checkCANBus.
			initattempts++;
			try
			{
				// initialize PEAK CAN
				m_PcanHandle = PCANBasic.PCAN_USBBUS1;
				m_Baudrate = TPCANBaudrate.PCAN_BAUD_250K;
				m_HwType = TPCANType.PCAN_TYPE_ISA;

				if (device == 4) //lexion 480 bus
					m_Baudrate = TPCANBaudrate.PCAN_BAUD_50K;


				// The hex string "0100" converts to 256 and "3" to 3; these go to the port and
				// interrupt arguments of Initialize.
				TPCANStatus stsResult = PCANBasic.Initialize(m_PcanHandle, m_Baudrate, m_HwType, Convert.ToUInt32("0100", 16), Convert.ToUInt16("3"));

				if (stsResult == TPCANStatus.PCAN_ERROR_OK)
				{
					InitCAN = true;
					if (device == 6)
					{
					}
					iRet = 0;
					CANerror = 0;
				}
				else
				{
					errorcounter++;
					// Uninitialises the handle so the next attempt starts from a closed channel,
					// and also clears InitCAN and initattempts.
					closePEAK_CAN();
					System.Diagnostics.Debug.WriteLine("Error: " + stsResult.ToString());

					iRet = (int)stsResult; //10=no Hardware found, 33 not in bulk userlist
					CANerror = (int)stsResult;
				}
				if (iRet != 0)
				{
					error.log("initPEAK_CAN() " + stsResult.ToString() + " " + errorcounter);
				}

			}
			catch (Exception excep)
			{
				// An exception is reported with the same code as the no-hardware status, so
				// callers cannot tell the two apart.
				iRet = 10;
				error.log(excep.ToString() + "\n" + excep.StackTrace);
			}
			return iRet;
		}

		#endregion

		#region GetCropNo

		/// <summary>
		/// Maps a localised crop name back to its number by comparing it with each
		/// Setup.Getrmstring result. Every comparison runs and the last match wins, and an unknown
		/// or empty name returns 0. Numbers 24 and 51–53 are never returned, so "Maize" and
		/// "Sorghum" map to 42 and 43 even though getCropNameWeight also names 52 and 53 that way.
		/// </summary>
		public static int getCropNoFromName(string name)
		{
			int iRet = 0; //unknown

			if (name == Setup.Getrmstring("Wheat", "Wheat")) iRet = 1;
			if (name == Setup.Getrmstring("Corn", "Corn")) iRet = 2;
			if (name == Setup.Getrmstring("Soybeans", "Soybeans")) iRet = 3;
			if (name == Setup.Getrmstring("Milosorghum", "Milosorghum")) iRet = 4;
			if (name == Setup.Getrmstring("Rice", "Rice")) iRet = 5;
			if (name == Setup.Getrmstring("Maltbarley", "Maltbarley")) iRet = 6;
			if (name == Setup.Getrmstring("Barley", "Barley")) iRet = 7;
			if (name == Setup.Getrmstring("Canola", "Canola")) iRet = 8;
			if (name == Setup.Getrmstring("Sunflowers", "Sunflowers")) iRet = 9;
			if (name == Setup.Getrmstring("Oat", "Oat")) iRet = 10;
			if (name == Setup.Getrmstring("Triticale", "Triticale")) iRet = 11;
			if (name == Setup.Getrmstring("Clover", "Clover")) iRet = 12;
			if (name == Setup.Getrmstring("PeasUS", "PeasUS")) iRet = 13;
			if (name == Setup.Getrmstring("Ediblebeans", "Ediblebeans")) iRet = 14;
			if (name == Setup.Getrmstring("DwarfbeansUS", "DwarfbeansUS")) iRet = 15;
			if (name == Setup.Getrmstring("Rye", "Rye")) iRet = 16;
			if (name == Setup.Getrmstring("Fescue", "Fescue")) iRet = 17;
			if (name == Setup.Getrmstring("Bluegras", "Bluegras")) iRet = 18;
			if (name == Setup.Getrmstring("Cocksfoot", "Cocksfoot")) iRet = 19;
			if (name == Setup.Getrmstring("Buckwheat", "Buckwheat")) iRet = 20;
			if (name == Setup.Getrmstring("Corncobmix", "Corncobmix")) iRet = 21;
			if (name == Setup.Getrmstring("Flax", "Flax")) iRet = 22;
			if (name == Setup.Getrmstring("Ryegras", "Ryegras")) iRet = 23;
			//24 Blowout only used for controlling
			if (name == Setup.Getrmstring("Maizeshortdry", "Maizeshortdry")) iRet = 25;
			if (name == Setup.Getrmstring("FieldBeans", "FieldBeans")) iRet = 38;
			if (name == Setup.Getrmstring("Spelt", "Spelt")) iRet = 39;
			if (name == Setup.Getrmstring("WinterBarley", "WinterBarley")) iRet = 40;
			if (name == Setup.Getrmstring("SpringBarley", "SpringBarley")) iRet = 41;
			if (name == Setup.Getrmstring("Maize", "Maize")) iRet = 42;
			if (name == Setup.Getrmstring("Sorghum", "Sorghum")) iRet = 43;
			if (name == Setup.Getrmstring("MeadowRedFescue", "MeadowRedFescue")) iRet = 44;
			if (name == Setup.Getrmstring("Peas", "Peas")) iRet = 49;
			if (name == Setup.Getrmstring("Rape", "Rape")) iRet = 50;

			return iRet;
		}

		/// <summary>
		/// Inverse of getCropNoFromName for the same numbers. Any other number, including 0, 24 and
		/// 51–53, returns an empty string.
		/// </summary>
		public static string getCropNameFromNo(int no)
		{
			string iret = "";

			if (no == 1) iret = Setup.Getrmstring("Wheat", "Wheat");
			if (no == 2) iret = Setup.Getrmstring("Corn", "Corn");
			if (no == 3) iret = Setup.Getrmstring("Soybeans", "Soybeans");
			if (no == 4) iret = Setup.Getrmstring("Milosorghum", "Milosorghum");
			if (no == 5) iret = Setup.Getrmstring("Rice", "Rice");
			if (no == 6) iret = Setup.Getrmstring("Maltbarley", "Maltbarley");
			if (no == 7) iret = Setup.Getrmstring("Barley", "Barley");
			if (no == 8) iret = Setup.Getrmstring("Canola", "Canola");
			if (no == 9) iret = Setup.Getrmstring("Sunflowers", "Sunflowers");
			if (no == 10) iret = Setup.Getrmstring("Oat", "Oat");
			if (no == 11) iret = Setup.Getrmstring("Triticale", "Triticale");
			if (no == 12) iret = Setup.Getrmstring("Clover", "Clover");
			if (no == 13) iret = Setup.Getrmstring("PeasUS", "PeasUS");
			if (no == 14) iret = Setup.Getrmstring("Ediblebeans", "Ediblebeans");
			if (no == 15) iret = Setup.Getrmstring("DwarfbeansUS", "DwarfbeansUS");
			if (no == 16) iret = Setup.Getrmstring("Rye", "Rye");
			if (no == 17) iret = Setup.Getrmstring("Fescue", "Fescue");
			if (no == 18) iret = Setup.Getrmstring("Bluegras", "Bluegras");
			if (no == 19) iret = Setup.Getrmstring("Cocksfoot", "Cocksfoot");
			if (no == 20) iret = Setup.Getrmstring("Buckwheat", "Buckwheat");
			if (no == 21) iret = Setup.Getrmstring("Corncobmix", "Corncobmix");
			if (no == 22) iret = Setup.Getrmstring("Flax", "Flax");
			if (no == 23) iret = Setup.Getrmstring("Ryegras", "Ryegras");
			//24 Blowout only used for controlling
			if (no == 25) iret = Setup.Getrmstring("Maizeshortdry", "Maizeshortdry");
			if (no == 38) iret = Setup.Getrmstring("FieldBeans", "FieldBeans");
			if (no == 39) iret = Setup.Getrmstring("Spelt", "Spelt");
			if (no == 40) iret = Setup.Getrmstring("WinterBarley", "WinterBarley");
			if (no == 41) iret = Setup.Getrmstring("SpringBarley", "SpringBarley");
			if (no == 42) iret = Setup.Getrmstring("Maize", "Maize");
			if (no == 43) iret = Setup.Getrmstring("Sorghum", "Sorghum");
			if (no == 44) iret = Setup.Getrmstring("MeadowRedFescue", "MeadowRedFescue");
			if (no == 49) iret = Setup.Getrmstring("Peas", "Peas");
			if (no == 50) iret = Setup.Getrmstring("Rape", "Rape");
			return iret;
		}

		/// <param name="icrop">Cropnumber</param>
		/// <returns>Name of crop</returns>
		public static string getCropNameWeight(int icrop, ref double cweight, ref double bucalc, ref double drymoisture)
		{
			// The defaults below stay in force for crop numbers the switch does not list, such as
			// 26–37 or 45–48; those return an empty name with weight 750, bucalc 58.2561608 and
			// dry moisture 14.
			string iret = "";
			drymoisture = 14;
			cweight = 750;
			bucalc = 58.2561608;

			// bucalc grows with cweight by one fixed factor in every case (750 gives 58.2561608,
			// 500 gives 38.8374405, 620 gives 48.1584262), so a new crop needs both values kept in
			// step.
			switch (icrop)
			{
				// Crop 0 sets cweight to 0, which makes getYieldText show "Weight is 0!" in bushel
				// mode unless another weight source has filled the field.
				case 0: iret = Setup.Getrmstring("NoFruit", "NoFruit"); cweight = 0; break;
				case 1: iret = Setup.Getrmstring("Wheat", "Wheat"); cweight = 750; bucalc = 58.2561608; break;
				case 2: iret = Setup.Getrmstring("Corn", "Corn"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
				case 3: iret = Setup.Getrmstring("Soybeans", "Soybeans"); cweight = 750; bucalc = 58.2561608; break;
				case 4: iret = Setup.Getrmstring("Milosorghum", "Milosorghum"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
				case 5: iret = Setup.Getrmstring("Rice", "Rice"); cweight = 550; bucalc = 42.7211848; drymoisture = 14; break;
				case 6: iret = Setup.Getrmstring("Maltbarley", "Maltbarley"); cweight = 620; bucalc = 48.1584262; drymoisture = 14; break;
				case 7: iret = Setup.Getrmstring("Barley", "Barley"); cweight = 620; bucalc = 48.1584262; drymoisture = 14; break;
				case 8: iret = Setup.Getrmstring("Canola", "Canola"); cweight = 620; bucalc = 48.1584262; drymoisture = 9; break;
				case 9: iret = Setup.Getrmstring("Sunflowers", "Sunflowers"); cweight = 340; bucalc = 26.4094585; drymoisture = 14; break;
				case 10: iret = Setup.Getrmstring("Oat", "Oat"); cweight = 420; bucalc = 32.62345; drymoisture = 14; break;
				case 11: iret = Setup.Getrmstring("Triticale", "Triticale"); cweight = 650; bucalc = 50.4886727; drymoisture = 14; break;
				case 12: iret = Setup.Getrmstring("Clover", "Clover"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				case 13: iret = Setup.Getrmstring("PeasUS", "PeasUS"); cweight = 750; bucalc = 58.2561608; break;
				case 14: iret = Setup.Getrmstring("Ediblebeans", "Ediblebeans"); cweight = 750; bucalc = 58.2561608; break;
				case 15: iret = Setup.Getrmstring("DwarfbeansUS", "DwarfbeansUS"); cweight = 750; bucalc = 58.2561608; break;
				case 16: iret = Setup.Getrmstring("Rye", "Rye"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
				case 17: iret = Setup.Getrmstring("Fescue", "Fescue"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				case 18: iret = Setup.Getrmstring("Bluegras", "Bluegras"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				case 19: iret = Setup.Getrmstring("Cocksfoot", "Cocksfoot"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				case 20: iret = Setup.Getrmstring("Buckwheat", "Buckwheat"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
				case 21: iret = Setup.Getrmstring("Corncobmix", "Corncobmix"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				case 22: iret = Setup.Getrmstring("Flax", "Flax"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				case 23: iret = Setup.Getrmstring("Ryegras", "Ryegras"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				// The only name here not passed through Setup.Getrmstring; Checkforfiles skips
				// this number when it creates default legend files.
				case 24: iret = "Blowout"; cweight = 750; bucalc = 58.2561608; break;
				// Keeps the defaults set above for weight, bucalc and dry moisture.
				case 25: iret = Setup.Getrmstring("Maizeshortdry", "Maizeshortdry"); break;
				case 38: iret = Setup.Getrmstring("FieldBeans", "FieldBeans"); cweight = 750; bucalc = 58.2561608; break;
				case 39: iret = Setup.Getrmstring("Spelt", "Spelt"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
				case 40: iret = Setup.Getrmstring("WinterBarley", "WinterBarley"); cweight = 620; bucalc = 48.1584262; drymoisture = 14; break;
				case 41: iret = Setup.Getrmstring("SpringBarley", "SpringBarley"); cweight = 620; bucalc = 48.1584262; drymoisture = 14; break;
				case 42: iret = Setup.Getrmstring("Maize", "Maize"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
				case 43: iret = Setup.Getrmstring("Sorghum", "Sorghum"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
				case 44: iret = Setup.Getrmstring("MeadowRedFescue", "MeadowRedFescue"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				case 49: iret = Setup.Getrmstring("Peas", "Peas"); cweight = 750; bucalc = 58.2561608; drymoisture = 14; break;
				case 50: iret = Setup.Getrmstring("Rape", "Rape"); cweight = 620; bucalc = 48.1584262; drymoisture = 9; break;
				//othr lance or 423 grass
				case 51: iret = Setup.Getrmstring("Gras", "Gras"); cweight = 500; bucalc = 38.8374405; drymoisture = 14; break;
				case 52: iret = Setup.Getrmstring("Maize", "Maize"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
				case 53: iret = Setup.Getrmstring("Sorghum", "Sorghum"); cweight = 700; bucalc = 54.3724167; drymoisture = 14; break;
			}

			return iret;
		}


		#endregion

		#region AgLeaderOutput

		/// <summary>
		/// Builds one comma-separated export record from ypoint, using lpoint only for the
		/// distance. The fields are longitude, latitude, rate, seconds since midnight, swath 1,
		/// distance, width, moisture, a run of fixed fields, the current static cropnumber, more
		/// fixed fields and altitude. Invariant culture keeps '.' as the decimal separator whatever
		/// the PC's locale.
		/// </summary>
		internal static string AgLeaderLine(gpspoint ypoint, gpspoint lpoint)
		{
			string sCSpoint = "";

			//Lat Long
			sCSpoint = ypoint.longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + ypoint.latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)+",";

			//Yield
			double yieldrate = ypoint.val1;
			//kg to lb
            yieldrate = yieldrate * 2.2046226218487757;
            //per hour to per second
            yieldrate = yieldrate / 3600;
			
			// For example, val1 = 18000 becomes 18000 × 2.2046226 / 3600 ≈ 11.023, written as
			// "11.023".
			sCSpoint = sCSpoint + yieldrate.ToString("0.000",System.Globalization.CultureInfo.InvariantCulture) + ",";

			//time
			int secs = ypoint.datetime.Second + (ypoint.datetime.Minute * 60) + (ypoint.datetime.Hour *60 *60);
			
			// Seconds since midnight, dropping the date: 14:05:30 gives 30 + 300 + 50400 = 50730.
			sCSpoint = sCSpoint + secs.ToString()+",";

			//swath no
			sCSpoint = sCSpoint + "1,";

			//distance since last point
			double dist = JHGPS.distance(ypoint.latitude, ypoint.longitude, lpoint.latitude, lpoint.longitude);
			// The distance from JHGPS.distance is multiplied by 39.3700787 before formatting with
			// one decimal.
			dist = dist * 39.3700787;
			sCSpoint = sCSpoint + dist.ToString("0.0",System.Globalization.CultureInfo.InvariantCulture) + ",";

			//width
            double width =(double)Draw2D.equipmentwidthinmeter * 39.3700787;
            // Uses the global Draw2D.equipmentwidthinmeter rather than anything stored on the
            // point, scaled by the same factor as the distance; 9 m becomes 354.3.
            sCSpoint = sCSpoint + width.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ",";

            //Moisture from ypoint
			sCSpoint = sCSpoint + ypoint.val2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ",";
			//iUNITSWMAC-deltaDryweight.DryMass,
			sCSpoint = sCSpoint + "33,";
			//NOTSUGAR
			sCSpoint = sCSpoint + "11,";
			//BasisUnits
			sCSpoint = sCSpoint + "123,";
			//Product
			sCSpoint = sCSpoint + "L2,";
			//myCode
			sCSpoint = sCSpoint + cropnumber.ToString() + ",";
			//Smode
			sCSpoint = sCSpoint + "7,";
			//myAccuracy
			sCSpoint = sCSpoint + "3.4,";
			//rikogAlt
			sCSpoint = sCSpoint + ypoint.altitude.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
  		
			// The record has no line terminator; SaveAsAgLeader passes it to error.writetogenlog
			// as is.
			return sCSpoint;
		}

        #endregion

        #region Import YieldLogFile

		/// <summary>
		/// Joins the two parts as "device;name;" followed by CR LF, for example "4;Field1;\r\n".
		/// </summary>
		public static string CreateDataString(string device, string name)
		{
			string sCSstr = device + ";";
			sCSstr = sCSstr + name + ";\r\n";

			return sCSstr;
		}

		/// <summary>
		/// Writes every point of Draw2D.DrawGPSpoint whose val1 is above 50 and differs from the
		/// last written point. Each line's distance is therefore measured from the previously
		/// written point, not from the point just before it. Any exception, including an empty
		/// point list at index 0, is logged, and error.closegenlog is then not reached.
		/// </summary>
		public static void SaveAsAgLeader(string filename)
		{
			try
			{
				error.opengenlog(filename, false);

				gpspoint lastypoint;
				lastypoint = new gpspoint();

				lastypoint = (gpspoint)Draw2D.DrawGPSpoint[0];

				// Zeroing val1 on the starting point lets the first point above 50 pass the
				// inequality test in the loop.
				lastypoint.val1 = 0;

				gpspoint ypoint;
				ypoint = new gpspoint();

				string CSpoint = "";

				for (int n = 0; n < Draw2D.DrawGPSpoint.Count; n++)
				{
					if (metadata.MetadataArray.Count > 0)
					{
					}
					ypoint = (gpspoint)Draw2D.DrawGPSpoint[n];
					if (ypoint.val1 != lastypoint.val1 && ypoint.val1 > 50)
					{
						CSpoint = AgLeaderLine(ypoint, lastypoint);
						error.writetogenlog(CSpoint);
						lastypoint = ypoint;
					}
				}
				error.closegenlog();
			}
			catch (Exception ex)
			{
				error.log(ex.Message + ex.StackTrace);
			}
		}

		#endregion

		#region Import combine data

        /// <summary>
        /// Wraps the single createYIELDstr line in &lt;YIELD&gt; and &lt;/YIELD&gt; lines, the form
        /// readYIELD reads back. An exception is logged and whatever text had been built so far is
        /// returned.
        /// </summary>
        public static string storeYIELD()
        {
			string str = "";
            try
			{
				str = "<YIELD> \r\n";
				str += createYIELDstr();

                str += "\r\n</YIELD>\r\n";
			}
			catch (Exception exep) { error.log(exep.ToString() + "\n" + exep.StackTrace); }
			return str;
        }

        public static string createYIELDstr()
        {
            string str;

            // Fields are separated by ';' in the order readYIELD expects: crop number, serial
            // number, calibration and version, for example "2;A123;12.5;1.0;". yieldcal is
            // formatted with the current culture, and a ';' inside serialno or versioninfo would
            // shift the fields that follow.
            str = cropnumber + ";" + serialno + ";" + yieldcal.ToString("0.0") + ";"+versioninfo+";";
            return str;
        }

        /// <summary>
        /// Reads lines up to the closing tag, then parses the fields in the order createYIELDstr
        /// writes them. Each field is taken only if the one before it ended with ';'. A bad crop
        /// number throws into the outer catch and leaves the later fields unread, while a bad
        /// calibration value is ignored and the version is still read.
        /// </summary>
        public static void readYIELD(StreamReader fstream, bool add, int background, int whicharray)
        {
            try
            {
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                {
                    error.writedebug("readYIELD()");
                }

                bool goon = false;

                int icharacter = 0;
                string strread;
                string str = "";


                // Stops at the closing tag or at the end of the stream; text after the tag on the
                // same line is dropped.
                while (!goon)
                {
                	strread = fstream.ReadLine();
                	if (strread == null)break;
                		
		            icharacter = strread.IndexOf("</YIELD>");
		            // When add is false the search for </YIELD> is replaced, so only </DEL-YIELD>
		            // ends the block.
		            if (!add) icharacter = strread.IndexOf("</DEL-YIELD>");
		            if (icharacter > -1)
		            {
		                strread = strread.Substring(0, icharacter);
		                goon = true;
		            }
		            // Lines are joined with no separator, so a field split over two lines is read
		            // as one value.
		            str += strread;
                }


                int endpos = 0;
                icharacter = 0;
                endpos = str.IndexOf(";", icharacter);
                string var;
                if (endpos > -1)
                {
                    var = str.Substring(icharacter, endpos - icharacter);
                    // Loading a crop also resets cropname, cropweight, bucalc and drymoisture.
                    // Convert.ToInt16 throws for text that is not a whole number, which ends the
                    // parse.
                    cropnumber = Convert.ToInt16(var);
                    cropname = getCropNameWeight(cropnumber, ref cropweight, ref bucalc, ref drymoisture);

                    // A weight that is already set, for example from a "$WEIGHT" message, is kept
                    // across the crop change.
                    if (weight == 0) weight = cropweight;

                    // Reloads the legends only when the crop name differs from the current legend
                    // file; see SetLegend.
                    SetLegend();

                    icharacter = endpos + 1;
                    endpos = str.IndexOf(";", icharacter);

                    if (endpos > -1)
                    {
                        var = str.Substring(icharacter, endpos - icharacter);
                        serialno = var;

                        icharacter = endpos + 1;
                        endpos = str.IndexOf(";", icharacter);

                        if (endpos > -1)
                        {
                            var = str.Substring(icharacter, endpos - icharacter);
                            try
                            {
                                yieldcal = Convert.ToDouble(var);
                            }
                            catch
                            { }

                            icharacter = endpos + 1;
                            endpos = str.IndexOf(";", icharacter);
                            if (endpos > -1)
                            {
                                var = str.Substring(icharacter, endpos - icharacter);
                                versioninfo = var;
                            }

                        }
                    }
                }
            }
			catch (Exception exep) { error.log(exep.ToString() + "\n" + exep.StackTrace); }
        }

        /// <summary>
        /// Reads a &lt;YIELDFLOW&gt; block up to its closing tag (&lt;/DEL-YIELDFLOW&gt; when add is
        /// false). Nothing in the program writes its content, so the lines are only consumed and
        /// are not parsed as positions.
        /// </summary>
        public static void readYIELDFLOW(StreamReader fstream, bool add, int background, int whicharray)
        {
            readYIELDblock(fstream, add ? "</YIELDFLOW>" : "</DEL-YIELDFLOW>");
        }

        /// <summary>
        /// Reads a &lt;YMAP&gt; block up to its closing tag (&lt;/DEL-YMAP&gt; when add is false), like
        /// readYIELDFLOW.
        /// </summary>
        public static void readYIELDMAP(StreamReader fstream, bool add, int background, int whicharray)
        {
            readYIELDblock(fstream, add ? "</YMAP>" : "</DEL-YMAP>");
        }

        /// <summary>
        /// Consumes lines up to and including the first one that contains endtag, or to the end of
        /// the stream, so the reader is positioned after the block. Read errors are logged and
        /// leave the reader wherever it stopped.
        /// </summary>
        static void readYIELDblock(StreamReader fstream, string endtag)
        {
            try
            {
                if (Setup.debug > 0 || Setup.tempdebug > 0)
                {
                    error.writedebug("readYIELDblock(" + endtag + ")");
                }
                string strread = fstream.ReadLine();
                while (strread != null && strread.IndexOf(endtag) == -1)
                {
                    strread = fstream.ReadLine();
                }
            }
            catch (Exception exep) { error.log(exep.ToString() + "\n" + exep.StackTrace); }
        }

        #endregion

        #region Yield calculation

        public static string getYieldText(double speedkmh, double equipsize, double @yield, double weight, double speedaverage)
		{
			string strY = "";

			// Area worked per hour at the current speed and at the average speed; both are later
			// scaled by 247.105381467 for "acre" or by 100 otherwise.
			double areaperhour = equipsize * speedkmh / 1000; //meter to m² / 1000
			double areaperhour2 = equipsize * speedaverage / 1000; //meter to m² / 1000

			if (weight == 0) weight = weightaverage; //no weight use average
			

			if (Setup.area == "acre")
			{
				areaperhour *= 247.105381467;
				areaperhour2 *= 247.105381467;
			}
			else
			{
				areaperhour *= 100;
				areaperhour2 *= 100;
			}


			double yieldperhour,yieldperhour2, yieldpa, yieldpa2;

			// Setup.yieldunit 1 selects bushel output; any other value selects tonnes.
			if (Setup.yieldunit == 1)
			{
				if (weight == 0)
				{
					strY = "Weight is 0!";
				}
				else
				{
					// For example, @yield = 18000 with weight 750 gives 18000 × 0.0378368 ≈ 681.1
					// bu/h; at 9 m, 6 km/h and "acre" the area is 13.34, so the text starts
					// "51.0".
					yieldperhour = convertkghtobuh(@yield, weight);
					yieldperhour2 = convertkghtobuh(yieldaverage, weight);

					// Below an area of 1 per hour, for instance at walking speed, a rate per hour
					// is shown instead of a rate per area, and no average is added.
					if (areaperhour > 1)
					{
						yieldpa = yieldperhour / areaperhour;
						if (yieldpa > 0)
						{
							strY = yieldpa.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
							if (areaperhour2 > 1)
							{
								yieldpa2 = yieldperhour2 / areaperhour2;
                                strY = strY + " (" + yieldpa2.ToString("0", System.Globalization.CultureInfo.InvariantCulture) + ")"; 
							}

							if (Setup.area == "acre")
								strY +=" bu/ac";
							else
								strY += " bu/ha";
						}
						else
							strY = "";
					}
					else
					{
						if (yieldperhour > 0)
						{
							strY = yieldperhour.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " bu/h";
						}
						else
							strY = "";
					}
				}
			}
			else
			{
				// In tonnes: 18000 becomes 18 t/h. At 9 m and 6 km/h in hectares the area is 5.4,
				// giving "3.33"; with yieldaverage 16200 at the same average speed the result is
				// "3.33 (3.0) t/ha".
				yieldperhour = @yield / 1000;
				yieldperhour2 = yieldaverage / 1000;

				if (areaperhour > 1)
				{
					yieldpa = yieldperhour / areaperhour;
					if (yieldpa > 0)
					{
						strY = yieldpa.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                        if (areaperhour2 > 1)
						{
							yieldpa2 = yieldperhour2 / areaperhour2;
							strY = strY + " (" +yieldpa2.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture)+")";
						}

                        if (Setup.area == "acre")
							strY +=" t/ac";
						else
							strY += " t/ha";
					}
					else
						strY = "";
				}
				else
				{
					if (yieldperhour > 0)
					{
						strY = yieldperhour.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " t/h";
					}
					else
						strY = "";
				}
			}
			return strY;
		}

		/// <summary>
		/// Updates the running averages of yield, moisture, speed and weight over the points in
		/// Draw2D.DrawGPSpoint. It restores the sums from the previous call and scans only from
		/// LastAvgYieldPoint onward. Exceptions are logged and leave the previous averages in
		/// place.
		/// </summary>
		public static void calcavgyield()
		{
			try
			{
				avgcalc = DateTime.Now;
				yieldpoints = 0;
				double yieldsum=0;
                double moisturesum=0;
                double weightsum = 0;
                double speedsum = 0;
				int weightpoints = 0;

                gpspoint ypoint;
                ypoint = new gpspoint();
                // A resume index beyond Draw2D.DrawGPSarraypos means the point list was restarted
                // or shortened, so all carried sums are dropped and the scan starts again at 0.
                if (LastAvgYieldPoint > Draw2D.DrawGPSarraypos)
                {
                    LastAvgYieldPoint = 0;
                    LastAvgYieldSum1 = 0;
                    LastAvgYieldSum2 = 0;
                    LastAvgYieldSum3 = 0;
                    LastAvgYieldNoPoints = 0;
                    Lastspeedsum = 0;
                    LastAvgYieldWeightPoints = 0;

                }

                yieldsum = LastAvgYieldSum1;
                moisturesum = LastAvgYieldSum2;
                weightsum = LastAvgYieldSum3;
                yieldpoints = LastAvgYieldNoPoints;
                weightpoints = LastAvgYieldWeightPoints;
                speedsum = Lastspeedsum;

                // The scan runs to DrawGPSpoint.Count, not to DrawGPSarraypos. Points after the
                // last qualifying one are scanned again next time, so one that qualifies later is
                // still counted.
                for (int n = LastAvgYieldPoint;n<Draw2D.DrawGPSpoint.Count;n++)
                {
                    ypoint = (gpspoint)Draw2D.DrawGPSpoint[n];
                    // A point counts only when the equipment was on, it has a positive yield and
                    // its colour value is below 100.
                    if (ypoint.equiponoff == 1 && ypoint.val1 > 0 && ypoint.color < 100)
                    {
                        yieldpoints += 1;
                        yieldsum += ypoint.val1;
                        moisturesum += ypoint.val2;

                        speedsum += ypoint.speed;

                        // Weight is averaged over its own count, so points without a weight do not
                        // pull the weight average toward 0.
                        if (ypoint.val3 > 0)
                        {
                            weightsum += ypoint.val3;
                            weightpoints += 1;
                        }
                        // Remembers the point after the last qualifying one so that the next call
                        // resumes from there.
                        LastAvgYieldPoint = n + 1;
                    }
                }

				// Averages are updated only after more than five points. Below
				// that, the previous averages are kept.
				if (yieldpoints>5)
				{
					
					yieldaverage = yieldsum / yieldpoints;
					moistureaverage = moisturesum / yieldpoints;
					speedaverage = speedsum / yieldpoints;
				}
                // The sums are saved even when the averages were not updated, so the points
                // already counted carry into the next call's threshold of five.
                LastAvgYieldSum1 = yieldsum;
                LastAvgYieldSum2 = moisturesum;
                LastAvgYieldNoPoints = yieldpoints;
                Lastspeedsum = speedsum;
                // The weight sum and count are saved only when at least one weight was seen;
                // otherwise the saved values stay as they were.
                if (weightpoints > 0)
                {
                    weightaverage = weightsum / weightpoints;
                    LastAvgYieldSum3 = weightsum;
                    LastAvgYieldWeightPoints = weightpoints;
                }

			}
			catch (Exception ex)
			{
				error.log("calcavgyield() "+ex.Message+ex.StackTrace);
			}
		}

		/// <summary>
		/// Returns the band colour at 50% alpha for a zero-based range index, or semi-transparent
		/// purple when the index is past the end of the legend or Setup.opmode is not 0, 2 or 3. A
		/// null legend or a negative index throws inside the try and is logged, and purple is
		/// returned.
		/// </summary>
		public static Color getColorbyRange(int val)
		{
			Color sColor;
			sColor = new Color();
			sColor = Color.FromArgb(128, Color.Purple);
			try
			{
				YieldMoistureLegend legend;
				legend = new YieldMoistureLegend();
                // Modes 0 and 2 colour by yield and mode 3 by moisture, so one range index means
                // different bands depending on the mode.
                if (Setup.opmode == 2 || Setup.opmode == 0)
                {
                    if (val < YieldLegend.Count)
                    {
                        legend = (YieldMoistureLegend)YieldLegend[val];
                        sColor = Color.FromArgb(128, legend.sColor);
                    }
                }
                if (Setup.opmode == 3)
                {
                    if (val < MoistureLegend.Count)
                    {
                        legend = (YieldMoistureLegend)MoistureLegend[val];
                        sColor = Color.FromArgb(128, legend.sColor);
                    }
                }
			}
			catch (Exception ex) { error.log("getColorbyRange() " + ex.Message + ex.StackTrace); }
			
			return sColor;
		}

		//CFILE
		public static DataSet YMsetdefaults(int claasno,double bucalc,double dmoisture, string filename,double cweight,int n)
		{
			// Builds a one-row YieldSettings table for preset n (1–4) and writes it with its
			// schema to Setup.logspath plus filename, replacing any existing file. Any other n
			// adds no row, writes no file and returns a DataSet without the table. Exceptions are
			// logged, and the DataSet is returned as far as it was built.
			DataSet myxmldoc = new DataSet("Settings");
			try
            {
				DataTable myDataTable = new DataTable("YieldSettings");

				//Define the columns that will make up the table
				Type myIntType = Type.GetType("System.Int32");
				Type myDoubleType = Type.GetType("System.Double");
				Type myStringType = Type.GetType("System.String");

				// Rows.Add fills columns by position, so the argument order in the presets below
				// must follow this column order: crop number, weight, unit, bucalc, dry moisture,
				// six yield bands and six moisture bands.
				myDataTable.Columns.Add("ClaasCropNo", myIntType);
                myDataTable.Columns.Add("Weight", myDoubleType);
                myDataTable.Columns.Add("Unit", myStringType);
                myDataTable.Columns.Add("bucalc", myDoubleType);
                myDataTable.Columns.Add("drymoisture", myDoubleType);

                myDataTable.Columns.Add("Min1", myDoubleType);
				myDataTable.Columns.Add("Max1", myDoubleType);
				myDataTable.Columns.Add("Color1", myStringType);

				myDataTable.Columns.Add("Min2", myDoubleType);
				myDataTable.Columns.Add("Max2", myDoubleType);
				myDataTable.Columns.Add("Color2", myStringType);

				myDataTable.Columns.Add("Min3", myDoubleType);
				myDataTable.Columns.Add("Max3", myDoubleType);
				myDataTable.Columns.Add("Color3", myStringType);

				myDataTable.Columns.Add("Min4", myDoubleType);
				myDataTable.Columns.Add("Max4", myDoubleType);
				myDataTable.Columns.Add("Color4", myStringType);

				myDataTable.Columns.Add("Min5", myDoubleType);
				myDataTable.Columns.Add("Max5", myDoubleType);
				myDataTable.Columns.Add("Color5", myStringType);

				myDataTable.Columns.Add("Min6", myDoubleType);
				myDataTable.Columns.Add("Max6", myDoubleType);
				myDataTable.Columns.Add("Color6", myStringType);


                myDataTable.Columns.Add("MMin1", myDoubleType);
                myDataTable.Columns.Add("MMax1", myDoubleType);
                myDataTable.Columns.Add("MColor1", myStringType);

                myDataTable.Columns.Add("MMin2", myDoubleType);
                myDataTable.Columns.Add("MMax2", myDoubleType);
                myDataTable.Columns.Add("MColor2", myStringType);

                myDataTable.Columns.Add("MMin3", myDoubleType);
                myDataTable.Columns.Add("MMax3", myDoubleType);
                myDataTable.Columns.Add("MColor3", myStringType);

                myDataTable.Columns.Add("MMin4", myDoubleType);
                myDataTable.Columns.Add("MMax4", myDoubleType);
                myDataTable.Columns.Add("MColor4", myStringType);

                myDataTable.Columns.Add("MMin5", myDoubleType);
                myDataTable.Columns.Add("MMax5", myDoubleType);
                myDataTable.Columns.Add("MColor5", myStringType);

                myDataTable.Columns.Add("MMin6", myDoubleType);
                myDataTable.Columns.Add("MMax6", myDoubleType);
                myDataTable.Columns.Add("MColor6", myStringType);

				// The unit text is stored in the file and copied into the first legend band; it
				// does not change the band limits.
				string unit = "g/l";
				double yd0 = 0;
				double yd1 = 2;
				double yd2 = 3;
				double yd3 = 5;
				double yd4 = 7;
				double yd5 = 9;
				double yd6 = 20;
				//0 - 2  red  
				//2 - 3  orange 
				//3 - 5  yellow 
				//5 - 7  lawngreen
				//7 - 9   green  
				//9 - 20   darkolivegreen
				if (Setup.yieldunit == 1)
				{
					unit = "lb/bu";
				}

				// Preset 1 is the only one that uses the yd values. With getRangefromLegend's
				// scaling, a value of 3.33 falls in the third band (3–5, Yellow), which is index
				// 2. Bands are lower-inclusive, so a value of exactly 3 also lands there.
				if (n==1) myDataTable.Rows.Add(claasno,cweight,unit,bucalc,dmoisture,yd0,yd1,"Red",yd1,yd2,"Orange",yd2,yd3,"Yellow",yd3,yd4,"LawnGreen",yd4,yd5,"Green",yd5,yd6,"DarkOliveGreen",
                    0,10,"DarkOliveGreen",10,14,"Green",14,15,"Yellow",15,18,"Yellow",18,22,"Orange",22,40,"Red");

				// Presets 2–4 have yield bands in larger numbers than preset 1, with upper limits
				// of 300, 300 and 500.
				if (n == 2) myDataTable.Rows.Add(claasno, cweight, unit, bucalc, dmoisture, 0,30,"Red",30,40,"Orange",40,50,"Yellow",50,55,"LawnGreen",55,60,"Green",60,300,"DarkOliveGreen",
                    0, 10, "DarkOliveGreen", 10, 14, "Green", 14, 15, "Yellow", 15, 18, "Yellow", 18, 22, "Orange", 22, 40, "Red");
				
				//CFILE maize
                if (n == 3) myDataTable.Rows.Add(claasno, cweight, unit, bucalc, dmoisture, 0, 30, "Red", 30, 35, "Orange", 35, 40, "Yellow", 40, 50, "LawnGreen", 50, 60, "Green", 60, 300, "DarkOliveGreen",
                    0, 10, "DarkOliveGreen", 10, 14, "Green", 14, 15, "Yellow", 15, 18, "Yellow", 18, 22, "Orange", 22, 40, "Red");
				
                if (n == 4) myDataTable.Rows.Add(claasno, cweight, unit, bucalc, dmoisture, 0, 60, "Red", 60, 80, "Orange", 80, 100, "Yellow", 100, 120, "LawnGreen", 120, 140, "Green", 140, 500, "DarkOliveGreen",
                    0, 10, "DarkOliveGreen", 10, 14, "Green", 14, 15, "Yellow", 15, 18, "Yellow", 18, 22, "Orange", 22, 40, "Red");
				
				// The table is added and written only for a known preset, matching the row added
				// above.
				if (n >= 1 && n <= 4)
				{
					myxmldoc.Tables.Add(myDataTable);
					myxmldoc.WriteXml(Setup.logspath + "\\" + filename, XmlWriteMode.WriteSchema);
				}
			}
            catch (Exception ex)
            { error.log(ex.ToString() + "\n" + ex.StackTrace);}
			return myxmldoc;
		}

		/// <summary>
		/// Loads both legends from the first row of a legend file, creating a preset-1 default file
		/// first if the given file does not exist. Existing legend entries are cleared only once
		/// the file has been read. If the read throws, the old legends remain and defaults for
		/// name are written again over the file that failed.
		/// </summary>
		public static void SetYieldMoistureLegends(string strFileName,string name)
		{
			// The local cweight, bucalc and drymoisture only feed default files; the legend values
			// themselves come from the file's first row.
			int claasno;
            double cweight;
			try
            {
				DataSet MyxmlSettings;

				MyxmlSettings = new DataSet();

                double bucalc, drymoisture;

                // The default is written as "YM-" + name + ".xml" under Setup.logspath, so this
                // branch only creates strFileName when the caller built it that way, as SetLegend
                // and getRangefromLegend do.
                if (!File.Exists(strFileName))
                {
                    claasno = 1;
                    // An empty name defaults to crop 1 and takes its localised name. An unknown
                    // name gives 0, so the default file gets crop 0 with weight 0.
                    if (name.Length > 0) claasno = getCropNoFromName(name);
                    else name = getCropNameFromNo(claasno);
                    cweight = 0;

                    bucalc = 0;
                    drymoisture = 0;
                    getCropNameWeight(claasno, ref cweight, ref bucalc, ref drymoisture);
                    YMsetdefaults(claasno, bucalc, drymoisture, "YM-" + name + ".xml", cweight, 1);
                }
				
				
                // DataSet.ReadXml reads the schema written by YMsetdefaults, which is why the
                // casts below can treat the band columns as double, the crop number as int and the
                // colours as string.
                MyxmlSettings.ReadXml(strFileName);

				
				// Only the first row of the first table is used; a file with no table or no rows
				// throws here and goes to the catch.
				DataRow dr = MyxmlSettings.Tables[0].Rows[0];
				
				
				YieldMoistureLegend ml;
				ml = new YieldMoistureLegend();
				ml.grain = name;
                double iWeight;
                if (!(dr["Weight"] == DBNull.Value))
                {
                    // Overwrites the static weight whenever the column has a value, unlike
                    // readYIELD and "$CROPTYPE", which only fill it when it is 0.
                    iWeight = (double)dr["Weight"];
                    weight = iWeight;
                    ml.weight = iWeight;
                }

                if (!(dr["Unit"] == DBNull.Value))
				{
					ml.unit = (string)dr["Unit"];

				}

				if (!(dr["ClaasCropNo"] == DBNull.Value))
				{
					ml.cropnumber = (int)dr["ClaasCropNo"];
					if (name.Length == 0)
					{
						// With no name given, the crop number in the file decides the name given
						// to every band and used by the catch below.
						name = getCropNameFromNo(ml.cropnumber);
						ml.grain = name;
					}
				}
				
				if (!(dr["Min1"] == DBNull.Value))
				{
					ml.min = (float)(double)dr["Min1"];
				}
				
				if (!(dr["Max1"] == DBNull.Value))
				{
					ml.max = (float)(double)dr["Max1"];
				}
				
				string strColor;
				if (!(dr["Color1"] == DBNull.Value))
				{
					strColor = (string)dr["Color1"];
					// Color.FromName does not throw for an unknown name; it returns a colour whose
					// ARGB value is 0.
					ml.sColor = Color.FromName(strColor);
					ml.range = 1;
				}
				
				if (YieldLegend == null)
					YieldLegend = new ArrayList();
				// An exception after this point leaves YieldLegend with fewer than six bands and
				// MoistureLegend untouched. getRangefromLegend then returns 5 for values outside
				// the bands present, and getColorbyRange returns purple for that index.
				YieldLegend.Clear();
				YieldLegend.Add(ml);
				
				
				ml = new YieldMoistureLegend();
				ml.grain = name;
				if (!(dr["Min2"] == DBNull.Value))
				{
					ml.min = (float)(double)dr["Min2"];
				}
				
				if (!(dr["Max2"] == DBNull.Value))
				{
					ml.max = (float)(double)dr["Max2"];
				}
				
				if (!(dr["Color2"] == DBNull.Value))
				{
					strColor = (string)dr["Color2"];
					ml.sColor = Color.FromName(strColor);
					ml.range = 2;
				}
				
				YieldLegend.Add(ml);
				
				
				
				
				ml = new YieldMoistureLegend();
				ml.grain = name;
				if (!(dr["Min3"] == DBNull.Value))
				{
					ml.min = (float)(double)dr["Min3"];
				}
				
				if (!(dr["Max3"] == DBNull.Value))
				{
					ml.max = (float)(double)dr["Max3"];
				}
				
				if (!(dr["Color3"] == DBNull.Value))
				{
					strColor = (string)dr["Color3"];
					ml.sColor = Color.FromName(strColor);
					ml.range = 3;
				}
				
				YieldLegend.Add(ml);
				
				ml = new YieldMoistureLegend();
				ml.grain = name;
				if (!(dr["Min4"] == DBNull.Value))
				{
					ml.min = (float)(double)dr["Min4"];
				}
				
				if (!(dr["Max4"] == DBNull.Value))
				{
					ml.max = (float)(double)dr["Max4"];
				}
				
				if (!(dr["Color4"] == DBNull.Value))
				{
					strColor = (string)dr["Color4"];
					ml.sColor = Color.FromName(strColor);
					ml.range = 4;
				}
				
				YieldLegend.Add(ml);
				
				ml = new YieldMoistureLegend();
				ml.grain = name;
				if (!(dr["Min5"] == DBNull.Value))
				{
					ml.min = (float)(double)dr["Min5"];
				}
				
				if (!(dr["Max5"] == DBNull.Value))
				{
					ml.max = (float)(double)dr["Max5"];
				}
				
				if (!(dr["Color5"] == DBNull.Value))
				{
					strColor = (string)dr["Color5"];
					ml.sColor = Color.FromName(strColor);
					ml.range = 5;
				}
				
				YieldLegend.Add(ml);
				
				ml = new YieldMoistureLegend();
				ml.grain = name;
				if (!(dr["Min6"] == DBNull.Value))
				{
					ml.min = (float)(double)dr["Min6"];
				}
				
				if (!(dr["Max6"] == DBNull.Value))
				{
					ml.max = (float)(double)dr["Max6"];
				}
				
				if (!(dr["Color6"] == DBNull.Value))
				{
					strColor = (string)dr["Color6"];
					ml.sColor = Color.FromName(strColor);
					ml.range = 6;
				}
				
				YieldLegend.Add(ml);
				ml.grain = name;


                ml = new YieldMoistureLegend();
                ml.grain = name;
                if (!(dr["MMin1"] == DBNull.Value))
                {
                    ml.min = (float)(double)dr["MMin1"];
                }

                if (!(dr["MMax1"] == DBNull.Value))
                {
                    ml.max = (float)(double)dr["MMax1"];
                }

                if (!(dr["MColor1"] == DBNull.Value))
                {
                    strColor = (string)dr["MColor1"];
                    ml.sColor = Color.FromName(strColor);
                    ml.range = 1;
                }

                if (MoistureLegend == null)
                    MoistureLegend = new ArrayList();
                // Cleared only after the yield legend has been rebuilt, so a failure within the
                // moisture columns leaves a complete yield legend beside a partial moisture
                // legend.
                MoistureLegend.Clear();
                MoistureLegend.Add(ml);


                ml = new YieldMoistureLegend();
                ml.grain = name;
                if (!(dr["MMin2"] == DBNull.Value))
                {
                    ml.min = (float)(double)dr["MMin2"];
                }

                if (!(dr["MMax2"] == DBNull.Value))
                {
                    ml.max = (float)(double)dr["MMax2"];
                }

                if (!(dr["MColor2"] == DBNull.Value))
                {
                    strColor = (string)dr["MColor2"];
                    ml.sColor = Color.FromName(strColor);
                    ml.range = 2;
                }

                MoistureLegend.Add(ml);




                ml = new YieldMoistureLegend();
                ml.grain = name;
                if (!(dr["MMin3"] == DBNull.Value))
                {
                    ml.min = (float)(double)dr["MMin3"];
                }

                if (!(dr["MMax3"] == DBNull.Value))
                {
                    ml.max = (float)(double)dr["MMax3"];
                }

                if (!(dr["MColor3"] == DBNull.Value))
                {
                    strColor = (string)dr["MColor3"];
                    ml.sColor = Color.FromName(strColor);
                    ml.range = 3;
                }

                MoistureLegend.Add(ml);

                ml = new YieldMoistureLegend();
                ml.grain = name;
                if (!(dr["MMin4"] == DBNull.Value))
                {
                    ml.min = (float)(double)dr["MMin4"];
                }

                if (!(dr["MMax4"] == DBNull.Value))
                {
                    ml.max = (float)(double)dr["MMax4"];
                }

                if (!(dr["MColor4"] == DBNull.Value))
                {
                    strColor = (string)dr["MColor4"];
                    ml.sColor = Color.FromName(strColor);
                    ml.range = 4;
                }

                MoistureLegend.Add(ml);

                ml = new YieldMoistureLegend();
                ml.grain = name;
                if (!(dr["MMin5"] == DBNull.Value))
                {
                    ml.min = (float)(double)dr["MMin5"];
                }

                if (!(dr["MMax5"] == DBNull.Value))
                {
                    ml.max = (float)(double)dr["MMax5"];
                }

                if (!(dr["MColor5"] == DBNull.Value))
                {
                    strColor = (string)dr["MColor5"];
                    ml.sColor = Color.FromName(strColor);
                    ml.range = 5;
                }

                MoistureLegend.Add(ml);

                ml = new YieldMoistureLegend();
                ml.grain = name;
                ml.cropnumber = 0;
                if (!(dr["MMin6"] == DBNull.Value))
                {
                    ml.min = (float)(double)dr["MMin6"];
                }

                if (!(dr["MMax6"] == DBNull.Value))
                {
                    ml.max = (float)(double)dr["MMax6"];
                }

                if (!(dr["MColor6"] == DBNull.Value))
                {
                    strColor = (string)dr["MColor6"];
                    ml.sColor = Color.FromName(strColor);
                    ml.range = 6;
                }

                MoistureLegend.Add(ml);
                ml.grain = name;

			}
			catch(Exception ex) 
			{
				// The file that failed is written again with its crop's defaults.
				double cropbucalc = 0, cropdrymoisture = 0;
				// Uses name as it stands here, which may already have been replaced by the crop
				// number from the file. An unknown name gives crop 0 defaults.
				claasno = getCropNoFromName(name);
				cweight = 0; 
				getCropNameWeight(claasno, ref cweight, ref cropbucalc, ref cropdrymoisture);
                YMsetdefaults(claasno, cropbucalc, cropdrymoisture, Path.GetFileName(strFileName), cweight, 1);
                error.log(ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Lists the legend files in Setup.logspath. If there are none, it creates a preset-1 file
		/// for each crop number from 1 to 54, except 24, that getCropNameWeight names, and lists
		/// again. Numbers with no name, such as 26–37, produce no file. 42 and 52 both write
		/// "YM-Maize.xml", and 43 and 53 both write "YM-Sorghum.xml", so those files end up with
		/// the later crop number.
		/// </summary>
		public static FileInfo[] Checkforfiles()
		{
			DirectoryInfo dinfo = new DirectoryInfo(Setup.logspath);//use existingl log path for settings
			FileInfo[] files = dinfo.GetFiles("YM-*.xml");
			
			int nrFiles = files.GetLength(0);
		
			DataSet MyxmlSettings;
			MyxmlSettings = new DataSet("Settings");
		
			if (nrFiles == 0)
			{
				string strname = "";
				double cweight = 0, bucalc = 0, drymoisture = 0;
				for (int n = 1; n < 55; n++)
				{
					if (n != 24)
					{
						strname = getCropNameWeight(n, ref cweight, ref bucalc, ref drymoisture);
						if (strname.Length > 0)
                             YMsetdefaults(n, bucalc, drymoisture,"YM-" + strname + ".xml",cweight,1);
					}
				}
				files = dinfo.GetFiles("YM-*.xml");
				nrFiles = files.GetLength(0);
			}
			return files;
		}

        /// <summary>
        /// Returns the legend range of a yield value (mode 2) or a moisture value (mode 3), 5 if none matches
        /// </summary>
        public static byte getRangefromLegend(double value, double equipsize, double speedkmh, int mode)
        {
            // Returned when no band matches or when mode is neither 2 nor 3; as an index it
            // selects the sixth band.
            byte range = 5;

            string strFileName;
            // Loads the legends on first use from the last legend file, or from "YM-Wheat.xml" if
            // none was recorded. A failed load is logged, and the loops below then depend on
            // whatever legend exists.
            if (YieldLegend == null)
            {
                if (Setup.LastYieldLegendFile.Length == 0)
                {
                    Setup.LastYieldLegendFile = "YM-Wheat.xml";
                }

                strFileName = Setup.logspath + "\\" + Setup.LastYieldLegendFile;
                
				try
				{
					SetYieldMoistureLegends(strFileName, cropname);
				}
				catch (Exception ex) { error.log(ex.Message + ex.StackTrace); }
            }
            
            YieldMoistureLegend ml;
            ml = new YieldMoistureLegend();
            if (mode == 2)
            {
                // Scales the raw yield the same way as the tonnes path of getYieldText, but always
                // per hectare (×100) whatever Setup.area says. For example, 18000 at 9 m and 6
                // km/h gives 18 / 5.4 ≈ 3.33.
                value /= 1000;
                double areaperhour = equipsize * speedkmh / 1000; //m²/1000
                areaperhour *= 100;  //m²/ha
                // With zero width or speed the value is divided by 1000 only, so 18000 is compared
                // as 18.
                if (areaperhour > 0)
                {
                    value = value / areaperhour;
                }
                for (int n = 0; n < YieldLegend.Count; n++)
                {
                    ml = (YieldMoistureLegend)YieldLegend[n];
                    if (value >= ml.min && value < ml.max)
                    {
                        range = (byte)n;break;
                    }
                }
            }
            if (mode == 3)
            {
                // Moisture values are compared as given, for example 14.5 falls in the 14–15 band,
                // index 2, of the default legend.
                for (int n = 0; n < MoistureLegend.Count; n++)
                {
                    ml = (YieldMoistureLegend)MoistureLegend[n];
                    if (value >= ml.min && value < ml.max)
                    {
                        range = (byte)n;break;
                    }
                }

            }
            return range;
        }
        #endregion YieldLogFile

        #region Process CAN Bus

        /// <summary>
        /// Parses one comma-separated text message, with the tag in the first field and values
        /// after it, into static fields, autosteer settings or JHGPS position data. It returns 1
        /// only when a position was copied to JHGPS, otherwise 0. A missing field or a failed
        /// conversion in most cases throws into the outer catch, which logs the whole message;
        /// fields already assigned in that case stay changed.
        /// </summary>
        public static int ProcessSerialMessage(string data)
        {
            int iRet = 0;
            double predlatitude = 0;
            double predlongitude = 0;
            string[] segments;
            try
            {
            segments = data.Split(','); //make data string to array
            if (segments.Length > 0) //probably NGPS5 message
            {
                string segment84id = "";

                if (segments.Length > 1)
                {
                    if (segments[1].Length > 0)
                    {
                        // Only messages with a non-empty second field are logged, each one adding
                        // to CANlogcounter.
                        if (CANlog == 1)
                        {
                            string stest = DateTime.Now.ToLongTimeString() + "- " + data;
                            error.glog(stest, "CAN.log");
                            CANlogcounter++;
                            if (CANlogcounter > 15000) CANlog = 0; //10 Minutes
                        }
                    }
                }
                // Updated for every message, including tags not handled by the switch below.
                LastUpdate = DateTime.Now;

                // Tags must match exactly, including leading or trailing spaces, because Split
                // keeps the spaces around each comma.
                switch (segments[0])
                {
                    case "NGPS request send ":
                        // If position messages stopped more than 3 seconds ago the request itself
                        // is reported; otherwise data is arriving but its position is reported as
                        // invalid.
                        TimeSpan tspan = DateTime.Now - lastNGPSLATLONreceived;
                        if (tspan.TotalSeconds > 3)
                        {
                            ErrorMsg = "NGPS request send";
                            ErrorMsgDate = DateTime.Now;
                        }
                        else
                        {
                            ErrorMsg = "NGPS data received, lat lon invalid";
                            ErrorMsgDate = DateTime.Now;
                        }
                        break;
                    case "$GETFGPSABLINE":
                        {
                            BTS.AutosteerBT.SendMessage(LastFGPSABLINE);
                        }
                        break;
                    case "$LAT":
                        // The autosteer values in the cases below are parsed with invariant
                        // culture, so "0.8" is read the same on any PC.
                        autosteer.lookaheadtime = (float)Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$PA":
                        autosteer.mphaseadv[0] = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$TC":
                        autosteer.m_Tcenter[0] = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$FG":

                        // The cast truncates toward zero, so "2.7" becomes 2.
                        autosteer.FilterGain = (int)Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$STEERAXLE":

                        autosteer.Steeraxle = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$MAXANGLE":

                        autosteer.MaxAngle = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$ZEROOFSSET":

                        // Convert.ToInt16 rejects fractional text such as "3.5", which goes to the
                        // outer catch.
                        autosteer.ZeroOffset = Convert.ToInt16(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    // The fields are read by position, not in order: 1, 2, 3, 6, 7 and 4, with 5
                    // only for a "Bridge" device. A message with fewer than eight fields fails
                    // part-way and keeps the values already assigned.
                    case "$STEERVALUES":
                        {
                            autosteer.LineTrackingSen = Convert.ToInt32(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                            autosteer.LineHeadingSen = Convert.ToInt32(segments[2], System.Globalization.CultureInfo.InvariantCulture);
                            autosteer.CurveSen = Convert.ToInt32(segments[3], System.Globalization.CultureInfo.InvariantCulture);
                            autosteer.SteeringResponse = Convert.ToInt32(segments[6], System.Globalization.CultureInfo.InvariantCulture);
                            autosteer.SteerSen = Convert.ToInt32(segments[7], System.Globalization.CultureInfo.InvariantCulture);
                            autosteer.AcquireSen = Convert.ToInt32(segments[4], System.Globalization.CultureInfo.InvariantCulture);
                            //Headinglead
                            if (Setup.AutosteerDevice.IndexOf("Bridge") > -1)
                            {
                                autosteer.HeadingLeadSen = Convert.ToInt32(segments[5], System.Globalization.CultureInfo.InvariantCulture);
                            }

                        }
                        break;
                    case "$STARFIRE":
                        autosteer.StarfireHeight = Convert.ToInt32(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        autosteer.StarfireFA = Convert.ToInt32(segments[2], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$KICKOUT":
                    // Both tags set the same field.
                    case "$ATUMTYPE":
                        autosteer.ATimeBase = (int)Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$SC":
                        autosteer.scale = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$AP":
                        {
							// "$AP" is ignored for "Bridge" devices, while "$MULTI" below sets the
							// same field for every device.
							if (Setup.AutosteerDevice.IndexOf("Bridge") == -1)
								autosteer.Averaging = (int)Convert.ToDouble(segments[1],System.Globalization.CultureInfo.InvariantCulture);
                        }
                        break;
                    case "$MULTI":
                        autosteer.Averaging = (int)Convert.ToDouble(segments[1],System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$GPS":

                        break;
                    case "$RETELEVATOR":
                        string temp;
                        temp = segments[1];
                        returnelevator = Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$ERROR":
                        {
                            bool adderror = false;
                            // These two texts, with their leading space, are not shown as errors;
                            // any other text replaces ErrorMsg and its time.
                            if (segments[1] == " Set CLAAS CAN to 50") adderror = true;
                            if (segments[1] == " No JD CAN") adderror = true;
                            if (adderror == false)
                            {
                                ErrorMsg = segments[1];
                                ErrorMsgDate = DateTime.Now;
                            }
                        }
                        break;
                    case "$VERSION":
                        string strVers;
                        // Everything after the first nine characters, the length of "$VERSION,",
                        // is kept, so "$VERSION,2.1,b" stores "2.1,b" with its comma.
                        strVers = data.Substring(9);
                        versioninfo = strVers;
						if (Setup.AutosteerDevice.IndexOf("Bridge") > -1) autosteer.version = strVers;
                        if (!autosteer.GotVersion)
                        {
                            error.log("ProcessSerialMessage $Version " + Setup.AutosteerDevice + " " + strVers);
                            autosteer.GotVersion = true;
                        }

                        // Error text older than 10 seconds is cleared only when a version message
                        // arrives.
                        if (ErrorMsg.Length > 0)
                        {
                            TimeSpan ts2 = DateTime.Now - ErrorMsgDate;
                            if (ts2.TotalSeconds > 10) ErrorMsg = "";
                        }
                        break;
                    case "$PIESTATUS":
                        // Parsed with the current culture; values below 3 switch autosteer.BTFGPS
                        // on only if it was 0, and values above 2 switch it off.
                        JDPIESTATUS = Convert.ToInt32(segments[1]);
                        error.log("Yield.JDPIESTATUS = " + JDPIESTATUS);
                        if (JDPIESTATUS < 3)
                        {//1 no display, 2 no updates
                            if (autosteer.BTFGPS == 0) autosteer.BTFGPS = 1;
                        }
                        if (JDPIESTATUS > 2)
                        {
                            autosteer.BTFGPS = 0;
                        }
                        break;
                    case "$HVST":
                        // The local @yield hides the static field, so Yield.yield names the field;
                        // "$HVST,18000,1450" stores yield 18000 and moisture 14.5.
                        double @yield = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        Yield.yield = @yield;
                        double newmoisture = Convert.ToDouble(segments[2], System.Globalization.CultureInfo.InvariantCulture);
                        Yield.moisture = newmoisture / 100;
                        break;
                    case "$3PT":

                        int on3pt = Convert.ToInt32(segments[1]);
                        // Only the third field is stored, in c3pt.
                        c3pt = Convert.ToInt32(segments[2]);
                        break;
                    case "$STEERING":
                        int newsteering = Convert.ToInt32(segments[1]);
                        csteering = newsteering;
                        break;
                    case "$ASTATUS":
                        autosteerstatus = Convert.ToInt32(segments[1]);
                        Console.WriteLine(autosteerstatus);
                        break;
                    case "$WEIGHT":

                        double newWeight = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        weight = newWeight;
                        break;
                    case "$CROPTYPE":
                        // Same steps as the crop part of readYIELD: the crop name and its weights
                        // are reset, weight is filled only if it is 0, and the legends are
                        // reloaded when the name changes.
                        cropnumber = Convert.ToInt16(segments[1]);
                        cropname = getCropNameWeight(cropnumber,ref cropweight,ref bucalc,ref drymoisture);
                        if (weight == 0) weight = cropweight;
                        SetLegend();
                        break;
                    case "$WORKPOS":
                        // Parse errors here are caught and logged with the raw field, so the outer
                        // catch is not reached for a bad number.
                        try
                        {
                            workposition = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                            // Mirrors the threshold into the selected equipment and puts it back
                            // into Draw2D.DrawEquipment at the selected index.
                            equipment.selequip.boom1 = (float)workposition;
                            Draw2D.DrawEquipment[equipment.SelectedEquipindex] = equipment.selequip;
                            if (CANlog == 1)
                            {
                                string sCANstring = "DEBUG: SET WORKPOS=" + workposition.ToString();
                                error.glog(sCANstring, "CAN.log");
                            }
                        }
                        catch (Exception ex) { error.log("Error storing workpos! "+ex.Message+ex.StackTrace);
                            error.log("segments[1]=" + segments[1]);
                        }
                        break;
                    case "$HEADHEIGHT":
                        try
                        {
                            headerheight = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                            // With a threshold of 40, a height of 55 sets recording to 0 and a
                            // height of 30 or 40 sets it to 1.
                            if (workposition > 0)
                            {
                                if (headerheight > workposition)
                                {
                                    Yield.recording = 0; //headerheight is over setpoint !
                                }
                                else
                                {
                                    Yield.recording = 1;
                                }
                            }
                            else
                            {
                                // Without a threshold, recording is left unchanged and the
                                // threshold is taken from the equipment when the equipment has
                                // one.
                                if (equipment.selequip.boom1 > 0) workposition = equipment.selequip.boom1;
                            }

                            if (CANlog == 1)
                            {
                                string sCANstring = "DEBUG: SET HEADERHEIGHT=" + headerheight.ToString() + " RECORDING=" + Yield.recording.ToString() + " WORKPOS=" + workposition.ToString();
                                error.glog(sCANstring, "CAN.log");
                            }
                        }
                        catch (Exception ex) { error.log("Error headerheight! " + ex.Message + ex.StackTrace);
                            error.log("segments[1]=" + segments[1]);
                        }
                        break;
                    case "$REC":
                        recording = Convert.ToInt16(segments[1]);
                        Console.WriteLine("REC=" + recording);
                        if (CANlog == 1)
                        {
                            string sCANstring = "DEBUG:  RECORDING=" + recording.ToString();
                            error.glog(sCANstring, "CAN.log");
                        }
                        break;
                    case "$THRESH":
                        // The value is only printed to the console; the threshing field keeps its
                        // value.
                        int newthreshing = Convert.ToInt16(segments[1]);
                        Console.WriteLine("THRESH=" + newthreshing);
                        break;
                    case "$REVERSE":
						break;
                    case "$HWIDTH":
                        headerwidth = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        // Only a change of more than 0.1 counts: 9.0 to 9.05 does nothing, while
                        // 9.0 to 7.5 records 7.5 and clears a warning state other than 1.
                        if (Math.Abs(Lastheaderwidth - Yield.headerwidth) > 0.1)
                        {
                            Lastheaderwidth = Yield.headerwidth;
                            if (WarningHeaderwidth != 1) WarningHeaderwidth = 0;
                        }
                        break;
                    case "$SERIALNO":
                        serialno = segments[1];
                        break;
                    case "$YIELDCAL":
                        Yield.yieldcal = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
					
					case "$HEADERSEG":
						break;
                    case "$STEER":
                        {
                            if (Setup.LogAutosteer > 0)
                            {
                                // Logs the text after "$STEER," and counts Setup.LogAutosteer
                                // down, so only that many messages are logged.
                                error.glog(data.Substring(7), "CAN.log");
                                Setup.LogAutosteer--;
                            }
                        }
                        break;
					
					case "$WWIDTHSEG":
						break;
                    case "$FUELFLOW":
                        fuelflow = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "$GSPEED":
                        gspeed = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        // iRet is still 0 here because only the position cases set it, so the
                        // speed is copied every time.
                        if (iRet == 0) ZALRERIX.GPS.JHGPS.pvt_speed = (float)gspeed;
                        break;
                    case "$NGPSLATLON":   //NGPSmessage
                        lastNGPSLATLONreceived = DateTime.Now;
                        ErrorMsg = "";
                        // Setting ngps before the check below makes the condition true, so every
                        // "$NGPSLATLON" position is copied; the heading is copied even before that
                        // check.
                        ngps = 1;
                        predlatitude = Convert.ToDouble(segments[1], System.Globalization.CultureInfo.InvariantCulture);
                        predlongitude = Convert.ToDouble(segments[2], System.Globalization.CultureInfo.InvariantCulture);
                        gspeed = Convert.ToDouble(segments[3], System.Globalization.CultureInfo.InvariantCulture);
                        ZALRERIX.GPS.JHGPS.pvt_Heading = (float)Convert.ToDouble(segments[4], System.Globalization.CultureInfo.InvariantCulture);
                        if (JHGPS.JDGPS < 2 || ngps == 1)
                        {
                            ZALRERIX.GPS.JHGPS.pvt_latitude = predlatitude;
                            ZALRERIX.GPS.JHGPS.pvt_longitude = predlongitude;
                            iRet = 1;
                        }
                        break;
                    case "$0CFEF31C":  //NAV
                        try
                        {
                            if (segments.Length > 7)
                            {
                                segment84id = segments[1];
                                UInt32 j2 = (UInt32)Convert.ToInt16(segments[1]);
                                UInt32 j3 = (UInt32)Convert.ToInt16(segments[2]);
                                UInt32 j4 = (UInt32)Convert.ToInt16(segments[3]);
                                UInt32 j5 = (UInt32)Convert.ToInt16(segments[4]);
                                // Four byte-sized fields are combined lowest byte first, then
                                // offset and divided by 10,000,000. For example, 0,128,150,152
                                // gives 2,560,000,000, minus 2,100,000,000 is 460,000,000, which
                                // becomes 46.0.
                                double jJ1 = j2 + (j3 * 256) + (j4 * 256 * 256) + (j5 * 256 * 256 * 256);
                                jJ1 = jJ1 - 2100000000;
                                // All four fields at 255 give 4,294,967,295 minus the offset,
                                // which equals this number, and the coordinate is then stored as
                                // 0.
                                if (jJ1 == 2194967295)
                                    predlatitude = 0;
                                else
                                    predlatitude = jJ1 / 10000000;
                            
                                // The longitude uses fields 5–8 with the same combination, offset
                                // and all-255 rule.
                                j2 = (UInt32)Convert.ToInt16(segments[5]);
                                j3 = (UInt32)Convert.ToInt16(segments[6]);
                                j4 = (UInt32)Convert.ToInt16(segments[7]);
                                j5 = (UInt32)Convert.ToInt16(segments[8]);
                                jJ1 = j2 + (j3 * 256) + (j4 * 256 * 256) + (j5 * 256 * 256 * 256);
                                jJ1 = jJ1 - 2100000000;
                                if (jJ1 == 2194967295)
                                    predlongitude = 0;
                                else
                                    predlongitude = jJ1 / 10000000;

                                if (JHGPS.JDGPS < 2 || ngps == 1)
                                {
                                    ZALRERIX.GPS.JHGPS.pvt_latitude = predlatitude;
                                    ZALRERIX.GPS.JHGPS.pvt_longitude =  predlongitude;
                                    iRet = 1;
                                }
                            }
                        }
                        catch (Exception ex) { Console.WriteLine(ex.Message); }
                        break;
                    case "$0CFEE61C": //TIME
                        try
                        {
                            TimeSpan tslog = DateTime.Now - LastStarfirelog;
                            UInt32 J4 = (UInt32)Convert.ToInt16(segments[1]);
                            // The field order is seconds (divided by 4 using integer division, so
                            // 121 gives 30), minutes, hours, month, day (divided by 4 and rounded)
                            // and year. For example, a day field of 60 gives 15.
                            J4 = J4 / 4;
                            UInt32 J3 = (UInt32)Convert.ToInt16(segments[2]);
                            UInt32 J2 = (UInt32)Convert.ToInt16(segments[3]);
                            UInt32 J1 = (UInt32)Convert.ToInt16(segments[4]);
                            double J5 = Convert.ToDouble(segments[5], System.Globalization.CultureInfo.InvariantCulture);
                            // Math.Round rounds halves to even, so 62 gives 16 but 58 gives 14.
                            J5 = Math.Round(J5/4, 0);

							UInt32 J6 = (UInt32)Convert.ToInt16(segments[6]);
							
							// A decoded day that differs from the PC's UTC day is replaced with
							// the PC's UTC day. The correction is logged at most once per 30 minutes.
							if (J5 != DateTime.UtcNow.Day)
							{
								if (tslog.TotalMinutes > 30) error.glog("correcting d5 !! d5=" + J5.ToString() + " -> " + DateTime.UtcNow.Day.ToString() + " segments[5]=" + segments[5], "starfire.log");
								J5 = DateTime.UtcNow.Day;
							}
							
                            // This periodic log line uses the same tslog as the correction log
                            // above, so both are written in the same half-hour window.
                            if (tslog.TotalMinutes > 30) error.glog(" l1,l2,l3,l4,l5,l6,d5=" + J4 + "," + J3 + "," + J2 + "," + J1 + "," + J1 + "," + J6 + "," + J5 + "," + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() +
                                " UTC=" + DateTime.UtcNow.ToShortDateString() + " " + DateTime.UtcNow.ToShortTimeString(), "starfire.log");

                            // Updated only after both log checks, so a correction and its values
                            // are logged together.
                            if (tslog.TotalMinutes > 30) LastStarfirelog = DateTime.Now;

							J6 += 1985; //starfire 1985 based
							
							// The constructor throws for an impossible date, such as a day that
							// does not exist in the given month. The catch only prints the error,
							// and pvt_datetime keeps its old value.
							DateTime datetime = new DateTime((int)J6, (int)J1, (int)J5, (int)J2, (int)J3, (int)J4, DateTimeKind.Utc);
							datetime = datetime.ToLocalTime();

                            if (JHGPS.JDGPS < 2 || ngps == 1)
                            {
                                ZALRERIX.GPS.JHGPS.pvt_datetime = datetime;
                            }
                        }
                        catch (Exception ex) { Console.WriteLine(ex.Message); }
                        
						break;
                    case "$0CFEE81C": //speed
                        try
                        {
                            segment84id = segments[1];
                            // Only messages whose first field has at least three characters are
                            // decoded.
                            if (segment84id.Length > 2)
                            {
                                double JD3 = Convert.ToDouble(segments[3], System.Globalization.CultureInfo.InvariantCulture);
                                double JD4 = Convert.ToDouble(segments[4], System.Globalization.CultureInfo.InvariantCulture);

                                // For example, JD4 = 5 and JD3 = 128 give 3.10625 + 0.5, rounded
                                // to 3.6, then × 1.609344 ≈ 5.79.
                                float predgspeed = (float)System.Math.Round(((JD4 * 0.62125d) + (JD3 / 256)), 1);
                                predgspeed = (float)(predgspeed * 1.609344);

                                UInt32 J1 = (UInt32)Convert.ToInt16(segments[1]);
                                UInt32 J2 = (UInt32)Convert.ToInt16(segments[2]);
                                double J3 = J1;
                                // For example, a first field of 150 and a second field of 45 give
                                // 45 × 2 + 1.5 = 91.5.
                                float heading = (float)((J2 * 2) + J3 / 100);
                                if (JHGPS.JDGPS < 2 || ngps == 1)
                                {
                                    ZALRERIX.GPS.JHGPS.pvt_speed = predgspeed;
                                    ZALRERIX.GPS.JHGPS.pvt_Heading = heading;
                                }
                            }
                        }
                        catch (Exception ex) { Console.WriteLine(ex.Message); }
                        break;
                    default:
                        break;
                }
            }
            }
            catch (Exception ex)
            {
                error.log("ProcessSerialMessage (" + data + ") " + ex.Message);
            }
            return iRet;
        }
        /// <summary>
        /// Reads and processes queued CAN frames while initPEAK_CAN has been called fewer than 20
        /// times without a close, otherwise returns 99. It returns 1 after at least one frame, the
        /// result of a re-initialisation if one happened after that, or 0 if nothing was read.
        /// </summary>
        public static int checkCANBus()
        {
            int iRet = 0;
            if (initattempts < 20)
            {
                TPCANStatus stsResult;
                // We read at least once the queue looking for messages. 
                // Each message found is processed.
                do
                {
                    TPCANMsg myMsg;
                    TPCANTimestamp myTimeStamp;

                    // We execute the "Read" function of the PCANBasic                
                    stsResult = PCANBasic.Read(m_PcanHandle, out myMsg, out myTimeStamp);

                    // see if reading was succesful
                    if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                    {
                        iRet = 1;
                        errorcounter = 0;
                        CANerror = 0;

                        // Each successful read clears the error count, so a steady stream of
                        // frames keeps the loop going until the queue is empty.
                        ProcessCANMessage(myMsg, myTimeStamp);
                    }
                    else
                    {
                        string strStatus = "";
                        if (!(stsResult == TPCANStatus.PCAN_ERROR_QRCVEMPTY))
                        {
                            strStatus = DateTime.Now.ToShortTimeString() + "- " + stsResult.ToString();
                            errorcounter++;
                            // A channel reported as not initialised is reopened with
                            // equipment.tempequip.device, not the selected equipment's device.
                            if (stsResult == TPCANStatus.PCAN_ERROR_INITIALIZE)
                            {
                                error.log("initPEAK_CAN() was called from checkCANBus() PCAN_ERROR_INITIALIZE ");
                                iRet = initPEAK_CAN(equipment.tempequip.device);
                                error.log("initPEAK_CAN() iRet=" + iRet);
                            }

                        }
                    }
                } while (Convert.ToBoolean(stsResult & TPCANStatus.PCAN_ERROR_QRCVEMPTY) == false && errorcounter < 5);
            }
            else
            {
                iRet = 99;
            }
            return iRet;
        }
        
        /// <summary>
        /// Reloads the legends when the crop name differs from the one in
        /// Setup.LastYieldLegendFile. For example, "YM-Wheat.xml" gives "Wheat" after the first
        /// three characters and ".xml" are cut off. An empty crop name changes nothing.
        /// </summary>
        public static void SetLegend()
        {
            string strFileName = Setup.logspath + "\\"+Setup.LastYieldLegendFile;

            try
            {
                // A recorded file name shorter than three characters or without ".xml" makes
                // Substring throw, which is logged, and no legend is loaded.
                string strtmp = Setup.LastYieldLegendFile.Substring(3);
                int i = strtmp.IndexOf(".xml");
                strtmp = strtmp.Substring(0, i);

                if (strtmp != cropname && cropname.Length>0)
                {
                    strFileName = Setup.logspath + "\\YM-" + cropname + ".xml";
                    SetYieldMoistureLegends(strFileName, cropname);
                    // Recorded even if the load failed, because SetYieldMoistureLegends handles
                    // its own errors and does not rethrow.
                    Setup.LastYieldLegendFile = "YM-" + cropname + ".xml";
                }
            }
			catch (Exception ex){ error.log("SetLegend()\r\n"+ex.Message+ex.StackTrace);}

        }


        #endregion

		#region PeakCan

		/// <summary>
		/// Releases the channel and resets InitCAN and the attempt count, so checkCANBus allows
		/// reads again after the next initialisation; it returns 0 in all cases.
		/// </summary>
		public static int closePEAK_CAN()
		{
            PCANBasic.Uninitialize(m_PcanHandle);
            InitCAN = false;
            initattempts = 0;
			return 0;
		}

		#endregion

		#region YieldConversion

		public static double convertkghtobuh(double kg, double weight)
		{
            double dRet = 0;
            // Same formula as KgToBu: 18000 kg/h at weight 750 gives about 681.1 bu/h. A weight of
            // 0 gives Infinity.
            dRet = kg * ((1000.0 / weight) * 0.0283775918);
			
			return dRet; //bu/h
		}

		public static double convertbuactokgha(double bu, double weight)
		{
			double iRet = 0;
			// Exact inverse of the two-argument convertkghtobuarea: 50 at weight 750 gives about
			// 3.265, and convertkghtobuarea(3.265, 750) returns about 50.
			iRet = bu / 0.0283775918 * weight / 1000 * 2.471;
			return (iRet / 1000); //t/ha
		}

		public static double convertkghtobuarea(double kg, double weight)
		{
			double dRet = 0;
			// Uses the fixed factor 2.471 in place of any area, speed or width, unlike the
			// five-argument overload below.
			dRet = kg * 1000 / 2.471 / (weight / 1000) * 0.0283775918;
			return dRet;
		}

		/// <summary>
		/// Same steps as the private KgToBU_Area: a bushel rate divided by width × speed / 1000,
		/// scaled for "acre" or hectares. A zero width or speed gives Infinity or NaN.
		/// </summary>
		public static double convertkghtobuarea(double kg, double weight, double speed, double esize_inmeter, string area)
		{
			double dRet = 0;
			dRet = kg * ((1000.0 / weight) * 0.0283775918);

			double m = esize_inmeter * speed / 1000;
			if (area == "acre")
			{
				m *= 247.105381467;
			}
			else
			{
				m *= 100;
			}
			dRet /= m;

			return dRet;
		}

		public static double convertgltolbbu(double graml)
		{
			// For example, 750 gives 0.0022046 × 750 / 0.0283775918 ≈ 58.27, close to the bucalc
			// of 58.2561608 that getCropNameWeight pairs with weight 750.
			return 0.0022046 * graml / 0.0283775918;
		}

		public static double convertlbbutogl(double lbbu)
		{
			// Inverse of convertgltolbbu: 58.27 gives back about 750.
			return 0.0283775918 * lbbu / 0.0022046;
		}

		#endregion

		#endregion

        #region message from candriver unit
        /// <returns>1 for update</returns>
        public static int ProcessCANMessage(TPCANMsg theMsg, TPCANTimestamp itsTimeStamp)
        {
            // Decodes one CAN frame according to equipment.selequip.device: 6, 13 and 4 have their
            // own ID tables, and frames for other devices are only logged. It returns 1 only when
            // a yield value was decoded, which happens for frame 0x14220035 on device 13 and frame
            // 878 on device 4.
            int blformyield = 0;
            string CANmessage = "";

            TPCANMsg Message;
            TPCANStatus stsResult;

            // With CANlog set, every frame is logged as ID and hex bytes before it is decoded.
            if (CANlog == 1)
            {
                CANmessage = DateTime.Now.ToShortTimeString() + "- "+ theMsg.ID.ToString() + " msg[] =" + HexEncoding.ToString(theMsg.DATA) + " ;\r\n";
                error.glog(CANmessage, "CAN.log");
            }

            

            if (equipment.selequip.device == 6)
            {
                switch (theMsg.ID)
                {
                    // On device 6 this ID and the next two are only written to a log file; no
                    // field changes.
                    case 0x10D7132A:
                        //#00000001 ATU Implement Control Status NMEA = 65280 / 
                        //byte  1 bit 7 - 6 Row Unit Lift System
                        //                  1 = Left and Right Row Unit Lift halted
                        //                  2 = Left Row Unit Lifting
                        //                  3 = Right Row Unit Lifting
                        // bit  5-4         ATU Category Select Switch (3Point Hitch Mode)
                        //                  0 = OFF  (Red button)
                        //                  1 = MIN  (Yellow button)
                        //                  2 = MED  (Yellow button)
                        //                  3 = MAX  (Yellow button)
                        // bit  3-2         Row Unit Down/Up Switch
                        //                  0 = OFF
                        //                  1 = Left Row Unit Up
                        //                  2 = Right Row Unit Up
                        //                  3 = All
                        // bit  1-0         Row Unit Left/Right Switch
                        //                  0 = OFF
                        //                  1 = MIN  (Red button)
                        //                  2 = MED  (Red button)
                        //                  3 = MAX  (Red Button)
                        error.glog(System.DateTime.Now.ToLongTimeString() + " -> ATU motor control 0x10D7132A= " + theMsg.ID.ToString() + " msg[] =" + HexEncoding.ToString(theMsg.DATA) + "\r\n", "JD1830-ATU.log");

                        break;
                    case 0x10D9132A:
                        //#00000002 ATU Main Switch Status NMEA = 65264 / 
                        //byte   # bit
                        //4      7    0 ATU lowering Switch (left)
                        //            0 = Halt
                        //            1 = ATU Lower
                        //4      6-5  0 Front 3 Point Manual Control
                        //            0 = Halt
                        //            1 = Front 3 Point Lift
                        //            2 = Front 3 Point Lower
                        //4      4-1  0 Resume Recording Switch
                        //            0 = Off
                        //            1 = Resume Recording

                        //4      3-2  Margin Light Switch
                        //            0 = Off
                        //            1 = On
                        //            2-3 = Flashing

                        // byte  5      bit 4 - 3 Follow-up Control Step *  1=1, 2=2, 3=3,

                        // byte  5      bit 2 - 1 Following Drilling Setting *     0 = Off, 1 = On

                        // byte  5      bit 0 Main Switch *      0 = Off, 1 = On
                        error.glog(System.DateTime.Now.ToLongTimeString() + " -> ATU motor control 0x10D9132A = " + theMsg.ID.ToString() + " msg[] =" + HexEncoding.ToString(theMsg.DATA) + "\r\n", "JD1830-ATU.log");

                        break;
                    case 0x18D82A13:
                        error.glog(System.DateTime.Now.ToLongTimeString() + " -> ATU motor control 0x18D82A13= " + theMsg.ID.ToString() + " msg[] =" + HexEncoding.ToString(theMsg.DATA) + "\r\n", "JD1830-ATU.log");
                        break;
                    case 0x18FFFB13:
                        // Bit mask 16 in byte 2 gives the resume switch state.
                        if ((theMsg.DATA[2] & 16) > 0) JD1830drill.ATUResumeSwitch = 1; else JD1830drill.ATUResumeSwitch = 0;
                        // For example, byte 3 = 40 and byte 4 = 118 give 40 + 255 = 295. Byte 4 =
                        // 117 gives 40, and lower values give negative positions.
                        JD1830drill.ATUpos = theMsg.DATA[3] + (theMsg.DATA[4] - 117) * 255;
                        // A difference of more than 50 from lastATUpos is written to a test log
                        // together with TestATU1's bytes.
                        if (Math.Abs(JD1830drill.ATUpos - lastATUpos) > 50)
                        {
                            CANmessage = HexEncoding.ToString(TestATU1) + " " + JD1830drill.ATUpos.ToString() + " " + lastATUpos.ToString() + " =>" + Math.Abs(JD1830drill.ATUpos - lastATUpos);
                            error.glog(CANmessage, "JD1830-ATUTEST.log");
                        }
                        break;
                    case 0x1CE726C4:
                        //#00000039 PTO Event Raw NMEA=59110
                        //byte 0=	0	=	FF	  1=	FF bit 1 + 2
                        //byte 0 = 	FF  1=	0
                        //byte 0 =  FF 1=  20
                        //byte 6 = Clutch Status Event Raw with 0=OFF 170=ON
                        if (CANlog == 1)
                        {
                            // Only frames where byte 0, 1 or 6 differs from 255 are logged, and
                            // each logged line starts with the current MainClutch state.
                            if (theMsg.DATA[0] != 255 || theMsg.DATA[1] != 255 || theMsg.DATA[6] != 255)
                            {
                                if (JD1830drill.MainClutch) CANmessage = "-> ON\n"; else CANmessage = "-> OFF\n";
                                CANmessage = CANmessage + System.DateTime.Now.ToShortTimeString() + " -> 0x1CE726C4 = " + theMsg.ID.ToString() + " msg[] =" + HexEncoding.ToString(theMsg.DATA)+"\r\n";
                                error.glog(CANmessage, "JD1830-C426.log");

                            }
                        }
                        break;
                    case 0x1CE6C426:
                        CANmessage = "";
                        // The clutch state is read from a pair of frames: a frame starting 0xA3
                        // arms prevA3, and the next frame starting 0xA8 reads byte 4, where 0x93
                        // means off and 0x91 means on. Other byte-4 values leave MainClutch
                        // unchanged but still disarm the pair. Frames with other first bytes in
                        // between keep it armed.
                        if (theMsg.DATA[0] == 0xA3)
                        {
                            prevA3 = 1;
                        }
                        if (theMsg.DATA[0] == 0xA8 && prevA3 == 1)
                        {
                            prevA3 = 0;
                            CANmessage = "A8 ";
                            if (theMsg.DATA[4] == 0x93)
                            {
                                JD1830drill.MainClutch = false;
                                CANmessage = "A8 SET to OFF ";
                            }
                            if (theMsg.DATA[4] == 0x91)
                            {
                                JD1830drill.MainClutch = true;
                                CANmessage = "A8 SET to ON ";
                            }
                            
                        }

                        if (CANlog == 1)
                        {
                            CANmessage = CANmessage + System.DateTime.Now.ToLongTimeString() + " -> 0x1CE6C426 = " + theMsg.ID.ToString() + " msg[] =" + HexEncoding.ToString(theMsg.DATA)+"\r\n";
                            error.glog(CANmessage, "JD1830-0x1CE6C426.log");
                            error.glog(CANmessage, "JD1830-C426.log");
                        }
                        break;
                    default:
                        break;
                }
            }
            if (equipment.selequip.device == 13)
            {
                //WARNING: may be you get fake weight from concave !!!
                
                if (weight == 0) weight = equipment.selequip.boom10;

                LastUpdate = System.DateTime.Now;
                switch (theMsg.ID)
                {
                    case 0x18213635:
                    case 0x19213536:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_EXTENDED)
                        {
                            // Weight is taken from bytes 4–5 divided by 10 when byte 0 is 1 and
                            // byte 3 is 0. For example, 0x1D and 0x4C give 7500, which becomes
                            // 750. The equipment file is rewritten on each such frame.
                            if (theMsg.DATA[0]==1 && theMsg.DATA[3]==0)
                            {
                                weight = theMsg.DATA[4] * (Byte.MaxValue + 1) + theMsg.DATA[5];
                                weight = weight / 10;
                                equipment.selequip.boom10 = (float)weight;
                                Draw2D.DrawEquipment[equipment.SelectedEquipindex] = equipment.selequip;
                                equipment.writeequipmenttofile(Draw2D.DrawEquipment);
                                if (CANlog == 1)
                                {
                                    CANmessage = "CANBUS= " +
                                        System.Convert.ToString(theMsg.ID) + " " +
                                        System.Convert.ToString(theMsg.DATA[4]) + " " +
                                        System.Convert.ToString(theMsg.DATA[5]) + "\n";
                                    CANmessage = CANmessage + "Weight=" + weight;
                                    error.glog(CANmessage, "Lexion.log");
                                }
                            }
                        }
                        break;
                    case 0x1420003F:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_EXTENDED)
                        {
                            // Bytes 0–1 high byte first, divided by 100 and rounded half to even:
                            // 0x13 and 0x88 give 5000, which becomes 50.
                            headerheight = (theMsg.DATA[0] * 256) + theMsg.DATA[1];
                            headerheight = Math.Round(headerheight / 100, 0);
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "Header height=" + headerheight;
                                error.glog(CANmessage, "Lexion.log");
                            }

                        }
                        break;
                    case 0x11223536:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_EXTENDED)
                        {
                            

                            if (theMsg.DATA[1] == 0x1F)
                            {
                                // Byte 2 becomes the crop number directly. Unlike "$CROPTYPE",
                                // this does not refresh cropname, the crop weights or the legends.
                                cropnumber = theMsg.DATA[2];
                                
                                if (CANlog == 1)
                                {
                                    CANmessage = "CANBUS= " +
                                        System.Convert.ToString(theMsg.ID) + " ";
                                    CANmessage = CANmessage + System.Convert.ToString(theMsg.DATA[2]) + "\n";
                                    CANmessage = CANmessage + "Crop: " + cropnumber.ToString();
                                    error.glog(CANmessage, "Lexion.log");
                                }
                            }
                        }
                        break;
                    case 0x18203E3F:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_EXTENDED)
                        {
                            
                            // Byte 5 becomes the height threshold, and the equipment file is
                            // written on each such frame.
                            workposition = theMsg.DATA[5];
                            equipment.selequip.boom1 = (float)workposition;
                            Draw2D.DrawEquipment[equipment.SelectedEquipindex] = equipment.selequip;
                            Debug.WriteLine("speichern=" + equipment.selequip.boom1);
                            equipment.writeequipmenttofile(Draw2D.DrawEquipment);
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= "+
                                    System.Convert.ToString(theMsg.ID)+" "+
                                    System.Convert.ToString(theMsg.DATA[5]) + "\n";
                                CANmessage = CANmessage + "workposition learn! " + workposition;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 0x14220035:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_EXTENDED)
                        {
                            // Moisture is bytes 4–5 divided by 10. Yield is bytes 1–3 high byte
                            // first, so 0x00, 0x46 and 0x50 give 18000.
                            moisture = (theMsg.DATA[4] * (Byte.MaxValue + 1)) + theMsg.DATA[5];
                            moisture = moisture / 10;

                            @yield = (theMsg.DATA[1] * 65536) + (theMsg.DATA[2] * 256) + theMsg.DATA[3];

                            blformyield = 1;
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= "+
                                    System.Convert.ToString(theMsg.ID)+" "+
                                    System.Convert.ToString(theMsg.DATA[4])+" "+
                                    System.Convert.ToString(theMsg.DATA[5])+"\n";
                                CANmessage = CANmessage + "moisture=" + moisture;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 0x1423007D:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_EXTENDED)
                        {
                            
                            // Recording is on whenever the 16-bit value in bytes 2–3 is non-zero.
                            double temp = (theMsg.DATA[2] * (Byte.MaxValue + 1)) + theMsg.DATA[3];
                            if (temp > 0)
                                recording = 1;
                            else
                                recording = 0;
                        }
                        break;
                    default:
                        break;
                }
            }
            if (equipment.selequip.device == 4)
            {
                // Device 4 uses the same fallback to the stored equipment weight as device 13, and
                // its frames below are standard, not extended.
                if (weight == 0) weight = equipment.selequip.boom10;

                LastUpdate = System.DateTime.Now;
                switch (theMsg.ID)
                {
                    case 539:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            // Bytes 0–1 high byte first, used as is without the division by 10
                            // applied on device 13; the equipment file is rewritten each time.
                            weight = (theMsg.DATA[0] * (Byte.MaxValue + 1)) + theMsg.DATA[1];
                            equipment.selequip.boom10 = (float)weight;
                            Draw2D.DrawEquipment[equipment.SelectedEquipindex] = equipment.selequip;
                            equipment.writeequipmenttofile(Draw2D.DrawEquipment);
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= "+
                                    System.Convert.ToString(theMsg.ID)+" "+
                                    System.Convert.ToString(theMsg.DATA[0])+" "+
                                    System.Convert.ToString(theMsg.DATA[1])+"\n";
                                CANmessage = CANmessage+"Weight="+weight;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 540:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            //concave size
                            int cs;
                            cs = (theMsg.DATA[0] * (Byte.MaxValue + 1)) + theMsg.DATA[1];
                            concavesize = cs;
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= "+
                                    System.Convert.ToString(theMsg.ID)+" "+
                                    System.Convert.ToString(theMsg.DATA[0])+" "+
                                    System.Convert.ToString(theMsg.DATA[1])+"\n";
                                CANmessage = CANmessage + "Concave=" + concavesize;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 771:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            concavespeed = (theMsg.DATA[0] * (Byte.MaxValue + 1)) + theMsg.DATA[1];
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "Concavespeed=" + concavespeed;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 777:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            fanspeed = (theMsg.DATA[0] * (Byte.MaxValue + 1)) + theMsg.DATA[1];
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "Fan speed=" + fanspeed;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 782:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            headerheight = (theMsg.DATA[0] * (Byte.MaxValue + 1)) + theMsg.DATA[1];
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "Header height=" + headerheight;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 807:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            // Only byte 1 is used, divided by 10, so 145 gives 14.5.
                            moisture = theMsg.DATA[1];
                            moisture = moisture / 10;
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "moisture=" + moisture;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 848:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "?";
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 863:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            haspelspeed = (theMsg.DATA[0] * (Byte.MaxValue + 1)) + theMsg.DATA[1];
                            // For example, bytes 0x03 and 0xE8 give 1000, which becomes 1.0.
                            haspelspeed = haspelspeed / 1000;
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "Reel speed=" + haspelspeed.ToString();
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 865:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            // Byte 1 is the high part, multiplied by 255: byte 0 = 10 and byte 1 =
                            // 2 give 520.
                            returnelevator = (theMsg.DATA[1] * 255) + theMsg.DATA[0];
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "returnelevator=" + returnelevator;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    case 878:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            // Yield from bytes 1–3 high byte first, the same layout as on device
                            // 13.
                            @yield = (theMsg.DATA[1] * 65536) + (theMsg.DATA[2] * 256) + theMsg.DATA[3];
                            blformyield = 1;
                            // Weight becomes 600 before the request is written, so a single remote
                            // request is sent each time weight has dropped to 0. The write status
                            // is not acted on.
                            if (weight == 0)
                            {
                                weight = 600;
                                //request Concavesize ,ConcaveSpeed ,Feedaccelerator ,Fanspeed ,Threshingseparators
                                Message = new TPCANMsg();
                                Message.DATA = new byte[8];
                                Message.ID = 0x21B;
                                Message.LEN = 0;
                                Message.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_RTR;
                                
                                stsResult = PCANBasic.Write(m_PcanHandle, ref Message);
                                    if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                                    {
                                    }
                            }
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " " +
                                    System.Convert.ToString(theMsg.DATA[0]) + " " +
                                    System.Convert.ToString(theMsg.DATA[1]) + "\n";
                                CANmessage = CANmessage + "Yield=" + @yield;
                                error.glog(CANmessage, "Lexion.log");
                            }
                            //#ID 878 Messtwerte_A MD_HV_Mas
                            //byte 1= bit 0-7 
                            //byte 2= bit 0-7
                            //byte 3= bit 3-7
                        }
                        break;
                    case 1281:
                        if (theMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STANDARD)
                        {
                            // The current headerheight, from frame 782, is stored as the
                            // equipment's threshold, and the equipment file is rewritten.
                            equipment.selequip.boom1 = (float)headerheight;
                            Draw2D.DrawEquipment[equipment.SelectedEquipindex] = equipment.selequip;
                            Debug.WriteLine("speichern=" + equipment.selequip.boom1);
                            equipment.writeequipmenttofile(Draw2D.DrawEquipment);
                            if (CANlog == 1)
                            {
                                CANmessage = "CANBUS= " +
                                    System.Convert.ToString(theMsg.ID) + " ";
                                CANmessage = CANmessage + "Header height learn! " + headerheight;
                                error.glog(CANmessage, "Lexion.log");
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            
            // Stays 0 unless one of the two yield frames was decoded for the matching device.
            return blformyield;
        }

        #endregion
    }
}
