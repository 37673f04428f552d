/*
 * Empties the IEDownloadHistory folder under the roaming AppData directory, as a scheduled cleanup
 * action.
 */
using System;
using System.IO;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class IE_LastDownloadLocationAction : ActionBase
	{
		public IE_LastDownloadLocationAction()
			: base()
		{
			Init();
		}

		#region Overrides

		public override void Init()
		{
			_actionPreStartRequest = IEActionPreStartRequest.Instance;
		}

		public override bool Execute()
		{
			bool ret = false;
			try
			{
				// If AppData is unset, Path.Combine throws on the null and the catch returns
				// false.
				string dataPath = Environment.GetEnvironmentVariable("AppData");
				string folderPath = Path.Combine(dataPath, "Microsoft\\Windows\\IEDownloadHistory");
				CommonUtils.EmptyFolderRecursive(folderPath);
				ret = true;
			}
			catch
			{ }
			return ret;
		}

		#endregion
	}
}
