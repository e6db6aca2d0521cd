// Stand-ins for other plugins' step runtimes. The core plugin's If, Loop and Wait action runtimes
// only reference their types; their own work belongs to those plugins and is not here.
namespace AutoMate.Plugins.SystemPlugin.Runtime.Activities.Processes
{
    /// <summary>Stand-in: another plugin's if process running step.</summary>
    public class IfProcessRunningRuntime
    {
    }

    /// <summary>Stand-in: another plugin's loop processes step.</summary>
    public class LoopProcessesRuntime
    {
    }

    /// <summary>Stand-in: another plugin's wait for process step.</summary>
    public class WaitProcessRuntime
    {
    }
}

namespace AutoMate.Plugins.SystemPlugin.Runtime.Activities.RegistryRuntime
{
    /// <summary>Stand-in: another plugin's loop registry values step.</summary>
    public class LoopValuesRuntime
    {
    }
}

namespace AutoMate.Plugins.File.Runtime.Activities.File
{
    /// <summary>Stand-in: another plugin's if compare files step.</summary>
    public class IfCompareFilesRuntime
    {
    }

    /// <summary>Stand-in: another plugin's if folder exists step.</summary>
    public class IfFolderExistsRuntime
    {
    }

    /// <summary>Stand-in: another plugin's if file exists step.</summary>
    public class IfFileExistsRuntime
    {
    }

    /// <summary>Stand-in: another plugin's wait for file step.</summary>
    public class WaitForFileRuntime
    {
    }
}

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    /// <summary>Stand-in: another plugin's contains text step.</summary>
    public class ContainsText
    {
    }

    /// <summary>Stand-in: another plugin's loop text list step.</summary>
    public class LoopTextList
    {
    }
}

namespace AutoMate.Plugins.Dissection.Runtime.Activities.Window
{
    /// <summary>Stand-in: another plugin's if window exists step.</summary>
    public class BamWindowExistsRuntime
    {
    }

    /// <summary>Stand-in: another plugin's loop windows step.</summary>
    public class LoopWindowsRuntime
    {
    }

    /// <summary>Stand-in: another plugin's loop files step.</summary>
    public class LoopFilesRuntime
    {
    }

    /// <summary>Stand-in: another plugin's loop file content step.</summary>
    public class LoopFileContentRuntime
    {
    }

    /// <summary>Stand-in: another plugin's wait step.</summary>
    public class BamWaitRuntime
    {
    }
}

namespace AutoMate.Plugins.Dissection.Runtime.Activities.Interactivity
{
    /// <summary>Stand-in: another plugin's loop list step.</summary>
    public class BamLoopListRuntime
    {
    }

    /// <summary>Stand-in: another plugin's loop tree step.</summary>
    public class BamLoopTreeRuntime
    {
    }
}

namespace AutoMate.Plugins.ActiveDirectory.Runtime.Activities.ActiveDirectory
{
    /// <summary>Stand-in: another plugin's if object exists step.</summary>
    public class ObjectExistRuntime
    {
    }
}
