using System;
using Microsoft.Win32;

namespace AdvancedSchedulePro
{
[Serializable]
public class IE_RecentlyTypedURLsAction : ActionBase
{
	public IE_RecentlyTypedURLsAction() : base()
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
			// Opened writable so values can be deleted. A missing key counts as success, since
			// there is nothing to clear.
			RegistryKey rkTypedURLs = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\TypedURLs", true);
			if (rkTypedURLs != null)
			{
				string[] sValuesNames = rkTypedURLs.GetValueNames();
				foreach (string sValueName in sValuesNames)
				{
					// Keeps any value named "(Default)", in any letter case.
					if (sValueName.ToLower() != "(Default)".ToLower())
					{
						rkTypedURLs.DeleteValue(sValueName);
					}
				}
				rkTypedURLs.Close();
			}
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
