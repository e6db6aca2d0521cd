/*
 * Checks the dataset steps and the dataset loop against a TaskHost, mostly one built by
 * Steps.Dataset, which these tests expect to hold a dataset ds with columns A, B and C and one row
 * per given value in column A. After each step the column names or column A's values are compared
 * whole, so each expected array is the full order after a move or insert. Row and column indexes
 * given to the steps count from 1.
 */
namespace Core.Runtime.Tests
{
    using System.Collections.Generic;
    using AutoMate.Host;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Activities.Loop;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Core.Binders.Loop;
    using AutoMate.Plugins.Runtime;
    using Xunit;

    /// <summary>
    /// The dataset steps and the dataset loop.
    /// </summary>
    public class DatasetTests
    {
        [Fact]
        public void CreateDatasetSplitsTheColumnsOnTheDelimiter()
        {
            var host = new TaskHost();
            // The semicolon splits A;B;;C into four pieces; the empty one between the two
            // semicolons is dropped, leaving three columns.
            host.Execute(typeof(CreateDatasetActivity), new CreateDatasetBinder { RDatasetName = "ds", Columns = "A;B;;C", ColumnDelimiterType = DelimiterType.Semicolon });

            Assert.Equal(new[] { "A", "B", "C" }, host.Columns());
        }

        [Fact]
        public void CloneIsAnIndependentCopy()
        {
            var host = Steps.Dataset("1", "2");
            // The clone keeps the rows as well as the columns, so deleting the copy's last row
            // must leave ds with both of its rows.
            host.Execute(typeof(CloneDatasetActivity), new CloneDatasetBinder { RExistingDatasetName = "ds", RDatasetName = "copy" });
            host.Execute(typeof(DeleteRowActivity), new DeleteRowBinder { RDatasetName = "copy", InsertRowLocation = InsertRowLocation.End });

            Assert.Equal(new[] { "A", "B", "C" }, host.Columns("copy"));
            Assert.Equal(new[] { "1" }, host.ColumnA("copy"));
            Assert.Equal(new[] { "1", "2" }, host.ColumnA());
        }

        [Fact]
        public void InsertRowGoesBeforeTheIndexOrAtTheEnd()
        {
            var host = Steps.Dataset("1", "2");
            host.UpdateVariable("v", "0");
            // BeforeIndex 2 puts the new row between rows 1 and 2, with column A set to the
            // expanded %v%, which is 0.
            host.Execute(typeof(InsertRowActivity), new InsertRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.BeforeIndex, RStartIndex = 2, PropertyList = { new PropertySetter { ColumnName = "A", Value = "%v%" } } });
            // Given no values, the row added at the end reads as empty text in column A.
            host.Execute(typeof(InsertRowActivity), new InsertRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.End });

