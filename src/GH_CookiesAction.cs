using System;
using System.IO;
using Microsoft.Win32;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class GH_CookiesAction : ActionBase
	{
		public GH_CookiesAction()
		{
			Init();
		}
		public override void Init()
		{
			// pre start request - Google Chrome should not work at this time
			_actionPreStartRequest = GHActionPreStartRequest.Instance;
		}
		public override bool Execute()
		{
			bool result = false;

			try
			{
				string defaultUserPath = Path.Combine(
					Environment.GetFolderPath( 
					Environment.SpecialFolder.LocalApplicationData ),
					@"Google\Chrome\User Data\Default" );

				string cookiesFilePath = Path.Combine( defaultUserPath , "Cookies" );
				// Only the Default profile's Cookies database is passed to
				// CommonUtils.ClearGHTable; other Chrome profiles are left as they are.
				CommonUtils.ClearGHTable( cookiesFilePath, "cookies" );
				
				result = true;
			}
			catch
			{
			}	
			return result;
		}
	}
}
