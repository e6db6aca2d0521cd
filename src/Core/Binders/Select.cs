namespace AutoMate.Plugins.Core.Binders.Select
{
    /// <summary>
    /// The settings of a select step.
    /// </summary>
    public class SelectBinder
    {
        public string Expression { get; set; }
    }
}
