using System;
using System.Collections;
using System.Globalization;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Summary description for Raven.
	/// </summary>
	//Raven Definitions
	//PORT DEFINTITIONS

	//$R: System identification and handshaking
	//$N: Nozzle application status
	//$T: Boom sections status
	//$S: Raven sensor identities and calibration  
	//$M: Management and manual switch status
	//$C: Configure system operation

	//Define $R datastring
	//0. Display being configured (user responce)
	//1. simulate key (user responce)
	//2. version string
	//3. default key value

	//Define $N datastring
	//0. index
	//1. Requested
	//2. Target
	//3. Tolerance
	//4. Actual
	//5. fun code
	//6. counter

	public class Raven
	{
		public static System.DateTime rdatetime;
		/// <summary>
		/// Snapshots of field_area1, field_volume1 and tank_volume1, taken at the start of every
		/// CreateControllerDataString call. ReadRavenDataString does not touch them, so after a
		/// restore they still hold the values of the last export, not the restored ones.
		/// </summary>
		public static double LASTfield_area1 = 0.0d;
		public static double LASTfield_volume1 = 0.0d;
		public static double LASTtank_volume1 = 0.0d;
        /// <summary>
        /// Builds one line of 38 semicolon-separated fields: device, the fifteen area, volume and
        /// tank values, rate1_cal to rate3_cal, the three meter calibrations, rate, distance,
        /// booms, the ten widths, product, versionID and name, then CR LF. Numbers are written with
        /// InvariantCulture, so the decimal separator is a dot on any machine. ReadRavenDataString
        /// expects exactly this order after a first field of RAVEN, so a field added, removed or
        /// moved here needs the same change there.
        /// </summary>
        public static string CreateControllerDataString(string device, string name)
        {
            Raven.LASTfield_area1 = Raven.field_area1;
            Raven.LASTfield_volume1 = Raven.field_volume1;
            Raven.LASTtank_volume1 = Raven.tank_volume1;
            // Each value brings its own trailing ';', so an empty string still takes a slot. For
            // example, a versionID left empty by an id-less sentence keeps every later position
            // aligned for the reader.
            string yd = device + ";";
            yd = yd + Raven.total_area1.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.total_area2.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.total_area3.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.total_volume1.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.total_volume2.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.total_volume3.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.field_area1.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.field_area2.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.field_area3.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.field_volume1.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.field_volume2.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.field_volume3.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.tank_volume1.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.tank_volume2.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.tank_volume3.ToString(CultureInfo.InvariantCulture) + ";";
            // Only the first three rate calibrations are saved. rate4_cal, rate5_cal, the valve
            // calibrations and speed_cal are not part of the line, so they are not restored
            // either.
            yd = yd + Raven.rate1_cal.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.rate2_cal.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.rate3_cal.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.meter_cal.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.meter2_cal.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.meter3_cal.ToString(CultureInfo.InvariantCulture) + ";";
            // rate, booms and product are integers and are written without a decimal part. The
            // reader parses them with Convert.ToInt32 and Convert.ToInt16, which throw on text
            // such as 1.0, so they must stay integer-typed here.
            yd = yd + Raven.rate.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.distance.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.booms.ToString(CultureInfo.InvariantCulture) + ";";
            // The widths are floats. The reader parses each as a double and narrows it with
            // Convert.ToSingle, so each width comes back as a float in the same slot.
            yd = yd + Raven.boom1size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom2size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom3size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom4size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom5size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom6size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom7size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom8size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom9size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.boom10size.ToString(CultureInfo.InvariantCulture) + ";";
            yd = yd + Raven.product.ToString(CultureInfo.InvariantCulture) + ";";
            // versionID is plain text. It is empty when the last decoded sentence had no comma
            // beyond index 2.
            yd = yd + Raven.versionID.ToString(CultureInfo.InvariantCulture) + ";";
            // name is written last, but ReadRavenDataString stops after versionID and never reads
            // it back.
            yd = yd + name + ";\r\n";
            return yd;
        }
        /// <summary>
        /// Walks a line in the CreateControllerDataString layout. Each step finds the next ';' at
        /// or after dg, cuts the text between dg and that ';' into ls, converts it into the
        /// matching static field, and moves dg past the ';'. A missing ';' ends the walk quietly,
        /// so a shortened line updates only its leading fields. A field that fails to convert
        /// throws, the exception is logged, and fields before it keep their new values. Example:
        /// "RAVEN;12.5;" sets total_area1 to 12.5 and changes nothing else.
        /// </summary>
        public static void ReadRavenDataString(string ravendata)
        {
            try
            {
                int dg = 0;
                int fm = ravendata.IndexOf(";");
                // fm > 0 rejects both a line without any ';' and a line that starts with ';'. In
                // either case nothing is read and nothing is logged.
                if (fm > 0)
                {
                    int wf = fm - dg;
                    string ls = ravendata.Substring(dg, wf);
                    // The first field must be exactly RAVEN, case included and with no surrounding
                    // spaces. A line written with any other device value leaves every field
                    // unchanged.
                    if (ls == "RAVEN")
                    {
                        dg = fm + 1;
                        fm = ravendata.IndexOf(";", dg);
                        // From here on, any ';' that is found lies at or after dg, and dg is at
                        // least 6, so each fm > 0 test only checks whether another separator
                        // exists.
                        if (fm > 0)
                        {
                            wf = fm - dg;
                            ls = ravendata.Substring(dg, wf);
                            // Parsing uses InvariantCulture, matching the writer, so a line reads
                            // the same whatever the regional settings. An empty field, as in ";;",
                            // throws FormatException, and the read stops at that field.
                            Raven.total_area1 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                            dg = fm + 1;
                            fm = ravendata.IndexOf(";", dg);
                            if (fm > 0)
                            {
                                wf = fm - dg;
                                ls = ravendata.Substring(dg, wf);
                                Raven.total_area2 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                dg = fm + 1;
                                fm = ravendata.IndexOf(";", dg);
                                if (fm > 0)
                                {
                                    wf = fm - dg;
                                    ls = ravendata.Substring(dg, wf);
                                    Raven.total_area3 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                    dg = fm + 1;
                                    fm = ravendata.IndexOf(";", dg);
                                    if (fm > 0)
                                    {
                                        wf = fm - dg;
                                        ls = ravendata.Substring(dg, wf);
                                        Raven.total_volume1 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                        dg = fm + 1;
                                        fm = ravendata.IndexOf(";", dg);
                                        if (fm > 0)
                                        {
                                            wf = fm - dg;
                                            ls = ravendata.Substring(dg, wf);
                                            Raven.total_volume2 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                            dg = fm + 1;
                                            fm = ravendata.IndexOf(";", dg);
                                            if (fm > 0)
                                            {
                                                wf = fm - dg;
                                                ls = ravendata.Substring(dg, wf);
                                                Raven.total_volume3 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                dg = fm + 1;
                                                fm = ravendata.IndexOf(";", dg);
                                                if (fm > 0)
                                                {
                                                    wf = fm - dg;
                                                    ls = ravendata.Substring(dg, wf);
                                                    // field_area1 is restored here, but LASTfield_area1
                                                    // is not. The two can differ after a restore until
                                                    // the next export copies one into the other.
                                                    Raven.field_area1 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                    dg = fm + 1;
                                                    fm = ravendata.IndexOf(";", dg);
                                                    if (fm > 0)
                                                    {
                                                        wf = fm - dg;
                                                        ls = ravendata.Substring(dg, wf);
                                                        Raven.field_area2 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                        dg = fm + 1;
                                                        fm = ravendata.IndexOf(";", dg);
                                                        if (fm > 0)
                                                        {
                                                            wf = fm - dg;
                                                            ls = ravendata.Substring(dg, wf);
                                                            Raven.field_area3 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                            dg = fm + 1;
                                                            fm = ravendata.IndexOf(";", dg);
                                                            if (fm > 0)
                                                            {
                                                                wf = fm - dg;
                                                                ls = ravendata.Substring(dg, wf);
                                                                Raven.field_volume1 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                dg = fm + 1;
                                                                fm = ravendata.IndexOf(";", dg);
                                                                if (fm > 0)
                                                                {
                                                                    wf = fm - dg;
                                                                    ls = ravendata.Substring(dg, wf);
                                                                    Raven.field_volume2 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                    dg = fm + 1;
                                                                    fm = ravendata.IndexOf(";", dg);
                                                                    if (fm > 0)
                                                                    {
                                                                        wf = fm - dg;
                                                                        ls = ravendata.Substring(dg, wf);
                                                                        Raven.field_volume3 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                        dg = fm + 1;
                                                                        fm = ravendata.IndexOf(";", dg);
                                                                        if (fm > 0)
                                                                        {
                                                                            wf = fm - dg;
                                                                            ls = ravendata.Substring(dg, wf);
                                                                            Raven.tank_volume1 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                            dg = fm + 1;
                                                                            fm = ravendata.IndexOf(";", dg);
                                                                            if (fm > 0)
                                                                            {
                                                                                wf = fm - dg;
                                                                                ls = ravendata.Substring(dg, wf);
                                                                                Raven.tank_volume2 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                dg = fm + 1;
                                                                                fm = ravendata.IndexOf(";", dg);
                                                                                if (fm > 0)
                                                                                {
                                                                                    wf = fm - dg;
                                                                                    ls = ravendata.Substring(dg, wf);
                                                                                    Raven.tank_volume3 = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                    dg = fm + 1;
                                                                                    fm = ravendata.IndexOf(";", dg);
                                                                                    if (fm > 0)
                                                                                    {
                                                                                        wf = fm - dg;
                                                                                        ls = ravendata.Substring(dg, wf);
                                                                                        // Restoring rate1_cal does not set baserate by
                                                                                        // itself. Only a later C1 or C3 sentence in
                                                                                        // RavenProcess can copy it into baserate, and only
                                                                                        // while baserate is below 1.
                                                                                        Raven.rate1_cal = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                        dg = fm + 1;
                                                                                        fm = ravendata.IndexOf(";", dg);
                                                                                        if (fm > 0)
                                                                                        {
                                                                                            wf = fm - dg;
                                                                                            ls = ravendata.Substring(dg, wf);
                                                                                            Raven.rate2_cal = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                            dg = fm + 1;
                                                                                            fm = ravendata.IndexOf(";", dg);
                                                                                            if (fm > 0)
                                                                                            {
                                                                                                wf = fm - dg;
                                                                                                ls = ravendata.Substring(dg, wf);
                                                                                                Raven.rate3_cal = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                                dg = fm + 1;
                                                                                                fm = ravendata.IndexOf(";", dg);
                                                                                                if (fm > 0)
                                                                                                {
                                                                                                    wf = fm - dg;
                                                                                                    ls = ravendata.Substring(dg, wf);
                                                                                                    Raven.meter_cal = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                                    dg = fm + 1;
                                                                                                    fm = ravendata.IndexOf(";", dg);
                                                                                                    if (fm > 0)
                                                                                                    {
                                                                                                        wf = fm - dg;
                                                                                                        ls = ravendata.Substring(dg, wf);
                                                                                                        Raven.meter2_cal = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                                        dg = fm + 1;
                                                                                                        fm = ravendata.IndexOf(";", dg);
                                                                                                        if (fm > 0)
                                                                                                        {
                                                                                                            wf = fm - dg;
                                                                                                            ls = ravendata.Substring(dg, wf);
                                                                                                            Raven.meter3_cal = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                                            dg = fm + 1;
                                                                                                            fm = ravendata.IndexOf(";", dg);
                                                                                                            if (fm > 0)
                                                                                                            {
                                                                                                                wf = fm - dg;
                                                                                                                ls = ravendata.Substring(dg, wf);
                                                                                                                // rate goes through Convert.ToInt32, so a field such
                                                                                                                // as 1.0 throws here. distance, booms, the widths,
                                                                                                                // product and versionID are then left unchanged.
                                                                                                                Raven.rate = Convert.ToInt32(ls, CultureInfo.InvariantCulture);
                                                                                                                dg = fm + 1;
                                                                                                                fm = ravendata.IndexOf(";", dg);
                                                                                                                if (fm > 0)
                                                                                                                {
                                                                                                                    wf = fm - dg;
                                                                                                                    ls = ravendata.Substring(dg, wf);
                                                                                                                    Raven.distance = Convert.ToDouble(ls, CultureInfo.InvariantCulture);
                                                                                                                    dg = fm + 1;
                                                                                                                    fm = ravendata.IndexOf(";", dg);
                                                                                                                    if (fm > 0)
                                                                                                                    {
                                                                                                                        wf = fm - dg;
                                                                                                                        ls = ravendata.Substring(dg, wf);
                                                                                                                        // booms is restored directly. RavenProcess replaces
                                                                                                                        // it on the next C1 sentence that gets through its
                                                                                                                        // width parsing, and fills it from the model default
                                                                                                                        // only while it is 0.
                                                                                                                        Raven.booms = Convert.ToInt16(ls, CultureInfo.InvariantCulture);
                                                                                                                        dg = fm + 1;
                                                                                                                        fm = ravendata.IndexOf(";", dg);
                                                                                                                        if (fm > 0)
                                                                                                                        {
                                                                                                                            wf = fm - dg;
                                                                                                                            ls = ravendata.Substring(dg, wf);
                                                                                                                            // The width text is parsed as a double with
                                                                                                                            // InvariantCulture, and the outer Convert.ToSingle
                                                                                                                            // receives a double, so no culture is involved in
                                                                                                                            // the narrowing.
                                                                                                                            Raven.boom1size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                            dg = fm + 1;
                                                                                                                            fm = ravendata.IndexOf(";", dg);
                                                                                                                            if (fm > 0)
                                                                                                                            {
                                                                                                                                wf = fm - dg;
                                                                                                                                ls = ravendata.Substring(dg, wf);
                                                                                                                                Raven.boom2size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                dg = fm + 1;
                                                                                                                                fm = ravendata.IndexOf(";", dg);
                                                                                                                                if (fm > 0)
                                                                                                                                {
                                                                                                                                    wf = fm - dg;
                                                                                                                                    ls = ravendata.Substring(dg, wf);
                                                                                                                                    Raven.boom3size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                    dg = fm + 1;
                                                                                                                                    fm = ravendata.IndexOf(";", dg);
                                                                                                                                    if (fm > 0)
                                                                                                                                    {
                                                                                                                                        wf = fm - dg;
                                                                                                                                        ls = ravendata.Substring(dg, wf);
                                                                                                                                        Raven.boom4size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                        dg = fm + 1;
                                                                                                                                        fm = ravendata.IndexOf(";", dg);
                                                                                                                                        if (fm > 0)
                                                                                                                                        {
                                                                                                                                            wf = fm - dg;
                                                                                                                                            ls = ravendata.Substring(dg, wf);
                                                                                                                                            Raven.boom5size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                            dg = fm + 1;
                                                                                                                                            fm = ravendata.IndexOf(";", dg);
                                                                                                                                            if (fm > 0)
                                                                                                                                            {
                                                                                                                                                wf = fm - dg;
                                                                                                                                                ls = ravendata.Substring(dg, wf);
                                                                                                                                                Raven.boom6size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                                dg = fm + 1;
                                                                                                                                                fm = ravendata.IndexOf(";", dg);
                                                                                                                                                if (fm > 0)
                                                                                                                                                {
                                                                                                                                                    wf = fm - dg;
                                                                                                                                                    ls = ravendata.Substring(dg, wf);
                                                                                                                                                    Raven.boom7size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                                    dg = fm + 1;
                                                                                                                                                    fm = ravendata.IndexOf(";", dg);
                                                                                                                                                    if (fm > 0)
                                                                                                                                                    {
                                                                                                                                                        wf = fm - dg;
                                                                                                                                                        ls = ravendata.Substring(dg, wf);
                                                                                                                                                        Raven.boom8size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                                        dg = fm + 1;
                                                                                                                                                        fm = ravendata.IndexOf(";", dg);
                                                                                                                                                        if (fm > 0)
                                                                                                                                                        {
                                                                                                                                                            wf = fm - dg;
                                                                                                                                                            ls = ravendata.Substring(dg, wf);
                                                                                                                                                            Raven.boom9size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                                            dg = fm + 1;
                                                                                                                                                            fm = ravendata.IndexOf(";", dg);
                                                                                                                                                            if (fm > 0)
                                                                                                                                                            {
                                                                                                                                                                wf = fm - dg;
                                                                                                                                                                ls = ravendata.Substring(dg, wf);
                                                                                                                                                                Raven.boom10size = Convert.ToSingle(Convert.ToDouble(ls, CultureInfo.InvariantCulture));
                                                                                                                                                                dg = fm + 1;
                                                                                                                                                                fm = ravendata.IndexOf(";", dg);
                                                                                                                                                                if (fm > 0)
                                                                                                                                                                {
                                                                                                                                                                    wf = fm - dg;
                                                                                                                                                                    ls = ravendata.Substring(dg, wf);
                                                                                                                                                                    // product is parsed as a short and widened into the
                                                                                                                                                                    // int field.
                                                                                                                                                                    Raven.product = Convert.ToInt16(ls, CultureInfo.InvariantCulture);
                                                                                                                                                                    dg = fm + 1;
                                                                                                                                                                    fm = ravendata.IndexOf(";", dg);
                                                                                                                                                                    if (fm > 0)
                                                                                                                                                                    {
                                                                                                                                                                        wf = fm - dg;
                                                                                                                                                                        ls = ravendata.Substring(dg, wf);
                                                                                                                                                                        // The restored id lasts only until RavenProcess
                                                                                                                                                                        // decodes its next sentence, because that method
                                                                                                                                                                        // clears versionID and reads it again for every
                                                                                                                                                                        // sentence it decodes.
                                                                                                                                                                        Raven.versionID = ls;
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null ravendata also lands here, as a NullReferenceException from the first
                // IndexOf, and is logged the same way.
                ZALRERIX.GPS.error.log(ex.Message + "\n" + ex.StackTrace);
            }
        }
        public static ArrayList RavenArray = new ArrayList();
        public static bool MessageBoxOpen = false;
        /// <summary>
        /// Set by the id switch in RavenProcess. An id the switch does not list leaves the previous
        /// name in place.
        /// </summary>
        public static string modelname = "";
        /// <summary>
        /// The three characters after the first R of the last decoded sentence, cleared at the
        /// start of each one. D1 and D2 split their fields differently when it is 114, 164 or 171.
        /// </summary>
        public static string versionID = "";
        /// <summary>
        /// Set to true by a C1 sentence with both rate bits clear while iProducts is 0.
        /// RavenProcess never sets it back to false.
        /// </summary>
        public static bool manual = false;
        public static bool mainONOFF = false;
        /// <summary>
        /// Section count. RavenProcess seeds it from the id's section count only while it is 0.
        /// Each C1 sentence whose widths parse then recomputes it as the highest-numbered nonzero
        /// width, with 3 as the floor.
        /// </summary>
        public static short booms = 0;
        /// <summary>
        /// In RavenProcess this is 0, 1 or 2, taken from C1 configuration bits when iProducts is 0.
        /// When iProducts is above 0, it keeps its earlier or restored value.
        /// </summary>
        public static int rate = 0;
        /// <summary>
        /// Text of the last received sentence, up to but not including its first CR, or its first
        /// LF when there is no CR, searched from index 2. It is set before decoding starts, so it
        /// holds the sentence even when decoding later throws.
        /// </summary>
        public static string data = "";
        public static double lastactual_rate = 0.0d;
        /// <summary>
        /// Assigned only by an AR sentence.
        /// </summary>
        public static double actual_rate = 0.0d;
        /// <summary>
        /// total_area1 to total_area3 come from D1 and total_volume1 to total_volume3 from D2. All
        /// fifteen area, volume and tank values are saved and restored through the two data-string
        /// methods.
        /// </summary>
        public static double total_area1 = 0.0d;
        public static double total_area2 = 0.0d;
        public static double total_area3 = 0.0d;
        public static double total_volume1 = 0.0d;
        public static double total_volume2 = 0.0d;
        public static double total_volume3 = 0.0d;
        /// <summary>
        /// field_area1 and field_volume1 are read for every id. The 2 and 3 variants are read only
        /// for ids 114, 164 and 171, and D1 sets field_area2 and field_area3 to 0 for any other id.
        /// </summary>
        public static double field_area1 = 0.0d;
        public static double field_area2 = 0.0d;
        public static double field_area3 = 0.0d;
        public static double field_volume1 = 0.0d;
        public static double field_volume2 = 0.0d;
        public static double field_volume3 = 0.0d;
        /// <summary>
        /// tank_volume1 is set by D3. In this class, tank_volume2 and tank_volume3 are filled only
        /// by ReadRavenDataString.
        /// </summary>
        public static double tank_volume1 = 0.0d;
        public static double tank_volume2 = 0.0d;
        public static double tank_volume3 = 0.0d;
        /// <summary>
        /// Set by D3, from its second field when there are two fields, or from its only field
        /// otherwise.
        /// </summary>
        public static double distance = 0.0d;
        /// <summary>
        /// Holds one set of the fifteen area, volume and tank values plus distance, named like the
        /// static fields with a c prefix, and an integer record reference.
        /// </summary>
        public struct controllerdata
        {
            public double ctotal_area1;
            public double ctotal_area2;
            public double ctotal_area3;
            public double ctotal_volume1;
            public double ctotal_volume2;
            public double ctotal_volume3;
            public double cfield_area1;
            public double cfield_area2;
            public double cfield_area3;
            public double cfield_volume1;
            public double cfield_volume2;
            public double cfield_volume3;
            public double ctank_volume1;
            public double ctank_volume2;
            public double ctank_volume3;
            public double cdistance;
            public int crecordref;
        };
        /// <summary>
        /// Product count. In this class it is assigned only 5, for id 014, or 3, for ids 114, 164
        /// and 171. Other ids keep the earlier value, so once it is set, C1 stays on the
        /// product-bit path.
        /// </summary>
        public static int iProducts = 0;
        /// <summary>
        /// Int field restored from a saved line. In C1, its low four bits come from bits 3 to 6 of
        /// the configuration character when iProducts is above 0. For three-rate ids, the bits from
        /// bit 4 upward come from the product character.
        /// </summary>
        public static int product = 0;
        /// <summary>
        /// Bit mask filled by C1: bits 0 to 6 come from the first status character and bit 7 from
        /// bit 0 of the configuration character.
        /// </summary>
        public static byte boom18 = 0x00;
        /// <summary>
        /// Filled by C1 from bits 1 and 2 of the configuration character, so its range is 0 to 3.
        /// </summary>
        public static byte boom28 = 0x00;
        /// <summary>
        /// Widths from C1 or from a saved line. C1 sets every width past the id's section count to
        /// 0, which the section recount relies on.
        /// </summary>
        public static float boom1size = 0f;
        public static float boom2size = 0f;
        public static float boom3size = 0f;
        public static float boom4size = 0f;
        public static float boom5size = 0f;
        public static float boom6size = 0f;
        public static float boom7size = 0f;
        public static float boom8size = 0f;
        public static float boom9size = 0f;
        public static float boom10size = 0f;
        /// <summary>
        /// Taken from the field after the last width that C1 reads. It is not part of the saved
        /// line.
        /// </summary>
        public static double speed_cal = 0;
        /// <summary>
        /// The three meter calibrations come from C2 and are saved and restored with the line.
        /// </summary>
        public static double meter_cal = 0;
        public static double meter2_cal = 0;
        public static double meter3_cal = 0;
        /// <summary>
        /// valve_cal comes from C3 for every id; valve2_cal and valve3_cal only for three-rate ids.
        /// None of the valve values is saved.
        /// </summary>
        public static double valve_cal = 0;
        public static double valve2_cal = 0;
        public static double valve3_cal = 0;
        /// <summary>
        /// rate1_cal and rate2_cal come from C3 for every id; rate3_cal to rate5_cal only on the
        /// three-rate path. Only the first three are saved.
        /// </summary>
        public static double rate1_cal = 0;
        public static double rate2_cal = 0;
        public static double rate3_cal = 0;
        public static double rate4_cal = 0;
        public static double rate5_cal = 0;

        /// <summary>
        /// While CreateLog is true, every sentence that has a terminator is written to raven.log.
        /// LogStatements counts those sentences, and logging switches itself off after 1001 of
        /// them.
        /// </summary>
        public static bool CreateLog = false;
        public static int LogStatements = 0;
        public static int stopchangecolor = 0;
        /// <summary>
        /// Copied from rate1_cal by C1 or C3 when rate1_cal is above 2, some bit of boom18 is set,
        /// and baserate is still below 1. The copied value is then above 2, so in this class the
        /// first qualifying rate1_cal is kept.
        /// </summary>
        public static double baserate = 0;
        public static byte lastcolor = 0x00;
        /// <summary>
        /// Decodes one received sentence. Nothing happens unless a CR, or failing that an LF,
        /// occurs at index 2 or later. The sentence is then optionally logged. If it contains an R,
        /// the id after the first R sets the layout, and the tag between the first two commas picks
        /// a branch that walks the remaining comma-separated fields by index. Example:
        /// "$R047,D3,250,1.75\r\n" gives versionID 047, tag D3, tank_volume1 250 and distance 1.75.
        /// </summary>
        public static void RavenProcess(string datasequence)
        {
            try
            {
                if (datasequence.Length > 1)
                {
                    // The search starts at index 2, so a terminator in the first two characters
                    // does not count. LF is looked for only when there is no CR at all from index
                    // 2 on.
                    int RavenIndex = datasequence.IndexOf("\r", 2);
                    if (RavenIndex == -1)
                    {
                        RavenIndex = datasequence.IndexOf("\n", 2);
                    }
                    //Find packet begining
                    if (RavenIndex > 0)
                    {
                        //Extract data packet
                        data = datasequence.Substring(0, RavenIndex);
                        // Decoding below uses the whole datasequence, not data. Characters after
                        // the first terminator stay visible to every IndexOf search.
                        if (CreateLog == true)
                        {
                            string ghHEX = "";
                            // ghHEX lists the decimal code of every character of the whole
                            // sentence, terminators included, separated by commas, so control
                            // characters show up in the log.
                            for (int i = 0; i < datasequence.Length; i++)
                            {
                                byte ui = (byte)datasequence[i];
                                ghHEX = ghHEX + Convert.ToString(ui) + ",";
                            }
                            // The first logged sentence passes true as the last writetolog
                            // argument, and every later one passes false.
                            if (LogStatements == 0)
                                error.writetolog("raven.log", datasequence + "\r\n" + ghHEX, true);
                            else
                                error.writetolog("raven.log", datasequence + "\r\n" + ghHEX, false);
                            LogStatements += 1;

                            // The count starts at 0, so sentences 0 to 1000 are logged. The
                            // increment to 1001 makes this test true, and this method never turns
                            // CreateLog back on.
                            if (LogStatements > 1000)
                                CreateLog = false;
                        }
                        // A lone R also qualifies, so any sentence containing an R reaches the
                        // decoding. The id is then read after the first R, wherever that R is.
                        if (datasequence.IndexOf("$R") > (-1) || datasequence.IndexOf("R") > (-1))
                        {
                            // versionID is cleared before the comma test. A qualifying sentence
                            // with no comma beyond index 2 leaves it empty, and
                            // CreateControllerDataString then writes an empty id field.
                            versionID = "";
                            int TempIndex = datasequence.IndexOf(",");
                            // The first comma must sit at index 3 or later; after $R and a
                            // three-character id it is at 5.
                            if (TempIndex > 2)
                            {
                                int textindex = datasequence.IndexOf("R");
                                // If fewer than three characters follow the R, Substring throws
                                // and the outer catch logs the sentence.
                                versionID = datasequence.Substring(textindex + 1, 3);
                                int boomsize = 10;
                                // These are per-sentence locals: 10 sections and the two-rate
                                // layout unless the id below says otherwise. An unlisted id keeps
                                // these defaults.
                                int rate_cal_count = 2;
                                // The id sets the model name, the section count that bounds how
                                // many widths C1 reads, whether C1 and C3 use the three-rate
                                // layout (rate_cal_count 3), and, for four ids, iProducts.
                                switch (versionID)
                                {
                                    case ("014"):
                                        modelname = "SCS 750";
                                        boomsize = 10;
                                        rate_cal_count = 3;
                                        Raven.iProducts = 5;
                                        break;
                                    case ("047"):
                                        modelname = "SCS 700/710";
                                        boomsize = 6;
                                        break;
                                    case ("035"):
                                        modelname = "SCS 440";
                                        boomsize = 3;
                                        break;
                                    case ("123"):
                                        modelname = "SCS 440";
                                        boomsize = 3;
                                        break;
                                    case ("036"):
                                        modelname = "SCS 450/460";
                                        boomsize = 7;
                                        break;
                                    case ("124"):
                                        modelname = "SCS 460 AGCO";
                                        boomsize = 7;
                                        break;
                                    case ("114"):
                                        modelname = "SCS 4000";
                                        boomsize = 10;
                                        iProducts = 3;
                                        rate_cal_count = 3;
                                        break;
                                    case ("164"):
                                        modelname = "SCS 4400/4600";
                                        boomsize = 10;
                                        iProducts = 3;
                                        rate_cal_count = 3;
                                        break;
                                    case ("171"):
                                        modelname = "SCS 4600 CASE";
                                        boomsize = 10;
                                        iProducts = 3;
                                        rate_cal_count = 3;
                                        break;
                                    case ("126"):
                                        modelname = "SCS 660";
                                        boomsize = 7;
                                        break;
                                    case ("040"):
                                        modelname = "SCS 660";
                                        boomsize = 7;
                                        break;
                                    case ("103"):
                                        modelname = "SCS 661";
                                        boomsize = 10;
                                        break;
                                }
                                // Seeding applies only while booms is 0. A count that was restored
                                // or already computed from C1 widths is not replaced by the id's
                                // default.
                                if (Raven.booms == 0)
                                    Raven.booms = (short)boomsize;
                                // AR_Ind is the second comma. When the tag is the last field with
                                // no comma after it, AR_Ind is -1 and nothing after the id is
                                // decoded. A tag not listed below is ignored.
                                int AR_Ind = datasequence.IndexOf(",", TempIndex + 1);
                                if (AR_Ind > 0)
                                {
                                    TempIndex = TempIndex + 1;
                                    int Ct = AR_Ind - TempIndex;
                                    string LotName = datasequence.Substring(TempIndex, Ct);
                                    TempIndex = AR_Ind;
                                    if (LotName == "AR")
                                    {
                                        int EAR_Ind = datasequence.IndexOf(",", AR_Ind + 1);

                                        string ActualRate = "0";
                                        if (EAR_Ind == -1)
                                        {
                                            ActualRate = datasequence.Substring(AR_Ind + 1);
                                        }
                                        else
                                        {
                                            ActualRate = datasequence.Substring(AR_Ind + 1, EAR_Ind - AR_Ind - 1);
                                        }
                                        Raven.actual_rate = Convert.ToDouble(ActualRate);
                                    }
                                    // C1 carries raw characters before its numbers. The status
                                    // character is at AR_Ind+1 and the configuration character at
                                    // AR_Ind+3, each followed by a comma. For three-rate ids a
                                    // product character follows at AR_Ind+5. The section widths
                                    // and speed_cal come after these as comma-separated numbers.
                                    if (LotName == "C1")
                                    {
                                        byte c1mask = 0x00000001;
                                        byte c1values = (byte)datasequence[AR_Ind + 1];
                                        // Bits 0 to 6 of the status character become the low seven
                                        // bits, and its bit 7 is dropped. Example: a status
                                        // character with code 0x45 gives boom18 0x45.
                                        Raven.boom18 = (byte)(c1values & 0x7F);
                                        //boom1 - boom8 67 8.1.1.1 2 color 9 10
                                        long boomcolor = (c1values & c1mask);
                                        char conf = datasequence[AR_Ind + 3];
                                        // Bit 0 of the configuration character moves to bit 7 of
                                        // boom18. Example: with boom18 at 0x45 and a configuration
                                        // character 0x0B, bit 0 is set, so boom18 becomes 0xC5.
                                        byte boom8 = (byte)(conf & 0x01);
                                        boom8 <<= 7;
                                        if (boom8 > 0)
                                            Raven.boom18 |= boom8;
                                        c1mask = 0x00000001;
                                        // Bits 1 and 2 are kept and shifted down, so 0x0B gives
                                        // (0x0B & 7) >> 1 = 1. Bit 0 has already gone into boom18.
                                        byte rate1 = (byte)(conf & 0x7);
                                        Raven.boom28 = (byte)(rate1 >> 1);


                                        // With a product count known, bits 3 to 6 give a product
                                        // number from 0 to 15. Otherwise, bits 3 and 4 are read as
                                        // rate selection. Example: 0x2B & 0x78 = 0x28, and
                                        // shifting right by 3 gives product 5.
                                        if (Raven.iProducts > 0)
                                        {
                                            byte sel = (byte)conf;
                                            sel &= 0x78;
                                            sel >>= 3;

                                            Raven.product = sel;
                                        }
                                        else
                                        {
                                            // Bit 4 is tested after bit 3, so with both set rate
                                            // ends as 2. With neither set, rate is 0 and manual is
                                            // switched on.
                                            Raven.rate = 0;
                                            c1mask = 0x00000008;
                                            boomcolor = (conf & c1mask);
                                            if (boomcolor > 0)
                                                Raven.rate = 1;
                                            c1mask = 0x00000010;
                                            boomcolor = (conf & c1mask);
                                            if (boomcolor > 0)
                                                Raven.rate = 2;
                                            if (Raven.rate == 0)
                                                Raven.manual = true;
                                        }

                                        // For three-rate ids, the product character supplies the
                                        // bits from bit 4 upward, above the low four bits.
                                        // Example: product 5 and a product character of value 2
                                        // give 5 | (2 << 4) = 37. If the sentence is too short for
                                        // that index, the read throws before product is touched,
                                        // and the empty catch leaves product unchanged.
                                        if (rate_cal_count > 2)
                                        {
                                            try
                                            {
                                                char sProduct = datasequence[AR_Ind + 5];
                                                Raven.product &= 0x0f;
                                                Raven.product |= sProduct << 4;
                                            }
                                            catch
                                            {
                                            }
                                            // TempIndex moves from the second comma past three
                                            // character-and-comma pairs (7) or two pairs (5), and
                                            // lands on the first width.
                                            TempIndex += 7;
                                        }
                                        else
                                            TempIndex += 5;
                                        // One try with an empty catch covers everything up to the
                                        // size total. A malformed width keeps the widths parsed
                                        // before it and skips the recount, the equipment update,
                                        // the baserate check and equipsize.
                                        try
                                        {
                                            // The search starts one character into the first
                                            // width. If no comma follows it, the width block is
                                            // skipped, the old widths stay, and the rest of the
                                            // sentence becomes speed_cal.
                                            int end_c1_Index = datasequence.IndexOf(",", TempIndex + 1);

                                            string SectionOne;
                                            if (end_c1_Index > (-1))
                                            {
                                                SectionOne = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                // If the text at the computed start is not a number,
                                                // the next field is parsed as width 1 instead. One
                                                // extra field in front of the widths is passed over
                                                // this way.
                                                try
                                                {
                                                    Raven.boom1size = Convert.ToSingle(Convert.ToDouble(SectionOne));
                                                }
                                                catch
                                                {
                                                    TempIndex = end_c1_Index + 1;
                                                    end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                    SectionOne = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                    Raven.boom1size = Convert.ToSingle(Convert.ToDouble(SectionOne));
                                                }

                                                // From width 2 on there is no fallback. Each width
                                                // must be a number followed by a comma, or the empty
                                                // catch ends the block.
                                                TempIndex = end_c1_Index + 1;
                                                end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                string SectionTwo = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                Raven.boom2size = Convert.ToSingle(Convert.ToDouble(SectionTwo));
                                                TempIndex = end_c1_Index + 1;
                                                end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                string SectionThree = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                Raven.boom3size = Convert.ToSingle(Convert.ToDouble(SectionThree));
                                                // After each width, TempIndex points at the next
                                                // field and end_c1_Index at its closing comma.
                                                // Whatever field follows the last width read becomes
                                                // speed_cal below.
                                                TempIndex = end_c1_Index + 1;
                                                end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                // Widths 4 to 6 are read only for ids with more than
                                                // 3 sections. The other ids get widths 4 to 10 set
                                                // to 0, so the recount stays at 3.
                                                if (boomsize > 3)
                                                {
                                                    end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                    string SectionFour = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                    Raven.boom4size = Convert.ToSingle(Convert.ToDouble(SectionFour));
                                                    TempIndex = end_c1_Index + 1;
                                                    end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                    string SectionFive = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                    Raven.boom5size = Convert.ToSingle(Convert.ToDouble(SectionFive));
                                                    TempIndex = end_c1_Index + 1;
                                                    end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                    string SectionSix = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                    Raven.boom6size = Convert.ToSingle(Convert.ToDouble(SectionSix));
                                                    TempIndex = end_c1_Index + 1;
                                                    end_c1_Index = datasequence.IndexOf(",", TempIndex);

                                                    // Ids with 6 sections stop after width 6 and get
                                                    // widths 7 to 10 set to 0.
                                                    if (boomsize > 6)
                                                    {
                                                        string SectionSeven = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                        Raven.boom7size = Convert.ToSingle(Convert.ToDouble(SectionSeven));
                                                        TempIndex = end_c1_Index + 1;
                                                        end_c1_Index = datasequence.IndexOf(",", TempIndex);

                                                        // Widths 8..10 are read only while further commas
                                                        // follow. With a 7-section id, widths 8..10 are
                                                        // not read and are set to 0.
                                                        if (boomsize > 7)
                                                        {
                                                            if (end_c1_Index > (-1))
                                                            {
                                                                string SectionEight = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                                Raven.boom8size = Convert.ToSingle(Convert.ToDouble(SectionEight));
                                                                TempIndex = end_c1_Index + 1;
                                                                end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                                if (end_c1_Index > (-1))
                                                                {
                                                                    string SectionNine = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                                    Raven.boom9size = Convert.ToSingle(Convert.ToDouble(SectionNine));
                                                                    TempIndex = end_c1_Index + 1;
                                                                    end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                                    if (end_c1_Index > (-1))
                                                                    {
                                                                        string SectionTen = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                                        Raven.boom10size = Convert.ToSingle(Convert.ToDouble(SectionTen));
                                                                        TempIndex = end_c1_Index + 1;
                                                                        end_c1_Index = datasequence.IndexOf(",", TempIndex);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Raven.boom8size = 0;
                                                            Raven.boom9size = 0;
                                                            Raven.boom10size = 0;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Raven.boom7size = 0;
                                                        Raven.boom8size = 0;
                                                        Raven.boom9size = 0;
                                                        Raven.boom10size = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    Raven.boom4size = 0;
                                                    Raven.boom5size = 0;
                                                    Raven.boom6size = 0;
                                                    Raven.boom7size = 0;
                                                    Raven.boom8size = 0;
                                                    Raven.boom9size = 0;
                                                    Raven.boom10size = 0;
                                                }

                                            }
                                            string WhiteSpeed;
                                            // If a comma follows, speed_cal is the text up to it;
                                            // otherwise it is the rest of the sentence, CR LF
                                            // included. Example for id 035:
                                            // "$R035,C1,a,b,240,240,240,5.0\r\n" gives three
                                            // widths of 240 and speed_cal 5.0.
                                            if (end_c1_Index > TempIndex)
                                            {
                                                WhiteSpeed = datasequence.Substring(TempIndex, end_c1_Index - TempIndex);
                                                Raven.speed_cal = Convert.ToDouble(WhiteSpeed);
                                            }
                                            else
                                            {
                                                WhiteSpeed = datasequence.Substring(TempIndex);
                                                Raven.speed_cal = Convert.ToDouble(WhiteSpeed);
                                            }
                                            // The count is the highest-numbered nonzero width
                                            // among 4 to 10, with 3 as the minimum, and gaps are
                                            // not checked. Example: with widths 4 and 6 nonzero
                                            // and width 5 zero, booms becomes 6.
                                            Raven.booms = 3;
                                            if (Raven.boom4size > 0)
                                                Raven.booms = 4;
                                            if (Raven.boom5size > 0)
                                                Raven.booms = 5;
                                            if (Raven.boom6size > 0)
                                                Raven.booms = 6;
                                            if (Raven.boom7size > 0)
                                                Raven.booms = 7;
                                            if (Raven.boom8size > 0)
                                                Raven.booms = 8;
                                            if (Raven.boom9size > 0)
                                                Raven.booms = 9;
                                            if (Raven.boom10size > 0)
                                                Raven.booms = 10;
                                            
                                            // The widths and the count are copied into
                                            // equipment.tempequip, and wiredmain is set to 0 on
                                            // every pass.
                                            equipment.tempequip.boom1 = Raven.boom1size;
                                            equipment.tempequip.boom2 = Raven.boom2size;
                                            equipment.tempequip.boom3 = Raven.boom3size;
                                            equipment.tempequip.boom4 = Raven.boom4size;
                                            equipment.tempequip.boom5 = Raven.boom5size;
                                            equipment.tempequip.boom6 = Raven.boom6size;
                                            equipment.tempequip.boom7 = Raven.boom7size;
                                            equipment.tempequip.boom8 = Raven.boom8size;
                                            equipment.tempequip.boom9 = Raven.boom9size;
                                            equipment.tempequip.boom10 = Raven.boom10size;
                                            equipment.tempequip.wiredmain = 0;
                                            equipment.tempequip.nobooms = Raven.booms;

                                            // rate1_cal here is the value from an earlier C3
                                            // sentence or a restored line, because C1 itself does
                                            // not set it. When colorchange is 1, setdrawcolor(0)
                                            // is called after baserate is assigned.
                                            if (Raven.baserate < 1 && Raven.rate1_cal > 2 && Raven.boom18 > 0)
                                            {
                                                Raven.baserate = Raven.rate1_cal;
                                                error.log("RavenProcess1 baserate=" + Raven.baserate.ToString("0.0"));
                                                if (equipment.selequip.colorchange == 1)
                                                    Draw2D.setdrawcolor(0);
                                            }
                                            // The sum of all ten widths divided by 12, counting
                                            // sections past the count as 0. Example: three widths
                                            // of 240 give 720 / 12 = 60.
                                            equipment.tempequip.equipsize = ((Raven.boom1size + Raven.boom2size + Raven.boom3size + Raven.boom4size + Raven.boom5size + Raven.boom6size + Raven.boom7size + Raven.boom8size + Raven.boom9size + Raven.boom10size) / 12);
                                         }
                                        catch
                                        {
                                        }
                                    }
                                    // C2 holds up to three meter calibrations. The first runs from
                                    // after the second comma to the next comma or the end. The
                                    // second and third follow as commas allow, and without a third
                                    // comma the second field runs to the end. Example:
                                    // "$R114,C2,100.5,98,97\r\n" sets 100.5, 98 and 97.
                                    if (LotName == "C2")
                                    {
                                        string ar;
                                        try
                                        {
                                            int EC2_Ind = TempIndex + 1;
                                            ar = datasequence.Substring(EC2_Ind);
                                            int ZEC2_Ind = ar.IndexOf(",");//2nd
                                            // ZEC2_Ind > 0 cuts at a comma only when the field is
                                            // not empty. An empty first field leaves the rest of
                                            // the sentence in ar, the conversion throws, and the
                                            // empty catch keeps all three meter values.
                                            if (ZEC2_Ind > 0)
                                            {
                                                ar = ar.Substring(0, ZEC2_Ind); 
                                            }
                                            Raven.meter_cal = Convert.ToDouble(ar);
                                            // The search starts one character into the first
                                            // value. It still finds the comma after a
                                            // one-character value, because that comma sits exactly
                                            // at EC2_Ind.
                                            EC2_Ind += 1;
                                            ZEC2_Ind = datasequence.IndexOf(",", EC2_Ind);
                                            if (ZEC2_Ind > 0)
                                            {
                                                EC2_Ind = ZEC2_Ind + 1;
                                                int ZEC2_Ind2 = datasequence.IndexOf(",", EC2_Ind);
                                                // Without a further comma, the text from the second
                                                // value to the end becomes meter2_cal, and
                                                // meter3_cal is left unchanged.
                                                if (ZEC2_Ind2 > 0)
                                                {
                                                    ar = datasequence.Substring(ZEC2_Ind + 1, ZEC2_Ind2 - ZEC2_Ind - 1);//3
                                                    Raven.meter2_cal = Convert.ToDouble(ar);

                                                    ZEC2_Ind = datasequence.IndexOf(",", ZEC2_Ind2 + 1);//4
                                                    if (ZEC2_Ind > 0)
                                                    {
                                                        ar = datasequence.Substring(ZEC2_Ind2 + 1, ZEC2_Ind - ZEC2_Ind2 - 1);
                                                    }
                                                    else
                                                    {
                                                        ar = datasequence.Substring(ZEC2_Ind2 + 1);
                                                    }
                                                    Raven.meter3_cal = Convert.ToDouble(ar);
                                                }
                                                else
                                                {
                                                    ar = datasequence.Substring(ZEC2_Ind + 1);
                                                    Raven.meter2_cal = Convert.ToDouble(ar);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // C3 starts with valve calibrations. For two-rate ids the
                                    // layout is valve, rate 1, rate 2. For three-rate ids it is
                                    // three valves, two fields passed over, rates 1 to 3, and
                                    // optionally rates 4 and 5.
                                    if (LotName == "C3")
                                    {
                                        TempIndex += 1;
                                        int end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                        // The whole branch sits in a try with an empty catch. A
                                        // missing comma gives Substring a negative length and
                                        // throws, so values assigned before that point keep their
                                        // new values and later ones stay unchanged.
                                        try
                                        {
                                            string ValueCal = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                            TempIndex = end_c3_Index + 1;
                                            end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                            Raven.valve_cal = Convert.ToDouble(ValueCal);
                                            if (rate_cal_count > 2)
                                            {
                                                string ValueCal2 = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                                Raven.valve2_cal = Convert.ToDouble(ValueCal2);
                                                TempIndex = end_c3_Index + 1;
                                                end_c3_Index = datasequence.IndexOf(",", TempIndex);

                                                // valve3_cal and the rates are read only when valve
                                                // 3 has a closing comma; otherwise only valve_cal
                                                // and valve2_cal change.
                                                if (end_c3_Index > 0)
                                                {
                                                    string ValueCal3 = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                                    Raven.valve3_cal = Convert.ToDouble(ValueCal3);
                                                    TempIndex = end_c3_Index + 1;
                                                    // These three steps pass over the fourth and fifth
                                                    // fields and leave TempIndex on the sixth, which
                                                    // holds rate 1.
                                                    end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                                    TempIndex = end_c3_Index + 1;
                                                    end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                                    TempIndex = end_c3_Index + 1;
                                                    end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                                    string Rate1_calec = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                                    TempIndex = end_c3_Index + 1;
                                                    end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                                    string Rate2_calec = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                                    TempIndex = end_c3_Index + 1;
                                                    end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                                    string Rate3_calec = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                                    TempIndex = end_c3_Index + 1;
                                                    end_c3_Index = datasequence.IndexOf(",", TempIndex);

                                                    // All three rate strings are cut before any is
                                                    // converted. If rate 3 lacks a closing comma, its
                                                    // Substring throws and none of rates 1 to 3 change.
                                                    Raven.rate1_cal = Convert.ToDouble(Rate1_calec);
                                                    Raven.rate2_cal = Convert.ToDouble(Rate2_calec);
                                                    Raven.rate3_cal = Convert.ToDouble(Rate3_calec);
                                                    // Rates 4 and 5 are read only when rate 4 has a
                                                    // closing comma. Rate 5 runs to the next comma or
                                                    // the end, and both are converted after both strings
                                                    // are cut.
                                                    if (end_c3_Index > 0)
                                                    {
                                                        string Rate4_calec = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                                        TempIndex = end_c3_Index + 1;
                                                        end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                                        string Rate5_calec = "";
                                                        if (end_c3_Index > 0)
                                                            Rate5_calec = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                                        else
                                                            Rate5_calec = datasequence.Substring(TempIndex);
                                                        TempIndex = end_c3_Index + 1;
                                                        end_c3_Index = datasequence.IndexOf(",", TempIndex);
                                                        Raven.rate4_cal = Convert.ToDouble(Rate4_calec);
                                                        Raven.rate5_cal = Convert.ToDouble(Rate5_calec);
                                                    }
                                                    // Same baserate rule as in C1, reached only on the
                                                    // three-rate path. Here setdrawcolor(0) is called
                                                    // before baserate is assigned.
                                                    if (Raven.baserate < 1 && Raven.rate1_cal > 2 && Raven.boom18 > 0)
                                                    {
                                                        if (equipment.selequip.colorchange == 1)
                                                            Draw2D.setdrawcolor(0);
                                                        Raven.baserate = Raven.rate1_cal;
                                                        error.log("RavenProcess2 baserate=" + Raven.baserate.ToString("0.0"));
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Two-rate layout: rate 1 is the field after the
                                                // valve, and rate 2 is the whole rest of the
                                                // sentence. An extra field after rate 2 makes its
                                                // conversion throw after rate1_cal has already been
                                                // set.
                                                string Rate1_calec = datasequence.Substring(TempIndex, end_c3_Index - TempIndex);
                                                string Rate2_calec = datasequence.Substring(end_c3_Index + 1);
                                                Raven.rate1_cal = Convert.ToDouble(Rate1_calec);
                                                Raven.rate2_cal = Convert.ToDouble(Rate2_calec);
                                            }
                                        }
                                        catch
                                        {
                                        }

                                    }
                                    // D1 starts with total area 1. For ids 114, 164 and 171 the
                                    // layout is total areas 1 to 3, two fields passed over, then
                                    // field areas 1 to 3, each followed by a comma. For other ids
                                    // the second field is field area 1, and field areas 2 and 3
                                    // become 0. Example: "$R047,D1,1234.5,56.7\r\n" sets
                                    // total_area1 1234.5 and field_area1 56.7.
                                    if (LotName == "D1")
                                    {
                                        try
                                        {
                                            TempIndex += 1;
                                            int end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                            string FieldArea1 = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                            // An empty first field leaves total_area1 unchanged
                                            // instead of throwing.
                                            if (FieldArea1.Length > 0)
                                                Raven.total_area1 = Convert.ToDouble(FieldArea1);
                                            TempIndex = end_d1_Index + 1;
                                            end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                            // For other ids, TempIndex already sits on the second
                                            // field, which the code below reads as field area 1.
                                            if (versionID == "114" || versionID == "164" || versionID == "171")
                                            {
                                                FieldArea1 = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                // An '@' in the second field marks a sentence
                                                // without the extra totals. Then totals 2 and 3 and
                                                // the skipped fields are not read, and the second
                                                // field itself, without its '@', is used as field
                                                // area 1.
                                                if (FieldArea1.IndexOf('@') == (-1))
                                                {
                                                    if (FieldArea1.Length > 0)
                                                        Raven.total_area2 = Convert.ToDouble(FieldArea1);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    FieldArea1 = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                    if (FieldArea1.Length > 0)
                                                        Raven.total_area3 = Convert.ToDouble(FieldArea1);
                                                    // The three steps pass over the fourth and fifth
                                                    // fields and leave TempIndex on the sixth, the same
                                                    // skip D2 makes.
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                }
                                            }

                                            string FieldArea2 = "0";
                                            string FieldArea3 = "0";
                                            string FieldArea4 = "0";
                                            
                                            // For ids 114, 164 and 171 two more fields are cut
                                            // after field area 1. The last of them needs a closing
                                            // comma, or Substring throws, and then none of the
                                            // three field areas is set, because all three
                                            // conversions come after the cutting.
                                            if (end_d1_Index > TempIndex)
                                            {
                                                FieldArea2 = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                if (versionID == "114" || versionID == "164" || versionID == "171")
                                                {
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    FieldArea3 = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    FieldArea4 = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                }
                                            }
                                            else
                                            {
                                                FieldArea2 = datasequence.Substring(TempIndex);
                                            }
                                            // The '@' is removed only from field area 1. In the
                                            // '@' case for ids 114, 164 and 171, the third and
                                            // fourth fields become field areas 2 and 3.
                                            Raven.field_area1 = Convert.ToDouble(FieldArea2.Replace("@", ""));
                                            Raven.field_area2 = Convert.ToDouble(FieldArea3);
                                            Raven.field_area3 = Convert.ToDouble(FieldArea4);
                                        }
                                        catch
                                        {
                                        }
                                        
                                        
                                    }
                                    // D2 mirrors D1 with volumes: total volume 1, then for ids
                                    // 114, 164 and 171 total volumes 2 and 3, two fields passed
                                    // over, and field volumes 1 to 3, each converted as soon as it
                                    // is cut. For other ids the second field is field volume 1.
                                    // There is no '@' handling. Example: "$R047,D2,500,20\r\n"
                                    // sets total_volume1 500 and field_volume1 20.
                                    if (LotName == "D2")
                                    {
                                        try
                                        {
                                            TempIndex += 1;
                                        int end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                            string TotalFieldVol = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                            if (TotalFieldVol.Length > 0)
                                                Raven.total_volume1 = Convert.ToDouble(TotalFieldVol);
                                            TempIndex = end_d1_Index + 1;
                                            end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                        if (versionID == "114" || versionID == "164" || versionID == "171")
                                        {
                                            // The inner empty catch stops this walk at the first
                                            // bad or unterminated field and keeps the values
                                            // assigned before it.
                                            try
                                            {
                                                string TotalFieldVol2 = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                if (TotalFieldVol2.Length > 0)
                                                    Raven.total_volume2 = Convert.ToDouble(TotalFieldVol2);
                                                TempIndex = end_d1_Index + 1;
                                                end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                // If no comma follows the third field, nothing
                                                // beyond total volume 2 is read, and the field
                                                // volumes keep their old values.
                                                if (end_d1_Index > -1)
                                                {
                                                    string TotalFieldVol3 = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                    if (TotalFieldVol3.Length > 0)
                                                        Raven.total_volume3 = Convert.ToDouble(TotalFieldVol3);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);

                                                    // Each field volume must be followed by a comma. If
                                                    // the third is last, it throws into the inner catch
                                                    // after field volumes 1 and 2 are set.
                                                    string FieldVol = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                    Raven.field_volume1 = Convert.ToDouble(FieldVol);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    FieldVol = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                    Raven.field_volume2 = Convert.ToDouble(FieldVol);
                                                    TempIndex = end_d1_Index + 1;
                                                    end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                                    FieldVol = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                                    Raven.field_volume3 = Convert.ToDouble(FieldVol);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        else
                                        {
                                            
                                            string FieldVol = "0";
                                            // Field volume 1 is the second field, up to the next
                                            // comma or, if there is none, to the end of the
                                            // sentence.
                                            if (end_d1_Index > TempIndex)
                                            {
                                                FieldVol = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                            }
                                            else
                                            {
                                                FieldVol = datasequence.Substring(TempIndex);
                                            }
                                            Raven.field_volume1 = Convert.ToDouble(FieldVol);
                                        }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // D3 has no try of its own, so a bad number reaches the outer
                                    // catch and is logged with the sentence. Example:
                                    // "$R047,D3,3.2\r\n" has no comma after its only field, so
                                    // that field becomes distance and tank_volume1 is unchanged.
                                    if (LotName == "D3")
                                    {
                                        TempIndex += 1;
                                        int end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                        if (end_d1_Index > -1)
                                        {
                                            string TankVol = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                            Raven.tank_volume1 = Convert.ToDouble(TankVol);
                                            TempIndex = end_d1_Index + 1;
                                            end_d1_Index = datasequence.IndexOf(",", TempIndex);
                                        }
                                        string Dist = "0";
                                        // This test fails when no comma follows, so the remaining
                                        // text, CR LF included, is used as distance.
                                        if (end_d1_Index > TempIndex)
                                        {
                                            Dist = datasequence.Substring(TempIndex, end_d1_Index - TempIndex);
                                        }
                                        else
                                        {
                                            Dist = datasequence.Substring(TempIndex);
                                        }
                                        Raven.distance = Convert.ToDouble(Dist);
                                    }
                                }
                            }
                        }
                        //Stop when packet is complete, valid or otherwise
                    }
                }
            }
            catch (Exception ex)
            {
                // Lands here with what the branches do not swallow: an unparseable AR, D3 or
                // valid-length tag value, a sentence too short for its id, or a null datasequence.
                // Fields assigned earlier in that sentence keep their new values.
                ZALRERIX.GPS.error.log("RavenProcess " + ex.Message + "\n" + datasequence + "\n" + ex.StackTrace);
            }
        }
	}
}
