namespace AutoMate.Plugins.Core.Activities.Label
{
    /// <summary>
    /// The goto step, which jumps to a label.
    /// </summary>
    public class GotoActivity
    {
    }

    /// <summary>
    /// The label step, a goto's target.
    /// </summary>
    public class LabelActivity
    {
    }
}
