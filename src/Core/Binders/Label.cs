namespace AutoMate.Plugins.Core.Binders.Label
{
    /// <summary>
    /// The settings of a goto step.
    /// </summary>
    public class GotoBinder
    {
        public string RLabelName { get; set; }
    }
}
