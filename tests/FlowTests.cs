/*
 * Tests the core plugin's flow-control steps by running them on a TaskHost and checking its
 * variables, switch state, dataset rows and log lines. Most tests share the host field. The goto
 * test builds its own host with an empty dataset "ds" from Steps. The Range helper turns on result
 * variable "i" and collects its value at each pass through LoopValues. Add bumps an integer
 * variable inside loop bodies.
 */
namespace Core.Runtime.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using AutoMate.Host;
    using AutoMate.Plugins.Core.Actions;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Activities.Label;
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Core.Activities.Select;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Core.Binders.Label;
    using AutoMate.Plugins.Core.Binders.Loop;
    using AutoMate.Plugins.Core.Binders.Select;
    using AutoMate.Plugins.File.Runtime.Activities.File;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Plugins.Text.Runtime.Activities.Text;
    using Xunit;

    /// <summary>
    /// The range and expression loops, break, loop end, select and case, goto and label, and the
    /// actions' ties to other plugins.
    /// </summary>
    public class FlowTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each fact, so variables such as "n" or "x" never
        /// carry from one test to another.
        /// </summary>
        private readonly TaskHost host = new TaskHost();

        [Fact]
        public void LoopRangeStepsUpOrCountsDown()
        {
            // From 1 by 2 gives 1, 3, 5; the next value, 7, passes RTo 6, so the loop stops.
            Assert.Equal(new object[] { 1, 3, 5 }, this.Range(new LoopRangeBinder { RFrom = 1, RTo = 6, UseCustomIncrement = true, RIncrementValue = 2 }));
            // A negative increment counts down from RTo to RFrom, giving 3, 2, 1.
            Assert.Equal(new object[] { 3, 2, 1 }, this.Range(new LoopRangeBinder { RFrom = 1, RTo = 3, UseCustomIncrement = true, RIncrementValue = -1 }));
            var zero = Assert.Throws<ActivityException>(() => this.Range(new LoopRangeBinder { RFrom = 1, RTo = 3, UseCustomIncrement = true, RIncrementValue = 0 }));
            Assert.Equal(LoopError.InvalidNumber, zero.Error);
        }

        [Fact]
        public void LoopExpressionLoopsWhileItsConditionHolds()
        {
            this.host.UpdateVariable("n", 0);
            // With Condition True the body runs while "n < 3" holds, so n goes 0, 1, 2, 3 and the
            // loop stops at 3.
            this.host.Loop(typeof(LoopExpressionActivity), new LoopExpressionBinder { RExpression = "n < 3", Condition = LoopExpressionCondition.True }, () => this.Add("n", 1));
            Assert.Equal(3, this.host.GetVariableValueObject("n"));

            this.host.UpdateVariable("word", "go");
            // With Condition False the body runs while the expression is false. Word stays "go",
            // so only n ends it: n goes 3, 2, 1, 0.
            this.host.Loop(typeof(LoopExpressionActivity), new LoopExpressionBinder { RExpression = "n = 0 OR word = 'stop'", Condition = LoopExpressionCondition.False }, () => this.Add("n", -1));
            Assert.Equal(0, this.host.GetVariableValueObject("n"));
        }

        [Fact]
        public void LoopExpressionKeepsADoubledPercent()
        {
            var runs = 0;
            // The body breaks on its first pass. A count of 1 therefore shows the condition held
            // once; a loop that never entered would leave 0.
            this.host.Loop(typeof(LoopExpressionActivity), new LoopExpressionBinder { RExpression = "'%%%' = '%%'", Condition = LoopExpressionCondition.True }, () =>
            {
                runs++;
                this.host.Execute(typeof(BreakActivity), null);
            });

            Assert.Equal(1, runs);
        }

        [Fact]
        public void BreakEndsTheLoopAndSkipsTheRestOfItsBody()
        {
            var after = new List<object>();
            this.Range(new LoopRangeBinder { RFrom = 1, RTo = 5 }, () =>
            {
                if ((int)this.host.GetVariableValueObject("i") == 2)
                {
                    // The break is the body's first step at i = 2. The select after it is skipped,
                    // so SwitchValue keeps "1" while the C# list still records it.
                    this.host.Execute(typeof(BreakActivity), null);
                }

                this.host.Execute(typeof(SelectActivity), new SelectBinder { Expression = "%i%" });
                after.Add(this.host.SwitchValue);
            });

            // Two entries for i = 1 and i = 2, and no third, show the loop ended at the break.
            Assert.Equal(new[] { "1", "1" }, after);
            // After the break, i keeps the value 2 from the pass that broke.
            this.host.Execute(typeof(SelectActivity), new SelectBinder { Expression = "%i%" });
            Assert.Equal("2", this.host.SwitchValue);
        }

        [Fact]
        public void LoopEndGoesOnToTheNextIteration()
        {
            // LoopEnd in the body does not cut the loop short, so all three values are seen.
            Assert.Equal(new object[] { 1, 2, 3 }, this.Range(new LoopRangeBinder { RFrom = 1, RTo = 3 }, () => this.host.Execute(typeof(LoopEndActivity), null)));
        }

        [Fact]
        public void SelectOpensTheBlockThatCaseEndCloses()
        {
            this.host.UpdateVariable("x", "b");
            this.host.Execute(typeof(SelectActivity), new SelectBinder { Expression = "%x%" });
            Assert.Equal("b", this.host.SwitchValue);

            this.host.Execute(typeof(CaseActivity), null);
            this.host.Execute(typeof(CaseEndActivity), null);

            // Case then CaseEnd closes the block that Select opened.
            Assert.False(this.host.IsInSwitchStatement());
        }

        [Fact]
        public void GotoSkipsTheStepsUpToItsLabel()
        {
            var host = Steps.Dataset();
            var insert = new InsertRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.End };
            // The goto skips the first insert until the label "end" is reached, so only the second
            // insert adds a row.
            host.Execute(typeof(GotoActivity), new GotoBinder { RLabelName = "end" });
            host.Execute(typeof(InsertRowActivity), insert);
            host.Execute(typeof(LabelActivity), null, "end");
            host.Execute(typeof(InsertRowActivity), insert);

            Assert.Equal(1, host.GetVariableValueObject("ds.TotalRows"));
            Assert.Contains("Going to label \"end\".", host.LogLines);
        }

        [Fact]
        public void ActionsTieTheOtherPluginsRuntimes()
        {
            Assert.Equal(7, this.host.ExternalRuntimes(typeof(IfAction)).Count());
            Assert.Contains(typeof(IfFileExistsRuntime), this.host.ExternalRuntimes(typeof(IfAction)));
            Assert.Equal(8, this.host.ExternalRuntimes(typeof(LoopAction)).Count());
            Assert.Contains(typeof(LoopTextList), this.host.ExternalRuntimes(typeof(LoopAction)));
            // Ordering by name length puts the 14-letter name first. OrderBy is stable, so the two
            // 18-letter names keep their source order.
            Assert.Equal(new[] { "BamWaitRuntime", "WaitProcessRuntime", "WaitForFileRuntime" }, this.host.ExternalRuntimes(typeof(WaitAction)).Select(type => type.Name).OrderBy(name => name.Length));
        }

        [Fact]
        public void FlowStepsOutsideTheirBlockFail()
        {
            // Break and LoopEnd outside a loop, and Case outside a select, each throw with their
            // own error code.
            var breakOut = Assert.Throws<ActivityException>(() => this.host.Execute(typeof(BreakActivity), null));
            var endOut = Assert.Throws<ActivityException>(() => this.host.Execute(typeof(LoopEndActivity), null));
            var caseOut = Assert.Throws<ActivityException>(() => this.host.Execute(typeof(CaseActivity), null));

            Assert.Equal(LoopError.NotInALoop, breakOut.Error);
            Assert.Equal(LoopError.NotInALoop, endOut.Error);
            Assert.Equal(SelectError.InvalidCaseCall, caseOut.Error);
            Assert.Equal("A case step can only run inside a select block.", caseOut.Message);
        }

        /// <summary>
        /// Each test's binder is forced to store its value in "i", which LoopValues reads before
        /// the body on each pass.
        /// </summary>
        private List<object> Range(LoopRangeBinder binder, System.Action body = null)
        {
            binder.SetResultVariable = true;
            binder.ResultVariableName = "i";
            return this.host.LoopValues(typeof(LoopRangeActivity), binder, "i", body);
        }

        /// <summary>
        /// Unboxes the variable as int, so it only works on variables that hold an int.
        /// </summary>
        private void Add(string name, int step) => this.host.UpdateVariable(name, (int)this.host.GetVariableValueObject(name) + step);
    }
}
