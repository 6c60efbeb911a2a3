/*
 * Checks small behaviours one at a time: unit conversions both ways, the indoor family list,
 * cursor restoring, undo and redo in OperationStack, the cable length dialogs, and a water-cooled
 * heating table lookup. Several tests set unit options on the shared MyConfig, so each test starts
 * from a fresh configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AirConditionSelection.UI;
using MyCommonTools;
using SelectionCode;
using Xunit;

namespace AirConditionSelection.Tests
{
    /// <summary>
    /// Slips that gave wrong results: unit conversions, the family list, the cursor, redo, cable
    /// lengths and the water-cooled heating table.
    /// </summary>
    public class SlipTests
    {
        public SlipTests()
        {
            // xUnit makes a new instance for each test, so unit settings changed by one test are
            // reset before the next.
            Fresh.Config();
        }

        [Fact]
        public void AirflowAndWaterFlowConvertBothWays()
        {
            UnitProcess units = MyAppConfig.UnitConverter;
            MyAppConfig.MyConfig.AirflowUnit = 2;
            // With airflow setting 2, 120 becomes 2.0, a factor of 60; setting 3 divides by 3600.
            // Each way back is checked to six decimal places.
            Assert.Equal(2.0, units.ToCurrentAirflow(120));
            Assert.Equal(120, units.ToStandardAirflow(2.0), 6);
            MyAppConfig.MyConfig.AirflowUnit = 3;
            Assert.Equal(1.0, units.ToCurrentAirflow(3600));
            Assert.Equal(3600, units.ToStandardAirflow(1.0), 6);
            MyAppConfig.MyConfig.WaterVolumnUnit = 2;
            // Water setting 2 also divides by 60, so 60 becomes 1.0.
            Assert.Equal(1.0, units.ToCurrentWaterUnit(60));
            Assert.Equal(60, units.ToStandardWaterUnit(1.0), 6);
        }

        [Fact]
        public void ANegativeTemperatureIsShownAsStored()
        {
            UnitProcess units = MyAppConfig.UnitConverter;
            // With the default setting the value comes back unchanged, sign included. With setting
            // 2, -20 becomes -4.0.
            Assert.Equal(-2.2, units.ToCurrentTemperature(-2.2));
            MyAppConfig.MyConfig.TemperatureUnit = 2;
            Assert.Equal(-4.0, units.ToCurrentTemperature(-20));
        }

        [Fact]
        public void DimensionsAndPipeDiametersInInchesConvertNumberByNumber()
        {
            UnitProcess units = MyAppConfig.UnitConverter;
            MyAppConfig.MyConfig.DimensionUnit = 2;
            // Each number between the * signs is divided by 25.4 and rounded to two places: 200 /
            // 25.4 = 7.874 gives 7.87. Going back, 7.87 x 25.4 = 199.898 gives 199.9, so a round
            // trip is not exact.
            Assert.Equal("7.87*47.24*23.62", units.ToCurrentDimensions("200*1200*600"));
            Assert.Equal("199.9*1199.9", units.ToStandardDimensions("7.87*47.24"));
            MyAppConfig.MyConfig.PipeDiaUnit = 2;
            // Only the first diameter of a pair is converted: 3/8 inch x 25.4 = 9.525, shown as
            // 9.52. A single value without the x separator gives an empty string.
            Assert.Equal("9.52", units.ToStandardDia("3/8\"x9/32\""));
            Assert.Equal("", units.ToStandardDia("9/32\""));
        }

        [Fact]
        public void AFamilyWhoseFirstUnitConnectsNowhereIsStillListed()
        {
            DeviceDataManager dev = MyAppConfig.deviceDataManager;
            // The first cassette unit in the catalogue is pointed at a series id the catalogue
            // lacks, and its family must still be offered for a new project. The shared catalogue
            // is put back in the finally block.
            IndoorUnitData first = dev.IndoorUnits.DataLists.Values.Cast<IndoorUnitData>().First(u => u.FamilyID == "IndFamily_Cassette");
            List<string> series = first.ConnectingODUseriesID;
            first.ConnectingODUseriesID = new List<string> { "ODU-Series-None" };
            try
            {
                Assert.Contains(dev.GetIDUsFamily(new MyProject()), f => f.FamilyID == "IndFamily_Cassette");
            }
            finally
            {
                first.ConnectingODUseriesID = series;
            }
        }

        [Fact]
        public void ASecondCustomCursorIsRestoredToo()
        {
            // A fixed name in the temp folder, overwritten on each run.
            string file = Path.Combine(Path.GetTempPath(), "test.cur");
            File.WriteAllBytes(file, BlankCursor());
            // The cursor current before each custom cursor is the one restored. The second round
            // starts from Hand, so it must give Hand back, not the Default from the first round.
            Cursor.Current = Cursors.Default;
            MyCursor.SetCustomCursor(file);
            MyCursor.RestoreCursotr();
            Cursor.Current = Cursors.Hand;
            MyCursor.SetCustomCursor(file);
            MyCursor.RestoreCursotr();
            Assert.Same(Cursors.Hand, Cursor.Current);
        }

        /// <summary>A 32x32 monochrome .cur file, all transparent.</summary>
        static byte[] BlankCursor()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((short)0); w.Write((short)2); w.Write((short)1);
            w.Write((byte)32); w.Write((byte)32); w.Write((byte)2); w.Write((byte)0);
            w.Write((short)0); w.Write((short)0); w.Write(40 + 8 + 128 + 128); w.Write(22);
            w.Write(40); w.Write(32); w.Write(64); w.Write((short)1); w.Write((short)1);
            w.Write(0); w.Write(0); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(0); w.Write(0xFFFFFF);
            w.Write(new byte[128]);
            w.Write(Enumerable.Repeat((byte)0xFF, 128).ToArray());
            return ms.ToArray();
        }

        [Fact]
        public void ANewEditAfterUndoEndsRedo()
        {
            OperationStack stack = new OperationStack();
            MyProject a = new MyProject(), b = new MyProject(), c = new MyProject();
            // After a and b are recorded, b is current and GoBack returns a. Recording c then
            // drops b, so redo is gone and undo again leads to a. Same holds because
            // OperationRecord keeps the very objects it is given.
            stack.OperationRecord(a);
            stack.OperationRecord(b);
            Assert.Same(a, stack.GoBack());
            stack.OperationRecord(c);
            Assert.False(stack.canGoForword());
            Assert.Same(a, stack.GoBack());
        }

        [Fact]
        public void APowerCableLengthInFeetIsCheckedAgainstTheMaximumInFeet()
        {
            // Length setting 2 is applied before the form is made. Typing 100 and pressing OK must
            // be accepted with no other form, such as a warning, coming up.
            MyAppConfig.MyConfig.LengthUnit = 2;
            using (ModalWatcher w = new ModalWatcher())
            using (CableLengthForm form = new CableLengthForm(34, "Power cable", 50, 0))
            {
                form.Show();
                ((TextBox)form.Controls.Find("textBoxLength", true)[0]).Text = "100";
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                Assert.True(CableLengthForm.isOK);
                Assert.Empty(w.Seen.Where(f => f != form));
            }
        }

        [Fact]
        public void AControlCableLengthClosedWithoutOKIsNotKept()
        {
            MyProject p = new MyProject();
            // A central-control graph for an empty project, built and drawn once before its nodes
            // are located.
            CentralCtrlGraph graph = new CentralCtrlGraph(null, p, CentralCtrlGraph.CentralControlMode, "CC001", "CentralCtrl-CC64");
            graph.CreateGraph();
            graph.DrawCtrlImage().Dispose();
            // The starting length 20 is the value that must survive the cancelled dialog.
            graph.LanCableLength = 20;
            CentralCtrlNode node = null;
            // Scans a 600 x 600 area in steps of 2 for the first point at which LocateCtrlNode
            // returns 55.
            System.Drawing.Point lan = Enumerable.Range(0, 300 * 300).Select(i => new System.Drawing.Point(i % 300 * 2, i / 300 * 2))
                .First(pt => graph.LocateCtrlNode(pt.X, pt.Y, ref node) == 55);
            using (ModalWatcher w = new ModalWatcher())
            {
                // the user types a length and closes the dialog with X
                w.Before = f => { ((TextBox)f.Controls.Find("textBoxLength", true)[0]).Text = "35"; return true; };
                // The private mouse-up handler is called with a left click at that point, and the
                // dialog it brings up is handled by the callback above.
                typeof(CentralCtrlGraph).GetMethod("CtrlMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(graph, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, lan.X, lan.Y, 0) });
            }
            // Closing the dialog without OK leaves the length as it was.
            Assert.Equal(20, graph.LanCableLength);
        }

        [Fact]
        public void TheWaterCooledHeatingTableIsReadInGroupsOfFourRows()
        {
            // A table of one water-cooled unit: per combination and inlet temperature, one row per
            // water flow; each cell holds its own row number.
            const string id = "ODU-MRVW220V-08";
            DeviceDataManager dev = MyAppConfig.deviceDataManager;
            ODUheatingHeaderData header = dev.ODUheatingHeader[dev.OutdoorUnits.GetSeriesID(id)];
            List<double> flows = dev.WaterODUsVolumn[id].WaterVolumn;
            string file = Path.Combine(Path.GetTempPath(), "water-heating.db");
            // Any database left over from an earlier run is removed first.
            File.Delete(file);
            MySQLiteDbHelper db = new MySQLiteDbHelper(file, "");
            // One real column, V0, V1 and so on, for each entry of the header's IndoorDBs.
            db.ExecSQL("create table [OutdHeatingCapacity] (OutdDataID text, " + string.Join(", ", header.IndoorDBs.Select((d, i) => "V" + i + " real")) + ")");
            // One row per combination, inlet temperature and water flow, nested in that order.
            // Every cell of row r holds r, so a looked-up capacity shows which row was read.
            int rows = header.Combinations.Count * header.OutdoorWBsInlet.Count * flows.Count;
            for (int r = 0; r < rows; r++)
                db.ExecSQL("insert into [OutdHeatingCapacity] values (@p0" + string.Concat(header.IndoorDBs.Select(d => ", @p1")) + ")", id, (double)r);
            db.UpdatedOK();
            ODUheatingCapacityData table = new ODUheatingCapacityData();
            Assert.True(table.GetData(db));

            // Combination 100, second inlet, first flow is row (comb x inlet count + 1) x flow
            // count. With comb 2, 3 inlets and 4 flows, that is (2 x 3 + 1) x 4 = 28.
            int comb = header.Combinations.IndexOf(100);
            double capacity = table.GetCapacity(id, 100, header.OutdoorWBsInlet[1], flows[0], header.IndoorDBs[0]);
            Assert.Equal((comb * header.OutdoorWBsInlet.Count + 1) * flows.Count, capacity);
            db.CloseDatabase();
        }
    }
}
