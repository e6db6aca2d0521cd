namespace AutoMate.Plugins.Core.Runtime.Activities.Loop
{
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the BreakActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(BreakActivity))]
    public class BreakRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the Break step.
        /// </summary>
        /// <remarks>
        /// The BreakRuntime method simply tells the IActionLibraryCallback to stop executing the loop
        /// </remarks>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            // Any failure from BreakLoop, whatever its cause, is reported as NotInALoop, so the
            // original exception and its message are lost.
            try
            {
                this.Runtime.Callback.BreakLoop();
            }
            catch
            {
                throw new ActivityException(LoopError.NotInALoop, LoopError.NotInALoop.GetLabel());
            }
        }

        #endregion
    }
}
