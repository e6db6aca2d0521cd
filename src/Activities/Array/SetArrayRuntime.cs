/*
 * Writes each index and value pair from the binder into the named array, with one variable update
 * per pair.
 */
using System;
using AutoMate.Plugins.Core.Activities.Array;
using AutoMate.Plugins.Core.Binders.Array;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Variable;

namespace AutoMate.Plugins.Core.Runtime.Activities.Array
{
    [ActivityRuntime(Executes = typeof(SetArrayActivity))]
    public class SetArrayRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var binder = (SetArrayBinder) args.Binder;

            // first clean names & values
            // Make sure the collection variable doesn't get indexed
            var arrayName = binder.RArrayName;
            Log(R.SetArray_f, arrayName);

            foreach (var setter in binder.PropertyList)
            {
                // Index and value are both expanded before use, and the check below runs on the
                // expanded index.
                var index = ExpandAutoMateString(setter.Index);
                var value = ExpandAutoMateString( setter.Value );
                // A blank or whitespace index stops the loop; pairs handled before it have already
                // been written.
                if (String.IsNullOrWhiteSpace(index))
                    throw new ActivityException(VariableError.SetNullArray, "Array \"" + arrayName + "\" cannot set because of index is not valid.");

                // Array list with index 2 is addressed as the variable name list(2).
                var arrayNameWithIndex = arrayName + "(" + index + ")";
                Log(R.SetVariable_f, arrayNameWithIndex);
                UpdateVariable(arrayNameWithIndex, value, false, false, false);
            }
        }
    }
}
