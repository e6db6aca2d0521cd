namespace AutoMate.Plugins.Core.Runtime.Activities.Select
{
    using AutoMate.Plugins.Core.Activities.Select;
    using AutoMate.Plugins.Core.Binders.Select;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the SelectActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(SelectActivity))]
    public class SelectRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the switch statement step.
        /// </summary>
        /// <remarks>
        /// The SelectRuntime tells the IActionLibraryCallback to start a switch statement on the expression.
        /// </remarks>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            // The binder is always cast to SelectBinder; this runtime is only registered for
            // SelectActivity, so any other binder type would throw an InvalidCastException.
            SelectBinder binder = (SelectBinder)args.Binder;
            string expression = binder.Expression;

            // The expression text is handed to the callback as is; the cases that follow are
            // matched against it there.
            this.Runtime.Callback.SwitchStatement(expression);
        }

        #endregion
    }
}
