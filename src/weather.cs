// Weather-station values of the running session (current, last shown and last recorded) and the wind arithmetic.
using System;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// The reading as last prepared for display and the metadata record (frmmain.weatherData).
    /// </summary>
    public class WeatherInfo
    {
        public int BarometricPressure;
        public DateTime DataTime;
        public double OutsideHumidity;
        public string OutsideHumidityText;
        public double OutsideTemperature;
        public string OutsideTemperatureText;
        public double WindDirection;
        public string WindDirectionText;
        public double WindGust;
        public double WindSpeed;
        public string WindSpeedText;
    }

    /// <summary>
    /// Values of the weather station (serial, Bluetooth or web), in the unit of Setup.Weatherunit:
    /// C and km/h for "metric", F and mph otherwise. Nothing is persisted.
    /// </summary>
    public static class weather
    {
        public static float CurrentOutsideTemperature;
        public static int CurrentOutsideHumidity;
        public static int CurrentWindSpeed;
        public static double CurrentWindGust;
        public static int WindDirection;        // degrees the wind comes from, relative to the station
        public static int BarometricPressure;
        public static DateTime DataTime;
        public static WeatherInfo LastWeatherInfo = new WeatherInfo();
        public static DateTime LastRecordedDateTime;
        public static double LastRecordedTemperature;
        public static double LastRecordedWindSpeed;
        public static int TotalErrors;

        static readonly string[] compasspoints = { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE",
            "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };

        /// <summary>
        /// The 16-point compass name of a direction in degrees, e.g. 100 gives "E", 350 gives "N".
        /// </summary>
        public static string WindDirectionText(int degrees)
        {
            int d = ((degrees % 360) + 360) % 360;
            return compasspoints[(int)Math.Round(d / 22.5) % 16];
        }

        /// <summary>
        /// Turns the station's wind direction into a direction over ground: the station's front
        /// faces (mount % 4) * 90 degrees from the vehicle's front (0 front, 1 right, 2 back,
        /// 3 left; 4..7 the same on a moving vehicle), and the vehicle faces compass degrees.
        /// </summary>
        public static double AdjustedWindDirection(int mount, double compass)
        {
            double d = WindDirection + (mount % 4) * 90 + compass;
            return ((d % 360) + 360) % 360;
        }

        /// <summary>
        /// True wind from the wind measured on a moving vehicle. The driving adds a head wind of
        /// the vehicle speed from the heading; it is taken off as vectors. Directions are where the
        /// wind comes from, in compass degrees; speedkmh is converted to mph when the weather unit
        /// is not metric.
        /// </summary>
        public static void TrueWind(int apparentspeed, double apparentdirection, double heading, double speedkmh, ref double truespeed, ref double truedirection)
        {
            double v = speedkmh;
            if (Setup.Weatherunit != "metric") v = speedkmh * 0.621371192;
            double a = apparentdirection * Math.PI / 180.0;
            double h = heading * Math.PI / 180.0;
            // Air movement (towards) seen on the vehicle plus the vehicle's own movement.
            double x = -apparentspeed * Math.Sin(a) + v * Math.Sin(h);
            double y = -apparentspeed * Math.Cos(a) + v * Math.Cos(h);
            truespeed = Math.Sqrt(x * x + y * y);
            double d = Math.Atan2(-x, -y) * 180.0 / Math.PI;
            truedirection = (d + 360) % 360;
        }
    }
}
