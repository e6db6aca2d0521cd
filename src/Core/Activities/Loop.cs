namespace AutoMate.Plugins.Core.Activities.Loop
{
    using System.ComponentModel;

    /// <summary>
    /// The break step, which leaves the innermost loop.
    /// </summary>
    public class BreakActivity
    {
    }

    /// <summary>
    /// The loop array step.
    /// </summary>
    public class LoopArrayActivity
    {
    }

    /// <summary>
    /// The loop dataset step.
    /// </summary>
    public class LoopDatasetActivity
    {
    }

    /// <summary>
    /// The loop end step, which closes a loop's body.
    /// </summary>
    public class LoopEndActivity
    {
    }

    /// <summary>
    /// The loop expression step.
    /// </summary>
    public class LoopExpressionActivity
    {
    }

    /// <summary>
    /// The loop range step.
    /// </summary>
    public class LoopRangeActivity
    {
    }

    /// <summary>
    /// The errors of the loop steps.
    /// </summary>
    public enum LoopError
    {
        [Description("This step can only run inside a loop.")]
        NotInALoop,

        [Description("The loop's increment cannot be 0.")]
        InvalidNumber
    }
}
