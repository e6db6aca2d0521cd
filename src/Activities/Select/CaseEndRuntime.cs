namespace AutoMate.Plugins.Core.Runtime.Activities.Select
{
    using AutoMate.Plugins.Core.Activities.Select;
    using AutoMate.Plugins.Core.Binders.Select;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the CaseEndActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(CaseEndActivity))]
    public class CaseEndRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the end case statement step.
        /// </summary>
        /// <remarks>
        /// The CaseEndRuntime tells the IActionLibraryCallback to end the case statement.
        /// </remarks>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            // This closes only the current case. It must follow a matching case step, because the
            // callback holds the select and case state.
            this.Runtime.Callback.EndCaseStatement();
        }

        #endregion
    }
}
