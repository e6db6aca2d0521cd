namespace AutoMate.Plugins.Core.Runtime.Activities.Loop
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Core.Binders.Loop;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runtime for the LoopDatasetActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(LoopDatasetActivity))]
    public class LoopDatasetRuntime : LoopingActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Initializes the state of the loop.
        /// </summary>
        /// <param name="args">The real execution arguments</param>
        protected override void Reset(LoopArgs args)
        {
            LoopDatasetBinder loopDatasetBinder = (LoopDatasetBinder)args.Binder;

            this.ValidateVariable(loopDatasetBinder.DatasetName);

            // Row numbers used here are 1-based: range bounds, sorted indices and the CurrentRow
            // value all start at 1.
            string sortColumn = loopDatasetBinder.RSortColumn;
            int firstRow = loopDatasetBinder.RFrom;
            int lastRow = loopDatasetBinder.RTo;

            // TotalRows is read as a string and parsed, so a missing or non-numeric value throws a
            // FormatException here.
            int totalRows = int.Parse(this.GetVariableValueString(loopDatasetBinder.DatasetName + ".TotalRows"));

            IEnumerable<int> sortedRows;
            if (sortColumn != null)
            {
                List<Tuple<int, string>> sortableRows = new List<Tuple<int, string>>();

                DataTable datasetTable = this.Runtime.Callback.GetDataset(loopDatasetBinder.DatasetName).Tables[0];

                for (int currentRow = 0; currentRow < datasetTable.Rows.Count; ++currentRow)
                {
                    // Only the first table is read. Every value is compared as its string form, so
                    // numbers sort lexically: "10" sorts before "9".
                    object value = datasetTable.Rows[currentRow][sortColumn];
                    sortableRows.Add(new Tuple<int, string>(currentRow + 1, this.ConvertResultObjectToString(value)));
                }

                // The Smart order is handled the same as ascending, a case-insensitive
                // invariant-culture string sort.
                if (loopDatasetBinder.SortOrder == DatasetSortOrder.Ascending || loopDatasetBinder.SortOrder == DatasetSortOrder.Smart)
                {
                    sortedRows = sortableRows.OrderBy(t => t.Item2, StringComparer.InvariantCultureIgnoreCase).Select(t => t.Item1);
                }
                else
                {
                    sortedRows = sortableRows.OrderByDescending(t => t.Item2, StringComparer.InvariantCultureIgnoreCase).Select(t => t.Item1);
                }
            }
            else
            {
                sortedRows = Enumerable.Range(1, totalRows);
            }

            if (loopDatasetBinder.UseCustomStartRange || loopDatasetBinder.UseCustomStopRange)
            {
                // The range filter applies to original row numbers, not to positions after
                // sorting. Both bounds apply whenever either custom flag is set.
                sortedRows = sortedRows.Where(t => t >= firstRow && t <= lastRow);
            }

            // The sequence is copied into a List first, so later changes to the dataset do not
            // alter the rows already chosen.
            args.LoopParameter = new LoopParam()
                {
                    Binder = loopDatasetBinder,
                    RowIndices = new List<int>(sortedRows).GetEnumerator()
                };
        }

        /// <summary>
        /// Determines if the loop should continue to be executed.
        /// </summary>
        /// <param name="state">The loop state</param>
        /// <returns>True if there are more elements to process, false otherwise.</returns>
        protected override bool MoveNext(LoopState state)
        {
            LoopParam loop = (LoopParam)state.LoopParameter;
            return loop.RowIndices.MoveNext();
        }

        /// <summary>
        /// Executes the current loop iteration.
        /// </summary>
        /// <param name="state">The loop state</param>
        protected override void ExecuteIteration(LoopState state)
        {
            LoopParam loop = (LoopParam)state.LoopParameter;
            // CurrentRow is set to the original 1-based row number, which on a sorted loop is not
            // consecutive.
            this.UpdateVariable(loop.Binder.DatasetName + ".CurrentRow", loop.RowIndices.Current, false, false, false);
        }

        #endregion

        #region Types

        /// <summary>
        /// Stores the state of the dataset loop.
        /// </summary>
        private class LoopParam
        {
            /// <summary>
            /// Gets or Sets the row indices enumerator.
            /// </summary>
            public IEnumerator<int> RowIndices
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the Binder
            /// </summary>
            public LoopDatasetBinder Binder
            {
                get;
                set;
            }
        }

        #endregion
    }
}
