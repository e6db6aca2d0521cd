namespace AutoMate.Plugins.Core.Activities.Array
{
    /// <summary>
    /// The create array step.
    /// </summary>
    public class CreateArrayActivity
    {
    }

    /// <summary>
    /// The redimension array step.
    /// </summary>
    public class ReDimArrayActivity
    {
    }

    /// <summary>
    /// The set array step.
    /// </summary>
    public class SetArrayActivity
    {
    }

    /// <summary>
    /// The errors of the array steps.
    /// </summary>
    public enum VariableError
    {
        ReDimFail,
        SetNullArray
    }
}
