using System;
using System.IO;

using Microsoft.Win32;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class FF_InternetCacheAction : ActionBase
	{
		public FF_InternetCacheAction()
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
				// The cache is under the Local AppData profiles, while the history and form
				// databases are under roaming AppData.
				string ffProfilesFolder = Path.Combine( 
					Environment.GetFolderPath( 
					Environment.SpecialFolder.LocalApplicationData ),
					@"Mozilla\Firefox\Profiles" );
				string[] ffProfiles = Directory.GetDirectories( ffProfilesFolder );
				foreach ( string ffProfile in ffProfiles )
				{
					string ffInternetCacheFolder;
					try
					{	
						ffInternetCacheFolder = Path.Combine( ffProfile, "Cache" );
						CommonUtils.EmptyFolderRecursive( ffInternetCacheFolder );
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
