/*
 * Holds a record of manually entered job details (operator, up to three products and rates,
 * target, weather, field and customer data), writes it as a semicolon-delimited string and parses
 * such a string back into one shared static instance. readmetadata collects stream lines up to a
 * closing METADATA tag and hands the joined text to readmetadatastring, which fills
 * metadata.lastmetadata field by field. LH5000 builds outgoing byte commands with an additive
 * checksum, tracks an on/off flag from incoming frames and can log raw frames. State is shared
 * through public static fields, so callers read lastmetadata or the LH5000 flags after the
 * relevant call returns.
 */
using System ;
using System.IO ;
using System.Collections;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Every descriptive value is kept as a string, so rates, temperatures and densities are never
	/// parsed or validated here.
	/// </summary>
	public struct MetadataManual
	{
		public string Operator ;
		/// <summary>
		/// Written by createmetadatastring as short date plus short time in the current culture,
		/// but readmetadatastring skips that field, so a parse never changes it.
		/// </summary>
		public DateTime set;
		/// <summary>
		/// Starts at -1 from the constructor; neither recordref nor recordENDref is part of the
		/// serialized string.
		/// </summary>
		public int recordref ;
		public int recordENDref ;
		public string Product1 ;
		public string Product2 ;
		public string Product3 ;
		public string Product1Rate ;
		public string Product2Rate ;
		public string Product3Rate ;
		public string Target ;	
		public string TargetDensity ;
		public string TargetStage ;
		public string Temperature ;
		public string Humidity ;
		public string Wind ;
		public string Weatherstation ;
		public string WindGust ;
		public string Weathernotes ;
		public string Moisture ;
		public string Precipitation ;
		public string Notes ;
		public string Customer ;
		public string Address ;
		public string Soiltype ;
		public string Watersource ;

		/// <summary>
		/// Every string other than Operator is set to "", so a fresh value has no null text fields,
		/// and set is stamped with the current local time.
		/// </summary>
		public MetadataManual(string pOperator)
		{
			Operator =pOperator;
			Product1 ="";
			Product2 ="";
			Product3 ="";
			Product1Rate ="";
			Product2Rate ="";
			Product3Rate ="";
			Target ="";
			Humidity="";
			Wind ="";
			Weathernotes="";
			Weatherstation="";
			WindGust="";
			Moisture ="";
			Precipitation ="";
			Notes="";
			set=DateTime.Now ;
			recordref =-1 ;
			Temperature="";
			recordENDref =0 ;
			Customer ="";
			Address ="";
			Soiltype ="";
			TargetDensity ="";
			TargetStage ="";
			Watersource ="";
		}
			
	}



	public class metadata
	{
		public static ArrayList MetadataArray=new ArrayList();
		/// <summary>
		/// Target of readmetadatastring; because it is a struct held in a static field, fields are
		/// overwritten in place, and any field a parse does not reach keeps its earlier value.
		/// </summary>
		public static MetadataManual lastmetadata =new MetadataManual ("");
        /// <summary>
		/// Main method for random record read back from map.
		/// </summary>
		public static void readmetadata( StreamReader fstream)
		{
			// Any failure, including a null stream, is logged and swallowed, so the caller gets no
			// signal that parsing did not happen.
			try{
			string mdatastring ="";
			string readstr="";
			bool EOL=false;
			int z =0;
			// Reads line by line until a line holds the closing tag; if the stream ends first,
			// whatever was gathered is still parsed.
			while (EOL==false)
			{
				readstr=fstream .ReadLine();
				if (readstr==null)
				{break;}
				z=readstr.IndexOf("</METADATA>");
				if (z>-1)
				{
					// Only text before the tag is kept; anything after it on the same line is
					// dropped.
					readstr=readstr.Substring(0,z);
					EOL=true;
				}
				// Lines are joined with no separator, so "Ann;Se" followed by "ed;" yields
				// "Ann;Seed;" and a value split across lines rejoins directly.
				mdatastring+=readstr;
			}

			readmetadatastring(mdatastring);

        }
			catch (Exception ex)
			{
				error.log(ex.ToString()+"\n"+ex.StackTrace );
			}
		}
		
		/// <summary>
		/// Creates the metadata string from a given metadata structure. 
		/// </summary>
		public static string createmetadatastring(MetadataManual md)
		{
			string mdstring="";
			// Order here differs from the struct's declaration order and readmetadatastring must
			// follow it exactly: Operator, the three product/rate pairs, Target, Temperature,
			// Humidity, Wind, Weathernotes, Moisture, Precipitation, Notes, Customer, Address,
			// TargetDensity, TargetStage, Soiltype, Watersource, date, Weatherstation, WindGust.
			// Each of the 24 fields ends with ';', and a value containing ';' shifts every later
			// field.
			mdstring=	md.Operator+";"+
			md.Product1 +";"+
			md.Product1Rate +";"+
			md.Product2 +";"+
			md.Product2Rate +";"+
			md.Product3 +";"+
			md.Product3Rate +";"+
			md.Target +";"+
			md.Temperature +";"+
			md.Humidity+";"+
			md.Wind+";"+
			md.Weathernotes+";"+
			md.Moisture+";"+
			md.Precipitation+";"+
			md.Notes+";"+
			md.Customer+";"+
			md.Address+";"+
			md.TargetDensity+";"+
			md.TargetStage+";"+
			md.Soiltype+";"+
			md.Watersource+";"+
			md.set.ToShortDateString()+" "+md.set.ToShortTimeString()+";"+
			md.Weatherstation+";"+
			md.WindGust+";";

			return mdstring;
		}

		/// <summary>
		/// Read metadata string data from extended character format and retrieve parameters 
		/// Meta data field separator is a semi comma. Do not add additional semi comma as they
		/// will be considered as next item required.
		/// </summary>
		private static void  readmetadatastring(string mdata)
		{
			try
			{
				//operator
				int startIndex =0;
				int separator =0;
				int length=0;
				string tmpStr ="";
				
				// Only this first test accepts index 0, so an empty Operator (text starting with
				// ';') is still read; later searches start at 1 or more, so their "> 0" tests
				// simply mean a separator was found.
				separator =mdata.IndexOf(";");
				if (separator > -1)
				{
						// Example: for "Ann;Urea;50;" the separator is at 3, so Operator is
						// Substring(0,3) "Ann" and startIndex becomes 4; the next separator at 8
						// gives Product1 "Urea" with length 4.
						length = separator - startIndex;
						tmpStr= mdata.Substring(startIndex, length);
						lastmetadata.Operator  = tmpStr;
						startIndex = separator + 1;
					
						//Product1
						separator = mdata.IndexOf(";", startIndex);
						// Each field is read only if every earlier one was, so parsing stops at
						// the first missing ';' and leaves the remaining fields of lastmetadata
						// unchanged.
						if (separator > 0)
						{
							length = separator - startIndex;
							tmpStr = mdata.Substring(startIndex, length);
							lastmetadata.Product1 = tmpStr;
							startIndex = separator + 1;

							//Product1Rate
							separator = mdata.IndexOf(";", startIndex);
							if (separator > 0)
							{
								length = separator - startIndex;
								tmpStr = mdata.Substring(startIndex, length);
								lastmetadata.Product1Rate = tmpStr;
								startIndex = separator + 1;

								//Product2
								separator = mdata.IndexOf(";", startIndex);
								if (separator > 0)
								{
									length = separator - startIndex;
									tmpStr= mdata.Substring(startIndex, length);
									lastmetadata.Product2  = tmpStr;
									startIndex = separator + 1;

									//Product2Rate
									separator = mdata.IndexOf(";", startIndex);
									if (separator > 0)
										{
											length = separator - startIndex;
											tmpStr = mdata.Substring(startIndex, length);
											lastmetadata.Product2Rate = tmpStr;
											startIndex = separator + 1;

											//Product3
											separator = mdata.IndexOf(";", startIndex);
											if (separator > 0)
											{
												length = separator - startIndex;
												tmpStr = mdata.Substring(startIndex, length);
												lastmetadata.Product3 = tmpStr;
												startIndex = separator + 1;

												//Product3Rate
												separator = mdata.IndexOf(";", startIndex); 
												if (separator > 0)
												{
													length = separator - startIndex;
													tmpStr = mdata.Substring(startIndex, length);
													lastmetadata.Product3Rate = tmpStr;
													startIndex = separator + 1;
												
													//Target
													separator = mdata.IndexOf(";", startIndex);
													if (separator > 0)
													{
														length = separator - startIndex;
														tmpStr = mdata.Substring(startIndex, length);
														lastmetadata.Target = tmpStr;
														startIndex = separator + 1;

														//Temperature
														separator = mdata.IndexOf(";", startIndex);
														if (separator > 0)
														{
															length = separator - startIndex;
															tmpStr = mdata.Substring(startIndex, length);
															lastmetadata.Temperature = tmpStr;
															startIndex = separator + 1;

															//Humidity
															separator = mdata.IndexOf(";", startIndex);
															if (separator > 0)
															{
																length = separator - startIndex;
																tmpStr = mdata.Substring(startIndex, length);
																lastmetadata.Humidity = tmpStr;
																startIndex = separator + 1;

																//Wind
																separator = mdata.IndexOf(";", startIndex);
																if (separator > 0)
																{
																	length = separator - startIndex;
																	tmpStr = mdata.Substring(startIndex, length);
																	lastmetadata.Wind = tmpStr;
																	startIndex = separator + 1;
																
																	//Weathernotes
																	separator = mdata.IndexOf(";", startIndex);
																	if (separator > 0)
																	{
																		length = separator - startIndex;
																		tmpStr = mdata.Substring(startIndex, length);
																		lastmetadata.Weathernotes = tmpStr;
																		startIndex = separator + 1;

																		//Moisture
																		separator = mdata.IndexOf(";", startIndex);
																		if (separator > 0)
																		{
																			length = separator - startIndex;
																			tmpStr = mdata.Substring(startIndex, length);
																			lastmetadata.Moisture = tmpStr;
																			startIndex = separator + 1;

																			//Precipitation
																			separator = mdata.IndexOf(";", startIndex);
																			if (separator > 0)
																			{
																				length = separator - startIndex;
																				tmpStr = mdata.Substring(startIndex, length);
																				lastmetadata.Precipitation = tmpStr;
																				startIndex = separator + 1;

																				//Notes
																				separator = mdata.IndexOf(";", startIndex);
																				if (separator > 0)
																				{
																					length = separator - startIndex;
																					tmpStr = mdata.Substring(startIndex, length);
																					lastmetadata.Notes = tmpStr;
																					startIndex = separator + 1;

																					//Customer
																					separator = mdata.IndexOf(";", startIndex);
																					if (separator > 0)
																					{
																						length = separator - startIndex;
																						tmpStr = mdata.Substring(startIndex, length);
																						lastmetadata.Customer  = tmpStr;
																						startIndex = separator + 1;

																						// The unlabelled steps below read Address,
																						// TargetDensity, TargetStage, Soiltype and
																						// Watersource, matching createmetadatastring's
																						// order.
																						separator = mdata.IndexOf(";", startIndex);
																						if (separator > 0)
																						{
																							length = separator - startIndex;
																							tmpStr = mdata.Substring(startIndex, length);
																							lastmetadata.Address = tmpStr;
																							startIndex = separator + 1;

																							separator = mdata.IndexOf(";", startIndex);
																							if (separator > 0)
																							{
																								length = separator - startIndex;
																								tmpStr = mdata.Substring(startIndex, length);
																								lastmetadata.TargetDensity  = tmpStr;
																								startIndex = separator + 1;


																								separator = mdata.IndexOf(";", startIndex);
																								if (separator > 0)
																								{
																									length = separator - startIndex;
																									tmpStr = mdata.Substring(startIndex, length);
																									lastmetadata.TargetStage  = tmpStr;
																									startIndex = separator + 1;



																									separator = mdata.IndexOf(";", startIndex);
																									if (separator > 0)
																									{
																										length = separator - startIndex;
																										tmpStr = mdata.Substring(startIndex, length);
																										lastmetadata.Soiltype   = tmpStr;
																										startIndex = separator + 1;

																										separator = mdata.IndexOf(";", startIndex);
																										if (separator > 0)
																										{
																											length = separator - startIndex;
																											tmpStr = mdata.Substring(startIndex, length);
																											lastmetadata.Watersource   = tmpStr;
																											startIndex = separator + 1;

																											// Weatherstation and WindGust are read after the
																											// date field, which is skipped here and never stored.
																											separator = mdata.IndexOf(";", startIndex);
																											// If no separator follows, startIndex is unchanged
																											// and the next search also fails, so Weatherstation
																											// and WindGust are left as they were.
																											if (separator > 0) startIndex = separator + 1;
																											separator = mdata.IndexOf(";", startIndex);
																											if (separator > 0)
																											{
																												length = separator - startIndex;
																												tmpStr = mdata.Substring(startIndex, length);
																												lastmetadata.Weatherstation = tmpStr;
																												startIndex = separator + 1;

																												separator = mdata.IndexOf(";", startIndex);
																												if (separator > 0)
																												{
																													length = separator - startIndex;
																													tmpStr = mdata.Substring(startIndex, length);
																													// Text after the last separator is ignored.
																													lastmetadata.WindGust  = tmpStr;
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
			{error.log(ex.ToString()+"\n"+ex.StackTrace );}
		}
	}
	/// <summary>
	/// Static state for one serial device: command frames are built by GetLH5000cmd and incoming
	/// frames are handled by Process, which updates mainONOFF and the processing and Ready flags.
	/// </summary>
	public class LH5000
	{
		public static bool mainONOFF = false;
		public static string softwareid = "";
		public static double workwidth = 0;
		public static byte[] LH5000V4_SERIAL_ACTUAL_IMPLEMENT_STATUS = new byte[] { 0x21, 0x01, 0x00 };
		public static byte[] LH5000V4_SERIAL_ACTUAL_WORK_WIDTH = new byte[] { 0x1e, 0x01, 0x00 };
		public static double actual_rate =0;
		public static double lastactual_rate =0;
		public static byte lastcolor =0;

		/// <summary>
		/// Sums all bytes into a byte, which wraps modulo 256 in the default unchecked context:
		/// {0x21,0x01,0x00} gives 0x22, and 0xF0 plus 0x20 gives 0x10.
		/// </summary>
		private static byte Checksum(byte[] mdata)
		{
			byte c= 0 ;
			for (int i=0;i<mdata.Length ;i++)
				c+=(mdata[i]);
			return c;
		}
		/// <summary>
		/// Each byte becomes one char of the same code (0 to 255) and the checksum is appended, so
		/// a 3-byte frame yields a 4-char string, e.g. {0x1e,0x01,0x00} ends with 0x1f.
		/// </summary>
		public static string GetLH5000cmd(byte[] mdata, int data)
		{
			string msg ="";
			byte checksum = Checksum(mdata);
			for (int i = 0; i < mdata.Length; i++)
			{
				msg += (char)mdata[i];
			}
			msg += (char)checksum;
			return msg;
		}
		/// <summary>
		/// True only while Process runs; Ready is set at the end of Process and not reset here.
		/// </summary>
		public static bool processing =false;
		public static bool Ready = false;
		/// <summary>
		/// mdata must hold at least four bytes and nobytes must not exceed its length, since
		/// indexes past the end throw and nothing here catches them.
		/// </summary>
		public static void Process(byte[] mdata, int nobytes)
		{
			processing = true;
			// Only frames whose second and third bytes are 0x21 and 0x01 change mainONOFF: a
			// fourth byte of 0x01 sets it, 0x23 clears it, and any other value leaves it as it
			// was.
			if ((mdata[2] == 0x01) && (mdata[1] == 0x21))
			{
				if (mdata[3] == 0x01) mainONOFF = true;
				if (mdata[3] == 0x23) mainONOFF = false;
			}
			
			if (MicroTrak.CreateLog )
			{
				string msg = "";
				for (int i1 = 0; i1 < nobytes; i1++)
				{
					byte value1 = mdata[i1];
					// Bytes are written as decimal values each followed by a comma, so {33,1,1}
					// logs "33,1,1,".
					msg = msg + Convert.ToString(value1) +",";
				}
				// The first entry is written with the flag true and every later one with false.
				if (MicroTrak.LogStatements ==0)
				error.writetolog ("LH5000.log","Datetime: " + DateTime.Now.ToLongDateString() + " " +
					DateTime.Now.ToLongTimeString(),true);
				else
					error.writetolog ("LH5000.log","Datetime: " + DateTime.Now.ToLongDateString() + " " +
					DateTime.Now.ToLongTimeString(),false);
				error.writetolog("LH5000.log", msg + "\r\n",false);
				if (Setup.debug>0 || Setup.tempdebug >0)
				{
					error.writedebug ("Binary:" + msg );

				}
				MicroTrak.LogStatements += 1;
				// Starting from zero, frames are logged while the counter runs 0 to 1000, so 1001
				// frames are written before logging switches itself off.
				if (MicroTrak.LogStatements > 1000)  MicroTrak.CreateLog = false ; 
			}
			// If anything above throws, processing stays true and Ready is not set.
			processing = false;
			Ready = true;
		}
	}

}
