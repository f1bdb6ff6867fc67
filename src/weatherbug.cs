// Client of the live-weather web service: asks for the station nearest a position and raises Received or Error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// The last reading of the web station, in the unit asked for (C and km/h, or F and mph).
    /// </summary>
    public class LiveWeatherData
    {
        /// <summary>
        /// Empty strings until the first successful reply, so text fields read before then show
        /// nothing instead of null.
        /// </summary>
        public string stationid = "";
        public string stationname = "";
        public double temperature;
        public string temperatureText = "";
        public int humidity;
        public double windspeed;
        public string windspeedText = "";
        public int windirectiondeg;
        public string windirectionText = "";
    }

    /// <summary>
    /// Filled by weatherbug.request from one reply and passed to Received only when every field was
    /// read and parsed.
    /// </summary>
    public class WeatherBug_DataEventArgs : EventArgs
    {
        public string unittype;             // "1" metric, "0" imperial
        public string stationname;
        public double stationlat;
        public double stationlon;
        public double temperature;
        public string temperatureText;
        public string humidity;
        public double windspeed;
        public string windspeedText;
        public string windirectionText;
        public double gustwindspeed;
        public string gustwindspeedText;
        public string gustwinddirectionText;
        public DateTime gusttime;
        public DateTime Weatherupdate;
    }

    public class WeatherBug_ErrorEventArgs : EventArgs
    {
        public string Error;

        public WeatherBug_ErrorEventArgs(string error)
        {
            Error = error;
        }
    }

    /// <summary>
    /// Protocol: HTTP GET &lt;ServiceUrl&gt;?lat=..&amp;lon=..&amp;unit=1|0 answers text lines
    /// name=value with stationid, stationname, stationlat, stationlon, temperature, humidity,
    /// windspeed, winddirection (degrees), gustspeed, gustdirection (degrees), gusttime and
    /// updated (yyyy-MM-ddTHH:mm:ss); numbers with a '.' decimal point. The request runs on a
    /// background thread, so Received and Error are raised off the UI thread.
    /// </summary>
    public class weatherbug
    {
        /// <summary>
        /// Address of the service, from the appSettings key WeatherServiceUrl of the program's
        /// .config file.
        /// </summary>
        public string ServiceUrl = System.Configuration.ConfigurationManager.AppSettings["WeatherServiceUrl"];
        /// <summary>
        /// Holds empty defaults until a request succeeds; request then swaps in a whole new object,
        /// and a failed request leaves the previous one in place.
        /// </summary>
        public LiveWeatherData LiveWeatherData = new LiveWeatherData();
        public event WeatherBug_ReceivedDlgte Received;
        public event WeatherBug_ErrorDlgte Error;

        /// <summary>
        /// Builds the query with invariant culture so the decimal point is '.' in any locale, e.g.
        /// lat 52.5 gives "lat=52.5", then returns at once; the answer arrives later through
        /// Received or Error. Each call starts its own thread, so overlapping calls can finish in
        /// any order and the last to finish sets LiveWeatherData.
        /// </summary>
        public void getliveweatherbylatlon(double lat, double lon, string unit)
        {
            string url = ServiceUrl + "?lat=" + lat.ToString(CultureInfo.InvariantCulture)
                + "&lon=" + lon.ToString(CultureInfo.InvariantCulture) + "&unit=" + Uri.EscapeDataString(unit);
            Thread t = new Thread(delegate () { request(url, unit); });
            // A background thread does not keep the process alive while a request is still
            // waiting.
            t.IsBackground = true;
            t.Start();
        }

        void request(string url, string unit)
        {
            WeatherBug_DataEventArgs args = new WeatherBug_DataEventArgs();
            try
            {
                string reply;
                using (WebClient wc = new WebClient())
                {
                    reply = wc.DownloadString(url);
                }
                Dictionary<string, string> v = new Dictionary<string, string>();
                // Trim also strips a trailing '\r', so "\r\n" replies parse the same. Lines
                // without '=' or starting with it are skipped, and a repeated name keeps its last
                // value.
                foreach (string line in reply.Split('\n'))
                {
                    int n = line.IndexOf('=');
                    if (n > 0) v[line.Substring(0, n).Trim()] = line.Substring(n + 1).Trim();
                }
                // Any unit other than "1" is labelled as imperial.
                string tunit = unit == "1" ? " C" : " F";
                string sunit = unit == "1" ? " km/h" : " m/h";
                args.unittype = unit;
                // A missing name throws KeyNotFoundException, and a malformed number or date
                // throws too; the catch below turns any of these into Error, and Received is not
                // raised.
                args.stationname = v["stationname"];
                args.stationlat = number(v["stationlat"]);
                args.stationlon = number(v["stationlon"]);
                args.temperature = number(v["temperature"]);
                // The "0" format rounds to a whole number, e.g. 21.6 with unit "1" gives "22 C".
                args.temperatureText = args.temperature.ToString("0", CultureInfo.InvariantCulture) + tunit;
                args.humidity = v["humidity"];
                args.windspeed = number(v["windspeed"]);
                args.windspeedText = args.windspeed.ToString("0", CultureInfo.InvariantCulture) + sunit;
                // The cast truncates the degrees before the compass lookup, e.g. 100.7 becomes
                // 100, which gives "E".
                args.windirectionText = weather.WindDirectionText((int)number(v["winddirection"]));
                args.gustwindspeed = number(v["gustspeed"]);
                args.gustwindspeedText = args.gustwindspeed.ToString("0", CultureInfo.InvariantCulture) + sunit;
                args.gustwinddirectionText = weather.WindDirectionText((int)number(v["gustdirection"]));
                args.gusttime = DateTime.Parse(v["gusttime"], CultureInfo.InvariantCulture);
                args.Weatherupdate = DateTime.Parse(v["updated"], CultureInfo.InvariantCulture);

                LiveWeatherData data = new LiveWeatherData();
                data.stationid = v["stationid"];
                data.stationname = args.stationname;
                data.temperature = args.temperature;
                data.temperatureText = args.temperatureText;
                // Humidity stays text in the event but is rounded here, e.g. "56.6" gives 57.
                data.humidity = (int)Math.Round(number(args.humidity));
                data.windspeed = args.windspeed;
                data.windspeedText = args.windspeedText;
                data.windirectiondeg = (int)number(v["winddirection"]);
                data.windirectionText = args.windirectionText;
                LiveWeatherData = data;
            }
            catch (Exception ex)
            {
                // Copying the delegate to a local first means a handler removed on another thread
                // between the check and the call cannot leave a null to invoke.
                WeatherBug_ErrorDlgte errhandler = Error;
                if (errhandler != null) errhandler(this, new WeatherBug_ErrorEventArgs(ex.Message));
                return;
            }
            // Raised on the request thread, so a handler that updates controls has to marshal to
            // the UI thread.
            WeatherBug_ReceivedDlgte handler = Received;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Parses with the '.' decimal point of the protocol whatever the machine's culture, e.g.
        /// "12.5" gives 12.5; text that is not a number throws FormatException.
        /// </summary>
        static double number(string s)
        {
            return Convert.ToDouble(s, CultureInfo.InvariantCulture);
        }
    }
}
