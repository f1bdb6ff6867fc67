using System;
using System.Runtime.InteropServices;

namespace ZALRERIX.GPS
{
	#region Structs
	/// One point in the GPS-file; logging-file and cursor
	[Serializable]
	[StructLayout(LayoutKind.Sequential,Pack=1)]
	public struct gpspoint
		{
			/// <summary>
			/// Sequential with Pack=1 lays fields out in declaration order without padding, so
			/// moving or inserting a field changes the unmanaged layout; as the type is
			/// Serializable, renaming one also affects binary data written earlier.
			/// </summary>
			public	  byte		equiponoff;		// equipment on/off (0=off, any=on)
			public	  double	longitude;		// longitude
			public	  float		altitude;		// altitude
			public	  DateTime	datetime;		// date/time of gps signal
			public	  double	latitude;		// latitude
			public	  float		equipsize;		// equipment width (meters)
			public    string    line;	//Tag for Mapper. D:line, P:point, L:log. First char should designate type!
			public    string    note;	//Mapper tag-string containing extra info like point ID-number
			public	  ushort	notenumber;		// point number
			public    byte      color;			// Additional color - line color not really in use any more, but serves as spare
			public    byte      color2;			// Polygon - Polygon Fill-option otherwise spare
			public    byte      boom18;			// writes GPS-data out while sprayer boom is turned on
			public    byte      boom28;			// Not in use, but keep it as spare entry
			public    short     equipmentID;	// ID of last active equipment
			public	  float		speed;			// speed of the last recording.
			public	  float		angle;			// direction/compass-angle of the last recording.
			public	  float		rawangle;		// same as compass-angle, but for raw stored movement-data
			public	  float		equipangle;		// equipment-angle (inverted compass-angle)
			public	  double    receiverlat;	// latitude from receiver, not corrected for offsets
			public	  double    receiverlon;	// longitude from receiver, not corrected for offsets
			public	  double    latitude1;		// latitude corners of point (forming a bounding box)
			public	  double    latitude2;
			public	  double    longitude1;		// longitude corners of point
			public	  double    longitude2;
			public    double    latoffset;		// offset-latitude, (added to receiver-lat)
			public    double    lonoffset;		// offset-longitude, (added to receiver-lon)
			public	  double	val1;			// additional values, initially used for rate-control on point-data
			public	  double	val2;
			public	  double	val3;
			public	  int		offsetposition;	// offset-position. lat/lon of offset, (not tested).
			public	  float		dilution;		// quality-dilution (shown as HDOP)
			public	  float		correctionage;	// age of differential correction
			public	  int		gpsquality;		// gps-mode
			public	  byte		satinview;		// number of satellites in view
			public	  float		VDOP;			// vertical dilution of precision
			public	  float		HDOP;			// horizontal dilution of precision
			public	  float		PDOP;			// positional dilution of precision

			/// <summary>Point can be initialized with position </summary>
			public gpspoint(double lat, double lon)
			{
				// A struct constructor must assign every field before it returns, so a new field
				// has to be set in both constructors.
				latitude			= lat;
				longitude			= lon;
				receiverlat			= lat;
				receiverlon			= lon;
				latoffset			= (float) lat;
				lonoffset			= (float) lon;
				altitude			= 0;
				// Stamped with the local clock at construction, not with a receiver time.
				datetime			= DateTime.Now;
				equiponoff			= 0;
				// New points default to a 10 m working width with the equipment off.
				equipsize			= 10;
				// New points are tagged as log points.
				line				= "L";
				note				= "";
				boom18				= 0;
				boom28				= 0;
				offsetposition		= 0;
				color				= 0;
				color2				= 0;
				// Equipment ID and the three angles start at -1, which keeps an unset value apart
				// from a real 0.
				equipmentID			= -1;
				speed				= 0;
				angle				= -1;
				rawangle			= -1;
				equipangle			= -1;
				// The corner box starts collapsed onto the point, zero size in both directions.
				latitude1			= lat;
				longitude1			= lon;
				latitude2			= lat;
				longitude2			= lon;
				notenumber			= 0;
				val1				= 0;
				val2				= 0;
				val3				= 0;
				gpsquality			= 0;
				correctionage		= 0;
				dilution			= 0;
				satinview			= 0;
				HDOP				= 0;
				PDOP				= 0;
				VDOP				= 0;
			}
			/// <summary>Point can be initialized with position,altitude and time</summary>
			public gpspoint(double lat, double lon, float alt, DateTime pdatetime)
			{
				latitude		= lat;
				longitude		= lon;
				receiverlat		= lat;
				receiverlon		= lon;
				latoffset		= (float) lat;
				lonoffset		= (float) lon;
				altitude		= alt;
				// Unlike the two-argument form, the time comes from the caller and the altitude is
				// kept.
				datetime		= pdatetime;
				equiponoff		= 0;
				equipsize		= 10;
				line			= "L";
				note			= "";
				boom18			= 0;
				boom28			= 0;
				HDOP			= 0;
				PDOP			= 0;
				VDOP			= 0;
				color			= 0;
				color2			= 0;
				equipmentID		= -1;
				speed			= 0;
				angle			= -1;
				rawangle		= -1;
				equipangle		= -1;
				latitude1		= lat;
				longitude1		= lon;
				latitude2		= lat;
				longitude2		= lon;
				notenumber		= 0;
				val1			= 0;
				val2			= 0;
				val3			= 0;
				offsetposition	= 0;
				gpsquality		= 0;
				correctionage	= 0;
				dilution		= 0;
				satinview		= 0;
				HDOP			= 0;
				PDOP			= 0;
				VDOP			= 0;
			}
		}
	#endregion
}
