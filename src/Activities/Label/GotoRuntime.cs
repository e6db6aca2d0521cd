namespace AutoMate.Plugins.Core.Runtime.Activities.Label
{
    using System.Diagnostics.CodeAnalysis;
    using AutoMate.Plugins.Core.Activities.Label;
    using AutoMate.Plugins.Core.Binders.Label;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the GotoActivity. delegates to <see cref="ActivityRuntime.GotoLabel"/>
    /// </summary>
    [ActivityRuntime(Executes = typeof(GotoActivity))]
    public class GotoRuntime : ActivityRuntime
    {
        #region Methods

        /// <summary>
        /// Executes the goto step, delegates to <see cref="ActivityRuntime.GotoLabel"/>
        /// </summary>
        /// <param name="args">The Execution Args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            // Resolve the Binder
            GotoBinder gotoBinder = (GotoBinder)args.Binder;
            // The label name is resolved through the binder. The jump target is found by
            // GotoLabel, which receives the name as is.
            string labelName = gotoBinder.RLabelName;

            // Log the message
            this.Log(Resources.Plugins.Core.R.RedirectToLabel, labelName);

            // goto the place the label is within the script
            this.GotoLabel(labelName);
        }

        #endregion
    }
}
