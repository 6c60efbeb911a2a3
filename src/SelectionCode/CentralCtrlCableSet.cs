using System.Data;

namespace SelectionCode
{
    /// <summary>
    /// Central-control (LAN) cables (table CentralCtrlCable), one row per cable model of a series.
    /// </summary>
    public class CentralCtrlCableSet : CableSet<CentralCtrlCableData>
    {
        public CentralCtrlCableSet() : base("CentralCtrlCable", r => new CentralCtrlCableData(r)) { }
    }

    public class CentralCtrlCableData : WiredCableData
    {
        public CentralCtrlCableData(DataRow r) : base(r) { }
    }
}
