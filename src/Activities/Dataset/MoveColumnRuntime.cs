/*
 * Moves a dataset column, picked by name or by index, to the first or last position or next to
 * another column. The switch on the destination choice only sets a RelativePosition and writes a
 * log line matching how the source was picked. The update itself is built once afterwards and
 * passed to UpdateDataset, with progress at 40 before and 90 after.
 */
namespace AutoMate.Plugins.Core.Runtime.Activities.Dataset
{
    using System;
    using AutoMate.ActionPlugin;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Binders.Dataset;
    using AutoMate.Plugins.Runtime;
    using AutoMate.Resources.Plugins.Core;

    /// <summary>
    /// Runtime for the MoveColumnActivity
    /// </summary>
    [ActivityRuntime(Executes = typeof(MoveColumnActivity))]
    public class MoveColumnRuntime : ActivityRuntime
    {
        #region Instance Methods

        /// <summary>
        /// Executes the move column step.
        /// </summary>
        /// <param name="args">The execution args</param>
        protected override void ExecuteStep(ExecuteArgs args)
        {
            this.Progress = 40;

            MoveColumnBinder moveColumnBinder = (MoveColumnBinder)args.Binder;

            // Before is only a starting value: every handled case below overwrites it, and any
            // other value throws, so this default never reaches the update.
            var destination = RelativePosition.Before;

            switch (moveColumnBinder.MoveToLocation)
            {
                case ColumnLocationEnum.First:
                    // The mapping is First to RelativePosition.First, Last to End, Before to
                    // Before and After to After.
                    destination = RelativePosition.First;
                    if (moveColumnBinder.SourceColumnBy == NameOrIndexEnum.Index)
                    {
                        this.Log(R.LogMessageMoveColumnbyIndexAtIndex, moveColumnBinder.RDatasetName, moveColumnBinder.RSourceColumnIndex, moveColumnBinder.RDestinationColumnIndex);
                    }
                    else
                    {
                        this.Log(R.LogMessageMoveColumnbyNameAtIndex, moveColumnBinder.SourceColumnName, moveColumnBinder.RDatasetName, moveColumnBinder.RDestinationColumnIndex);
                    }

                    break;
                case ColumnLocationEnum.Last:
                    destination = RelativePosition.End;
                    // In each case the source's selection mode decides only which log message is
                    // written; it does not change the destination set just above.
                    if (moveColumnBinder.SourceColumnBy == NameOrIndexEnum.Index)
                    {
                        this.Log(R.LogMessageMoveColumnbyIndexAtEnd, moveColumnBinder.RDatasetName, moveColumnBinder.RSourceColumnIndex);
                    }
                    else
                    {
                        this.Log(R.LogMessageMoveColumnbyNameAtEnd, moveColumnBinder.SourceColumnName, moveColumnBinder.RDatasetName);
                    }

                    break;
                case ColumnLocationEnum.Before:
                    destination = RelativePosition.Before;

                    if (moveColumnBinder.SourceColumnBy == NameOrIndexEnum.Index)
                    {
                        this.Log(R.LogMessageMoveColumnbyIndexAtBeforeColumn, moveColumnBinder.RDatasetName, moveColumnBinder.RSourceColumnIndex, moveColumnBinder.DestinationColumnName);
                    }
                    else
                    {
                        this.Log(R.LogMessageMoveColumnbyNameAtBeforeColumn, moveColumnBinder.RSourceColumnName, moveColumnBinder.RDatasetName, moveColumnBinder.DestinationColumnName);
                    }

                    break;
                case ColumnLocationEnum.After:
                    destination = RelativePosition.After;
                    if (moveColumnBinder.SourceColumnBy == NameOrIndexEnum.Index)
                    {
                        this.Log(R.LogMessageMoveColumnbyIndexAtAfterColumn, moveColumnBinder.RDatasetName, moveColumnBinder.RSourceColumnIndex, moveColumnBinder.DestinationColumnName);
                    }
                    else
                    {
                        this.Log(R.LogMessageMoveColumnbyNameAtAfterColumn, moveColumnBinder.RSourceColumnName, moveColumnBinder.RDatasetName, moveColumnBinder.DestinationColumnName);
                    }

                    break;
                default:
                    // A location outside the four handled values stops the step with
                    // ArgumentOutOfRangeException before any update is built or applied.
                    throw new ArgumentOutOfRangeException();
            }

            // The command comes from SourceColumnBy: Index gives MoveColumnByIndex, and any other
            // value gives MoveColumnByName. The source name and index and the destination name and
            // index are all passed to the factory, whichever command is chosen.
            DatasetUpdateInfo updateInfo =
                DatasetUpdateInfo.CreateForColumnMove(
                    moveColumnBinder.SourceColumnBy == NameOrIndexEnum.Index ? DatasetActionCommand.MoveColumnByIndex : DatasetActionCommand.MoveColumnByName,
                    moveColumnBinder.RDatasetName,
                    moveColumnBinder.RSourceColumnName,
                    moveColumnBinder.RSourceColumnIndex,
                    destination,
                    moveColumnBinder.RDestinationColumnName,
                    moveColumnBinder.RDestinationColumnIndex);

            this.UpdateDataset(updateInfo);

            this.Progress = 90;
        }

        #endregion
    }
}
