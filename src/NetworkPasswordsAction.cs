using System;
using System.Diagnostics;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class NetworkPasswordsAction : ActionBase
	{
		public NetworkPasswordsAction()
		{
			Init();
		}
		
		public override void Init()
		{
			// empty network passwords could be executed at anytime
			_actionPreStartRequest = SimpleActionPreStartRequest.Instance;
		}

		/// <summary>
		/// Runs "NET use * /delete" with no window. True means only that the process started; its
		/// exit code is never read.
		/// </summary>
		public override bool Execute()
		{
			bool result = false;

			try
			{
				ProcessStartInfo objStartInfo = new ProcessStartInfo( "NET" );
				objStartInfo.Arguments = "use * /delete";
				objStartInfo.UseShellExecute = false;
				objStartInfo.ErrorDialog = false;
				objStartInfo.CreateNoWindow = true;
				using ( Process.Start( objStartInfo ) )
				{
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
