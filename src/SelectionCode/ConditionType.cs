namespace SelectionCode
{
    /// <summary>
    /// Values of MyProject.SelectingCondition: which design condition the units are selected for.
    /// They are int constants because the project keeps the condition as an int and the Excel
    /// export switches on it; they are the SelectionType values (cooling only, heating only, both)
    /// that AbstractIDUconnODU.CheckConnIsOK takes.
    /// </summary>
    public static class ConditionType
    {
        public const int cooling440 = MyCommonTools.SelectionType.Cooling;
        public const int heating480 = MyCommonTools.SelectionType.Heating;
        public const int both = MyCommonTools.SelectionType.Both;
    }
}
