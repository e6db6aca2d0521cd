/*
 * Reads the array settings from the binder, logs them, converts the sizes and the binder's element
 * type into the forms the array creation call expects, and creates the array with flag options
 * built from the privacy and parameter settings.
 */
using AutoMate.Plugins.Core.Activities.Array;
using AutoMate.Plugins.Core.Binders.Array;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins;
using AutoMate.Resources.Plugins.Variable;
using VariableType = AutoMate.Plugins.VariableType;

namespace AutoMate.Plugins.Core.Runtime.Activities.Array
{
    [ActivityRuntime(Executes = typeof(CreateArrayActivity))]
    public class CreateArrayRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var binder = (CreateArrayBinder) args.Binder;

            // first clean names & values
            var arrayName = binder.RArrayName;
            var description = binder.Description;
            var addToWatchList = false;
            var privateVar = binder.Private;
            var parameter = binder.Parameter;

            // Sizes that a dimension does not use stay 0; if Dimension matches none of the three
            // cases, all three stay 0 and nothing is logged.
            var rowCount = 0;
            var colCount = 0;
            var depthCount = 0;
            if (binder.Dimension == Dimension.One)
            {
                rowCount = binder.ROneRow;
                Log(R.CreateArrayOne_f, arrayName, rowCount);
            }
            else if (binder.Dimension == Dimension.Two)
            {
                rowCount = binder.RTwoRow;
                colCount = binder.RTwoCol;
                Log(R.CreateArrayTwo_f, arrayName, rowCount, colCount);
            }
            else if (binder.Dimension == Dimension.Three)
            {
                rowCount = binder.RThreeRow;
                colCount = binder.RThreeCol;
                depthCount = binder.RThreeDepth;
                Log(R.CreateArrayThree_f, arrayName, rowCount, colCount, depthCount);
            }

            // Impedance adjustment to upcast variables to match legacy C# plugin interface
            if (rowCount > 0) rowCount++;

            // Each size above zero grows by one, so a row count of 5 becomes 6, while 0 stays 0
            // and still marks an unused dimension.
            if (colCount > 0) colCount++;

            if (depthCount > 0) depthCount++;


            // set internal type
            VariableType variableType;
            switch (binder.VariableType)
            {
                case Binders.Array.VariableType.String:
                    variableType = VariableType.@string;
                    break;
                case Binders.Array.VariableType.Boolean:
                    variableType = VariableType.boolean;
                    break;
                case Binders.Array.VariableType.Number:
                    variableType = VariableType.number;
                    break;
                // Any other element type stops the step before an array is created.
                default:
                    throw new System.ArgumentOutOfRangeException();
            }

            // add array
            var options = (addToWatchList? 1 : 0) + (privateVar? 2 : 0) + (parameter? 4 : 0);
            // Options add up as bit flags; addToWatchList is fixed to false, so a private,
            // non-parameter array passes 2 and a private parameter array passes 6.
            CreateArray(arrayName, description, rowCount, colCount, depthCount, variableType, (VariableOptions) options);
        }
    }
}
