/*
 * Holds one piece of equipment's configuration as a mutable value type: working width, ten boom
 * widths with their inline and side offsets, colors and sequencing flags, serial and Bluetooth
 * port settings, auto-boom timing, and running acre, time and cost counters. The constructor fills
 * every field, taking name, sizes, operation and boom widths from its arguments and giving the
 * rest fixed starting values. Being a struct, assigning it copies all fields, so edits made to a
 * copy do not reach the stored instance.
 */
using System;

namespace ZALRERIX.GPS
{
	/// <summary>
	/// Equipment properties
	/// </summary>
	public struct equipmentstruc
	{
		/// <summary>
		/// Backing store for the name property; in this struct only the constructor and that
		/// property's setter write it.
		/// </summary>
		private string pname;
		public float equipsize;
		/// <summary>
		/// Filled only by the constructor from equipsize, so changing equipsize afterwards leaves
		/// this value as it was unless something sets it again.
		/// </summary>
		public double equipsizeinmeter;
		public float calcsize;
		public string operation;
		public float boom1;
		public float boom2;
		public float boom3;
		public float boom4;
		public float boom5;
		public float boom6;
		public float boom7;
		public float boom8;
		public float boom9;
		public float boom10;
		/// <summary>
		/// Starts at 0 whatever boom widths are passed in, so the count of booms has to be set
		/// separately after construction.
		/// </summary>
		public short nobooms;
		public double offsetinline;
		public double offsetsite;
		public double offsetinlineinmeter;
		public int wiredmain;
		public int boomonat12Volt;
		public int mainonat12Volt;
		public int device;
		public int deviceWrite;
		public int autosteer;
		public int velocity;
		public int steps;
		public double degreeperturn;
		public byte boomONOFFdisplay;
		public byte colorchange;
		public int ratechange;
		public int comport;
		public int baudrate;
		public int comportWrite;
		public int baudrateWrite;
		public int autoboom;
		public int autoboomONtime;
		public int autoboomOFFtime;
		public double AcreCounter;
		public TimeSpan TimeCounter;
		public double cost;
		public bool interfaceboxsameport;
		public int checkio;
		public bool boomsinsequence;
		public float offboom1;
		public float offboom2;
		public float offboom3;
		public float offboom4;
		public float offboom5;
		public float offboom6;
		public float offboom7;
		public float offboom8;
		public float offboom9;
		public float offboom10;
		public float offsideboom1;
		public float offsideboom2;
		public float offsideboom3;
		public float offsideboom4;
		public float offsideboom5;
		public float offsideboom6;
		public float offsideboom7;
		public float offsideboom8;
		public float offsideboom9;
		public float offsideboom10;
		public bool b12seq;
		public bool b23seq;
		public bool b34seq;
		public bool b45seq;
		public bool b56seq;
		public bool b67seq;
		public bool b78seq;
		public bool b89seq;
		public bool b910seq;
		public float delayON;
		public float delayOFF;
		public byte colboom1;
		public byte colboom2;
		public byte colboom3;
		public byte colboom4;
		public byte colboom5;
		public byte colboom6;
		public byte colboom7;
		public byte colboom8;
		public byte colboom9;
		public byte colboom10;
		public long BTAddress;
		public long BTAddressWrite;
		public string BTAddressName;
		public string BTAddressWriteName;
		public byte UseBT;

		/// <summary>
		/// The parameterless struct default leaves every field zero, false or null, so velocity 60,
		/// steps 30, degreeperturn 20 and the other nonzero starting values exist only when this
		/// constructor is used.
		/// </summary>
		public equipmentstruc(string name,float pequipsize,float pcalcsize,string poperation,float pboom1,float pboom2,float pboom3,float pboom4,float pboom5,float pboom6,float pboom7,float pboom8,float pboom9,float pboom10)
		{
			pname=name;
			operation=poperation;
			boom1=pboom1;
			boom2=pboom2;
			boom3=pboom3;
			boom4=pboom4;
			boom5=pboom5;
			boom6=pboom6;
			boom7=pboom7;
			boom8=pboom8;
			boom9=pboom9;
			boom10=pboom10;
			nobooms=0;
			delayON=0;
			delayOFF=0;
			calcsize=pcalcsize;
			equipsize=pequipsize;
			// Example: a 30 ft width gives 30 * 0.3048 = 9.144 m; the float is widened to double
			// for the product.
			equipsizeinmeter=pequipsize*0.3048;		// feet to meter
			offsetinline=0;
			offsetinlineinmeter=0;
			wiredmain=0;
			boomonat12Volt=0;
			mainonat12Volt=0;
			offsetsite=0;
			device=0;
			autosteer=0;
			boomONOFFdisplay=0;
			velocity=60;
			steps=30;
			degreeperturn=20;
			colorchange=0;
			ratechange=10;
			deviceWrite=0;
			comport=0;
			baudrate=0;
			comportWrite=0;
			baudrateWrite=0;
			autoboom=0;
			autoboomONtime=2;
			autoboomOFFtime=0;
			AcreCounter=0;
			TimeCounter=new TimeSpan();
			cost=0;
			// Starting values that differ from zero: interface box on the same port, checkio 1 and
			// booms switched in sequence.
			interfaceboxsameport=true;
			checkio=1;
			boomsinsequence=true;
			offboom1=0;
			offboom2=0;
			offboom3=0;
			offboom4=0;
			offboom5=0;
			offboom6=0;
			offboom7=0;
			offboom8=0;
			offboom9=0;
			offboom10=0;
			offsideboom1=0;
			offsideboom2=0;
			offsideboom3=0;
			offsideboom4=0;
			offsideboom5=0;
			offsideboom6=0;
			offsideboom7=0;
			offsideboom8=0;
			offsideboom9=0;
			offsideboom10=0;
			b12seq=false;
			b23seq=false;
			b34seq=false;
			b45seq=false;
			b56seq=false;
			b67seq=false;
			b78seq=false;
			b89seq=false;
			b910seq=false;
			colboom1=0;
			colboom2=0;
			colboom3=0;
			colboom4=0;
			colboom5=0;
			colboom6=0;
			colboom7=0;
			colboom8=0;
			colboom9=0;
			colboom10=0;
			BTAddress=0;
			UseBT=0;
			BTAddressWrite=0;
			BTAddressName="";
			BTAddressWriteName="";
		}

		/// <summary>
		/// Wraps pname; get and set pass the value through unchanged, including null.
		/// </summary>
		public string name
		{				
			get
			{
				return pname;
			}
			set
			{
				pname=value;
			}
		}
	}
}
