namespace SelectionCode
{
    /// <summary>
    /// Constants of the piping diagram that LengthAndDrop and the valve boxes use.
    /// </summary>
    public static class CodeConstants
    {
        /// <summary>
        /// What a length/drop dialog edits. Each value is the ClickResult component code of the
        /// clicked part, because VerifyPipingPipeLength.VerifyValueOfNode switches on those same
        /// codes. LengthAndDrop names some values through CodeConstants and some bare; both are
        /// this one enum.
        /// </summary>
        public enum NodeTypeEnum
        {
            ODUToStrainer = ClickResult.PipingRefPipeWithOutdoor,           // pipe between an outdoor module and the gather pipes
            GasCollectToStrainer = ClickResult.PipingRefPipeInGatherPipes,  // pipe between two gather pipes
            NodeToIDU = ClickResult.MasterPipe,                             // main pipe from the outdoor side to the first node
            PipeToPipe = ClickResult.RefPipeWithBranchPipe,                 // pipe into a branch joint
            PipeToIndoor = ClickResult.RefPipeWithIndoor,                   // pipe into an indoor unit
            VBtoThreePipe = ClickResult.PipingVBunit3Pipe,                  // three-pipe run into a valve box
            UnitdropPath = ClickResult.PipingIndoorDrop,                    // drop (height) of an indoor unit
            VBtoThreePipeHeightPath = ClickResult.VBunitHeight,             // height of a valve box
            ODUToOilBalance = ClickResult.PipingOilPipe,                    // oil balance pipe of the outdoor modules
            AHUvbToIDUPipe = ClickResult.PipingAHUvbBeforePipe,             // pipe into an AHU valve box
            AHUToIDUPipe = ClickResult.PipingAHUvbAfterPipe,                // pipe from an AHU valve box to the AHU
            AHUvbHeight = ClickResult.PipingAHUvbHeight,                    // height of an AHU valve box
            EasyMRVvbToUnitPipe = ClickResult.PipingEasyMRVvbBeforePipe,    // pipe into an EasyMRV box
            EasyMRVToUnitPipe = ClickResult.PipingEasyMRVvbAfterPipe,       // pipe from an EasyMRV box to its unit
            EasyMRVHPToIDUPipe = ClickResult.PipingMS3iduPipe,              // pipe of one unit of a SuperMatch group
        }
    }

    /// <summary>
    /// Node types (PipingNode.NodeType) that carry an EasyMRV box of their own: a plain indoor
    /// node and a SuperMatch group node.
    /// </summary>
    public enum NODE_TYPE
    {
        VALVB = PipingNode.IndoorNode,
        EASYMRV_VALVB = PipingNode.SuperMatchMS3,
    }

    /// <summary>
    /// Shapes of the pipe into an EasyMRV box, as RefrigerantPipe.Direction values: straight
    /// down from the node above (root or left child), or across and down from the node on the
    /// left (right child).
    /// </summary>
    public enum VRF_METHOD
    {
        LEFT = RefrigerantPipe.Vertical,
        UP = RefrigerantPipe.LeftDown,
    }

    /// <summary>
    /// Component codes a clicked EasyMRV box pipe reports: at the root it is the main pipe from
    /// the outdoor unit, elsewhere the pipe into the box.
    /// </summary>
    public enum PIPING_COMPONENT_TYPE
    {
        PIPE_ODU_IN = ClickResult.MasterPipe,
        PIPE_EASYVB = ClickResult.PipingEasyMRVvbBeforePipe,
    }
}
