// Stand-in for the host program's SDK: the dataset changes that the core plugin's runtimes ask the
// host to make. The host (TaskHost) applies them.
namespace AutoMate.ActionPlugin
{
    using System.Collections.Generic;

    /// <summary>
    /// Where a column goes: first, last, or before or after a named column.
    /// </summary>
    public enum RelativePosition
    {
        Before,
        After,
        First,
        End
    }

    /// <summary>
    /// The kind of change to a dataset.
    /// </summary>
    public enum DatasetActionCommand
    {
        Create,
        Clone,
        InsertColumnByIndex,
        InsertColumnByName,
        DeleteColumnByName,
        DeleteColumnByIndex,
        MoveColumnByIndex,
        MoveColumnByName,
        RenameColumnByName,
        RenameColumnByIndex,
        InsertRow,
        DeleteRows,
        MoveRow
    }

    /// <summary>
    /// One change to a dataset. Row and column indexes are 1-based as the user typed them, but for
    /// an insert position, which is 0-based with -1 for the end.
    /// </summary>
    public class DatasetUpdateInfo
    {
        public DatasetActionCommand Command { get; private set; }
        public string DatasetName { get; private set; }
        public string SourceDatasetName { get; private set; }
        public bool SchemaOnly { get; private set; }
        public string[] Columns { get; private set; }
        public string ColumnName { get; private set; }
        public string NewColumnName { get; private set; }
        public int ColumnIndex { get; private set; }
        public RelativePosition Position { get; private set; }
        public string TargetColumnName { get; private set; }
        public List<int> Rows { get; private set; }
        public int RowIndex { get; private set; }
        public int DestinationRowIndex { get; private set; }
        public Dictionary<string, string> Values { get; private set; }

        public static DatasetUpdateInfo CreateForCreate(string datasetName, string description, string[] columns) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.Create, DatasetName = datasetName, Columns = columns };

        public static DatasetUpdateInfo CreateForClone(string existingDatasetName, string datasetName, string description, bool schemaOnly) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.Clone, DatasetName = datasetName, SourceDatasetName = existingDatasetName, SchemaOnly = schemaOnly };

        public static DatasetUpdateInfo CreateForAddColumnInsertByIndex(string datasetName, string newColumnName, int index) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.InsertColumnByIndex, DatasetName = datasetName, NewColumnName = newColumnName, ColumnIndex = index };

        public static DatasetUpdateInfo CreateForAddColumnInsertByName(string datasetName, string newColumnName, string columnName, RelativePosition position) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.InsertColumnByName, DatasetName = datasetName, NewColumnName = newColumnName, TargetColumnName = columnName, Position = position };

        public static DatasetUpdateInfo CreateForAddColumnDeleteByName(string datasetName, string columnName) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.DeleteColumnByName, DatasetName = datasetName, ColumnName = columnName };

        public static DatasetUpdateInfo CreateForAddColumnDeleteByIndex(string datasetName, int index) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.DeleteColumnByIndex, DatasetName = datasetName, ColumnIndex = index };

        public static DatasetUpdateInfo CreateForColumnMove(DatasetActionCommand command, string datasetName, string sourceColumnName, int sourceColumnIndex, RelativePosition destination, string destinationColumnName, int destinationColumnIndex) =>
            new DatasetUpdateInfo { Command = command, DatasetName = datasetName, ColumnName = sourceColumnName, ColumnIndex = sourceColumnIndex, Position = destination, TargetColumnName = destinationColumnName };

        public static DatasetUpdateInfo CreateForColumnRenameByName(string datasetName, string columnName, string newColumnName) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.RenameColumnByName, DatasetName = datasetName, ColumnName = columnName, NewColumnName = newColumnName };

        public static DatasetUpdateInfo CreateForColumnRenameByIndex(string datasetName, string newColumnName, int index) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.RenameColumnByIndex, DatasetName = datasetName, NewColumnName = newColumnName, ColumnIndex = index };

        public static DatasetUpdateInfo CreateForAddRowInsert(string datasetName, Dictionary<string, string> values, int index) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.InsertRow, DatasetName = datasetName, Values = values, RowIndex = index };

        public static DatasetUpdateInfo CreateForAddRowDelete(string datasetName, int row) =>
            CreateForAddListOfRowsDelete(datasetName, new List<int> { row });

        public static DatasetUpdateInfo CreateForAddListOfRowsDelete(string datasetName, List<int> rows) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.DeleteRows, DatasetName = datasetName, Rows = rows };

        public static DatasetUpdateInfo CreateForAddRowMove(string datasetName, int sourceRow, int destinationRow) =>
            new DatasetUpdateInfo { Command = DatasetActionCommand.MoveRow, DatasetName = datasetName, RowIndex = sourceRow, DestinationRowIndex = destinationRow };
    }
}
