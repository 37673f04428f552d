using System;
using Microsoft.Win32;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class IE_HistoryAction : ActionBase
	{
		public IE_HistoryAction()
		{
			Init();
		}
		public override void Init()
		{
			// pre start request - IE should not work at this time
			_actionPreStartRequest = IEActionPreStartRequest.Instance;
		}
		/// <summary>
		/// Empties the current user's History special folder. Returns false if
		/// CommonUtils.EmptyFolderRecursive throws.
		/// </summary>
		public override bool Execute()
		{
			bool result = false;

			try
			{
				string ieHistoryFolder = Environment.GetFolderPath( 
					Environment.SpecialFolder.History );

				CommonUtils.EmptyFolderRecursive( ieHistoryFolder );
				result = true;
			}
			catch
			{
			}

			return result;
		}
	}
}
