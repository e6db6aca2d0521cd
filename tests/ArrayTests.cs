/*
 * Drives the array steps through a fresh TaskHost in each test and checks the arrays it stores:
 * their sizes, element types, kept values, loop order and the errors for a bad size or index.
 * Execute builds the step's runtime and runs it directly, so an ActivityException reaches
 * Assert.Throws, and values are read back by name, with name(i,j) picking one element.
 */
namespace Core.Runtime.Tests
{
    using System;
    using System.Collections.Generic;
    using AutoMate.Host;
    using AutoMate.Plugins.Core.Activities.Array;
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Core.Binders.Array;
    using AutoMate.Plugins.Core.Binders.Loop;
    using AutoMate.Plugins.Runtime;
    using Xunit;

    /// <summary>
    /// The create, redimension, set and loop array steps.
    /// </summary>
    public class ArrayTests
    {
        [Fact]
        public void CreateArrayAddsOneToEachChosenSizeAndFillsTheType()
        {
            var host = new TaskHost();
            // Each chosen size gets one more element, so rows 2 and columns 3 are expected to give
            // a 3 by 4 array, and sizes 1, 1, 2 give 2 by 2 by 3.
            host.Execute(typeof(CreateArrayActivity), new CreateArrayBinder { RArrayName = "a", Dimension = Dimension.Two, RTwoRow = 2, RTwoCol = 3, VariableType = VariableType.String });
            host.Execute(typeof(CreateArrayActivity), new CreateArrayBinder { RArrayName = "b", Dimension = Dimension.Three, RThreeRow = 1, RThreeCol = 1, RThreeDepth = 2, VariableType = VariableType.Boolean });

            var a = (Array)host.GetVariableValueObject("a");
            Assert.IsType<string[,]>(a);
            Assert.Equal((3, 4), (a.GetLength(0), a.GetLength(1)));
            // Indexes count from 0, so (2,3) is the last element; it reads as the empty string
            // because the host fills new string arrays with it.
            Assert.Equal("", host.GetVariableValueObject("a(2,3)"));
            Assert.IsType<bool[,,]>(host.GetVariableValueObject("b"));
            Assert.Equal(3, ((Array)host.GetVariableValueObject("b")).GetLength(2));
        }

        [Fact]
        public void ReDimKeepsTheValuesThatFit()
        {
            var host = new TaskHost();
            host.Execute(typeof(CreateArrayActivity), new CreateArrayBinder { RArrayName = "a", Dimension = Dimension.One, ROneRow = 2, VariableType = VariableType.Number });
            host.UpdateVariable("a(2)", 7);

            // RNewSize 4 gives five slots: the three old values, with the 7 that ChangeType stored
            // as a double, are kept, and the two new slots are 0.
            host.Execute(typeof(ReDimArrayActivity), new ReDimArrayBinder { RArrayName = "a", RNewSize = 4 });

            Assert.Equal(new double[] { 0, 0, 7, 0, 0 }, host.GetVariableValueObject("a"));
        }

        [Fact]
        public void SetArrayExpandsIndexAndValue()
        {
            var host = new TaskHost();
            host.Execute(typeof(CreateArrayActivity), new CreateArrayBinder { RArrayName = "a", Dimension = Dimension.One, ROneRow = 3, VariableType = VariableType.String });
            host.UpdateVariable("i", 2);
            host.UpdateVariable("v", "x");

            // Index and value are expanded first: %i% becomes 2 and %v%! becomes x!, which lands
            // in the third of the four slots.
            host.Execute(typeof(SetArrayActivity), new SetArrayBinder { RArrayName = "a", PropertyList = { new PropertySetter { Index = "%i%", Value = "%v%!" } } });

            Assert.Equal(new[] { "", "", "x!", "" }, host.GetVariableValueObject("a"));
        }

        [Fact]
        public void LoopArrayVisitsEveryElementInEitherDirection()
        {
            var host = new TaskHost();
            host.Execute(typeof(CreateArrayActivity), new CreateArrayBinder { RArrayName = "a", Dimension = Dimension.Two, RTwoRow = 2, RTwoCol = 2, VariableType = VariableType.Number });
            for (var i = 0; i < 3; i++)
            {
                for (var j = 0; j < 3; j++)
                {
                    // Sizes 2 and 2 give a 3 by 3 array holding 10 times the first index plus the
                    // second, so a(2,1) is 21.
                    host.UpdateVariable($"a({i},{j})", (10 * i) + j);
                }
            }

            List<object> Visit(LoopArrayBinder binder)
            {
                binder.ArrayName = "a";
                binder.ResultVariableName = "v";
                return host.LoopValues(typeof(LoopArrayActivity), binder, "v");
            }

            // By default index 0 is skipped: FirstIndexFirst steps the first index fastest (11,
            // 21, 12, 22), LastIndexFirst the last.
            Assert.Equal(new object[] { 11d, 21d, 12d, 22d }, Visit(new LoopArrayBinder { LoopDirection = ArrayLoopDirection.FirstIndexFirst }));
            Assert.Equal(new object[] { 11d, 12d, 21d, 22d }, Visit(new LoopArrayBinder { LoopDirection = ArrayLoopDirection.LastIndexFirst }));
            // With StartIndex the walk covers indexes 0 and 1, giving 0, 10, 1, 11.
            Assert.Equal(new object[] { 0d, 10d, 1d, 11d }, Visit(new LoopArrayBinder { StartIndex = true, PopulateDataset = true, ResultDatasetName = "idx" }));
            Assert.Equal(new object[] { "a", "1" }, host.GetDataset("idx").Tables[0].Rows[1].ItemArray);
        }

        [Fact]
        public void ArrayStepsRejectABadSizeOrIndex()
        {
            var host = new TaskHost();
            host.Execute(typeof(CreateArrayActivity), new CreateArrayBinder { RArrayName = "a", Dimension = Dimension.One, ROneRow = 2, VariableType = VariableType.String });

            // TaskHost.ResizeArray would clamp -2 to an empty array and throws no
            // ActivityException, so this error comes from the step.
            var redim = Assert.Throws<ActivityException>(() => host.Execute(typeof(ReDimArrayActivity), new ReDimArrayBinder { RArrayName = "a", RNewSize = -2 }));
            var set = Assert.Throws<ActivityException>(() => host.Execute(typeof(SetArrayActivity), new SetArrayBinder { RArrayName = "a", PropertyList = { new PropertySetter { Index = " ", Value = "x" } } }));

            Assert.Equal(VariableError.ReDimFail, redim.Error);
            Assert.Equal(VariableError.SetNullArray, set.Error);
        }
    }
}
