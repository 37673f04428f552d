using System;
using System.IO;

namespace AdvancedSchedulePro
{
[Serializable]
public class IE_SavedPasswordsAction : ActionBase
{
	public IE_SavedPasswordsAction() : base()
	{
		Init();
	}

	#region ActionBase Members

	public override void Init()
	{
		_actionPreStartRequest = IEActionPreStartRequest.Instance;
	}
	public override bool Execute()
	{
		bool retVal = false;
		try
		{
			string sFolder = @"Microsoft\Windows\PrivacIE";
			// Everything inside this roaming AppData folder is removed, not just files matching a
			// pattern.
			sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), sFolder);
			CommonUtils.EmptyFolderRecursive(sFolder);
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
