namespace AutoMate.Plugins.Core.Runtime.Activities.Loop
{
    using System;
    using System.Linq;
    using AutoMate.ActionPlugin;
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Core.Binders.Loop;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Plugins.Types;

    /// <summary>
    /// Runtime for the LoopArrayActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(LoopArrayActivity))]
    public class LoopArrayRuntime : LoopingActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Initializes the state of the loop.
        /// </summary>
        /// <param name="args">The real execution arguments</param>
        protected override void Reset(LoopArgs args)
        {
            LoopArrayBinder loopArrayBinder = (LoopArrayBinder)args.Binder;

            // Validate the array variable before reading it, so an unknown name fails early. The
            // cast below throws if the variable does not hold an Array.
            this.ValidateVariable(loopArrayBinder.ArrayName);

            Array arrayObject = (Array)this.GetVariableValueObject(loopArrayBinder.ArrayName);

            // Calculate the number of elements in the array
            // and some more stuff we need in the ExecuteIteration() method
            int rank = arrayObject.Rank;
            // Per-dimension bounds and strides are computed once here, so ExecuteIteration can
            // turn a flat counter into indices with only division and modulo.
            int[] lowerBounds = new int[rank];
            int[] upperBounds = new int[rank];
            int[] elementsSoFar = new int[rank];
            int elements = 1;

            // With LastIndexFirst the last dimension gets stride 1 and varies fastest; otherwise
            // the first dimension varies fastest. Example for bounds 0..2 by 0..3 with
            // LastIndexFirst: strides are {3, 1}.
            if (loopArrayBinder.LoopDirection == ArrayLoopDirection.LastIndexFirst)
            {
                for (int i = rank - 1; i >= 0; i--)
                {
                    elementsSoFar[i] = elements;
                    // Both branches span GetUpperBound minus GetLowerBound values per dimension.
                    // Example: with bounds 0..4 StartIndex gives 0..3 and the other branch gives
                    // 1..4, so four elements either way.
                    if (loopArrayBinder.StartIndex)
                    {
                        lowerBounds[i] = arrayObject.GetLowerBound(i);
                        upperBounds[i] = arrayObject.GetUpperBound(i) - 1;
                    }
                    else
                    {
                        lowerBounds[i] = arrayObject.GetLowerBound(i) + 1;
                        upperBounds[i] = arrayObject.GetUpperBound(i);
                    }

                    // Elements is the product of the per-dimension counts and becomes the total
                    // iteration count. A dimension with a single bound yields 0 and makes the loop
                    // run zero times.
                    elements *= (upperBounds[i] - lowerBounds[i]) + 1;
                }
            }
            else
            {
                for (int i = 0; i < rank; i++)
                {
                    elementsSoFar[i] = elements;
                    if (loopArrayBinder.StartIndex)
                    {
                        lowerBounds[i] = arrayObject.GetLowerBound(i);
                        upperBounds[i] = arrayObject.GetUpperBound(i) - 1;
                    }
                    else
                    {
                        lowerBounds[i] = arrayObject.GetLowerBound(i) + 1;
                        upperBounds[i] = arrayObject.GetUpperBound(i);
                    }

                    elements *= (upperBounds[i] - lowerBounds[i]) + 1;
                }
            }

            // Current starts at -1 because MoveNext pre-increments, which makes the first
            // iteration use flat index 0.
            args.LoopParameter = new LoopParam()
                {
                    Current = -1,
                    Dimensions = rank,
                    Elements = elements,
                    LowerBounds = lowerBounds,
                    UpperBounds = upperBounds,
                    ElementsSoFar = elementsSoFar,
                    Binder = loopArrayBinder
                };
        }

        /// <summary>
        /// Determines if the loop should continue to be executed.
        /// </summary>
        /// <param name="state">The loop state</param>
        /// <returns>True if there are more elements to process, false otherwise.</returns>
        protected override bool MoveNext(LoopState state)
        {
            LoopParam loop = (LoopParam)state.LoopParameter;
            // The counter is pre-incremented, so it runs 0 to Elements-1 and then returns false.
            return ++loop.Current < loop.Elements;
        }

        /// <summary>
        /// Executes the current loop iteration.
        /// </summary>
        /// <param name="state">The loop state</param>
        protected override void ExecuteIteration(LoopState state)
        {
            LoopParam loop = (LoopParam)state.LoopParameter;

            int[] arrayIndexes = new int[loop.Dimensions];

            // Calculate the array indices for the array(indices) string
            if (loop.Binder.LoopDirection == ArrayLoopDirection.LastIndexFirst)
            {
                for (int i = 0; i < loop.Dimensions; i++)
                {
                    // The index is the flat counter divided by this dimension's stride, modulo its
                    // count. Example: stride 3 and count 4 at Current 7 gives 7/3%4 = 2. The
                    // non-StartIndex branch adds 1, so it lands in 1..count.
                    arrayIndexes[i] = loop.Binder.StartIndex ?
                        (loop.Current / loop.ElementsSoFar[i]) % ((loop.UpperBounds[i] - loop.LowerBounds[i]) + 1) :
                        (loop.Current / loop.ElementsSoFar[i]) % ((loop.UpperBounds[i] - loop.LowerBounds[i]) + 1) + 1;
                }
            }
            else
            {
                for (int i = loop.Dimensions - 1; i >= 0; i--)
                {
                    arrayIndexes[i] = loop.Binder.StartIndex ?
                        (loop.Current / loop.ElementsSoFar[i]) % ((loop.UpperBounds[i] - loop.LowerBounds[i]) + 1) :
                        (loop.Current / loop.ElementsSoFar[i]) % ((loop.UpperBounds[i] - loop.LowerBounds[i]) + 1) + 1;
                }
            }

            // Dataset is populated with the current indexes
            if (loop.Binder.PopulateDataset)
            {
                // A fresh two-column dataset holds one row per dimension, pairing the array name
                // with that dimension's index. It is recreated on every iteration.
                Types.DataSet dataset = new Types.DataSet("Name", "Dimension");
                for (int i = 0; i < loop.Dimensions; i++)
                {
                    dataset.AddRow(loop.Binder.ArrayName, arrayIndexes[i]);
                }

                this.CreateDataset(loop.Binder.ResultDatasetName, dataset);
            }

            // Result variable gets the value of the indexed item.
            object currentValue = this.GetVariableValueObject(string.Format("{0}({1})", loop.Binder.ArrayName, string.Join(",", arrayIndexes.Select(index => index.ToString()))));
            // The element is read by building the script's "name(i,j)" syntax and resolving it as
            // a variable, not by indexing the Array directly.
            this.UpdateVariable(loop.Binder.ResultVariableName, currentValue, false, false, false);
        }

        #endregion

        #region Types

        /// <summary>
        /// Stores the state of the array loop.
        /// </summary>
        private class LoopParam
        {
            /// <summary>
            /// Gets or Sets the current index
            /// </summary>
            public int Current
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the dimension count
            /// </summary>
            public int Dimensions
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the total number of elements
            /// </summary>
            public int Elements
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the lower bounds for each array dimension
            /// </summary>
            public int[] LowerBounds
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the upper bounds for each array dimension
            /// </summary>
            public int[] UpperBounds
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the elements so far for each array dimension
            /// </summary>
            public int[] ElementsSoFar
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or Sets the binder
            /// </summary>
            public LoopArrayBinder Binder
            {
                get;
                set;
            }
        }

        #endregion
    }
}
