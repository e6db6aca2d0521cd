namespace AutoMate.Plugins.Core.Binders.Dataset
{
    using System.Collections.Generic;

    /// <summary>
    /// The settings of a clone dataset step.
    /// </summary>
    public class CloneDatasetBinder
    {
        public string RExistingDatasetName { get; set; }
        public string RDatasetName { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The settings of a create dataset step.
    /// </summary>
    public class CreateDatasetBinder
    {
        public string RDatasetName { get; set; }
        public string Description { get; set; }
        public string Columns { get; set; }
        public DelimiterType ColumnDelimiterType { get; set; }
        public string CustomDelimiter { get; set; }
    }

    /// <summary>
    /// The settings of a delete column step.
    /// </summary>
    public class DeleteColumnBinder
    {
        public string RDatasetName { get; set; }
        public NameOrIndexEnum DataSetDeleteColumnBy { get; set; }
        public string RColumnName { get; set; }
        public int RColumnIndex { get; set; }
    }

    /// <summary>
    /// The settings of a delete row step.
    /// </summary>
    public class DeleteRowBinder
    {
        public string RDatasetName { get; set; }
        public InsertRowLocation InsertRowLocation { get; set; }
        public string RRowIndexes { get; set; }
    }

    /// <summary>
    /// The settings of an insert column step.
    /// </summary>
    public class InsertColumnBinder
    {
        public string RDatasetName { get; set; }
        public string RNewColumnName { get; set; }
        public InsertColumnLocation InsertColumnLocation { get; set; }
        public int RStartIndex { get; set; }
        public string RColumnName { get; set; }
    }

    /// <summary>
    /// The settings of an insert row step.
    /// </summary>
    public class InsertRowBinder
    {
        public string RDatasetName { get; set; }
        public InsertRowLocation InsertRowLocation { get; set; }
        public int RStartIndex { get; set; }
        public List<PropertySetter> PropertyList { get; set; } = new List<PropertySetter>();
    }

    /// <summary>
    /// The settings of a move column step.
    /// </summary>
    public class MoveColumnBinder
    {
        public string RDatasetName { get; set; }
        public NameOrIndexEnum SourceColumnBy { get; set; }
        public string SourceColumnName { get; set; }
        public string RSourceColumnName { get; set; }
        public int RSourceColumnIndex { get; set; }
        public ColumnLocationEnum MoveToLocation { get; set; }
        public string DestinationColumnName { get; set; }
        public string RDestinationColumnName { get; set; }
        public int RDestinationColumnIndex { get; set; }
    }

    /// <summary>
    /// The settings of a move row step.
    /// </summary>
    public class MoveRowBinder
    {
        public string RDatasetName { get; set; }
        public InsertRowLocation InsertRowLocation { get; set; }
        public int RSrcIndex { get; set; }
        public int RDestIndex { get; set; }
    }

    /// <summary>
    /// The settings of a rename column step.
    /// </summary>
    public class RenameColumnBinder
    {
        public string RDatasetName { get; set; }
        public NameOrIndexEnum DataSetRenameColumnBy { get; set; }
        public string ValueByName { get; set; }
        public string ValueByIndex { get; set; }
        public int RValueByIndex { get; set; }
        public string NewColumnName { get; set; }
    }

    /// <summary>
    /// One value that an insert row step puts in a column of the new row.
    /// </summary>
    public class PropertySetter
    {
        public string ColumnName { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// What separates the column names of a new dataset.
    /// </summary>
    public enum DelimiterType
    {
        Comma,
        Carriage_Return,
        Semicolon,
        Space,
        Tab,
        Custom
    }

    /// <summary>
    /// Whether a column is named or given by its index.
    /// </summary>
    public enum NameOrIndexEnum
    {
        Name,
        Index
    }

    /// <summary>
    /// Where a row is inserted, moved or deleted.
    /// </summary>
    public enum InsertRowLocation
    {
        BeforeIndex,
        RIndex,
        End
    }

    /// <summary>
    /// Where a new column is inserted.
    /// </summary>
    public enum InsertColumnLocation
    {
        EndOfRow,
        AtIndex,
        AfterColumn,
        BeforeColumn
    }

    /// <summary>
    /// Where a moved column goes.
    /// </summary>
    public enum ColumnLocationEnum
    {
        First,
        Last,
        Before,
        After
    }
}
