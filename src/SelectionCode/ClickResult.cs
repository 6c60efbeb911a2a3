/*
 * Defines the integer codes for what a click on the drawing can hit, plus a small result object
 * that holds whether something was hit, a type code, an id string and the hit object. The nested
 * ComType class and PIPE_FLAG enum reuse these codes, so their values compare equal to the outer
 * constants.
 */
namespace SelectionCode
{
    public class ClickResult
    {

        // Define where is clicked
        public const int None = 0;
        /// <summary>
        /// Codes fall into groups by their names: 10 to 29 for piping, 30 to 40 for wiring, 50 to
        /// 56 for central control, then 57 to 67 for later piping additions. Values 2 to 9, 23 and
        /// 41 to 49 are not assigned in this list.
        /// </summary>
        public const int ItsOnlyMe = 1;
        public const int RefChargeFile = 10;
        public const int MaxPipeLegnthAndDrop = 11;
        public const int PipingOutdoorSubUnit = 12;
        public const int PipingOutdoorDrop = 13;
        public const int PipingRefPipeWithOutdoor = 14;
        public const int GatherPipe = 15;
        public const int PipingRefPipeInGatherPipes = 16;
        public const int BranchPipe = 17;
        public const int MasterPipe = 18;
        public const int RefPipeWithBranchPipe = 19;
        public const int PipingIndoor = 20;
        public const int PipingIndoorDrop = 21;
        public const int PipingVBunit3Pipe = 22;
        public const int PipingVBunit2Pipe = 24;
        public const int RefPipeWithIndoor = 25;
        public const int VBunit = 26;
        public const int VBunitHeight = 27;
        public const int PipingOilPipe = 28;
        public const int PipingConnectingUnit = 29;
        public const int WiringOutdoor = 30;
        public const int WiringIndoor = 31;
        public const int WiringController = 32;
        public const int WiringOutdoorComCable = 33;
        public const int WiringOutdoorPowerCable = 34;
        public const int WiringIndOutdComCable = 35;
        public const int WiringIndPowerCable = 36;
        public const int WiringIndTotalPowerCable = 37;
        public const int WiringWiredCable = 38;
        public const int WiringGroupCtrlCable = 39;
        public const int WiringGroupController = 40;
        public const int CentralController = 50;
        public const int BMSCtrlServer = 51;
        public const int CentralCtrlODU = 52;
        public const int CentralCtrlConverter = 53;
        public const int CentralCtrlInterface = 54;
        public const int CentralCtrlCable = 55;
        public const int PipingOutdoorName = 56;

        // add for VBunit and AHUvb
        public const int PipingAHUvbBeforePipe = 57;
        public const int PipingAHUvbAfterPipe = 58;
        public const int PipingAHUvbUnit = 59;
        public const int PipingAHUvbHeight = 60;

        public const int PipingEasyMRVvbUnit = 61;
        public const int PipingEasyMRVvbHeight = 62;
        public const int PipingEasyMRVvbBeforePipe = 63;
        public const int PipingEasyMRVvbAfterPipe = 64;
        public const int PipingEasyMRVvbMS3 = 65;



        public const int PipingMS3IndoorNode = 66;
        public const int PipingMS3iduPipe = 67;


        public static class ComType
        {
            /// <summary>
            /// REFPIPE takes 23, the gap between PipingVBunit3Pipe and PipingVBunit2Pipe, so it
            /// does not clash with any outer code. The other two entries are aliases, equal to 59
            /// and 60.
            /// </summary>
            public const int REFPIPE = 23;
            public const int PIPING_AHU_VB = PipingAHUvbUnit;
            public const int PIPING_AHU_VB_DROP = PipingAHUvbHeight;
        }

        /// <summary>
        /// Members take their numbers from the outer constants, so (int)PIPE_FLAG.MAIN_PIPE is 18
        /// and VALVEBOX_PIPE is 22.
        /// </summary>
        public enum PIPE_FLAG
        {
            MAIN_PIPE = MasterPipe,
            VALVEBOX_PIPE = PipingVBunit3Pipe
        }

        public bool ItsMe = false;
        /// <summary>
        /// ComponentsType starts at 0, which equals None.
        /// </summary>
        public int ComponentsType = 0;
        public string ID = "";
        public object ClickedObj = null;

        /// <summary>
        /// Sets the same values as the field initializers, so a new result reports no hit.
        /// </summary>
        public ClickResult()
        {
            ItsMe = false;
            ComponentsType = 0;
            ID = "";
            ClickedObj = null;
        }
    }
}
