using System;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Indoor-unit cooling capacity table as DeviceDataManager holds it. Like IDUcoolingHeaderSet
    /// it wraps the T1 table ([IndCoolingCapacity]); there is no separate T3 table, so T3
    /// projects read the T1 values too.
    /// </summary>
    public class IDUcoolingCapacityData
    {
        private IDUcoolingCapacityDataT1 t1;

        public IDUcoolingCapacityData()
        {
            t1 = new IDUcoolingCapacityDataT1();
        }

        public bool GetData(MySQLiteDbHelper db)
        {
            return t1.GetData(db);
        }

        /// <summary>
        /// Cooling capacity of the indoor model at the given outdoor DB and indoor WB,
        /// interpolated between the table points; 0 when the unit has no block in the table.
        /// </summary>
        public double GetCapacity(string IDUmodelID, double outdoorDB, double indoorWB, bool isT3)
        {
            return t1.GetCapacity(IDUmodelID, outdoorDB, indoorWB);
        }
    }
}
