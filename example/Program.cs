// Plays the host program's part: runs one short task through the in-memory host stand-in, each
// kind of the core plugin's steps once, then prints the final dataset and array.
namespace Example
{
    using System;
    using System.Data;
    using System.Linq;
    using AutoMate.Host;
    using AutoMate.Plugins.Core.Activities.Array;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Activities.Label;
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Core.Activities.Select;
    using AutoMate.Plugins.Core.Binders.Array;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Core.Binders.Label;
    using AutoMate.Plugins.Core.Binders.Loop;
    using AutoMate.Plugins.Core.Binders.Select;
    using ArraySetter = AutoMate.Plugins.Core.Binders.Array.PropertySetter;
    using ColumnSetter = AutoMate.Plugins.Core.Binders.Dataset.PropertySetter;

    /// <summary>
    /// The example task.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // One host serves every step, so names such as "people", "ages" and "n" refer to the
            // same dataset, array and variable across all the calls below.
            var host = new TaskHost();

            // A dataset of three people, filled by a range loop.
            host.Execute(typeof(CreateDatasetActivity), new CreateDatasetBinder { RDatasetName = "people", Columns = "Name,Age", ColumnDelimiterType = DelimiterType.Comma });
            // SetResultVariable makes the pass number available as i, which the body reads through
            // %i%; on the pass where i is 2 the new row gets "Person 2" and "20".
            host.Loop(typeof(LoopRangeActivity), new LoopRangeBinder { RFrom = 1, RTo = 3, SetResultVariable = true, ResultVariableName = "i" }, () =>
            {
                host.Execute(typeof(InsertRowActivity), new InsertRowBinder
                {
                    RDatasetName = "people",
                    InsertRowLocation = InsertRowLocation.End,
                    PropertyList = { new ColumnSetter { ColumnName = "Name", Value = "Person %i%" }, new ColumnSetter { ColumnName = "Age", Value = "%i%0" } }
                });
                host.Execute(typeof(LoopEndActivity), null);
            });

            // Its columns and rows rearranged, then a copy.
            host.Execute(typeof(InsertColumnActivity), new InsertColumnBinder { RDatasetName = "people", RNewColumnName = "City", InsertColumnLocation = InsertColumnLocation.EndOfRow });
            host.Execute(typeof(InsertColumnActivity), new InsertColumnBinder { RDatasetName = "people", RNewColumnName = "Note", InsertColumnLocation = InsertColumnLocation.AtIndex, RStartIndex = 1 });
            // The rename must come before the dataset loop below, which reads each row's age from
            // "Years"; left as "Age", DataRow's indexer would throw ArgumentException there.
            host.Execute(typeof(RenameColumnActivity), new RenameColumnBinder { RDatasetName = "people", DataSetRenameColumnBy = NameOrIndexEnum.Name, ValueByName = "Age", NewColumnName = "Years" });
            // City was appended last and is moved to the front, so once Note is deleted next the
            // columns end as City, Name, Years.
            host.Execute(typeof(MoveColumnActivity), new MoveColumnBinder { RDatasetName = "people", SourceColumnBy = NameOrIndexEnum.Name, SourceColumnName = "City", RSourceColumnName = "City", MoveToLocation = ColumnLocationEnum.First });
            host.Execute(typeof(DeleteColumnActivity), new DeleteColumnBinder { RDatasetName = "people", DataSetDeleteColumnBy = NameOrIndexEnum.Name, RColumnName = "Note" });
            // Taking row numbers as 1-based, as the dataset messages state, Person 3 moves ahead
            // of Person 1 and the row order becomes 3, 1, 2.
            host.Execute(typeof(MoveRowActivity), new MoveRowBinder { RDatasetName = "people", InsertRowLocation = InsertRowLocation.BeforeIndex, RSrcIndex = 3, RDestIndex = 1 });
            // The clone is taken after the move, so copy starts in that order; the delete row that
            // follows trims only copy, and people keeps three rows.
            host.Execute(typeof(CloneDatasetActivity), new CloneDatasetBinder { RExistingDatasetName = "people", RDatasetName = "copy" });
            host.Execute(typeof(DeleteRowActivity), new DeleteRowBinder { RDatasetName = "copy", InsertRowLocation = InsertRowLocation.End });