            Assert.Equal(new[] { "1", "0", "2", "" }, host.ColumnA());
        }

        [Fact]
        public void DeleteRowTakesAListOfRowsOrTheLast()
        {
            var host = Steps.Dataset("1", "2", "3", "4", "5");
            // Both positions count in the original rows: removing rows 1 and 3 of 1 to 5 leaves 2,
            // 4, 5, whereas counting after the first removal would have taken 4 and kept 3.
            host.Execute(typeof(DeleteRowActivity), new DeleteRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.RIndex, RRowIndexes = "1,3" });
            Assert.Equal(new[] { "2", "4", "5" }, host.ColumnA());

            host.Execute(typeof(DeleteRowActivity), new DeleteRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.End });
            Assert.Equal(new[] { "2", "4" }, host.ColumnA());
        }

        [Fact]
        public void MoveRowGoesToTheIndexOrTheEnd()
        {
            var host = Steps.Dataset("1", "2", "3");
            // Row 3 goes before row 1, giving 3, 1, 2.
            host.Execute(typeof(MoveRowActivity), new MoveRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.BeforeIndex, RSrcIndex = 3, RDestIndex = 1 });
            Assert.Equal(new[] { "3", "1", "2" }, host.ColumnA());

            // End then moves the new row 1, the 3, back to the end.
            host.Execute(typeof(MoveRowActivity), new MoveRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.End, RSrcIndex = 1 });
            Assert.Equal(new[] { "1", "2", "3" }, host.ColumnA());
        }

        [Fact]
        public void InsertColumnGoesAtTheEndAtAnIndexOrAfterAColumn()
        {
            var host = Steps.Dataset();
            host.Execute(typeof(InsertColumnActivity), new InsertColumnBinder { RDatasetName = "ds", RNewColumnName = "X", InsertColumnLocation = InsertColumnLocation.EndOfRow });
            // AtIndex 1 is the first place, so Y goes before A; Z then follows A, which Y has
            // pushed to the second place.
            host.Execute(typeof(InsertColumnActivity), new InsertColumnBinder { RDatasetName = "ds", RNewColumnName = "Y", InsertColumnLocation = InsertColumnLocation.AtIndex, RStartIndex = 1 });
            host.Execute(typeof(InsertColumnActivity), new InsertColumnBinder { RDatasetName = "ds", RNewColumnName = "Z", InsertColumnLocation = InsertColumnLocation.AfterColumn, RColumnName = "A" });

            Assert.Equal(new[] { "Y", "A", "Z", "B", "C", "X" }, host.Columns());
        }

        [Fact]
        public void InsertColumnBeforeAColumn()
        {
            var host = Steps.Dataset();
            host.Execute(typeof(InsertColumnActivity), new InsertColumnBinder { RDatasetName = "ds", RNewColumnName = "X", InsertColumnLocation = InsertColumnLocation.BeforeColumn, RColumnName = "C" });

            Assert.Equal(new[] { "A", "B", "X", "C" }, host.Columns());
        }

        [Fact]
        public void DeleteColumnByNameOrIndex()
        {
            var host = Steps.Dataset();
            host.Execute(typeof(DeleteColumnActivity), new DeleteColumnBinder { RDatasetName = "ds", DataSetDeleteColumnBy = NameOrIndexEnum.Name, RColumnName = "B" });
            // Once B is gone, index 1 is A, leaving only C.
            host.Execute(typeof(DeleteColumnActivity), new DeleteColumnBinder { RDatasetName = "ds", DataSetDeleteColumnBy = NameOrIndexEnum.Index, RColumnIndex = 1 });

            Assert.Equal(new[] { "C" }, host.Columns());
        }

        [Fact]
        public void MoveColumnGoesFirstLastBeforeOrAfter()
        {
            var host = Steps.Dataset("1");
            host.Execute(typeof(InsertColumnActivity), new InsertColumnBinder { RDatasetName = "ds", RNewColumnName = "D", InsertColumnLocation = InsertColumnLocation.EndOfRow });
            void Move(MoveColumnBinder binder)
            {
                binder.RDatasetName = "ds";
                host.Execute(typeof(MoveColumnActivity), binder);
            }

            // Once A is out, C sits at 0-based place 1, so after C means place 2, giving B, C, A,
            // D.
            Move(new MoveColumnBinder { SourceColumnBy = NameOrIndexEnum.Index, RSourceColumnIndex = 1, MoveToLocation = ColumnLocationEnum.After, RDestinationColumnName = "C" });
            Assert.Equal(new[] { "B", "C", "A", "D" }, host.Columns());
            Move(new MoveColumnBinder { SourceColumnBy = NameOrIndexEnum.Name, RSourceColumnName = "D", MoveToLocation = ColumnLocationEnum.First });
            Move(new MoveColumnBinder { SourceColumnBy = NameOrIndexEnum.Name, RSourceColumnName = "B", MoveToLocation = ColumnLocationEnum.Last });
            // After the moves above the order is D, C, A, B, so index 1 names D; set before A it
            // gives C, D, A, B.
            Move(new MoveColumnBinder { SourceColumnBy = NameOrIndexEnum.Index, RSourceColumnIndex = 1, MoveToLocation = ColumnLocationEnum.Before, RDestinationColumnName = "A" });
            Assert.Equal(new[] { "C", "D", "A", "B" }, host.Columns());
            // Moving columns keeps each value in its column, so column A still holds 1.
            Assert.Equal(new[] { "1" }, host.ColumnA());
        }

        [Fact]
        public void RenameColumnByNameOrIndex()
        {
            var host = Steps.Dataset();
            host.Execute(typeof(RenameColumnActivity), new RenameColumnBinder { RDatasetName = "ds", DataSetRenameColumnBy = NameOrIndexEnum.Name, ValueByName = "B", NewColumnName = "X" });
            // Index 3 is still C after the first rename, so the names end as A, X, Y.
            host.Execute(typeof(RenameColumnActivity), new RenameColumnBinder { RDatasetName = "ds", DataSetRenameColumnBy = NameOrIndexEnum.Index, RValueByIndex = 3, NewColumnName = "Y" });

            Assert.Equal(new[] { "A", "X", "Y" }, host.Columns());
        }

        [Fact]
        public void LoopDatasetVisitsTheRowsInOrderOrSortedWithinTheRange()
        {
            var host = Steps.Dataset("b", "c", "a", "d");
            List<object> Visit(LoopDatasetBinder binder)
            {
                binder.DatasetName = "ds";
                // The recorded ds.CurrentRow is expected to be the row's place in the dataset,
                // counted from 1, not its place in the sorted order.
                return host.LoopValues(typeof(LoopDatasetActivity), binder, "ds.CurrentRow");
            }

            Assert.Equal(new object[] { 1, 2, 3, 4 }, Visit(new LoopDatasetBinder()));
            // Rows 1 to 3 hold b, c, a; sorted by A ascending they come as a, b, c, that is rows
            // 3, 1, 2, and row 4 is never visited.
            Assert.Equal(new object[] { 3, 1, 2 }, Visit(new LoopDatasetBinder { RSortColumn = "A", UseCustomStopRange = true, RFrom = 1, RTo = 3 }));
            // Descending over the same range gives c, b, a as rows 2, 1, 3; d, row 4, would have
            // come first had the range not applied.
            Assert.Equal(new object[] { 2, 1, 3 }, Visit(new LoopDatasetBinder { RSortColumn = "A", SortOrder = DatasetSortOrder.Descending, UseCustomStartRange = true, RFrom = 1, RTo = 3 }));
        }

        [Fact]
        public void InsertAtIndexZeroIsRejected()
        {
            var host = Steps.Dataset("1");

            // Index 0 lies before the first place for both rows and columns, but the two steps
            // report it with different errors.
            var row = Assert.Throws<ActivityException>(() => host.Execute(typeof(InsertRowActivity), new InsertRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.BeforeIndex, RStartIndex = 0 }));
            var column = Assert.Throws<ActivityException>(() => host.Execute(typeof(InsertColumnActivity), new InsertColumnBinder { RDatasetName = "ds", RNewColumnName = "X", InsertColumnLocation = InsertColumnLocation.AtIndex, RStartIndex = 0 }));

            Assert.Equal(DatasetError.DatasetIndexOutOfRangeName, row.Error);
            Assert.Equal(DatasetError.IndexOutOfRange, column.Error);
            // Neither failed step changes the dataset.
            Assert.Equal(new[] { "1" }, host.ColumnA());
            Assert.Equal(new[] { "A", "B", "C" }, host.Columns());
        }
    }
}
