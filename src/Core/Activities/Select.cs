namespace AutoMate.Plugins.Core.Activities.Select
{
    using System.ComponentModel;

    /// <summary>
    /// The case step of a select block.
    /// </summary>
    public class CaseActivity
    {
    }

    /// <summary>
    /// The case end step of a select block.
    /// </summary>
    public class CaseEndActivity
    {
    }

    /// <summary>
    /// The select step, which opens a select block on an expression.
    /// </summary>
    public class SelectActivity
    {
    }

    /// <summary>
    /// The errors of the select steps.
    /// </summary>
    public enum SelectError
    {
        [Description("A case step can only run inside a select block.")]
        InvalidCaseCall
    }
}
