/*
 * Builds one clone update from the binder's existing dataset name, new dataset name and
 * description, then logs both names and hands the update to UpdateDataset. Progress is reported at
 * 40 before the work and 90 after it.
 */
namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    using AutoMate.ActionPlugin;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Resources.Plugins.Core;

    /// <summary>
    /// Runtime for the CloneDatasetActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(CloneDatasetActivity))]
    public class CloneDatasetRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the clone dataset step.
        /// </summary>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            this.Progress = 40;

            CloneDatasetBinder binder = (CloneDatasetBinder)args.Binder;

            // The factory receives the existing dataset name first and the new name second,
            // followed by the description and a fixed false.
            DatasetUpdateInfo cloneDatasetUpdateInfo =
                DatasetUpdateInfo.CreateForClone(binder.RExistingDatasetName, binder.RDatasetName, binder.Description, false);

            this.Log(R.LogMessageCloneDataset, binder.RExistingDatasetName, binder.RDatasetName);

            // The log entry above is written before the update is attempted.
            this.UpdateDataset(cloneDatasetUpdateInfo);

            this.Progress = 90;
        }

        #endregion
    }
}
