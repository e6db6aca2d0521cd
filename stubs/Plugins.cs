// Stand-in for the host program's SDK: the plugin-wide types that the core plugin's runtimes use.
// It is not part of the plugin; the real host program hands these in.
namespace AutoMate.Plugins
{
    using System;

    /// <summary>
    /// The type of a task's variable or array elements.
    /// </summary>
    public enum VariableType
    {
        @string,
        boolean,
        number
    }

    /// <summary>
    /// The options of a new variable, as bit flags.
    /// </summary>
    [Flags]
    public enum VariableOptions
    {
        AddToWatchList = 1,
        Private = 2,
        Parameter = 4
    }

    /// <summary>
    /// Names the action that an action runtime class stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionRuntimeAttribute : Attribute
    {
        public Type Executes { get; set; }
    }

    /// <summary>
    /// Ties an action runtime to a step runtime of another plugin, which then belongs to that action.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ExternalRuntimeReferenceAttribute : Attribute
    {
        public Type ActivityRuntime { get; set; }
    }
}

namespace AutoMate.Plugins.Types
{
    /// <summary>
    /// A dataset that a runtime builds itself: one table, its columns named at creation.
    /// </summary>
    public class DataSet : System.Data.DataSet
    {
        public DataSet(params string[] columnNames)
        {
            var table = this.Tables.Add();
            foreach (var columnName in columnNames)
            {
                table.Columns.Add(columnName);
            }
        }

        public void AddRow(params object[] values)
        {
            this.Tables[0].Rows.Add(values);
        }
    }
}
