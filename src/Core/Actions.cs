namespace AutoMate.Plugins.Core.Actions
{
    /// <summary>
    /// The If action; IfRuntime ties it to the condition steps of other plugins.
    /// </summary>
    public class IfAction
    {
    }

    /// <summary>
    /// The Loop action; LoopRuntime ties it to the loop steps of other plugins.
    /// </summary>
    public class LoopAction
    {
    }

    /// <summary>
    /// The Wait action; WaitRuntime ties it to the wait steps of other plugins.
    /// </summary>
    public class WaitAction
    {
    }
}
