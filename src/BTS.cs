/*
 * Holds five static Bluetooth connection slots (weather, autosteer, equipment, equipment write,
 * GPS) and one check per slot that reports whether that link can be used. Each check returns false
 * when the connection object or its socket is null. It returns true only when the socket reports
 * Connected and the connection status is Listening.
 */
namespace ZALRERIX.GPS
{
	/// <summary>
	/// the properties
	/// </summary>
	class BTS
	{
        /// <summary>
        /// The fields are public and static, so any code may replace or null a connection, and the
        /// checks read them afresh on every call.
        /// </summary>
        public static btConnection WeatherBT;
        public static btConnection AutosteerBT;
        public static btConnection EquipmentBT;
        public static btConnection EquipmentWriteBT;
        public static btConnection GpsBT;

        public static bool WeatherIsConnected()
        {
            if (WeatherBT == null) return false;
            if (WeatherBT._btSok == null) return false;
            return (WeatherBT._btSok.Connected && WeatherBT._BTStatus == btStatus.Listening);
        }
        public static bool AutoSteerIsConnected()
        {
            if (AutosteerBT == null) return false;
            if (AutosteerBT._btSok == null) return false;
            return (AutosteerBT._btSok.Connected && AutosteerBT._BTStatus == btStatus.Listening);
        }
        public static bool EquipmentIsConnected()
        {
            if (EquipmentBT == null) return false;
            if (EquipmentBT._btSok == null) return false;
            return (EquipmentBT._btSok.Connected && EquipmentBT._BTStatus == btStatus.Listening);
        }
        public static bool EquipmentWriteIsConnected()
        {
            // This is the same test as the other checks, written as one short-circuit expression
            // so that the null tests guard the member reads.
            return (EquipmentWriteBT != null && EquipmentWriteBT._btSok != null && EquipmentWriteBT._btSok.Connected && EquipmentWriteBT._BTStatus == btStatus.Listening);
        }
        public static bool GpsIsConnected()
        {
            if (GpsBT == null) return false;
            if (GpsBT._btSok == null) return false; 
            return (GpsBT._btSok.Connected && GpsBT._BTStatus == btStatus.Listening);
        }
	}
}
