namespace AutoMate.Plugins.Core.Runtime.Activities.Label
{
    using System.Diagnostics.CodeAnalysis;
    using AutoMate.Plugins.Core.Activities.Label;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the LabelActivity. Does nothing, used for scripting (goto / gotolabel)
    /// </summary>
    [ActivityRuntime(Executes = typeof(LabelActivity))]
    public class LabelRuntime : ActivityRuntime
    {
        #region Methods

        /// <summary>
        /// Doesnt do anything.
        /// </summary>
        /// <param name="args">The Execution Args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
        }

        #endregion
    }
}
