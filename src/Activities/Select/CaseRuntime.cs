namespace AutoMate.Plugins.Core.Runtime.Activities.Select
{
    using AutoMate.Plugins.Core.Activities.Select;
    using AutoMate.Plugins.Core.Binders.Select;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the CaseActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(CaseActivity))]
    public class CaseRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the case statement step.
        /// </summary>
        /// <remarks>
        /// The CaseRuntime only checks that a select statement is being executed.
        /// </remarks>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            // A case step is only valid while the callback reports an open switch, so a stray case
            // outside a select block fails here instead of being silently ignored.
            if (!this.Runtime.Callback.IsInSwitchStatement())
            {
                throw new ActivityException(SelectError.InvalidCaseCall, SelectError.InvalidCaseCall.GetLabel());
            }
        }

        #endregion
    }
}
