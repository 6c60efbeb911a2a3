/*
 * Shared width and height constants for the piping, wiring, central-control and BMS drawing
 * elements, plus a line value and an offset. Nothing here computes; a change affects whatever
 * layout reads these values.
 */
namespace SelectionCode
{
    public class DrawValue
    {
        public const int PipingOutdoorRectWidth = 100;
        public const int PipingOutdoorRectHeight = 200;
        public const int PipingRectWidth = 100;
        public const int PipingRectHeight = 100;
        public const int PipingTitleWidth = 150;
        public const int PipingTitleHeight = 150;
        public const int PipingVBunitWidth = 100;
        public const int PipingVBunitHeight = 100;

        public const int LineFocus = 6;

        public const int WiringOutdoorWidth = 300;
        public const int WiringOutdoorHeight = 200;
        public const int WiringIndoorWidth = 200;
        public const int WiringIndoorHeight = 200;

        public const int CentralCtrlOffset = 50;
        public const int CentralCtrlServerWidth = 200;
        public const int CentralCtrlServerHeight = 100;
        public const int CentralCtrlOutdoorUnitWidth = 300;
        public const int CentralCtrlOutdoorUnitHeight = 100;

        public const int BMSswicthWidth = 120;
        public const int BMSswitchHeight = 80;
        /// <summary>
        /// 200 by 100 matches the area CentralCtrlConverter.DrawMe shades behind a selected
        /// converter, though that method uses its own literals.
        /// </summary>
        public const int BMSConvertorWidth = 200;
        public const int BMSConvertorHeight = 100;

        public const int CentralCtrlInterfaceWidth = 120;
        public const int CentralCtrlInterfaceHeight = 80;
    }
}
