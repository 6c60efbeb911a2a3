using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using AirConditionSelection.UI;
using MyCommonTools;
using SelectionCode;
using Xunit;

namespace AirConditionSelection.Tests
{
    /// <summary>
    /// The shipped catalogue, a project built on it through the program's own classes, its file and
    /// its diagrams.
    /// </summary>
    public class CatalogueTests
    {
        static DeviceDataManager Dev { get { return MyAppConfig.deviceDataManager; } }

        public CatalogueTests()
        {
            Fresh.Config();
            MyAppConfig.LanguagesManager.LoadStrings();
        }

        static SelectingFamilyQtyData Family(string familyID, int qty)
        {
            SelectingFamilyQtyData f = new SelectingFamilyQtyData();
            f.Family = Dev.IDUsFamily[familyID];
            f.Qty = qty;
            return f;
        }

        /// <summary>
        /// Two rooms with their loads, indoor units chosen for each load, one outdoor system chosen
        /// for the units.
        /// </summary>
        static MyProject BuildProject(out ProjectODUsData odu)
        {
            MyProject p = new MyProject();
            p.ProjectName = "Office block";
            p.ClientName = "Client A";
            List<ProjectIDUsData> idus = new List<ProjectIDUsData>();
            double[] loads = { 3.0, 9.5 };
            foreach (double load in loads)
            {
                ProjectRoomData room = new ProjectRoomData(p, NewNameGen.GetNewName(p, PrefixNameType.Room));
                room.Area = load * 8;
                room.DesignLoadCooling = load;
                room.DesignLoadHeating = load;
                p.projectRoomManager.AddProjectRoom(room);
                List<string> models = Dev.IndoorUnits.GetIDUsIDbyFamilyAndQty(p,
                    new List<SelectingFamilyQtyData> { Family("IndFamily_Cassette", load > 5 ? 2 : 1) }, load, load, 0);
                Assert.NotEmpty(models);
                foreach (string m in models)
                {
                    ProjectIDUsData idu = new ProjectIDUsData(p);
                    idu.Name = NewNameGen.GetNewName(p, PrefixNameType.Indoor);
                    idu.ModelID = m;
                    p.projectIDUsManager.AddProjectIndoor(idu);
                    room.AddIndoorUnit(idu);
                    idus.Add(idu);
                }
            }
            odu = new ProjectODUsData(p);
            // the model chosen is a model name, as ProjectIDUsManager turns it into an ID
            odu.ModelID = Dev.OutdoorUnits.GetDataByModel(p.SelectOutdoorForIDUs("ODU-Series-MRVIII-C-380V", "130", idus)).ModelID;
            odu.Name = NewNameGen.GetNewName(p, PrefixNameType.Outdoor);
            Assert.True(p.projectODUsManager.AddProjectOutdoor(odu), "add outdoor " + odu.ModelID);
            foreach (ProjectIDUsData idu in idus)
            {
                Assert.True(odu.AddIndoorUnit(idu), "connect " + idu.ModelID + " to " + odu.ModelID);
                p.projectIDUsManager.UpdatedIndoor(idu);
            }
            return p;
        }

        [Fact]
        public void StartLoadsTheWholeShippedCatalogue()
        {
            Assert.Empty(Fresh.StartDialogs);
            Assert.True(Dev.IndoorUnits.DataLists.Count > 0);
            Assert.True(Dev.OutdoorUnits.DataLists.Count > 0);
            Assert.True(Dev.IDUsFamily.DataLists.Count > 0);
            Assert.True(Dev.CentralCtrls.DataLists.Count > 0);
            Assert.True(Dev.BMSconverters.DataLists.Count > 0);
            Assert.True(MyAppConfig.environmentManager.Cities.DataLists.Count > 0);
        }

        [Fact]
        public void ProjectIsSavedAndOpenedWithTheSameContent()
        {
            ProjectODUsData odu;
            MyProject p = BuildProject(out odu);
            string file = Path.GetTempFileName(), err = "";
            Assert.True(p.SaveTo(file, ref err), err);

            MyProject q = new MyProject();
            Assert.True(q.Open(file, ref err), err);
            Assert.Equal("Office block", q.ProjectName);
            Assert.Equal("Client A", q.ClientName);
            Assert.Equal(2, q.projectRoomManager.RoomsCount);
            Assert.Equal(p.projectIDUsManager.IDUsCount, q.projectIDUsManager.IDUsCount);
            ProjectODUsData qo = q.projectODUsManager.GetProjectOutdoorByIndex(0);
            Assert.Equal(odu.ModelID, qo.ModelID);
            Assert.Equal(odu.IDUsCount, qo.IDUsCount);
            for (int i = 0; i < p.projectIDUsManager.IDUsCount; i++)
            {
                Assert.Equal(p.projectIDUsManager.GetProjectIndoorByIndex(i).ModelID, q.projectIDUsManager.GetProjectIndoorByIndex(i).ModelID);
                Assert.Same(qo, q.projectIDUsManager.GetProjectIndoorByIndex(i).ConnectedODU);
            }
        }

