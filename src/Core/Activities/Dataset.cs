namespace AutoMate.Plugins.Core.Activities.Dataset
{
    /// <summary>
    /// The clone dataset step.
    /// </summary>
    public class CloneDatasetActivity
    {
    }

    /// <summary>
    /// The create dataset step.
    /// </summary>
    public class CreateDatasetActivity
    {
    }

    /// <summary>
    /// The delete column step.
    /// </summary>
    public class DeleteColumnActivity
    {
    }

    /// <summary>
    /// The delete row step.
    /// </summary>
    public class DeleteRowActivity
    {
    }

    /// <summary>
    /// The insert column step.
    /// </summary>
    public class InsertColumnActivity
    {
    }

    /// <summary>
    /// The insert row step.
    /// </summary>
    public class InsertRowActivity
    {
    }

    /// <summary>
    /// The move column step.
    /// </summary>
    public class MoveColumnActivity
    {
    }

    /// <summary>
    /// The move row step.
    /// </summary>
    public class MoveRowActivity
    {
    }

    /// <summary>
    /// The rename column step.
    /// </summary>
    public class RenameColumnActivity
    {
    }

    /// <summary>
    /// The errors of the dataset steps.
    /// </summary>
    public enum DatasetError
    {
        IndexOutOfRange,
        DatasetIndexOutOfRangeName
    }
}
