/*
 * Clears the logins table of the Default Chrome profile's Login Data database under local
 * application data, as a scheduled action.
 */
using System;
using System.IO;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class GH_SavedPasswordsAction : ActionBase
	{
		public GH_SavedPasswordsAction()
			: base()
		{
			Init();
		}

		#region Overrides

		public override void Init()
		{
			_actionPreStartRequest = GHActionPreStartRequest.Instance;
		}

		public override bool Execute()
		{
			bool ret = false;
			try
			{
				string logAndPassDataDir = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Google\\Chrome\\User Data\\Default");
				string logDbPath = Path.Combine(logAndPassDataDir, "Login Data");
				// Any exception from building the path or from ClearGHTable is swallowed and
				// leaves the result false.
				CommonUtils.ClearGHTable(logDbPath, "logins");
				ret = true;
			}
			catch
			{ }
			return ret;
		}

		#endregion
	}
}
