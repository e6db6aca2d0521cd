/*
 * Inserts one row into a named dataset, either before a one-based index or at the end, filling it
 * from column name and value pairs that are expanded first and gathered into a dictionary handed
 * to UpdateDataset.
 */
using System.Collections.Generic;
using AutoMate.Plugins.Core.Activities.Dataset;
using AutoMate.Plugins.Core.Binders.Dataset;
using AutoMate.ActionPlugin;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Core;

namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    [ActivityRuntime( Executes = typeof( InsertRowActivity ) )]
    public class InsertRowRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var binder = (InsertRowBinder) args.Binder;
            var datasetName = binder.RDatasetName;

            var columnNameVariableValueLookup = new Dictionary<string, string>();
            Progress = 40;
            foreach (var propertySetter in binder.PropertyList)
            {
                var columnNameString = ExpandAutoMateString(propertySetter.ColumnName);
                var valueString = ExpandAutoMateString( propertySetter.Value );
                // Dictionary.Add throws if two pairs expand to the same column name.
                columnNameVariableValueLookup.Add(columnNameString, valueString);
            }
            if (binder.InsertRowLocation == InsertRowLocation.BeforeIndex)
            {
                var startIndex = binder.RStartIndex;
                // Having pairs only changes which message is logged; an empty lookup still goes to
                // UpdateDataset.
                if (columnNameVariableValueLookup.Count > 0)
                {
                    Log(R.InsertingAtIndexWithData, datasetName, startIndex);
                }
                else
                {
                    Log(R.InsertingAtIndex, datasetName, startIndex);
                }

                // An index of 0 or less is rejected before any change, since the index here is
                // one-based.
                if (!(startIndex > 0))
                {
                    throw new ActivityException(DatasetError.DatasetIndexOutOfRangeName, R.DatasetIndexOutOfRangeFail);
                }

                // Converts to the zero-based position passed on, so index 3 becomes 2.
                startIndex--;

                var updateInfo = DatasetUpdateInfo.CreateForAddRowInsert(datasetName, columnNameVariableValueLookup, startIndex);
                UpdateDataset(updateInfo);
            }
            else
            {
                if (columnNameVariableValueLookup.Count > 0)
                {
                    Log(R.InsertingEndwithData, datasetName);
                }
                else
                {
                    Log(R.InsertingEnd, datasetName);
                }
                // -1 stands for the end of the dataset as the insert position.
                var updateInfo = DatasetUpdateInfo.CreateForAddRowInsert(datasetName, columnNameVariableValueLookup, -1);
                UpdateDataset(updateInfo);
            }
            Progress = 90;
        }
    }
}
