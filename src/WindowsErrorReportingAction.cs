using System;

namespace AdvancedSchedulePro
{
[Serializable]
public class WindowsErrorReportingAction : ActionBase
{
	public WindowsErrorReportingAction() : base()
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
			string programDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			// Only *.wer files are removed, first under ProgramData and then under local AppData.
			// If the first call throws, the second folder is skipped and the result stays false.
			CommonUtils.EmptyFolderRecursiveWithPattern(programDataPath, "*.wer");
			CommonUtils.EmptyFolderRecursiveWithPattern(localAppDataPath, "*.wer");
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
