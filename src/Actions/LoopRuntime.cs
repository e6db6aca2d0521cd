/*
 * Binds the Loop action to its runtime and names, through attributes, the looping activity
 * runtimes from other plugins that it refers to, covering windows, files, file content, registry
 * values, lists, trees, processes and text lists.
 */
using AutoMate.Plugins.Core.Actions;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins;

namespace AutoMate.Plugins.Core.Runtime.Actions
{
    [ExternalRuntimeReference(ActivityRuntime = typeof (Dissection.Runtime.Activities.Window.LoopWindowsRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (Dissection.Runtime.Activities.Window.LoopFilesRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (Dissection.Runtime.Activities.Window.LoopFileContentRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (SystemPlugin.Runtime.Activities.RegistryRuntime.LoopValuesRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (Dissection.Runtime.Activities.Interactivity.BamLoopListRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (Dissection.Runtime.Activities.Interactivity.BamLoopTreeRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (SystemPlugin.Runtime.Activities.Processes.LoopProcessesRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (Text.Runtime.Activities.Text.LoopTextList))]
    [ActionRuntime(Executes = typeof(LoopAction))]
    public class LoopRuntime : ActionRuntime
    {
    }
}
