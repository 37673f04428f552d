using System;
using System.IO;

namespace AdvancedSchedulePro
{
[Serializable]
public class WindowsLogFilesAction : ActionBase
{
	public WindowsLogFilesAction() : base()
	{
		Init();
	}

	#region ActionBase Members

	public override void Init()
	{
		_actionPreStartRequest = SimpleActionPreStartRequest.Instance;
	}
	public override bool Execute()
	{
		bool retVal = false;
		try
		{
			// If SystemRoot is unset, Path.Combine throws on null and Execute returns false.
			string windowsFolder = Environment.GetEnvironmentVariable("SystemRoot");
			CommonUtils.EmptyFolderRecursiveWithPattern(Path.Combine(windowsFolder, "Logs"), "*.log");
			retVal = true;
		}
		catch
		{
		}
		return retVal;
	}
	#endregion

}
}
