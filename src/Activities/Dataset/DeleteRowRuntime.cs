/*
 * Deletes rows either at user-listed positions or at the end of the dataset. A comma-separated
 * index string becomes a single-row or multi-row delete, while the end case reads the dataset's
 * TotalRows variable and deletes that row number. The one update is then applied through
 * UpdateDataset, with progress stepping 10, 50 and 90.
 */
namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    using System;
    using System.Linq;
    using AutoMate.ActionPlugin;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Resources.Plugins.Core;

    /// <summary>
    /// Runtime for the DeleteRowActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(DeleteRowActivity))]
    public class DeleteRowRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the delete row step.
        /// </summary>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            this.Progress = 10;

            DeleteRowBinder binder = (DeleteRowBinder)args.Binder;
            string datasetName = binder.RDatasetName;

            DatasetUpdateInfo deleteRowDatasetUpdateInfo;
            if (binder.InsertRowLocation == InsertRowLocation.RIndex)
            {
                // Each comma-separated item is parsed separately, so "2,5,7" gives [2, 5, 7].
                // int.Parse tolerates surrounding spaces, as in "2, 5", but an empty item such as
                // in "2,,5" throws FormatException and stops the step.
                var rowIndexes = binder.RRowIndexes.Split(',').Select(s => int.Parse(s)).ToList();

                this.Log(R.LogMessageDeleteRows, datasetName);
                // More than one index uses the list delete; a single index such as "4" uses the
                // one-row delete with 4.
                deleteRowDatasetUpdateInfo = rowIndexes.Count > 1 ? DatasetUpdateInfo.CreateForAddListOfRowsDelete(datasetName, rowIndexes) : DatasetUpdateInfo.CreateForAddRowDelete(datasetName, rowIndexes[0]);
            }
            else
            {
                this.Log(R.LogMessageDeleteRowsEnd, datasetName);

                // With 12 rows this yields a delete at row 12, treating row numbers as starting at
                // 1, as the dataset loop in this document does.
                string rowCount = this.GetVariableValueString(datasetName + ".TotalRows");

                deleteRowDatasetUpdateInfo = DatasetUpdateInfo.CreateForAddRowDelete(datasetName, Convert.ToInt32(rowCount));
            }

            this.Progress = 50;

            this.UpdateDataset(deleteRowDatasetUpdateInfo);

            this.Progress = 90;
        }

        #endregion
    }
}
