using System;

namespace AdvancedSchedulePro
{
[Serializable]
public class IE_CookiesAction : ActionBase
{
	public IE_CookiesAction() : base()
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
			// The whole cookies folder is emptied recursively. Any exception makes Execute return
			// false.
			string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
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
