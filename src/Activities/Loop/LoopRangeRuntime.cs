namespace AutoMate.Plugins.Core.Runtime.Activities.Loop
{
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Core.Binders.Loop;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Resources.Plugins.Core;

    /// <summary>
    /// Runtime for the LoopRangeActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(LoopRangeActivity))]
    public class LoopRangeRuntime : LoopingActivityRuntime
    {
        #region Static Fields

        private const int ErrorInvalidNumber = 15556;

        #endregion

        #region Instance Methods

        /// <summary>
        /// Initializes the state of the loop.
        /// </summary>
        /// <param name="args">The real execution arguments</param>
        protected override void Reset(LoopArgs args)
        {
            LoopRangeBinder binder = (LoopRangeBinder)args.Binder;

            LoopParam loop = new LoopParam();
            loop.Min = binder.RFrom;
            loop.Max = binder.RTo;
            // The increment defaults to 1. A custom increment of 0 would never change Current, so
            // it is refused.
            loop.IncrementValue = binder.UseCustomIncrement ? binder.RIncrementValue : 1;
            if (loop.IncrementValue == 0)
            {
                throw new ActivityException(LoopError.InvalidNumber, LoopError.InvalidNumber.GetLabel());
            }

            loop.ResultVariableName = binder.SetResultVariable ? binder.ResultVariableName : null;
            // Current is set one step before the start so that MoveNext's first add lands on it.
            // Example: From 1, increment 2 gives Current -1, then 1, 3, 5 up to To. A negative
            // increment starts from To.
            loop.Current = loop.IncrementValue > 0 ? loop.Min - loop.IncrementValue : loop.Max - loop.IncrementValue;

            args.LoopParameter = loop;
        }

        /// <summary>
        /// Determines if the loop should continue to be executed.
        /// </summary>
        /// <param name="state">The loop state</param>
        /// <returns>True if there are more elements to process, false otherwise.</returns>
        protected override bool MoveNext(LoopState state)
        {
            LoopParam loop = (LoopParam)state.LoopParameter;
            // increase
            if (loop.IncrementValue > 0)
            {
                loop.Current += loop.IncrementValue;
                // The upper bound is inclusive. A step that overshoots To ends the loop before To
                // is reached, for example From 1, To 4, step 2 visits 1 and 3.
                return loop.Current <= loop.Max;
            }

            // decrease
            loop.Current += loop.IncrementValue;
            // Counting down stops once Current falls below Min, and Min is inclusive.
            return loop.Current >= loop.Min;
        }

        /// <summary>
        /// Executes the current loop iteration.
        /// </summary>
        /// <param name="state">The loop state</param>
        protected override void ExecuteIteration(LoopState state)
        {
            LoopParam loop = (LoopParam)state.LoopParameter;

            // The index is logged on every iteration, whether or not a result variable is set.
            this.Log(R.CurrentLoopIndexIs_f, loop.Current);
            if (loop.ResultVariableName != null)
            {
                this.UpdateVariable(loop.ResultVariableName, loop.Current);
            }
        }

        #endregion

        #region Types

        /// <summary>
        /// Stores the state of the loop. Its value is contained in <see cref="LoopState.LoopParameter"/> of the
        /// <see cref="LoopState"/> structure.
        /// </summary>
        private class LoopParam
        {
            /// <summary>
            /// Gets or Sets the Current Index
            /// </summary>
            public int Current
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the Min Index
            /// </summary>
            public int Min
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the Max Index
            /// </summary>
            public int Max
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the Increment Value
            /// </summary>
            public int IncrementValue
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the Result Variable Name
            /// </summary>
            public string ResultVariableName
            {
                get;
                set;
            }
        }

        #endregion
    }
}
