using System;
using System.IO;
using Microsoft.Win32;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class FF_DownloadHistoryAction : ActionBase
	{
		public FF_DownloadHistoryAction()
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
				// A missing Profiles folder makes GetDirectories throw, so the action returns
				// false. Per-profile failures are swallowed, so one locked profile does not stop
				// the others.
				string[] ffProfiles = Directory.GetDirectories( ffProfilesFolder );
				foreach ( string ffProfile in ffProfiles )
				{
					string ffDownloadFilePath;
					try
					{	
						ffDownloadFilePath = Path.Combine( ffProfile, "downloads.sqlite" );
						File.Delete( ffDownloadFilePath );
					}
					catch{}
				}

				result = true;
			}
			catch{}

			return result;
		}
	}
}
