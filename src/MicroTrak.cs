/*
 * Keeps the controller's latest readings and settings in static fields shared across the program,
 * and moves them between two text forms. MicroTrakProcess parses comma-separated sentences. A
 * first token of "D" carries rates, speed, pressure, flow, one boom reading and a status byte. A
 * first token of "n" carries units, material and field totals. Both scale most numbers down by
 * ten. CreateControllerDataString writes the fields as one semicolon-separated line, and
 * ReadMicroTrakDataString reads such a line back, in the same field order, when it starts with
 * "MICROTRAK". Both parsers drop an input equal to the previous one, and they log bad numbers
 * instead of throwing, keeping any fields already set.
 */
using System.Windows.Forms;
using System.Globalization;
using System;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// All members are static, so there is a single shared controller state; the parsers write the
	/// fields in place with no locking, and the processing flag is the only marker of a parse in
	/// progress.
	/// </summary>
	public class MicroTrak
	{
		/// <summary>
		/// Copies of field_area1, field_area2, field_volume1 and tank_volume1 taken each time
		/// CreateControllerDataString builds a line.
		/// </summary>
		public static double LASTfield_area1 = 0;
		public static double LASTfield_area2 = 0;
		public static double LASTfield_volume1 = 0;
		public static double LASTtank_volume1 = 0;
		public static DateTime LASTDatatofile = DateTime.Now;
		/// <summary>
		/// Last sentence accepted by MicroTrakProcess; an identical sentence that follows it
		/// returns early without parsing.
		/// </summary>
		static string LastDatasequence = "";
		/// <summary>
		/// When true, MicroTrakProcess stores the D sentence's value as the size of the boom
		/// selected by the boom mask, and may update booms.
		/// </summary>
		public static bool SetBoomSize = false;
		/// <summary>
		/// Set true by MicroTrakProcess when the status byte has bit value 4 clear.
		/// </summary>
		public static bool manual = false;
		/// <summary>
		/// Set false by MicroTrakProcess when the status byte has bit value 2 set, true otherwise.
		/// </summary>
		public static bool mainONOFF = false;
		/// <summary>
		/// Boom count. ReadMicroTrakDataString overwrites it, casting through byte. With
		/// SetBoomSize on, MicroTrakProcess raises it from the highest boom mask that has a size.
		/// </summary>
		public static short booms = 0;
		/// <summary>
		/// Whole number: ReadMicroTrakDataString truncates its parsed value toward zero ("12.9"
		/// gives 12), and CreateControllerDataString writes it with no decimals.
		/// </summary>
		public static int rate = 0;
		/// <summary>
		/// MicroTrakProcess assigns an empty string here on each sentence it parses.
		/// </summary>
		public static string data = "";
		/// <summary>
		/// True while MicroTrakProcess is parsing a sentence.
		/// </summary>
		public static bool processing = false;
		public static bool MessageBoxOpen = false;
		public static bool Stopprocessing = false;
		public static string LastRequests ="";
		/// <summary>
		/// Raw text from either parser; it must not contain ';' for a written line to read back
		/// field for field.
		/// </summary>
		public static string units = "";
		public static string materialtype="";
		/// <summary>
		/// Tenths from the D sentence; a token containing '&lt;' leaves the previous value in
		/// place.
		/// </summary>
		public static double actual_rate = 0d;
		public static double lastactual_rate=0d;
		/// <summary>
		/// Totals are set only from the semicolon line, not from the comma sentences.
		/// </summary>
		public static double total_area1 = 0d;
		public static double total_area2 = 0d;
		public static double total_area3 = 0d;
		public static double total_volume1 = 0d;
		public static double total_volume2 = 0d;
		public static double total_volume3 = 0d;
		/// <summary>
		/// Set by both parsers: the n sentence gives tenths, the semicolon line gives the value as
		/// written.
		/// </summary>
		public static double field_area1 = 0d;
		public static double field_area2 = 0d;
		public static double field_area3 = 0d;
		public static double field_volume1 = 0d;
		public static double field_volume2 = 0d;
		public static double field_volume3 = 0d;
		/// <summary>
		/// tank_volume1 comes unscaled from the n sentence, unlike the field values; tank 2 and 3
		/// come only from the semicolon line.
		/// </summary>
		public static double tank_volume1 = 0d;
		public static double tank_volume2 = 0d;
		public static double tank_volume3 = 0d;
		public static double distance = 0d;
		/// <summary>
		/// Boom mask from the most recent D sentence, or lastboom when that token was empty.
		/// </summary>
		public static byte boom18 = 0;
		public static byte boom28 = 0;
		/// <summary>
		/// Ten boom widths; MicroTrakProcess can set only the first eight, one per bit of the boom
		/// mask, while the semicolon line carries all ten.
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
		/// Tenths from the D sentence.
		/// </summary>
		public static double speed_cal = 0d;
		/// <summary>
		/// The meter and rate calibrations are set only from the semicolon line.
		/// </summary>
		public static double meter_cal = 0d;
		public static double meter2_cal = 0d;
		public static double meter3_cal = 0d;
		public static double valve_cal = 0d;
		public static double valve2_cal = 0d;
		public static double valve3_cal = 0d;
		public static double rate1_cal = 0d;
		public static double rate2_cal = 0d;
		public static double rate3_cal = 0d;
		/// <summary>
		/// flowrate and pressure arrive as tenths in the D sentence.
		/// </summary>
		public static double flowrate = 0d;
		public static double pressure = 0d;
		/// <summary>
		/// Enables the byte dump to microtrak.log in MicroTrakProcess; it switches itself off after
		/// 1001 logged sentences.
		/// </summary>
		public static bool CreateLog = false;
		/// <summary>
		/// Sentences logged so far; zero marks the first entry of a logging run.
		/// </summary>
		public static int LogStatements = 0;
		/// <summary>
		/// Tenths from the D sentence.
		/// </summary>
		public static double baserate = 0d;
		public static byte lastcolor = 0;
		/// <summary>
		/// Boom mask remembered from a D sentence whose boom token was non-empty and followed by a
		/// comma; used when a later boom token is empty.
		/// </summary>
		private static byte lastboom = 0;

		/// <summary>
		/// Last line accepted by ReadMicroTrakDataString; an identical line is skipped.
		/// </summary>
		private static string LASTdata = "";
		public static DateTime rdatetime;

		/// <summary>
		/// Parses a line made by CreateControllerDataString. A start/last cursor walks it: last is
		/// the next ';' after start, the token lies between them, and start then moves just past
		/// it. Each nested if requires a ';' after its token, so a short line sets only the leading
		/// fields and leaves the rest unchanged. The name written after materialtype is not read.
		/// </summary>
		public static void ReadMicroTrakDataString(string data) {
			try {
				int start = 0;
				// With no ';' (IndexOf gives -1), or with ';' at position 0, nothing is parsed.
				int last = data.IndexOf(";");
				if(last>0) {
					int len = last-start;
					string mid = data.Substring(start, len);
					if(mid == "MICROTRAK") {  // check for sentinel at the start
						// Stored before parsing, so a line that fails partway is still remembered,
						// and an identical copy is skipped, not retried.
						if(data!=LASTdata) {
							MicroTrak.LASTdata = data;

							start = last+1;
							last = data.IndexOf(";", start);
							if(last>0) {
								len = last-start;
								mid = data.Substring(start, len);
								// Example: "MICROTRAK;12.50;..." gives start 10 and last 15. That
								// makes the token "12.50", so total_area1 becomes 12.5.
								total_area1 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
								start = last+1;
								last = data.IndexOf(";", start);
								if(last>0) {
									len = last-start;
									mid = data.Substring(start, len);
									total_area2 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
									start = last+1;
									last = data.IndexOf(";", start);
									if(last>0) {
										len = last-start;
										mid = data.Substring(start, len);
										total_area3 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
										start = last+1;
										last = data.IndexOf(";", start);
										if(last>0) {
											len = last-start;
											mid = data.Substring(start, len);
											total_volume1 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
											start = last+1;
											last = data.IndexOf(";", start);
											if(last>0) {
												len = last-start;
												mid = data.Substring(start, len);
												total_volume2 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
												start = last+1;
												last = data.IndexOf(";", start);
												if(last>0) {
													len = last-start;
													mid = data.Substring(start, len);
													total_volume3 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
													start = last+1;
													last = data.IndexOf(";", start);
													if(last>0) {
														len = last-start;
														mid = data.Substring(start, len);
														field_area1 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
														start = last+1;
														last = data.IndexOf(";", start);
														if(last>0) {
															len = last-start;
															mid = data.Substring(start, len);
															field_area2 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
															start = last+1;
															last = data.IndexOf(";", start);
															if(last>0) {
																len = last-start;
																mid = data.Substring(start, len);
																field_area3 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																start = last+1;
																last = data.IndexOf(";", start);
																if(last>0) {
																	len = last-start;
																	mid = data.Substring(start, len);
																	field_volume1 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																	start = last+1;
																	last = data.IndexOf(";", start);
																	if(last>0) {
																		len = last-start;
																		mid = data.Substring(start, len);
																		field_volume2 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																		start = last+1;
																		last = data.IndexOf(";", start);
																		if(last>0) {
																			len = last-start;
																			mid = data.Substring(start, len);
																			field_volume3 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																			start = last+1;
																			last = data.IndexOf(";", start);
																			if(last>0) {
																				len = last-start;
																				mid = data.Substring(start, len);
																				tank_volume1 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																				start = last+1;
																				last = data.IndexOf(";", start);
																				if(last>0) {
																					len = last-start;
																					mid = data.Substring(start, len);
																					tank_volume2 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																					start = last+1;
																					last = data.IndexOf(";", start);
																					if(last>0) {
																						len = last-start;
																						mid = data.Substring(start, len);
																						tank_volume3 = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																						start = last+1;
																						last = data.IndexOf(";", start);
																						if(last>0) {
																							len = last-start;
																							mid = data.Substring(start, len);
																							rate1_cal = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																							start = last+1;
																							last = data.IndexOf(";", start);
																							if(last>0) {
																								len = last-start;
																								mid = data.Substring(start, len);
																								rate2_cal = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																								start = last+1;
																								last = data.IndexOf(";", start);
																								if(last>0) {
																									len = last-start;
																									mid = data.Substring(start, len);
																									rate3_cal = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																									start = last+1;
																									last = data.IndexOf(";", start);
																									if(last>0) {
																										len = last-start;
																										mid = data.Substring(start, len);
																										meter_cal = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																										start = last+1;
																										last = data.IndexOf(";", start);
																										if(last>0) {
																											len = last-start;
																											mid = data.Substring(start, len);
																											meter2_cal = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																											start = last+1;
																											last = data.IndexOf(";", start);
																											if(last>0) {
																												len = last-start;
																												mid = data.Substring(start, len);
																												meter3_cal = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																												start = last+1;
																												last = data.IndexOf(";", start);
																												if(last>0) {
																													len = last-start;
																													mid = data.Substring(start, len);
																													// The cast truncates toward zero.
																													rate = (int)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																													start = last+1;
																													last = data.IndexOf(";", start);
																													if(last>0) {
																														len = last-start;
																														mid = data.Substring(start, len);
																														distance = System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																														start = last+1;
																														last = data.IndexOf(";", start);
																														if(last>0) {
																															len = last-start;
																															mid = data.Substring(start, len);
																															// Goes through byte before widening to short, so
																															// numbers outside 0–255 do not come through intact.
																															booms = (byte)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																															start = last+1;
																															last = data.IndexOf(";", start);
																															if(last>0) {
																																len = last-start;
																																mid = data.Substring(start, len);
																																// Sizes are narrowed from double to float.
																																boom1size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																start = last+1;
																																last = data.IndexOf(";", start);
																																if(last>0) {
																																	len = last-start;
																																	mid = data.Substring(start, len);
																																	boom2size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																	start = last+1;
																																	last = data.IndexOf(";", start);
																																	if(last>0) {
																																		len = last-start;
																																		mid = data.Substring(start, len);
																																		boom3size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																		start = last+1;
																																		last = data.IndexOf(";", start);
																																		if(last>0) {
																																			len = last-start;
																																			mid = data.Substring(start, len);
																																			boom4size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																			start = last+1;
																																			last = data.IndexOf(";", start);
																																			if(last>0) {
																																				len = last-start;
																																				mid = data.Substring(start, len);
																																				boom5size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																				start = last+1;
																																				last = data.IndexOf(";", start);
																																				if(last>0) {
																																					len = last-start;
																																					mid = data.Substring(start, len);
																																					boom6size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																					start = last+1;
																																					last = data.IndexOf(";", start);
																																					if(last>0) {
																																						len = last-start;
																																						mid = data.Substring(start, len);
																																						boom7size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																						start = last+1;
																																						last = data.IndexOf(";", start);
																																						if(last>0) {
																																							len = last-start;
																																							mid = data.Substring(start, len);
																																							boom8size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																							start = last+1;
																																							last = data.IndexOf(";", start);
																																							if(last>0) {
																																								len = last-start;
																																								mid = data.Substring(start, len);
																																								boom9size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																								start = last+1;
																																								last = data.IndexOf(";", start);
																																								if(last>0) {
																																									len = last-start;
																																									mid = data.Substring(start, len);
																																									boom10size = (float)System.Convert.ToDouble(mid, CultureInfo.InvariantCulture);
																																									start = last+1;
																																									last = data.IndexOf(";", start);
																																									if(last>0) {
																																										len = last-start;
																																										mid = data.Substring(start, len);
																																										// units and materialtype are stored as raw text;
																																										// materialtype is the last field read.
																																										units = mid;
																																										start = last+1;
																																										last = data.IndexOf(";", start);
																																										if(last>0) {
																																											len = last-start;
																																											mid = data.Substring(start, len);
																																											materialtype = mid;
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
			}
			catch(Exception e) {
				// Any parse error, such as an empty or non-numeric token, lands here; fields set
				// before the bad token keep their new values.
				error.log("ReadMicroTrakDataString(" + data + ") " + e.Message + e.StackTrace);
			}
		}


		/// <summary>
		/// Builds the line ReadMicroTrakDataString parses: device, then 36 values in the same order
		/// it reads them, then name, each followed by ';', and finally "\r\n". Passing "MICROTRAK"
		/// as device makes the result readable by it.
		/// </summary>
		public static string CreateControllerDataString(string device, string name) {
			// Snapshot of four current values, taken on every call before the line is built.
			LASTfield_area1 = field_area1;
			LASTfield_area2 = field_area2;
			LASTfield_volume1 = field_volume1;
			LASTtank_volume1 = tank_volume1;
			string datastring = device + ";";

			// Invariant culture keeps '.' as the decimal mark on any locale, matching the
			// invariant parse on the way back. "0.00" rounds to two decimals, so 3.14159 is
			// written as "3.14" and a round trip loses the rest.
			datastring = datastring + total_area1.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + total_area2.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + total_area3.ToString("0.00", CultureInfo.InvariantCulture) + ";";

			datastring = datastring + total_volume1.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + total_volume2.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + total_volume3.ToString("0.00", CultureInfo.InvariantCulture) + ";";

			datastring = datastring + field_area1.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + field_area2.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + field_area3.ToString("0.00", CultureInfo.InvariantCulture) + ";";

			datastring = datastring + field_volume1.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + field_volume2.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + field_volume3.ToString("0.00", CultureInfo.InvariantCulture) + ";";

			datastring = datastring + tank_volume1.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + tank_volume2.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + tank_volume3.ToString("0.00", CultureInfo.InvariantCulture) + ";";

			datastring = datastring + rate1_cal.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + rate2_cal.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + rate3_cal.ToString("0.00", CultureInfo.InvariantCulture) + ";";

			datastring = datastring + meter_cal.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + meter2_cal.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + meter3_cal.ToString("0.00", CultureInfo.InvariantCulture) + ";";

			// rate and booms are written as whole numbers.
			datastring = datastring + rate.ToString("0", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + distance.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + booms.ToString("0", CultureInfo.InvariantCulture) + ";";

			datastring = datastring + boom1size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + boom2size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + boom3size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + boom4size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + boom5size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + boom6size.ToString("0.00", CultureInfo.InvariantCulture) + ";";

			datastring = datastring + boom7size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + boom8size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + boom9size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			datastring = datastring + boom10size.ToString("0.00", CultureInfo.InvariantCulture) + ";";
			// String.ToString with a format provider returns the same text.
			datastring = datastring + units.ToString(CultureInfo.InvariantCulture) + ";";
			datastring = datastring + materialtype.ToString(CultureInfo.InvariantCulture) + ";";

			// name sits after materialtype and is the only field the reader does not pick up.
			datastring = datastring + name + ";";
			datastring = datastring + "\r\n";
			return datastring;
		}

		/// <summary>
		/// Parses one comma-separated sentence. A start/index cursor walks it: start sits on the
		/// previous comma and index is the next one. start++ then skips the comma, and the token is
		/// the text between. A field is taken only when a comma follows it. Example: "D,123,45,..."
		/// gives the first token "D", then baserate 12.3 from "123" and actual_rate 4.5 from "45".
		/// </summary>
		public static void MicroTrakProcess(string datasequence) {
			try {
				Console.WriteLine("MicroTrakProcess " + datasequence);
				// Inputs of zero or one character are ignored entirely, without logging.
				if(datasequence.Length>1) {
					if(Setup.debug>0||Setup.tempdebug > 0) {
						error.writedebug("MicroTrakProcess(" + datasequence + ")");
					}
					if(CreateLog) {
						string bytes = "";
						for(int i = 0; i<datasequence.Length; i++) {
							// Each char is cast to byte, so a character above 255 keeps only its
							// low eight bits.
							byte abyte = (byte)datasequence[i];
							bytes = bytes + System.Convert.ToString(abyte) + ",";
						}
						// The first entry of a logging run passes true to writetolog, and later
						// ones pass false.
						if(LogStatements == 0) error.writetolog("microtrak.log", "Datetime: " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString(), true);
						else error.writetolog("microtrak.log", "Datetime: " + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString(), false);
						error.writetolog("microtrak.log", datasequence + "\r\n" + bytes + "\r\n", false);
						if(Setup.debug>0||Setup.tempdebug > 0) {
							error.writedebug("Binary:" + bytes);
						}
						LogStatements++;
						// LogStatements counts from zero, so this turns logging off after the
						// 1001st logged sentence.
						if(LogStatements>1000) CreateLog = false;
					}

					// Logging above runs before this check, so a repeated sentence is still
					// logged; only the parsing is skipped.
					if(LastDatasequence.Equals(datasequence)) {
						if(Setup.debug>0||Setup.tempdebug > 0) {
							error.writedebug("MicroTrakProcess DATA SAME AS LAST so return");
						}
						return;
					}

					// If an exception reaches the outer handler, the reset at the end is skipped
					// and processing stays true.
					processing=true;

					int start = 0;
					LastDatasequence = datasequence;
					// start is still 0 here, so data becomes an empty string.
					data = datasequence.Substring(0, start);
					int index = datasequence.IndexOf(",");
					// A comma and a length above 5 are required, and the first token must be
					// exactly "D" or "n"; otherwise nothing is parsed.
					if(index>-1&&datasequence.Length>5) {
						string aDatabit = datasequence.Substring(start, index-start);
						if(aDatabit == "D") {
							start=index;//baserate
							index = datasequence.IndexOf(",", start+1);
							if(index>-1) {
								start++;
								aDatabit=datasequence.Substring(start, index-start);
								// Most D values arrive as tenths: "123" becomes 12.3. An empty or
								// non-numeric token throws to the outer handler.
								baserate = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
								start=index;//actual_rate
								index = datasequence.IndexOf(",", start+1);
								if(index>-1) {
									start++;
									aDatabit=datasequence.Substring(start, index-start);
									// A token containing '<' keeps the previous actual_rate;
									// parsing continues with the next field.
									if(aDatabit.IndexOf("<") == -1) {
										actual_rate = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
									}
									start=index;//speed_cal
									index = datasequence.IndexOf(",", start+1);
									if(index>-1) {
										start++;
										aDatabit=datasequence.Substring(start, index-start);
										speed_cal = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
										start=index;//pressure
										index = datasequence.IndexOf(",", start+1);
										if(index>-1) {
											start++;
											aDatabit=datasequence.Substring(start, index-start);
											pressure = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
											start=index;//flowrate
											index = datasequence.IndexOf(",", start+1);
											if(index>-1) {
												start++;
												aDatabit=datasequence.Substring(start, index-start);
												flowrate = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
												start = index;
												index = datasequence.IndexOf(",", start+1);
												if(index>-1) {
													start++;
													aDatabit = datasequence.Substring(start, index-start);
													// An empty token gives 0. That skips the unit
													// scaling and, with SetBoomSize on, stores 0 as the
													// boom size. This value is not divided by ten.
													float value = 0.0f;

													if(aDatabit.Length>0) {
														value = (float)System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture);
													}

													start = index;
													index = datasequence.IndexOf(",", start+1);
													if(index>-1) {
														start++;
														aDatabit = datasequence.Substring(start, index-start);
														// An empty boom token falls back to lastboom. In
														// that case the status token is not read, so
														// mainONOFF, manual and lastboom keep their values.
														byte boom = lastboom;
														if(aDatabit.Length>0) {
															boom = (byte)System.Convert.ToInt32(aDatabit, System.Globalization.CultureInfo.InvariantCulture);
															start = index;
															index = datasequence.IndexOf(",", start+1);
															if(index>-1) {
																// lastboom changes only when a non-empty boom token
																// is followed by another comma.
																lastboom = boom;
																start++;
																aDatabit = datasequence.Substring(start, index-start);
																byte act = 0;
																if(aDatabit.Length>0) {
																	// Bit value 2 set means mainONOFF false, and bit
																	// value 4 clear means manual true. Example: act 6
																	// (2+4) gives mainONOFF false and manual false; act
																	// 0 gives mainONOFF true and manual true.
																	act = (byte)System.Convert.ToInt32(aDatabit, System.Globalization.CultureInfo.InvariantCulture);
																	if((act&2)>0) mainONOFF = false;
																	else mainONOFF = true;
																	if((act& 4) == 0) manual=true;
																	else manual = false;
																	// Cleared here once the status byte is read; it is
																	// cleared again after the branch anyway.
																	processing = false;
																}
															}
														}
														// boom18 is updated even when SetBoomSize is off.
														boom18 = boom;
														if(value > 0f) {
															if(Setup.unitpref == 1) {
																// With unitpref 1 the value is multiplied by
																// 0.3937008 and divided by ten, e.g. 254 becomes
																// about 10.0.
																value = (float)(value * 0.3937008 / 10);
															}
														}

														// get the boom size
														if(SetBoomSize) {

															// boom is a one-bit mask, from 0x01 for boom1size up
															// to 0x80 for boom8size. Any other value, including
															// a multi-bit mask such as 0x03, matches no case and
															// stores nothing. Boom 1 never changes booms, and a
															// size of 0 never lowers it.
															switch(boom) {
															case 0x01:
																boom1size = value;
																break;
															case 0x02:
																boom2size = value;
																// Only raises booms to 2; it never lowers it.
																if(boom2size>0f && booms < 2) booms = 2;
																break;
															case 0x04:
																boom3size = value;
																// booms takes this boom's number only while every
																// higher boom up to 8 is still zero, so it follows
																// the highest sized boom. Example: a size for 0x08
																// with booms 5–8 empty sets booms to 4.
																if(boom3size>0f&&boom4size==0f&&boom5size==0f&&boom6size==0f&&boom7size==0f&&boom8size==0f) booms = 3;
																break;
															case 0x08:
																boom4size = value; if (boom4size>0f&&boom5size==0f&&boom6size==0f&&boom7size==0f&&boom8size==0f) booms = 4;
																break;
															case 0x10:
																boom5size = value; if (boom5size>0f&&boom6size==0f&&boom7size==0f&&boom8size==0f) booms = 5;
																break;
															case 0x20:
																boom6size = value; if (boom6size>0f&&boom7size==0f&&boom8size==0f) booms = 6;
																break;
															case 0x40:
																boom7size = value; if (boom7size>0f&&boom8size==0f) booms = 7;
																break;
															case 0x80:
																// Boom 8 sets booms to 8 whenever its size is
																// positive.
																boom8size = value; if (boom8size>0f) booms = 8;
																break;
															}
														}

													}

												}
											}
										}
									}
								}
							}
						} else {
							// An "n" sentence carries units, material type, three field areas and
							// three field volumes, all in tenths, and finally tank_volume1.
							if(aDatabit == "n") {
								start=index;//units i.e. US or notUS
								index = datasequence.IndexOf(",", start+1);
								if(index>-1) {
									start++;
									aDatabit=datasequence.Substring(start, index-start);
									// units and materialtype are stored as raw text, unscaled.
									units = aDatabit;
									start=index;//materialtype
									index = datasequence.IndexOf(",", start+1);
									if(index>-1) {
										start++;
										aDatabit=datasequence.Substring(start, index-start);
										materialtype = aDatabit;
										start=index;//field_area1
										index = datasequence.IndexOf(",", start+1);
										if(index>-1) {
											start++;
											aDatabit=datasequence.Substring(start, index-start);

											// Each nested try logs a bad number and stops at that
											// field, keeping the values already stored. The error
											// does not reach the outer handler, so processing is
											// still reset.
											try {
												field_area1 = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
												start=index;//field_area2
												index = datasequence.IndexOf(",", start+1);
												if(index>-1) {
													start++;
													aDatabit=datasequence.Substring(start, index-start);
													try {
														field_area2 = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
														start=index;//field_area3
														index = datasequence.IndexOf(",", start+1);
														if(index>-1) {
															start++;
															aDatabit=datasequence.Substring(start, index-start);
															try {
																field_area3 = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
																start=index;//field_volume1
																index = datasequence.IndexOf(",", start+1);
																if(index>-1) {
																	start++;
																	aDatabit=datasequence.Substring(start, index-start);
																	try {
																		field_volume1 = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
																		start=index;//field_volume2
																		index = datasequence.IndexOf(",", start+1);
																		if(index>-1) {
																			start++;
																			aDatabit=datasequence.Substring(start, index-start);
																			try {
																				field_volume2 = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
																				start=index;//field_volume3
																				index = datasequence.IndexOf(",", start+1);
																				if(index>-1) {
																					start++;
																					aDatabit=datasequence.Substring(start, index-start);
																					try {
																						field_volume3 = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture)/10d;
																						start=index;//tank_volume1
																						index = datasequence.IndexOf(",", start+1);
																						// tank_volume1 is read only when no comma follows
																						// the field_volume3 token. It runs to the end of the
																						// string and is not divided by ten. Example:
																						// "...,75,1200" gives field_volume3 7.5 and
																						// tank_volume1 1200; a trailing comma leaves
																						// tank_volume1 unchanged.
																						if(index == -1) {
																							start++;
																							aDatabit=datasequence.Substring(start);
																							try {
																								tank_volume1 = System.Convert.ToDouble(aDatabit, System.Globalization.CultureInfo.InvariantCulture);
																							} catch(Exception e1) {
																								error.log(e1.Message + e1.StackTrace + " error in MicroTrakProcess data=" + datasequence);
																							}
																						}

																					} catch(Exception e1) {
																						error.log(e1.Message + e1.StackTrace + " error in MicroTrakProcess data=" + datasequence);
																					}
																				}

																			} catch(Exception e1) {
																				error.log(e1.Message + e1.StackTrace + " error in MicroTrakProcess data=" + datasequence);
																			}
																		}

																	} catch(Exception e1) {
																		error.log(e1.Message + e1.StackTrace + " error in MicroTrakProcess data=" + datasequence);
																	}
																}

															} catch(Exception e1) {
																error.log(e1.Message + e1.StackTrace + " error in MicroTrakProcess data=" + datasequence);
															}
														}

													} catch(Exception e1) {
														error.log(e1.Message + e1.StackTrace + " error in MicroTrakProcess data=" + datasequence);
													}
												}

											} catch(Exception e1) {
												error.log(e1.Message + e1.StackTrace + " error in MicroTrakProcess data=" + datasequence);
											}
										}

									}
								}
							}  // end n
						}
					}

					// Reached after either branch and after an unmatched first token.
					processing = false;
				}
			}
			catch(Exception e) {
				// Catches errors from the D branch and from the logging code. LastDatasequence is
				// already set, so an identical sentence after a failure is ignored.
				error.log("MicroTrakProcess " + e.Message + "\n" + datasequence + "\n" + e.StackTrace);
			}
		}
	}
}
