/*
 * Deletes one column from a dataset, chosen either by name or by position. The binder's choice
 * picks the update factory and the log message, and the single resulting update is passed to
 * UpdateDataset. Progress moves from 40 to 90.
 */
namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    using AutoMate.ActionPlugin;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Resources.Plugins.Core;

    /// <summary>
    /// Runtime for the DeleteColumnActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(DeleteColumnActivity))]
    public class DeleteColumnRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the delete column step.
        /// </summary>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            this.Progress = 40;

            DeleteColumnBinder binder = (DeleteColumnBinder)args.Binder;

            // Starts as null, but every path through the switch below assigns it, because the
            // by-name case also serves as the default.
            DatasetUpdateInfo deleteColumnDatasetUpdateInfo = null;

            switch (binder.DataSetDeleteColumnBy)
            {
                case NameOrIndexEnum.Name:
                // Any value other than Index, including an unexpected enum value, falls into the
                // by-name delete, so this switch never leaves the update null.
                default:
                    deleteColumnDatasetUpdateInfo =
                        DatasetUpdateInfo.CreateForAddColumnDeleteByName(binder.RDatasetName, binder.RColumnName);
                    this.Log(R.LogMessageDeleteColumnByName, binder.RColumnName, binder.RDatasetName);
                    break;
                case NameOrIndexEnum.Index:
                    deleteColumnDatasetUpdateInfo =
                        DatasetUpdateInfo.CreateForAddColumnDeleteByIndex(binder.RDatasetName, binder.RColumnIndex);
                    // This message takes the dataset name before the index, the reverse of the
                    // by-name message, which puts the column first.
                    this.Log(R.LogMessageDeleteColumnAtIndex, binder.RDatasetName, binder.RColumnIndex);
                    break;
            }

            this.UpdateDataset(deleteColumnDatasetUpdateInfo);

            this.Progress = 90;
        }

        #endregion
    }
}
