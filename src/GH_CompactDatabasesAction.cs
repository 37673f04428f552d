using System;
using System.Collections.Generic;
using System.IO;

namespace AdvancedSchedulePro
{
[Serializable]
public class GH_CompactDatabasesAction : ActionBase
{
	public GH_CompactDatabasesAction() : base()
	{
		Init();
	}

	#region ActionBase Members

	public override void Init()
	{
		_actionPreStartRequest = GHActionPreStartRequest.Instance;
	}
	public override bool Execute()
	{
		bool retVal = false;
		try
		{
			List<string> dbsToCompact = new List<string>();
			dbsToCompact.Add("Archived History");
			dbsToCompact.Add("Cookies");
			dbsToCompact.Add("Extension Cookies");
			dbsToCompact.Add("Favicons");
			dbsToCompact.Add("History");
			dbsToCompact.Add("Login Data");
			dbsToCompact.Add("Network Action Predictor");
			dbsToCompact.Add("QuotaManager");
			dbsToCompact.Add("Shortcuts");
			dbsToCompact.Add("Top Sites");
			dbsToCompact.Add("Web Data");
			// Only the Default profile folder is touched.
			string userDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Google\Chrome\User Data\Default");
			string dbFile;
			foreach (string name in dbsToCompact)
			{
				// Each database has its own try, so a missing or locked file does not stop the
				// rest. Execute still returns true even if every one fails.
				try
				{
					dbFile = Path.Combine(userDataFolder, name);
					CommonUtils.CompressGHDatabase(dbFile);
				}
				catch
				{
				}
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
