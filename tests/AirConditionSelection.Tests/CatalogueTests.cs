/*
 * Tests that starting the application loads every part of the shipped catalogue without raising
 * any start-up dialog, that indoor-unit selection returns no model when one unit of a family
 * cannot carry the load, and that opening a project is refused both for a saved file whose version
 * field was raised and for a file that is not a project. BuildProject builds a small complete
 * project the save test needs: rooms with loads, cassette units chosen for each load, and one
 * outdoor system they are all connected to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AirConditionSelection.UI;
using MyCommonTools;
using SelectionCode;
using Xunit;

namespace AirConditionSelection.Tests
{
    /// <summary>
    /// The shipped catalogue, the choice of indoor units from it and the project file's version.
    /// </summary>
    public class CatalogueTests
    {
        /// <summary>
        /// Read from MyAppConfig on every access rather than cached, so it reflects the
        /// configuration that the constructor set up.
        /// </summary>
        static DeviceDataManager Dev { get { return MyAppConfig.deviceDataManager; } }

        /// <summary>
        /// xUnit makes a new instance for every test, so each test first calls Fresh.Config and
        /// then loads the language strings, and does not depend on what an earlier test left
        /// behind.
        /// </summary>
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
            // Two loads, 3.0 and 9.5, give rooms of 24 and 76 in area; because of the load > 5
            // test below, the first room asks for one cassette and the second for two.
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
                // Every chosen model becomes its own indoor unit, which is added to both the
                // project and the room.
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
            // AddProjectOutdoor and AddIndoorUnit report failure by returning false, so each
            // result is asserted, with the model IDs in the message.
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
        public void ALoadNoSingleUnitOfTheFamilyCoversGetsNoModel()
        {
            // no wall unit carries 20 kW alone
            Assert.Empty(Dev.IndoorUnits.GetIDUsIDbyFamilyAndQty(new MyProject(), new List<SelectingFamilyQtyData> { Family("IndFamily_Wall", 1) }, 20, 20, 0));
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
            // If the first byte is 12, the signature fills bytes 0 to 12 and the version starts at
            // byte 13; that field is overwritten in place with a value one above the current
            // version.
            BitConverter.GetBytes(MyProject.CurrentProjectVersion + 1).CopyTo(bytes, at);
            File.WriteAllBytes(file, bytes);
            Assert.False(new MyProject().Open(file, ref err));
            // The failed open must still leave the shared CurInterProjectVersion equal to the
            // current version.
            Assert.Equal(MyProject.CurrentProjectVersion, MyProject.CurInterProjectVersion);
            // A plain text file must also fail to open, by returning false.
            File.WriteAllText(file, "not a project");
            Assert.False(new MyProject().Open(file, ref err));
        }
    }
}
