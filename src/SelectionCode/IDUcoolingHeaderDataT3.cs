namespace SelectionCode
{
    /// <summary>
    /// Slot for the T3 (hot climate) cooling headers inside IDUcoolingHeaderSet. That set loads
    /// and answers from the T1 headers only, whatever isT3 says, so this holds no data yet.
    /// </summary>
    public class IDUcoolingHeaderDataT3
    {
        public IDUcoolingHeaderDataT3() { }
    }
}
