/*
 * Binds the If action to its runtime and lists, through attributes, the condition-checking
 * activity runtimes from other plugins that it refers to: process running, file compare, folder
 * and file existence, text contains, window existence and directory object checks.
 */
using AutoMate.Plugins.Core.Actions;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins;

namespace AutoMate.Plugins.Core.Runtime.Actions
{
    [ExternalRuntimeReference(ActivityRuntime = typeof (SystemPlugin.Runtime.Activities.Processes.IfProcessRunningRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (File.Runtime.Activities.File.IfCompareFilesRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (File.Runtime.Activities.File.IfFolderExistsRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (File.Runtime.Activities.File.IfFileExistsRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (Text.Runtime.Activities.Text.ContainsText))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (Dissection.Runtime.Activities.Window.BamWindowExistsRuntime))]
    [ExternalRuntimeReference(ActivityRuntime = typeof (ActiveDirectory.Runtime.Activities.ActiveDirectory.ObjectExistRuntime))]
    [ActionRuntime(Executes = typeof(IfAction))]
    public class IfRuntime : ActionRuntime
    {
    }
}
