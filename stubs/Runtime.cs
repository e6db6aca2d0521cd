// Stand-in for the host program's SDK: the runtime base classes and the step arguments that the
// core plugin's runtimes use. Every helper hands on to the host that runs the step (TaskHost).
namespace AutoMate.Plugins.Runtime
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection;
    using AutoMate.ActionPlugin;
    using AutoMate.Host;

    /// <summary>
    /// Names the step (activity) that a runtime class executes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityRuntimeAttribute : Attribute
    {
        public Type Executes { get; set; }
    }

    /// <summary>
    /// The base of an action's runtime; its attributes tie the action to step runtimes.
    /// </summary>
    public abstract class ActionRuntime
    {
    }

    /// <summary>
    /// The base of a step's runtime. The host gives it itself as <see cref="Runtime"/> and runs
    /// <see cref="ExecuteStep"/>.
    /// </summary>
    public abstract class ActivityRuntime
    {
        protected internal TaskHost Runtime { get; set; }

        protected int Progress { get; set; }

        protected internal virtual void ExecuteStep(ExecuteArgs args)
        {
        }

        protected void Log(string message, params object[] args) => this.Runtime.Log(message, args);

        protected void UpdateVariable(string name, object value) => this.Runtime.UpdateVariable(name, value);

        protected void UpdateVariable(string name, object value, bool addToWatchList, bool isPrivate, bool isParameter) => this.Runtime.UpdateVariable(name, value);

        protected string GetVariableValueString(string name) => this.Runtime.GetVariableValueString(name);

        protected object GetVariableValueObject(string name) => this.Runtime.GetVariableValueObject(name);

        protected void ValidateVariable(string name) => this.Runtime.ValidateVariable(name);

        protected string ExpandAutoMateString(string text) => this.Runtime.ExpandAutoMateString(text);

        protected string ConvertResultObjectToString(object value) => this.Runtime.ConvertResultObjectToString(value);

        protected bool EvaluateBooleanExpression(string expression) => this.Runtime.EvaluateBooleanExpression(expression);

        protected void CreateArray(string name, string description, int rows, int columns, int depth, VariableType type, VariableOptions options) =>
            this.Runtime.CreateArray(name, type, rows, columns, depth);

        protected void ResizeArray(string name, int size) => this.Runtime.ResizeArray(name, size);

        protected void UpdateDataset(DatasetUpdateInfo info) => this.Runtime.UpdateDataset(info);

        protected void CreateDataset(string name, Types.DataSet dataset) => this.Runtime.CreateDataset(name, dataset);

        protected void GotoLabel(string name) => this.Runtime.GotoLabel(name);
    }

    /// <summary>
    /// The base of a looping step's runtime: the host calls Reset, then ExecuteIteration and the
    /// loop's body while MoveNext is true.
    /// </summary>
    public abstract class LoopingActivityRuntime : ActivityRuntime
    {
        protected internal abstract void Reset(LoopArgs args);

        protected internal abstract bool MoveNext(LoopState state);

        protected internal abstract void ExecuteIteration(LoopState state);
    }

    /// <summary>
    /// The arguments of a step: its settings.
    /// </summary>
    public class ExecuteArgs
    {
        public object Binder { get; set; }
    }

    /// <summary>
    /// The arguments of a loop's start: its settings, and the state that Reset keeps for the loop.
    /// </summary>
    public class LoopArgs : ExecuteArgs
    {
        public object LoopParameter { get; set; }
    }

    /// <summary>
    /// A running loop: its settings and the state that Reset kept.
    /// </summary>
    public class LoopState : LoopArgs
    {
    }

    /// <summary>
    /// A step's failure, with the error that names it.
    /// </summary>
    public class ActivityException : Exception
    {
        public ActivityException(Enum error, string message)
            : base(message)
        {
            this.Error = error;
        }

        public Enum Error { get; }
    }

    /// <summary>
    /// Gives an enum member's text for the user.
    /// </summary>
    public static class EnumExtensions
    {
        public static string GetLabel(this Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }

    /// <summary>
    /// What the host does for the flow steps: loops, select blocks, and its datasets.
    /// </summary>
    public interface IActionLibraryCallback
    {
        void BreakLoop();

        void EndLoop();

        void SwitchStatement(string expression);

        bool IsInSwitchStatement();

        void EndCaseStatement();

        DataSet GetDataset(string name);
    }
}
