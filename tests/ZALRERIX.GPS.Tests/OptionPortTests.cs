// Tests of the licensed options' devices: each option set in the test's own call, the program started with it,
// and a socat pseudo-terminal pair standing in for the device's serial port.
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    [Collection("UI")]
    public class OptionPortTests : ProgramStateTest
    {
        private Pty pty;
        private SerialPort device;
        private frmmain form;

        public OptionPortTests()
        {
            Setup.TrialTime = 100000;
        }

        public override void Dispose()
        {
            if (form != null)
            {
                form.Close();
                form.Dispose();
            }
            if (device != null) device.Close();
            if (pty != null) pty.Dispose();
            autosteer.BTFGPS = 0;
            autosteer.AOutputDistSpeed = 0;
            autosteer.AOutputLeftRight = 0;
            autosteer.FreePilotMessage = 0;
            autosteer.scale = 2.5;
            equipment.autoboomengaged = false;
            equipment.Kit108Input = 0;
            Raven.boom18 = 0;
            JHGPS.gpsconnected = false;
            base.Dispose();
        }

        // The program's port COM<com> (in the working folder, where Mono opens it) and the device's end, then the program's start.
        private void StartWithDevice(int com)
        {
            pty = new Pty("COM" + com, "COM" + com + "dev");
            device = new SerialPort("COM" + com + "dev");
            device.Open();
            form = Shown(new frmmain());
        }

        // What the program sent to the device until done holds (at most 5 s), with the window's messages handled.
        private string Read(Func<string, bool> done)
        {
            string text = "";
            for (int i = 0; i < 100 && !done(text); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
                if (device.BytesToRead > 0) text += device.ReadExisting();     // Mono's blocks on an empty port
            }
            return text;
        }

        [Fact]
        public void AutosteerGetsDistanceAndSteeringAfterABAndEngage()
        {
            Setup.autosteer = 1;
            Setup.AutosteerONOFF = 1;
            Setup.Autosteercomport = 41;
            autosteer.FreePilotMessage = 1;     // its two safety notices were accepted before
            autosteer.AOutputDistSpeed = 1;     // the Out1 page's outputs
            autosteer.AOutputLeftRight = 1;
            StartWithDevice(41);
            JHGPS.currentlat = 52.0;
            JHGPS.currentlon = 5.0;
            form.GPS_KeyDown(null, new KeyEventArgs(Keys.A));
            JHGPS.currentlat = 52.001;
            form.GPS_KeyDown(null, new KeyEventArgs(Keys.B));
            Assert.Equal(2, autosteer.BTFGPS);
            form.keyAutoSteer(4);               // engaged, as the steering unit's "$ENABLE,1" reports it

            // Two fixes northwards, about 1.4 m east of the line.
            form.storepos(false, 52.0004, 5.00002, 10f, DateTime.Now, "L", 8f);
            form.storepos(false, 52.0005, 5.00002, 10f, DateTime.Now, "L", 8f);

            string sent = Read(s => s.Contains("$ASTEER"));
            Assert.Contains("$ASENG,1*", sent);
            // Cross-track at the look-ahead point, speed, heading and the line's heading (90: north), look-ahead, at the
            // receiver, intercept angle, engaged.
            Assert.Matches(@"\$ASDIST,-1\.\d{4},8\.0,90\.00,90\.00,[\d.]+,-1\.\d\d,0\.00,1\r\n", sent);
            Assert.Matches(@"\$ASTEER,\d+,280\r\n", sent);
        }

        // The tuning that the autosteer test window's Set saves is read back at the next start.
        [Fact]
        public void AutosteerTuningSavedWithSetIsReadBackAtStart()
        {
            Setup.autosteer = 1;
            form = Shown(new frmmain());
            frmAutoTesting tuning = Shown(new frmAutoTesting(form));
            Field<TextBox>(tuning, "txtAuto5").Text = "3.5";
            Field<Button>(tuning, "btn1").PerformClick();
            tuning.Close();
            form.Close();
            autosteer.scale = 2.5;
            form = Shown(new frmmain());
            Assert.Equal(3.5, autosteer.scale);
        }

        // With the GPS info shown and the GPS port made but closed, the connect timer's tick skips the port's lines and connects again.
        [Fact]
        public void ConnectTimerWithTheGpsPortClosedConnectsAgain()
        {
            Setup.comport = -10;                // Bluetooth without a stored address: nothing is opened
            Setup.BTGPSAddress = 0;
            JHGPS.gpsconnected = false;
            form = Shown(new frmmain());
            form.mnuGPSInfo1_Click(null, EventArgs.Empty);
            form.serialPortGPS = new SerialPort("COM59");
            ToolStripItem status = Field<ToolStripItem>(form, "toolStripStatusLat");
            status.Text = "";
            int tries = Field<int>(form, "iConnectCounter");
            Call(form, "timer1_Elapsed", null, null);
            Assert.Equal(Setup.Getrmstring("Connecting", "Connecting"), status.Text);
            Assert.Equal(tries + 1, Field<int>(form, "iConnectCounter"));
        }

        [Fact]
        public void WeatherStationLinesGiveWindAndTemperature()
        {
            Setup.Weatherenabled = 1;
            Setup.Weathercomport = 42;
            Setup.Weatherstationmodel = "WatchDog";
            Setup.Weatherrecording = 1;
            Setup.Weatherinterval = 1;
            Setup.Weatherunit = "metric";
            Setup.DisplayWind = 1;
            Setup.DisplayTemperature = 1;
            JHGPS.gpsconnected = true;
            StartWithDevice(42);
            Assert.Contains("$PAMTC,EN,MDA,1,50*", Read(s => s.Contains("$PAMTX,1*")));

            // 12 C, wind from 225 degrees at 10 knots.
            string mda = "$WIMDA,30.1,I,1.02,B,12.0,C,,C,65.0,,5.0,C,225.0,T,,M,10.0,N,5.1,M*";
            device.Write(mda + NMEASentence.GetChecksum(mda) + "\r\n");
            ToolStripItem label = Field<ToolStripItem>(form, "lblWeather");
            Read(s => label.Text.EndsWith(" C"));

            Assert.Equal("19 SW/12 C", label.Text);
            Assert.Equal("12 C", metadata.lastmetadata.Temperature);
            Assert.Equal("19 km/h SW", metadata.lastmetadata.Wind);
        }

        [Fact]
        public void RelayFrameOfAThreeSectionImplementCarriesItsSections()
        {
            Setup.autoboom = 1;
            equipmentstruc boom = new equipmentstruc("Boom", 30f, 30f, "Spraying", 120f, 120f, 120f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            boom.nobooms = 3;
            boom.device = 2;                    // sections from the Raven controller
            boom.deviceWrite = 2;               // switched by the Kit-108 relay box on COM43
            boom.comportWrite = 43;
            boom.baudrateWrite = 9600;
            boom.checkio = 1;
            Draw2D.DrawEquipment.Add(boom);
            StartWithDevice(43);
            Assert.Contains("R00\r\n", Read(s => s.Contains("R00\r\n")));

            form.keySpace();
            device.Write("#I0\r\n01\r\n");      // the box's input: master on
            Read(s => equipment.Kit108Input == 1);
            Raven.boom18 = 0xFF;                // the controller has all its sections on
            form.storepos(false, 52.0, 5.0, 10f, DateTime.Now, "L", 8f);
            form.timerAUTOBOOM_Tick(form, EventArgs.Empty);

            Assert.EndsWith("R07\r\n", Read(s => s.Contains("R07") || s.Contains("RFF")));
        }
    }
}
