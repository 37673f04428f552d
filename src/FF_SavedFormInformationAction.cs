using System;
using System.IO;

using Microsoft.Win32;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class FF_SavedFormInformationAction : ActionBase
	{
		public FF_SavedFormInformationAction()
		{
			Init();
		}

		public override void Init()
		{
			// pre start request - Firefox should not work at this time
			_actionPreStartRequest = FFActionPreStartRequest.Instance;
		}

		public override bool Execute()
		{
			bool result = false;

			try
			{
				string ffProfilesFolder = Path.Combine( 
					Environment.GetFolderPath( 
					Environment.SpecialFolder.ApplicationData ),
					@"Mozilla\Firefox\Profiles" );
				// Same profile walk as the download history action, deleting formhistory.sqlite in
				// each profile instead.
				string[] ffProfiles = Directory.GetDirectories( ffProfilesFolder );
				foreach ( string ffProfile in ffProfiles )
				{
					string ffFormHistoryFilePath;
					try
					{	
						ffFormHistoryFilePath = Path.Combine( ffProfile, "formhistory.sqlite" );
						File.Delete( ffFormHistoryFilePath );
					}
					catch {}
				}
				
				result = true;
			}
			catch
			{
			}

			return result;
		}
	}
}
