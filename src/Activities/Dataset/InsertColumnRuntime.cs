/*
 * Adds a named column to a dataset at one of four places chosen in the binder: the end, a 1-based
 * position, or just after or before an existing column. Each branch logs its own message and sends
 * one insert update through UpdateDataset. The end and position cases use the by-index factory,
 * and the column-relative cases use the by-name factory with a RelativePosition. Progress is set
 * to 40 before the branch and 90 after it.
 */
namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    using AutoMate.ActionPlugin;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Resources.Plugins.Core;

    /// <summary>
    /// Runtime for the InsertColumnActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(InsertColumnActivity))]
    public class InsertColumnRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the insert column step.
        /// </summary>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            InsertColumnBinder binder = (InsertColumnBinder)args.Binder;

            string datasetName = binder.RDatasetName;
            string newColumnName = binder.RNewColumnName;

            this.Progress = 40;

            if (binder.InsertColumnLocation == InsertColumnLocation.EndOfRow)
            {
                this.Log(R.InsertingColumnAtEnd, newColumnName, datasetName);
                // -1 is passed to the by-index factory in place of a real position for the
                // end-of-row case.
                DatasetUpdateInfo columnAtEndOfRow = DatasetUpdateInfo.CreateForAddColumnInsertByIndex(datasetName, newColumnName, -1);
                this.UpdateDataset(columnAtEndOfRow);
            }
            else if (binder.InsertColumnLocation == InsertColumnLocation.AtIndex)
            {
                // User positions start at 1, so zero or a negative number is rejected with an
                // index-out-of-range activity error before anything is logged or updated. No upper
                // limit is checked here.
                if (binder.RStartIndex <= 0)
                {
                    throw new ActivityException(DatasetError.IndexOutOfRange, R.DatasetIndexOutOfRangeFail);
                }

                this.Log(string.Format(R.InsertingColumnAtLocation, newColumnName, datasetName, binder.RStartIndex));
                // Converts the 1-based user position to the 0-based index the factory receives;
                // for example, position 3 becomes index 2.
                int fixedIndex = binder.RStartIndex - 1;
                DatasetUpdateInfo columnAtIndex = DatasetUpdateInfo.CreateForAddColumnInsertByIndex(datasetName, newColumnName, fixedIndex);
                this.UpdateDataset(columnAtIndex);
            }
            else if (binder.InsertColumnLocation == InsertColumnLocation.AfterColumn)
            {
                string columnName = binder.RColumnName;
                this.Log(string.Format(R.InsertingColumnAfterColumn, newColumnName, datasetName, columnName));
                // The after and before branches differ only in the RelativePosition passed; the
                // reference column is identified by name in both.
                DatasetUpdateInfo columnAfterColumnGiven = DatasetUpdateInfo.CreateForAddColumnInsertByName(datasetName, newColumnName, columnName, RelativePosition.After);
                this.UpdateDataset(columnAfterColumnGiven);
            }
            else
            {
                // Every location not matched above is handled here as before-column.
                string columnName = binder.RColumnName;
                this.Log(string.Format(R.InsertingColumnBeforeColumn, newColumnName, datasetName, columnName));
                DatasetUpdateInfo columnBeforeColumnGiven = DatasetUpdateInfo.CreateForAddColumnInsertByName(datasetName, newColumnName, columnName, RelativePosition.Before);
                this.UpdateDataset(columnBeforeColumnGiven);
            }

            this.Progress = 90;
        }

        #endregion
    }
}
