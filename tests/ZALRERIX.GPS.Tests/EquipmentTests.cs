// Tests of the equipment class: equipment.txt, the EQUIPMENT2 log line, section edges and the AB-line file.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using Xunit;
using ZALRERIX.GPS;

namespace ZALRERIX.GPS.Tests
{
    public class EquipmentTests : ProgramStateTest
    {
        /// <summary>
        /// Compares every instance field, public and private, with the static Equals on the boxed
        /// values, and names the failing field, so any field that a file format drops or rounds
        /// fails the test.
        /// </summary>
        private static void AssertSameMembers(equipmentstruc expected, equipmentstruc actual)
        {
            foreach (FieldInfo fi in typeof(equipmentstruc).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Assert.True(Equals(fi.GetValue(expected), fi.GetValue(actual)), fi.Name);
            }
        }

        [Fact]
        public void EquipmentFileRoundTripsTwoImplements()
        {
            // writeequipmenttofile takes no path and the test reads back from Setup.equipmentfile,
            // so this is where the written file is expected.
            Setup.equipmentfile = Path.Combine(dir, "equipment.txt");
            // The name holds a ';' and an apostrophe, and the fields below take non-default values
            // (a negative offset, a TimeSpan with days, a 48-bit address, an area with nine
            // decimals), so each must come back exactly.
            equipmentstruc a = new equipmentstruc("Sprayer; 30'", 30f, 30f, "Spraying", 120f, 120.5f, 119.9f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            a.nobooms = 3;
            a.offsetinline = -2.25;
            a.offsideboom2 = 1.5f;
            a.device = 9;
            a.boomsinsequence = false;
            a.TimeCounter = new TimeSpan(1, 2, 3, 4);
            a.AcreCounter = 12.345678901;
            a.BTAddress = 0x001122334455L;
            a.colboom3 = 7;
            equipmentstruc b = new equipmentstruc("Seeder", 40f, 39f, "Seeding", 60f, 60f, 60f, 60f, 60f, 60f, 60f, 0f, 0f, 0f);
            b.nobooms = 7;
            b.BTAddressName = "box";
            ArrayList list = new ArrayList();
            list.Add(a);
            list.Add(b);

            equipment.writeequipmenttofile(list);
            ArrayList read = equipment.readequipmentfromfile(Setup.equipmentfile);

            Assert.Equal(2, read.Count);
            AssertSameMembers(a, (equipmentstruc)read[0]);
            AssertSameMembers(b, (equipmentstruc)read[1]);
            // A file that does not exist gives an empty list, not an exception.
            Assert.Empty(equipment.readequipmentfromfile(Path.Combine(dir, "missing.txt")));
        }

        [Fact]
        public void Equipment2LineIsReadBackAsTheLogReaderDoes()
        {
            // Cleared so the returned id indexes a fresh list; the final Assert.Single depends on
            // it.
            Draw2D.DrawEquipment.Clear();
            equipmentstruc eq = new equipmentstruc("Mower", 20f, 20f, "Mowing", 120f, 120f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            eq.nobooms = 2;
            eq.offsetsite = 1.25;
            eq.AcreCounter = 50;
            string line = equipment.getequipmentline("EQUIPMENT2:", eq);

            // readposdataversion4: an "EQ" line longer than 10 characters, text after the first ':'.
            Assert.True(line.Length > 10 && line[0] == 'E' && line[1] == 'Q');
            string text = line.Substring(line.IndexOf(":", 0) + 1);
            // The returned short is the index of the implement in Draw2D.DrawEquipment.
            short id = equipment.readequipmentline(text, 2, 0);
            equipmentstruc read = (equipmentstruc)Draw2D.DrawEquipment[id];

            Assert.Equal("Mower", read.name);
            Assert.Equal(2, read.nobooms);
            Assert.Equal(120f, read.boom2);
            Assert.Equal(1.25, read.offsetsite);
            // The counters are rebuilt from the points of the log.
            Assert.Equal(0, read.AcreCounter);
            // The same implement again maps to the same entry.
            Assert.Equal(id, equipment.readequipmentline(text, 2, 0));
            Assert.Single(Draw2D.DrawEquipment);
        }

        [Fact]
        public void HeaderCarriesTheVersionTheReaderChecks()
        {
            string[] lines = equipment.getheader(5).Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // The version text must start the first line: IndexOf gives 0, not just a match
            // somewhere.
            Assert.Equal(0, lines[0].IndexOf("Version 5.0"));
            Assert.DoesNotContain("//", lines[0]);
            // Version line, the column line the reader skips, then nothing.
            Assert.Equal(3, lines.Length);
            Assert.Equal("", lines[2]);
        }

        [Fact]
        public void SectionEdgesForHeadingEast()
        {
            // Reset so a value left by another test does not change getoutsideBoomlatlon's result.
            Setup.UseImplementGPS = 0;
            // 10 ft (3.048 m) implement, two 60 in (1.524 m) sections, heading east (angle 0),
            // only section 1 on.
            equipmentstruc eq = new equipmentstruc("Two", 10f, 10f, "", 60f, 60f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f);
            eq.nobooms = 2;
            gpspoint p = new gpspoint(50.0, 10.0);
            p.angle = 0f;
            // boom18 is a bit mask of the sections that are on: 1 is section 1 only, and 3, set
            // further down, is sections 1 and 2.
            p.boom18 = 1;
            p.equipmentID = 0;
            Draw2D.DrawGPSpoint.Clear();
            Draw2D.DrawGPSpoint.Add(p);
            Draw2D.DrawGPSarraypos = 0;
            double lat1 = 0, lon1 = 0, lat2 = 0, lon2 = 0;

            // The result is 1 for a section that is on and 0 for one that is off.
            Assert.Equal(1, equipment.getoutsideBoomlatlon(0, 0, eq, 0, ref lat1, ref lon1, ref lat2, ref lon2));
            // Section 1 lies left of the heading, i.e. north: from 1.524 m north of the centre
            // line to the centre line.
            Assert.Equal(50.0 + 1.524 / 111189.57696, lat1, 9);
            Assert.Equal(50.0, lat2, 9);
            Assert.Equal(10.0, lon1, 9);
            Assert.Equal(10.0, lon2, 9);
            // Section 2 is off at this point; once on it lies from the centre line 1.524 m south.
            Assert.Equal(0, equipment.getoutsideBoomlatlon(0, 0, eq, 1, ref lat1, ref lon1, ref lat2, ref lon2));
            p.boom18 = 3;
            // Written back so the list holds the new boom18 that getoutsideBoomlatlon reads.
            Draw2D.DrawGPSpoint[0] = p;
            Assert.Equal(1, equipment.getoutsideBoomlatlon(0, 0, eq, 1, ref lat1, ref lon1, ref lat2, ref lon2));
            Assert.Equal(50.0, lat1, 9);
            Assert.Equal(50.0 - 1.524 / 111189.57696, lat2, 9);
        }

        [Fact]
        public void AbLineAddedWrittenAndReadBack()
        {
            Draw2D.ABpoints.Clear();
            equipment.AddABLine(50.1, 10.2, 50.3, 10.4, 0, 0, 0, 0, "unit2", 1);
            // The same line added a second time is not stored again, as the Single check shows.
            equipment.AddABLine(50.1, 10.2, 50.3, 10.4, 0, 0, 0, 0, "unit2", 1);
            Assert.Single(Draw2D.ABpoints);
            Draw2D.ABLATLON added = (Draw2D.ABLATLON)Draw2D.ABpoints[0];
            // The distance is set on the local value that the file line is built from.
            added.distance = 12.5;

            // The format of frmmain.writeABtoFile: AX;AY;BX;BY;angle;CX;CY;distance;name;
            CultureInfo inv = CultureInfo.InvariantCulture;
            string file = Path.Combine(dir, "field.log-ab");
            // The second line has no name field, so its entry is read back with an empty name.
            File.WriteAllText(file, added.AX.ToString(inv) + ";" + added.AY.ToString(inv) + ";" + added.BX.ToString(inv) + ";" + added.BY.ToString(inv)
                + ";" + added.angle.ToString(inv) + ";" + added.CX.ToString(inv) + ";" + added.CY.ToString(inv) + ";" + added.distance.ToString(inv)
                + ";" + added.name + ";\r\n" + "1;2;3;4;5;6;7;8;\r\n");

            equipment.ReadABLines(file);

            Assert.Equal(2, Draw2D.ABpoints.Count);
            Draw2D.ABLATLON read = (Draw2D.ABLATLON)Draw2D.ABpoints[0];
            Assert.Equal(50.1, read.AX);
            Assert.Equal(10.4, read.BY);
            // Only six decimals are compared, since the angle goes through text and is parsed
            // again.
            Assert.Equal(added.angle, read.angle, 6);
            Assert.Equal(12.5, read.distance);
            Assert.Equal("unit2", read.name);
            Assert.Equal("", ((Draw2D.ABLATLON)Draw2D.ABpoints[1]).name);
        }
    }
}