        [Fact]
        public void DiagramsAreBuiltAndDrawnWithPipeSizesFromTheCatalogue()
        {
            ProjectODUsData odu;
            MyProject p = BuildProject(out odu);
            Assert.True(odu.isPipingOK());
            List<PipingNode> nodes = odu.pipingGraph.GetAllNodes(odu.pipingGraph.IndoorTree);
            Assert.NotEmpty(nodes);
            foreach (PipingNode n in nodes)
                Assert.False(string.IsNullOrEmpty(n.Pipe.PipeDia));
            using (Bitmap piping = odu.pipingGraph.DrawPipingImage())
                Assert.True(piping.Width > 0 && piping.Height > 0);

            Assert.True(odu.isWiringOK());
            using (Bitmap wiring = odu.wiringGraph.DrawWiringImage())
                Assert.True(wiring.Width > 0);

            CentralCtrlGraph ctrl = new CentralCtrlGraph(null, p, CentralCtrlGraph.CentralControlMode, "CC001", "CentralCtrl-CC64");
            p.CentralCtrls.Add(ctrl);
            ctrl.CreateGraph();
            using (Bitmap image = ctrl.DrawCtrlImage())
                Assert.True(image.Width > 0);
        }

        [Fact]
        public void TheSmallestModelThatCoversTheLoadIsChosen()
        {
            MyProject p = new MyProject();
            List<string> one = Dev.IndoorUnits.GetIDUsIDbyFamilyAndQty(p, new List<SelectingFamilyQtyData> { Family("IndFamily_Wall", 1) }, 3.0, 3.0, 0);
            Assert.Equal(new List<string> { "IDU-Wall-036" }, one);
            // no wall unit carries 20 kW alone
            Assert.Empty(Dev.IndoorUnits.GetIDUsIDbyFamilyAndQty(p, new List<SelectingFamilyQtyData> { Family("IndFamily_Wall", 1) }, 20, 20, 0));
        }

        [Fact]
        public void CapacityIsInterpolatedBetweenTablePointsAndCorrected()
        {
            IndoorUnitData wall = Dev.IndoorUnits["IDU-Wall-036"];
            Assert.Equal(3.6, wall.GetCorrectedCoolingCapacity(35, 19, false), 2);
            // outdoor 30 degC lies between the table's 27 and 35
            Assert.Equal(3.55, wall.GetCorrectedCoolingCapacity(30, 18, false), 2);
        }

        [Fact]
        public void BranchPipeIsSizedByTheCapacityDownstream()
        {
            Assert.Equal(12.7, Dev.RefPipes.GetSuitSuitableRefPipe("RefPipeSeries-Normal", 5.0).GasDia);
            Assert.True(Dev.RefPipes.GetSuitSuitableRefPipe("RefPipeSeries-Normal", 20).GasDia > 12.7);
        }

        [Fact]
        public void ProjectFileOfANewerVersionIsRefusedAndTheVersionRestored()
        {
            ProjectODUsData odu;
            MyProject p = BuildProject(out odu);
            string file = Path.GetTempFileName(), err = "";
            Assert.True(p.SaveTo(file, ref err), err);
            byte[] bytes = File.ReadAllBytes(file);
            // the signature string (a length byte and its characters), then the version
            int at = 1 + bytes[0];
            BitConverter.GetBytes(MyProject.CurrentProjectVersion + 1).CopyTo(bytes, at);
            File.WriteAllBytes(file, bytes);
            Assert.False(new MyProject().Open(file, ref err));
            Assert.Equal(MyProject.CurrentProjectVersion, MyProject.CurInterProjectVersion);
            File.WriteAllText(file, "not a project");
            Assert.False(new MyProject().Open(file, ref err));
        }

        [Fact]
        public void UnknownModelIsNotFound()
        {
            Assert.Null(Dev.IndoorUnits["No-Such-Model"]);
            Assert.Null(Dev.IndoorUnits.GetDataByModel("NO-SUCH"));
        }
    }
}
