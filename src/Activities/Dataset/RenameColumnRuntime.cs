/*
 * Renames one dataset column, found either by its current name or by its index, to the binder's
 * new name. The chosen mode picks the update factory and the log message, and the update goes to
 * UpdateDataset with progress at 10, 50 and 90.
 */
namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    using AutoMate.ActionPlugin;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Resources.Plugins.Core;

    /// <summary>
    /// Runtime for the RenameColumnActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(RenameColumnActivity))]
    public class RenameColumnRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the rename column step.
        /// </summary>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            RenameColumnBinder binder = (RenameColumnBinder)args.Binder;

            this.Progress = 10;

            DatasetUpdateInfo renameColumnDatasetUpdateInfo;
            switch (binder.DataSetRenameColumnBy)
            {
                case NameOrIndexEnum.Name:
                    // The by-name factory takes the current name before the new name, whereas the
                    // by-index factory below takes the new name before the index.
                    renameColumnDatasetUpdateInfo = DatasetUpdateInfo.CreateForColumnRenameByName(binder.RDatasetName, binder.ValueByName, binder.NewColumnName);
                    this.Log(R.LogMessageRenameColumnByName, binder.RDatasetName, binder.ValueByName, binder.NewColumnName);
                    break;
                case NameOrIndexEnum.Index:
                    renameColumnDatasetUpdateInfo = DatasetUpdateInfo.CreateForColumnRenameByIndex(binder.RDatasetName, binder.NewColumnName, binder.RValueByIndex);
                    this.Log(R.LogMessageRenameColumnByIndex, binder.RDatasetName, binder.ValueByIndex, binder.NewColumnName);
                    break;
                default:
                    // Any mode other than Name or Index leaves no update built, so null is what
                    // UpdateDataset receives below.
                    renameColumnDatasetUpdateInfo = null;
                    break;
            }

            this.Progress = 50;

            this.UpdateDataset(renameColumnDatasetUpdateInfo);

            this.Progress = 90;
        }

        #endregion
    }
}
