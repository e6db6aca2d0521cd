namespace Core.Runtime.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using AutoMate.Host;
    using AutoMate.Plugins.Core.Activities.Dataset;
    using AutoMate.Plugins.Core.Binders.Dataset;

    /// <summary>
    /// Builds a task's starting state through the plugin's own steps, and reads a dataset back.
    /// </summary>
    internal static class Steps
    {
        /// <summary>
        /// A host with dataset "ds" of columns A, B and C, one row per value, each in column A.
        /// </summary>
        public static TaskHost Dataset(params string[] values)
        {
            var host = new TaskHost();
            host.Execute(typeof(CreateDatasetActivity), new CreateDatasetBinder { RDatasetName = "ds", Columns = "A,B,C", ColumnDelimiterType = DelimiterType.Comma });
            foreach (var value in values)
            {
                host.Execute(typeof(InsertRowActivity), new InsertRowBinder { RDatasetName = "ds", InsertRowLocation = InsertRowLocation.End, PropertyList = { new PropertySetter { ColumnName = "A", Value = value } } });
            }

            return host;
        }

        /// <summary>
        /// Runs a looping step and gives the variable's value at each iteration, before the body.
        /// </summary>
        public static List<object> LoopValues(this TaskHost host, Type activity, object binder, string variable, Action body = null)
        {
            var seen = new List<object>();
            host.Loop(activity, binder, () =>
            {
                seen.Add(host.GetVariableValueObject(variable));
                body?.Invoke();
            });
            return seen;
        }

        public static string[] Columns(this TaskHost host, string name = "ds") =>
            host.GetDataset(name).Tables[0].Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();

        public static string[] ColumnA(this TaskHost host, string name = "ds") =>
            host.GetDataset(name).Tables[0].Rows.Cast<DataRow>().Select(row => row["A"].ToString()).ToArray();
    }
}
