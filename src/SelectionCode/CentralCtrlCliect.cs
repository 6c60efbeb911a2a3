/*
 * Callback interface for adding, removing and updating central control graphs.
 */
using MyControls;

namespace SelectionCode
{
    public interface CentralCtrlCliect
    {
        void AddCentralCtrlGraph(CentralCtrlGraph graph);
        void RemoveCentralCtrlGraph(CentralCtrlGraph graph);
        void UpdateCentralCtrlGraph(CentralCtrlGraph graph);
    }
    
    
}