            // The rows sorted by name, each one's age kept in an array.
            host.Execute(typeof(CreateArrayActivity), new CreateArrayBinder { RArrayName = "ages", Dimension = Dimension.One, ROneRow = 3, VariableType = VariableType.Number });
            // n must hold an int before the loop, because the body unboxes it with an (int) cast,
            // which fails on anything but a boxed int.
            host.UpdateVariable("n", 0);
            host.Loop(typeof(LoopDatasetActivity), new LoopDatasetBinder { DatasetName = "people", RSortColumn = "Name" }, () =>
            {
                // n counts the rows visited, so the first row writes array index 1, the second
                // index 2, and n ends at 3 after three rows.
                host.UpdateVariable("n", (int)host.GetVariableValueObject("n") + 1);
                // One is subtracted because DataTable.Rows is 0-based, which treats the loop's
                // current row as a 1-based number.
                var age = host.GetDataset("people").Tables[0].Rows[(int)host.GetVariableValueObject("people.CurrentRow") - 1]["Years"];
                host.Execute(typeof(SetArrayActivity), new SetArrayBinder { RArrayName = "ages", PropertyList = { new ArraySetter { Index = "%n%", Value = age.ToString() } } });
            });
            host.Loop(typeof(LoopArrayActivity), new LoopArrayBinder { ArrayName = "ages", ResultVariableName = "age" }, () => host.Log("Age {0}", host.GetVariableValueObject("age")));
            host.Execute(typeof(ReDimArrayActivity), new ReDimArrayBinder { RArrayName = "ages", RNewSize = 4 });

            // Count up while the expression holds, leaving at 2.
            host.Loop(typeof(LoopExpressionActivity), new LoopExpressionBinder { RExpression = "n > 0", Condition = LoopExpressionCondition.True }, () =>
            {
                host.UpdateVariable("n", (int)host.GetVariableValueObject("n") - 1);
                if ((int)host.GetVariableValueObject("n") == 2)
                {
                    host.Execute(typeof(BreakActivity), null);
                }
            });

            // A select whose case runs, and a goto that skips a step.
            host.Execute(typeof(SelectActivity), new SelectBinder { Expression = "%n%" });
            // The select step only evaluates its expression; the example itself compares
            // SwitchValue and runs the matching case, with "%n%" giving "2" after the loop above.
            if (host.SwitchValue == "2")
            {
                host.Execute(typeof(CaseActivity), null);
                host.Log("Case 2 runs.");
                host.Execute(typeof(CaseEndActivity), null);
            }

            host.Execute(typeof(GotoActivity), new GotoBinder { RLabelName = "done" });
            // This delete sits between the goto and the label "done", so it is the step the jump
            // passes over, and people keeps its three rows.
            host.Execute(typeof(DeleteRowActivity), new DeleteRowBinder { RDatasetName = "people", InsertRowLocation = InsertRowLocation.End });
            host.Execute(typeof(LabelActivity), null, "done");

            Console.WriteLine();
            var table = host.GetDataset("people").Tables[0];
            foreach (DataColumn column in table.Columns)
            {
                Console.Write(column.ColumnName + "\t");
            }

            Console.WriteLine();
            foreach (DataRow row in table.Rows)
            {
                Console.WriteLine(string.Join("\t", row.ItemArray));
            }

            // Cast<object> is needed because System.Array is only a non-generic IEnumerable;
            // passed as it is, string.Join would bind to its params object[] overload and print
            // the array's type name.
            Console.WriteLine("ages: " + string.Join(", ", ((Array)host.GetVariableValueObject("ages")).Cast<object>()));
        }
    }
}
