/*
 * Holds the core plugin's dataset, loop range and goto message texts as constants, so their values
 * are compiled into every caller, and a changed text needs those callers rebuilt. Each {n} is a
 * composite-format placeholder: formatting a text needs at least n+1 arguments, in the order the
 * text names them, or string.Format throws FormatException.
 */
namespace AutoMate.Resources.Plugins.Core
{
    /// <summary>
    /// The messages of the core plugin's dataset, loop range and goto steps.
    /// </summary>
    public static class R
    {
        public const string CurrentLoopIndexIs_f = "Current loop index is {0}.";
        public const string DatasetIndexOutOfRangeFail = "The index is outside the dataset; indexes start at 1.";
        /// <summary>
        /// This and the next text differ only in whether the row is blank, as do the two
        /// end-of-dataset inserts below; {1} is the insert position.
        /// </summary>
        public const string InsertingAtIndex = "Inserting a blank row in dataset \"{0}\" at index {1}.";
        public const string InsertingAtIndexWithData = "Inserting a row in dataset \"{0}\" at index {1}.";
        /// <summary>
        /// The column insert texts take the new column first, the dataset second and, where there
        /// is one, the existing column or the index third.
        /// </summary>
        public const string InsertingColumnAfterColumn = "Inserting column \"{0}\" in dataset \"{1}\" after column \"{2}\".";
        public const string InsertingColumnAtEnd = "Inserting column \"{0}\" at the end of dataset \"{1}\".";
        public const string InsertingColumnAtLocation = "Inserting column \"{0}\" in dataset \"{1}\" at index {2}.";
        public const string InsertingColumnBeforeColumn = "Inserting column \"{0}\" in dataset \"{1}\" before column \"{2}\".";
        public const string InsertingEnd = "Inserting a blank row at the end of dataset \"{0}\".";
        public const string InsertingEndwithData = "Inserting a row at the end of dataset \"{0}\".";
        public const string LogMessageCloneDataset = "Cloning dataset \"{0}\" to \"{1}\".";
        public const string LogMessageCreateDataset = "Creating dataset \"{0}\".";
        public const string LogMessageCreateDatasetWithSchema = "Creating dataset \"{0}\" with its columns.";
        /// <summary>
        /// The column delete texts differ in order: the by-index one puts the dataset first, the
        /// by-name one puts the column first.
        /// </summary>
        public const string LogMessageDeleteColumnAtIndex = "Deleting from dataset \"{0}\" the column at index {1}.";
        public const string LogMessageDeleteColumnByName = "Deleting column \"{0}\" from dataset \"{1}\".";
        public const string LogMessageDeleteRows = "Deleting rows from dataset \"{0}\".";
        public const string LogMessageDeleteRowsEnd = "Deleting the last row of dataset \"{0}\".";
        /// <summary>
        /// The by-index move texts start with the dataset and then the column's index; the by-name
        /// ones below start with the column name, then the dataset.
        /// </summary>
        public const string LogMessageMoveColumnbyIndexAtAfterColumn = "Moving in dataset \"{0}\" the column at index {1} after column \"{2}\".";
        public const string LogMessageMoveColumnbyIndexAtBeforeColumn = "Moving in dataset \"{0}\" the column at index {1} before column \"{2}\".";
        public const string LogMessageMoveColumnbyIndexAtEnd = "Moving in dataset \"{0}\" the column at index {1} to the end.";
        public const string LogMessageMoveColumnbyIndexAtIndex = "Moving in dataset \"{0}\" the column at index {1} to index {2}.";
        public const string LogMessageMoveColumnbyNameAtAfterColumn = "Moving column \"{0}\" of dataset \"{1}\" after column \"{2}\".";
        public const string LogMessageMoveColumnbyNameAtBeforeColumn = "Moving column \"{0}\" of dataset \"{1}\" before column \"{2}\".";
        public const string LogMessageMoveColumnbyNameAtEnd = "Moving column \"{0}\" of dataset \"{1}\" to the end.";
        public const string LogMessageMoveColumnbyNameAtIndex = "Moving column \"{0}\" of dataset \"{1}\" to index {2}.";
        /// <summary>
        /// {1} and {2} are the row's old and new positions; the end variant below drops {2}.
        /// </summary>
        public const string LogMessageMoveRow = "Moving in dataset \"{0}\" row {1} to index {2}.";
        public const string LogMessageMoveRowEnd = "Moving in dataset \"{0}\" row {1} to the end.";
        public const string LogMessageRenameColumnByIndex = "Renaming in dataset \"{0}\" the column at index {1} to \"{2}\".";
        public const string LogMessageRenameColumnByName = "Renaming in dataset \"{0}\" column \"{1}\" to \"{2}\".";
        public const string RedirectToLabel = "Going to label \"{0}\".";
    }
}
