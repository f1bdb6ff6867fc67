// Tests of the small own classes: true wind (weather), the licence check, the TCP GPS client and the live-weather client.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    public class SmallClassesTests
    {
        [Fact]
        public void TrueWindTakesOffTheDrivingWind()
        {
            // Setup.Weatherunit is static and shared with other tests, so it is saved here and put
            // back in the finally block even when an assert fails.
            string unit = Setup.Weatherunit;
            Setup.Weatherunit = "metric";
            try
            {
                // Driving east at 10 km/h, 10 km/h measured from the north: the true wind is
                // 14.1 km/h from the north-west.
                double speed = 0, direction = 0;
                // Worked through as vectors: the measured air moves south (0, -10) and driving
                // east adds air moving west (-10, 0); taking that off leaves (10, -10), air moving
                // south-east, which comes from 315 degrees at sqrt(200) = 14.142 km/h.
                weather.TrueWind(10, 0, 90, 10, ref speed, ref direction);
                // The third argument compares to 6 decimal places, which allows for floating-point
                // error in the trigonometry.
                Assert.Equal(Math.Sqrt(200), speed, 6);
                Assert.Equal(315, direction, 6);
            }
            finally
            {
                Setup.Weatherunit = unit;
            }
        }

        [Fact]
        public void CheckkeyRefusesAKey()
        {
            string key = AppLicense.key;
            // Both calls, with the second flag true and then false, are expected to return 0, and
            // neither may change the stored static key.
            Assert.Equal(0, AppLicense.checkkey("D123-4567-89AB-CDEF", true, "D123-4567-89AB-CDEF"));
            Assert.Equal(0, AppLicense.checkkey("D123-4567-89AB-CDEF", false, ""));
            Assert.Equal(key, AppLicense.key);
        }

        [Fact]
        public void TcpipReadsLinesAndNoticesTheClose()
        {
            // Port 0 lets the operating system pick a free port, which is read back from
            // LocalEndpoint when the client connects.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            tcpip client = new tcpip();
            const string text = "$GPGGA,1*00\r\n$GPRMC,2*00\r\n";
            StringBuilder received = new StringBuilder();
            ManualResetEvent all = new ManualResetEvent(false);
            // Data can arrive in several reads, so each chunk is appended and the event is set
            // only once the whole text has come in.
            client.OnRead += delegate (object sender, TcpIpDataReceivedEventArgs e)
            {
                received.Append(e.Buffer.ToString());
                if (received.Length >= text.Length) all.Set();
            };
            try
            {
                // The listener is already started, so the connection completes in its backlog
                // before AcceptTcpClient is called.
                client.StartClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(client.Connected);
                // Disposing the server side at the end of this block closes the connection, and
                // the client is then expected to notice.
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    byte[] data = Encoding.ASCII.GetBytes(text);
                    server.GetStream().Write(data, 0, data.Length);
                    Assert.True(all.WaitOne(5000));
                }
                Assert.Equal(text, received.ToString());
                // The loop polls for up to 100 × 50 ms = 5 s, so the client has time to notice the
                // close.
                for (int i = 0; i < 100 && client.Connected; i++) Thread.Sleep(50);
                Assert.False(client.Connected);
            }
            finally
            {
                client.CloseClient();
                listener.Stop();
            }
        }

        [Fact]
        public void WeatherbugFillsLiveWeatherDataFromTheService()
        {
            // Each name=value pair is passed to the stub as a command-line argument and is
            // expected to come back as a field of the live weather data.
            Process server = StartWeatherServer("stationid=S42", "stationname=Testfarm", "temperature=21",
                "humidity=64", "windspeed=12", "winddirection=90");
            try
            {
                weatherbug wb = new weatherbug();
                // ReadLine blocks until the stub prints its port, so the request is never sent
                // before the server is listening.
                wb.ServiceUrl = "http://127.0.0.1:" + server.StandardOutput.ReadLine().Trim() + "/";
                WeatherBug_DataEventArgs got = null;
                ManualResetEvent done = new ManualResetEvent(false);
                // Both events set done, so an error shows up as got still being null instead of as
                // a timeout.
                wb.Received += delegate (object sender, WeatherBug_DataEventArgs args) { got = args; done.Set(); };
                wb.Error += delegate (object sender, WeatherBug_ErrorEventArgs args) { done.Set(); };
                wb.getliveweatherbylatlon(52.5, 13.4, "1");
                Assert.True(done.WaitOne(20000));
                Assert.NotNull(got);
                Assert.Equal("S42", wb.LiveWeatherData.stationid);
                Assert.Equal("Testfarm", wb.LiveWeatherData.stationname);
                Assert.Equal(64, wb.LiveWeatherData.humidity);
                Assert.Equal(12, wb.LiveWeatherData.windspeed, 6);
                // The text fields are formatted from the raw values: speed 12 gives "12 km/h",
                // direction 90 gives "E" and temperature 21 gives "21 C".
                Assert.Equal("12 km/h", wb.LiveWeatherData.windspeedText);
                Assert.Equal("E", wb.LiveWeatherData.windirectionText);
                Assert.Equal("21 C", wb.LiveWeatherData.temperatureText);
            }
            finally
            {
                // The stub is killed in finally, so a failed assert does not leave it running.
                server.Kill();
                server.Dispose();
            }
        }

        [Fact]
        public void WeatherbugRaisesErrorWhenTheServiceIsAway()
        {
            // Binding to port 0 and stopping at once yields a port on which nothing listens, so
            // the request should fail to connect.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            weatherbug wb = new weatherbug();
            wb.ServiceUrl = "http://127.0.0.1:" + port + "/";
            WeatherBug_ErrorEventArgs err = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Setting done on Received as well means an unexpected success ends the wait at once
            // and then fails the NotNull check on err.
            wb.Received += delegate (object sender, WeatherBug_DataEventArgs args) { done.Set(); };
            wb.Error += delegate (object sender, WeatherBug_ErrorEventArgs args) { err = args; done.Set(); };
            wb.getliveweatherbylatlon(52.5, 13.4, "1");
            Assert.True(done.WaitOne(20000));
            Assert.NotNull(err);
        }

        // Starts stubs/weatherserver.py on a free port; its first output line is the port.
        private static Process StartWeatherServer(params string[] values)
        {
            // Starting at the test output folder, the search climbs one parent folder at a time
            // until it finds stubs/weatherserver.py.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "weatherserver.py")))
                dir = Path.GetDirectoryName(dir);
            ProcessStartInfo psi = new ProcessStartInfo("python3",
                "\"" + Path.Combine(dir, "stubs", "weatherserver.py") + "\" 0 " + string.Join(" ", values));
            // Redirecting standard output needs UseShellExecute to be false, and the redirect is
            // what lets the caller read the port line.
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            return Process.Start(psi);
        }
    }
}
