namespace AutoMate.Plugins.Core.Binders.Loop
{
    /// <summary>
    /// The settings of a loop array step.
    /// </summary>
    public class LoopArrayBinder
    {
        public string ArrayName { get; set; }
        public ArrayLoopDirection LoopDirection { get; set; }
        public bool StartIndex { get; set; }
        public bool PopulateDataset { get; set; }
        public string ResultDatasetName { get; set; }
        public string ResultVariableName { get; set; }
    }

    /// <summary>
    /// The settings of a loop dataset step.
    /// </summary>
    public class LoopDatasetBinder
    {
        public string DatasetName { get; set; }
        public string RSortColumn { get; set; }
        public DatasetSortOrder SortOrder { get; set; }
        public bool UseCustomStartRange { get; set; }
        public bool UseCustomStopRange { get; set; }
        public int RFrom { get; set; }
        public int RTo { get; set; }
    }

    /// <summary>
    /// The settings of a loop expression step.
    /// </summary>
    public class LoopExpressionBinder
    {
        public string RExpression { get; set; }
        public LoopExpressionCondition Condition { get; set; }
    }

    /// <summary>
    /// The settings of a loop range step.
    /// </summary>
    public class LoopRangeBinder
    {
        public int RFrom { get; set; }
        public int RTo { get; set; }
        public bool UseCustomIncrement { get; set; }
        public int RIncrementValue { get; set; }
        public bool SetResultVariable { get; set; }
        public string ResultVariableName { get; set; }
    }

    /// <summary>
    /// Which dimension of an array a loop steps through first.
    /// </summary>
    public enum ArrayLoopDirection
    {
        FirstIndexFirst,
        LastIndexFirst
    }

    /// <summary>
    /// The order of a sorted dataset loop.
    /// </summary>
    public enum DatasetSortOrder
    {
        Ascending,
        Descending,
        Smart
    }

    /// <summary>
    /// Whether a loop expression loops while its expression is true or while it is false.
    /// </summary>
    public enum LoopExpressionCondition
    {
        True,
        False
    }
}
