/*
 * Checks the requested size, logs it and resizes the named array, shifting positive sizes up by
 * one before the resize call.
 */
using AutoMate.Plugins.Core.Activities.Array;
using AutoMate.Plugins.Core.Binders.Array;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Variable;

namespace AutoMate.Plugins.Core.Runtime.Activities.Array
{
    [ActivityRuntime(Executes = typeof(ReDimArrayActivity))]
    public class ReDimArrayRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var binder = (ReDimArrayBinder) args.Binder;

            // Make sure the collection variable doesn't get indexed
            var arrayName = binder.RArrayName;
            var newSize = binder.RNewSize;
            // Sizes of -1 and 0 pass this check and reach ResizeArray unchanged; only values below
            // -1 fail.
            if (newSize < -1)
                throw new ActivityException(VariableError.ReDimFail, R.ArrayRedimFail);

            Log(R.ReDimArray_f, arrayName, newSize);

            // impedance to adjust to CSharp plugin interface.
            if (newSize > 0) newSize++;

            // A requested size of 3 arrives here as 4.
            ResizeArray(arrayName, newSize);
        }
    }
}
