// Stand-in for the host program that loads the plugin: it runs one task's steps through the
// plugin's runtimes and keeps the task's variables, arrays and datasets in memory. It parses no
// task files and has no UI; the caller plays the task, step by step.
namespace AutoMate.Host
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using AutoMate.ActionPlugin;
    using AutoMate.Plugins;
    using AutoMate.Plugins.Runtime;

    /// <summary>
    /// Runs a task's steps and holds its state: variables, arrays (System.Array) and datasets
    /// (System.Data.DataSet with one table) under one set of names, the loops, the select block
    /// and a pending goto.
    /// </summary>
    public class TaskHost : IActionLibraryCallback
    {
        private static readonly Regex Element = new Regex(@"^(\w+)\(([^)]*)\)$");

        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private int loops;

        private bool breakPending;

        private string pendingLabel;

        public IActionLibraryCallback Callback => this;

        public List<string> LogLines { get; } = new List<string>();

        /// <summary>Gets the expanded expression of the open select block, or null.</summary>
        public string SwitchValue { get; private set; }

        private bool Skipping => this.breakPending || this.pendingLabel != null;

        /// <summary>
        /// Runs the step of an activity. A step whose label a goto is waiting for ends the wait;
        /// while a goto or a break is pending, nothing runs.
        /// </summary>
        public void Execute(Type activity, object binder, string label = null)
        {
            if (label != null && label == this.pendingLabel)
            {
                this.pendingLabel = null;
            }

            if (!this.Skipping)
            {
                this.Create(activity).ExecuteStep(new ExecuteArgs { Binder = binder });
            }
        }

        /// <summary>
        /// Runs a looping step: Reset, then while MoveNext, ExecuteIteration and the body. A break
        /// or a goto out of the body ends the loop.
        /// </summary>
        public void Loop(Type activity, object binder, Action body)
        {
            if (this.Skipping)
            {
                return;
            }

            var runtime = (LoopingActivityRuntime)this.Create(activity);
            var state = new LoopState { Binder = binder };
            runtime.Reset(state);
            this.loops++;
            try
            {
                while (runtime.MoveNext(state))
                {
                    runtime.ExecuteIteration(state);
                    body();
                    if (this.Skipping)
                    {
                        break;
                    }
                }
            }
            finally
            {
                this.loops--;
                this.breakPending = false;
            }
        }

        /// <summary>
        /// Gives the other plugins' step runtimes that an action's runtime ties to the action.
        /// </summary>
        public IEnumerable<Type> ExternalRuntimes(Type action) =>
            action.Assembly.GetTypes()
                .Where(type => type.GetCustomAttribute<ActionRuntimeAttribute>()?.Executes == action)
                .SelectMany(type => type.GetCustomAttributes<ExternalRuntimeReferenceAttribute>())
                .Select(reference => reference.ActivityRuntime);

        public void BreakLoop() => this.breakPending = this.InLoop();

        public void EndLoop() => this.InLoop();

        public void SwitchStatement(string expression) => this.SwitchValue = this.ExpandAutoMateString(expression);

        public bool IsInSwitchStatement() => this.SwitchValue != null;

        public void EndCaseStatement() => this.SwitchValue = null;

        public DataSet GetDataset(string name) => (DataSet)this.values[name];

        public void Log(string message, params object[] args)
        {
            var line = args.Length > 0 ? string.Format(CultureInfo.InvariantCulture, message, args) : message;
            Console.WriteLine(line);
            this.LogLines.Add(line);
        }

        public void GotoLabel(string name) => this.pendingLabel = name;

        public void UpdateVariable(string name, object value)
        {
            var array = this.ArrayOf(name, out var indexes);
            if (array != null)
            {
                array.SetValue(Convert.ChangeType(value, array.GetType().GetElementType(), CultureInfo.InvariantCulture), indexes);
            }
            else
            {
                this.values[name] = value;
            }
        }

        /// <summary>
        /// Gives a variable's value: an array's name gives the array, name(i,j) one element, and
        /// ds.TotalRows the row count of dataset ds.
        /// </summary>
        public object GetVariableValueObject(string name)
        {
            var array = this.ArrayOf(name, out var indexes);
            if (array != null)
            {
                return array.GetValue(indexes);
            }

            const string TotalRows = ".TotalRows";
            if (name.EndsWith(TotalRows, StringComparison.Ordinal) && this.values.TryGetValue(name.Substring(0, name.Length - TotalRows.Length), out var dataset))
            {
                return ((DataSet)dataset).Tables[0].Rows.Count;
            }

            return this.values[name];
        }

        public string GetVariableValueString(string name) => this.ConvertResultObjectToString(this.GetVariableValueObject(name));

        public void ValidateVariable(string name)
        {
            if (!this.values.ContainsKey(name))
            {
                throw new ArgumentException("\"" + name + "\" is no variable, array or dataset.");
            }
        }

        public string ConvertResultObjectToString(object value) => value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Puts each %name%'s value as text in its place; %% stands for %.
        /// </summary>
        public string ExpandAutoMateString(string text) =>
            Regex.Replace(text, "%([^%]*)%", match => match.Groups[1].Length == 0 ? "%" : this.GetVariableValueString(match.Groups[1].Value));

        /// <summary>
        /// Puts each variable's value in place of its name (text in single quotes) and evaluates
        /// the expression as a DataTable expression.
        /// </summary>
        public bool EvaluateBooleanExpression(string expression)
        {
            var text = Regex.Replace(expression, @"'[^']*'|[A-Za-z_][\w.]*", match =>
                match.Value[0] == '\'' || !this.values.TryGetValue(match.Value, out var value) ? match.Value :
                value is string word ? "'" + word.Replace("'", "''") + "'" : this.ConvertResultObjectToString(value));
            return Convert.ToBoolean(new DataTable().Compute(text, null), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Makes an array with the nonzero sizes, every element the type's empty value.
        /// </summary>
        public void CreateArray(string name, VariableType type, params int[] sizes)
        {
            var elementType = type == VariableType.number ? typeof(double) : type == VariableType.boolean ? typeof(bool) : typeof(string);
            this.values[name] = NewArray(elementType, sizes.Where(size => size > 0).DefaultIfEmpty(0).ToArray());
        }

        /// <summary>
        /// Resizes a one-dimensional array, keeping the values that fit; 0 or -1 leaves it empty.
        /// </summary>
        public void ResizeArray(string name, int size)
        {
            var array = (Array)this.values[name];
            var resized = NewArray(array.GetType().GetElementType(), Math.Max(size, 0));
            Array.Copy(array, resized, Math.Min(array.Length, resized.Length));
            this.values[name] = resized;
        }

        public void CreateDataset(string name, DataSet dataset) => this.values[name] = dataset;

        public void UpdateDataset(DatasetUpdateInfo info)
        {
            if (info.Command == DatasetActionCommand.Create)
            {
                this.values[info.DatasetName] = new Plugins.Types.DataSet(info.Columns);
                return;
            }

            if (info.Command == DatasetActionCommand.Clone)
            {
                var source = this.GetDataset(info.SourceDatasetName).Tables[0];
                var copy = new DataSet();
                copy.Tables.Add(info.SchemaOnly ? source.Clone() : source.Copy());
                this.values[info.DatasetName] = copy;
                return;
            }

            var table = this.GetDataset(info.DatasetName).Tables[0];
            switch (info.Command)
            {
                case DatasetActionCommand.InsertColumnByIndex:
                    var column = table.Columns.Add(info.NewColumnName);
                    if (info.ColumnIndex >= 0)
                    {
                        column.SetOrdinal(info.ColumnIndex);
                    }

                    break;
                case DatasetActionCommand.InsertColumnByName:
                    Place(table.Columns.Add(info.NewColumnName), info.Position, info.TargetColumnName);
                    break;
                case DatasetActionCommand.DeleteColumnByName:
                    table.Columns.Remove(info.ColumnName);
                    break;
                case DatasetActionCommand.DeleteColumnByIndex:
                    table.Columns.RemoveAt(info.ColumnIndex - 1);
                    break;
                case DatasetActionCommand.MoveColumnByName:
                    Place(table.Columns[info.ColumnName], info.Position, info.TargetColumnName);
                    break;
                case DatasetActionCommand.MoveColumnByIndex:
                    Place(table.Columns[info.ColumnIndex - 1], info.Position, info.TargetColumnName);
                    break;
                case DatasetActionCommand.RenameColumnByName:
                    table.Columns[info.ColumnName].ColumnName = info.NewColumnName;
                    break;
                case DatasetActionCommand.RenameColumnByIndex:
                    table.Columns[info.ColumnIndex - 1].ColumnName = info.NewColumnName;
                    break;
                case DatasetActionCommand.InsertRow:
                    var row = table.NewRow();
                    foreach (var pair in info.Values)
                    {
                        row[pair.Key] = pair.Value;
                    }

                    table.Rows.InsertAt(row, info.RowIndex < 0 ? table.Rows.Count : info.RowIndex);
                    break;
                case DatasetActionCommand.DeleteRows:
                    foreach (var index in info.Rows.OrderByDescending(index => index))
                    {
                        table.Rows.RemoveAt(index - 1);
                    }

                    break;
                case DatasetActionCommand.MoveRow:
                    var moved = table.NewRow();
                    moved.ItemArray = table.Rows[info.RowIndex - 1].ItemArray;
                    table.Rows.RemoveAt(info.RowIndex - 1);
                    table.Rows.InsertAt(moved, info.DestinationRowIndex - 1);
                    break;
            }
        }

        private static void Place(DataColumn column, RelativePosition position, string target)
        {
            if (position == RelativePosition.First)
            {
                column.SetOrdinal(0);
            }
            else if (position == RelativePosition.End)
            {
                column.SetOrdinal(column.Table.Columns.Count - 1);
            }
            else
            {
                // The named column's place once the moved one is out of the way.
                var other = column.Table.Columns[target];
                var ordinal = other.Ordinal - (column.Ordinal < other.Ordinal ? 1 : 0);
                column.SetOrdinal(position == RelativePosition.Before ? ordinal : ordinal + 1);
            }
        }

        private static Array NewArray(Type elementType, params int[] lengths)
        {
            var array = Array.CreateInstance(elementType, lengths);
            if (elementType == typeof(string))
            {
                var indexes = new int[lengths.Length];
                for (var flat = 0; flat < array.Length; flat++)
                {
                    for (int dimension = lengths.Length - 1, rest = flat; dimension >= 0; rest /= lengths[dimension--])
                    {
                        indexes[dimension] = rest % lengths[dimension];
                    }

                    array.SetValue("", indexes);
                }
            }

            return array;
        }

        private bool InLoop() => this.loops > 0 ? true : throw new InvalidOperationException("No loop is running.");

        private ActivityRuntime Create(Type activity)
        {
            var type = activity.Assembly.GetTypes().Single(candidate => candidate.GetCustomAttribute<ActivityRuntimeAttribute>()?.Executes == activity);
            var runtime = (ActivityRuntime)Activator.CreateInstance(type);
            runtime.Runtime = this;
            return runtime;
        }

        /// <summary>
        /// Gives the array that name(i,j,…) points into, with the indexes; else null.
        /// </summary>
        private Array ArrayOf(string name, out int[] indexes)
        {
            indexes = null;
            var match = Element.Match(name);
            if (!match.Success || !this.values.TryGetValue(match.Groups[1].Value, out var found) || !(found is Array array))
            {
                return null;
            }

            indexes = match.Groups[2].Value.Split(',').Select(index => int.Parse(index, CultureInfo.InvariantCulture)).ToArray();
            return array;
        }
    }
}
