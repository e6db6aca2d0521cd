/*
 * Binds the Wait action to its runtime and refers, through attributes, to the window, process and
 * file waiting runtimes from other plugins; it adds no members of its own.
 */
using AutoMate.Plugins.Core.Actions;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins;

namespace AutoMate.Plugins.Core.Runtime.Actions
{
    [ExternalRuntimeReference(ActivityRuntime = typeof(Dissection.Runtime.Activities.Window.BamWaitRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof(SystemPlugin.Runtime.Activities.Processes.WaitProcessRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof(File.Runtime.Activities.File.WaitForFileRuntime))]
    [ActionRuntime(Executes = typeof(WaitAction))]
    public class WaitRuntime : ActionRuntime
    {
    }
}
