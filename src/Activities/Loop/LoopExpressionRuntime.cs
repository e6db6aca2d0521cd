namespace AutoMate.Plugins.Core.Runtime.Activities.Loop
{
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Core.Binders.Loop;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the LoopExpressionActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(LoopExpressionActivity))]
    public class LoopExpressionRuntime : LoopingActivityRuntime
    {
        #region Methods

        /// <summary>
        /// Initializes the state of the loop.
        /// </summary>
        /// <param name="args">The real execution arguments</param>
        protected override void Reset(LoopArgs args)
        {
        }

        /// <summary>
        /// Determines if the loop should continue to be executed.
        /// </summary>
        /// <param name="state">The loop state</param>
        /// <returns>True if there are more elements to process, false otherwise.</returns>
        protected override bool MoveNext(LoopState state)
        {
            LoopExpressionBinder loopExpressionBinder = (LoopExpressionBinder)state.Binder;

            // The condition is re-evaluated before every iteration, and a False condition loops
            // while the expression is false.
            bool result = this.EvaluateBooleanExpression(RemovePercentage(loopExpressionBinder.RExpression));

            return (loopExpressionBinder.Condition == LoopExpressionCondition.True && result) ||
                   (loopExpressionBinder.Condition == LoopExpressionCondition.False && !result);
        }

        /// <summary>
        /// Executes the current loop iteration.
        /// </summary>
        /// <param name="state">The loop state</param>
        protected override void ExecuteIteration(LoopState state)
        {
        }

        /// <summary>
        /// Drops every single '%' and keeps a doubled "%%", so "a%%b" gives "a%%b".
        /// </summary>
        private static string RemovePercentage(string input)
        {
            var count = 0;
            var result = new char[input.Length];

            for (var i = 0; i < input.Length; i++)
            {
                if (input[i] != '%')
                {
                    result[count++] = input[i];
                }
                else if (i + 1 < input.Length && input[i + 1] == '%')
                {
                    result[count++] = '%';
                    result[count++] = '%';
                    i++;
                }
            }

            return new string(result, 0, count);
        }

        #endregion
    }
}
