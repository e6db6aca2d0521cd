/*
 * Moves a row within a named dataset, either to a given destination index or to the end, by
 * building a move request and passing it to UpdateDataset, with progress set at 10, 50 and 90.
 */
using AutoMate.Plugins.Core.Activities.Dataset;
using AutoMate.Plugins.Core.Binders.Dataset;
using AutoMate.ActionPlugin;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Core;

namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    [ActivityRuntime(Executes = typeof(MoveRowActivity))]
    public class MoveRowRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            Progress = 10;
            var binder = (MoveRowBinder) args.Binder;
            var datasetName = binder.RDatasetName;

            DatasetUpdateInfo updateInfo;
            if (binder.InsertRowLocation == InsertRowLocation.BeforeIndex)
            {
                updateInfo = DatasetUpdateInfo.CreateForAddRowMove(datasetName, binder.RSrcIndex, binder.RDestIndex);
                Log(R.LogMessageMoveRow, datasetName, binder.RSrcIndex, binder.RDestIndex);
            }
            else
            {
                Log(R.LogMessageMoveRowEnd, datasetName, binder.RSrcIndex);
                // For the end case the destination is the dataset's TotalRows value, read as a
                // string from the dataset name with .TotalRows appended.
                var strTotalRows = GetVariableValueString(datasetName + ".TotalRows");
                // Convert.ToInt32 throws if that text is not a number.
                updateInfo = DatasetUpdateInfo.CreateForAddRowMove(datasetName, binder.RSrcIndex, System.Convert.ToInt32(strTotalRows));
            }
            Progress = 50;
            UpdateDataset(updateInfo);
            Progress = 90;
        }
    }
}
