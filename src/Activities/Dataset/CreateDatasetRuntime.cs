/*
 * Creates a named dataset, optionally with a column schema, by choosing a delimiter, splitting the
 * binder's column text with it and passing the name, description and columns to UpdateDataset,
 * with progress set to 40 before and 90 after.
 */
using System;
using AutoMate.Plugins.Core.Activities.Dataset;
using AutoMate.Plugins.Core.Binders.Dataset;
using AutoMate.ActionPlugin;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Core;

namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    [ActivityRuntime(Executes = typeof(CreateDatasetActivity))]
    public class CreateDatasetRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            Progress = 40;
            var binder = (CreateDatasetBinder) args.Binder;
            // Determine the splitter value.
            var delimiter = binder.CustomDelimiter;
            // The custom delimiter is the starting value, so the Custom case and any unlisted type
            // keep it.
            switch (binder.ColumnDelimiterType)
            {
                case DelimiterType.Comma:
                    delimiter = ",";
                    break;
                case DelimiterType.Carriage_Return:
                    delimiter = Environment.NewLine;
                    break;
                case DelimiterType.Semicolon:
                    delimiter = ";";
                    break;
                case DelimiterType.Space:
                    delimiter = " ";
                    break;
                case DelimiterType.Tab:
                    delimiter = "\t";
                    break;
                case DelimiterType.Custom:
                    break;
                default:
                    break;
            }
            // Each delimiter character is a separate separator and empty pieces are dropped, so
            // Name,,Age with a comma gives two columns, and the newline delimiter splits on either
            // of its characters.
            var columns = binder.Columns.Split(delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            
            // Empty column text yields no columns and logs the message without a schema.
            if (columns.Length == 0)
            {
                Log(R.LogMessageCreateDataset, binder.RDatasetName);
            }
            else
            {
                Log(R.LogMessageCreateDatasetWithSchema, binder.RDatasetName);
            }
            var updateInfo = DatasetUpdateInfo.CreateForCreate(binder.RDatasetName, binder.Description, columns);
            UpdateDataset(updateInfo);
            Progress = 90;
        }
    }
}
