namespace SelectionCode
{
    /// <summary>
    /// Int constants shared by the project model and the drawings.
    /// </summary>
    public static class GeneralDef
    {
        /// <summary>
        /// The kind of name NewNameGen.GetNewName makes (its type argument).
        /// </summary>
        public static class NameFrom
        {
            public const int IDU = MyCommonTools.PrefixNameType.Indoor;
        }

        /// <summary>
        /// Direction codes of PipingBranchUnit.Direction.
        /// </summary>
        public static class BranchPipeReduceDirection
        {
            public const int Down = PipingBranchUnit.BranchDirection_LeftDown;
        }
    }
}
