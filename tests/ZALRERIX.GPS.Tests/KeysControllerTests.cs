// Tests of the keys and controllers (frmmain.Keys.cs): AB keys, auto-boom, Raven, MicroTrak, EK-45, CAN Bridge and Lexion input, zoom.
using System;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ZALRERIX.GPS.Tests
{
    [Collection("UI")]
    public class KeysControllerTests : ProgramStateTest
    {
        private readonly equipmentstruc savedequip = equipment.selequip;
        private readonly frmmain form;

        public KeysControllerTests()
        {
            form = Shown(new frmmain());
        }

        public override void Dispose()
        {
            form.Hide();
            form.Dispose();
            equipment.selequip = savedequip;
            equipment.autoboomengaged = false;
            equipment.EIBTboom18 = 0;
            JHGPS.currentlat = 0;
            JHGPS.currentlon = 0;
            Raven.iProducts = 0;
            Raven.field_area1 = 0;
            Raven.field_area2 = 0;
            Raven.field_area3 = 0;
            Raven.total_area1 = 0;
            autosteer._dDistErr = 0;
            base.Dispose();
        }

        // Feeds controller bytes as the controller port's handler does, then asks for the section state.
        private byte FeedAndGetSections(byte[] data, ref byte iEquip)
        {
            Call(form, "ProcessControllerData", data, data.Length);
            return GetSections(ref iEquip);
        }

        // The selected implement's section state (boom18) and, in iEquip, whether it is on.
        private byte GetSections(ref byte iEquip)
        {
            byte boom18 = 0, boom28 = 0;
            bool masteroff = false;
            form.setONOFFsize(equipment.selequip, ref iEquip, ref boom18, ref boom28, 5.0, ref masteroff);
            return boom18;
        }

        [Fact]
        public void KeysAThenBMakeTheABLineThatGuidanceUses()
        {
            Draw2D.ABpoints.Clear();
            JHGPS.currentlat = 52.0;
            JHGPS.currentlon = 5.0;
            form.GPS_KeyDown(null, new KeyEventArgs(Keys.A));
            Assert.Equal(52.0, Draw2D.AB_pointALat);
            Assert.Equal(0, Draw2D.AB_pointBLat);

            JHGPS.currentlat = 52.001;
            form.GPS_KeyDown(null, new KeyEventArgs(Keys.B));
            form.updateABLine();

            Assert.Single(Draw2D.ABpoints);
            Assert.Equal(1, JHGPS.navigationmode);
            XNARender map = Field<XNARender>(form, "xnactl");
            XNARender.ABXY line = (XNARender.ABXY)map.ABXYpoints[map.CurrentActiveABLine];
            Assert.Equal(52.0, line.ALAT);
            Assert.Equal(52.001, line.BLAT);
        }

        [Fact]
        public void SpaceKeyTogglesAutoBoom()
        {
            equipment.autoboomengaged = false;
            form.keySpace();
            Assert.True(equipment.autoboomengaged);
            form.GPS_KeyDown(null, new KeyEventArgs(Keys.Space));
            Assert.False(equipment.autoboomengaged);
        }

        [Fact]
        public void RavenLinesShowRateAndSections()
        {
            equipment.selequip.device = 2;
            equipment.selequip.nobooms = 8;
            Raven.lastactual_rate = 0;
            byte[] rate = Encoding.ASCII.GetBytes("$R047,AR,12.5\r\n");
            // Status 1 = 0x85: sections 1 and 3; status 2 = 0x88: rate 1, section 8 off.
            byte[] c1 = new byte[] { (byte)'$', (byte)'R', (byte)'0', (byte)'4', (byte)'7', (byte)',', (byte)'C', (byte)'1', (byte)',', 0x85, (byte)',', 0x88, 13, 10 };
            byte iEquip = 0;
            FeedAndGetSections(rate, ref iEquip);
            byte sections = FeedAndGetSections(c1, ref iEquip);

            Assert.Equal(0x05, sections);
            Assert.Equal(1, iEquip);
            Assert.Equal("AR=" + 12.5.ToString("0.0"), Field<ToolStripStatusLabel>(form, "toolStripStatusRATE").Text);
        }

        // A three-product Raven's D1 line whose second field carries the '@' marker gives that field, without it, as field area 1.
        [Fact]
        public void RavenThreeProductAreaLineWithMarkerGivesFieldArea1()
        {
            equipment.selequip.device = 2;
            Raven.field_area1 = 0;
            byte iEquip = 0;
            FeedAndGetSections(Encoding.ASCII.GetBytes("$R114,D1,100,@25,3,4,\r\n"), ref iEquip);
            Assert.Equal(100, Raven.total_area1);
            Assert.Equal(25, Raven.field_area1);
            Assert.Equal(3, Raven.field_area2);
            Assert.Equal(4, Raven.field_area3);
        }

        // Switch and tank messages too short to hold their value are logged, and the handler returns.
        [Fact]
        public void ShortSwitchAndTankMessagesAreLogged()
        {
            form.UpdateEquipData("TANK1", 20);
            form.UpdateEquipData("MSWITCH", 20);
            string log = System.IO.File.ReadAllText(dir + "/error.log");
            Assert.Contains("TANK1\r\n", log);
            Assert.Contains("MSWITCH\r\n", log);
        }

        // A steer line whose distance is shorter than five characters keeps the last distance error.
        [Fact]
        public void SteerDataWithAShortDistanceKeepsTheLastOne()
        {
            Setup.AutosteerDevice = "";
            autosteer._dDistErr = 0.5;
            Call(form, "AutoSteerRead", "$STEERDATA,dist=1.2");
            Assert.Equal(0.5, autosteer._dDistErr);
        }

        // The autosteer's calibration values are passed on as magnetometer data with their own signs.
        [Fact]
        public void CalibrationDataKeepsTheSignsOfItsValues()
        {
            Setup.AutosteerDevice = "";
            Call(form, "AutoSteerRead", "$CALIBDATA,-12,0,34");
            Assert.Equal("$MAGDATA,-0012,+0000,+0034", form._calibdata);
        }

        [Fact]
        public void MicroTrakLineShowsRateAndSectionsAndMainOff()
        {
            equipment.selequip.device = 5;
            equipment.selequip.nobooms = 3;
            MicroTrak.lastactual_rate = 0;
            byte iEquip = 0;
            byte sections = FeedAndGetSections(Encoding.ASCII.GetBytes("D,250,187,0,0,0,0,7,4,\r\n"), ref iEquip);
            Assert.Equal(0x07, sections);
            Assert.Equal(1, iEquip);
            Assert.Equal("AR=" + 18.7.ToString("0.0"), Field<ToolStripStatusLabel>(form, "toolStripStatusRATE").Text);

            // Action bit 1: the controller's main switch is off, so the implement is off.
            sections = FeedAndGetSections(Encoding.ASCII.GetBytes("D,250,187,0,0,0,0,7,6,\r\n"), ref iEquip);
            Assert.Equal(0, sections);
            Assert.Equal(0, iEquip);
        }

        // An Interface Box wired for sections only, on a pseudo-terminal whose CTS line (section 1) is up.
        [Fact]
        public void InterfaceBoxWithoutWiredMainIsOnWhileASectionLineIsUp()
        {
            equipment.selequip.device = 1;
            equipment.selequip.nobooms = 3;
            equipment.selequip.wiredmain = 0;
            equipment.selequip.boomonat12Volt = 1;
            equipment.selequip.comport = 17;
            byte iEquip = 0, boom18;
            Environment.SetEnvironmentVariable("PTYIOCTL_LINES", "0x20");
            using (new Pty("COM17"))
            {
                form.setupportINTERFACE(equipment.selequip.comport, 4800, true);
                boom18 = GetSections(ref iEquip);
                form.serialPortINTERFACE.Close();
            }
            Environment.SetEnvironmentVariable("PTYIOCTL_LINES", null);
            Assert.Equal(0x01, boom18);
            Assert.Equal(1, iEquip);
        }

        // A CombineM box's input lines: a main wired at 12 V switches every section with its own line, and without a
        // wired main the unused upper lines don't switch the implement on.
        [Fact]
        public void CombineMLinesSwitchTheSectionsAndTheMain()
        {
            equipment.selequip.device = 17;
            equipment.selequip.nobooms = 2;
            equipment.selequip.wiredmain = 1;
            equipment.selequip.mainonat12Volt = 1;
            byte iEquip = 0;
            Assert.Equal(0, GetSections(ref iEquip));
            Assert.Equal(0, iEquip);
            equipment.EIBTboom18 = 1;
            Assert.Equal(0x03, GetSections(ref iEquip));
            Assert.Equal(1, iEquip);

            equipment.selequip.wiredmain = 0;
            equipment.selequip.boomonat12Volt = 0;
            equipment.EIBTboom18 = 0x03;
            iEquip = 0;
            Assert.Equal(0, GetSections(ref iEquip));
            Assert.Equal(0, iEquip);
        }

        [Fact]
        public void EK45CableLinesSwitchTheSections()
        {
            equipment.selequip.device = 7;
            equipment.selequip.nobooms = 3;
            equipment.selequip.wiredmain = 0;
            Setup.EK45Mode = 0;
            byte iEquip = 0;
            // Lines as serialPortCONTROLLER_DataReceived hands them on from the EK-45's port: sections 1 and 3, then none.
            Call(form, "portCONTROLLER_OnRead", "$BS\x05\r\n");
            Assert.Equal(0x05, GetSections(ref iEquip));
            Assert.Equal(1, iEquip);

            Call(form, "portCONTROLLER_OnRead", "$BS\x00\r\n");
            GetSections(ref iEquip);
            Assert.Equal(0, iEquip);
        }

        [Fact]
        public void CanBridgeLinesOnItsPortGiveTheYield()
        {
            equipment.selequip.device = 13;
            Call(form, "portCONTROLLER_OnRead", "$HVST,9000,1400\r\n");
            Assert.Equal(9000, Yield.yield);
            Assert.Equal(14, Yield.moisture, 6);
        }

        [Fact]
        public void LexionTriesThePcanAdapterAndReportsNoAdapter()
        {
            Setup.yieldenabled = 1;
            equipment.selequip.device = 4;
            equipment.selequip.name = "Lexion";
            form.setequipment();
            form.timerRaven_Tick(null, EventArgs.Empty);

            Assert.Equal("Lexion Error in CAN-bus: " + (int)Peak.Can.Basic.TPCANStatus.PCAN_ERROR_ILLHW, Field<XNARender>(form, "xnactl").Msg1);
            Assert.Contains("initPEAK_CAN() PCAN_ERROR_ILLHW", System.IO.File.ReadAllText(dir + "/error.log"));
            Yield.CANerror = 0;
            Yield.errorcounter = 0;
        }

        [Fact]
        public void ZoomInThenOutReturnsTheResolution()
        {
            form.zoomout();
            form.zoomin();
            int meter = Draw2D.gridmeter;
            int split = Draw2D.gridsplit;
            form.zoomin();
            Assert.True(Draw2D.gridmeter < meter);
            form.zoomout();
            Assert.Equal(meter, Draw2D.gridmeter);
            Assert.Equal(split, Draw2D.gridsplit);
        }
    }
}
