namespace AutoMate.Plugins.Core.Runtime.Activities.Loop
{
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the LoopEndActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(LoopEndActivity))]
    public class LoopEndRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the Loop End step.
        /// </summary>
        /// <remarks>
        /// The LoopEndRuntime method simply tells the IActionLibraryCallback to stop executing the loop
        /// </remarks>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            try
            {
                // As with Break, every exception from EndLoop becomes NotInALoop, so a failure
                // inside the callback looks like a step placed outside a loop.
                this.Runtime.Callback.EndLoop();
            }
            catch
            {
                throw new ActivityException(LoopError.NotInALoop, LoopError.NotInALoop.GetLabel());
            }
        }

        #endregion
    }
}
