/*
 * Flushes the DNS resolver cache by launching ipconfig /flushdns with no shell or window, as a
 * serializable scheduled action.
 */
using System;
using System.Diagnostics;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class DNSCacheAction : ActionBase
	{
		public DNSCacheAction()
			: base()
		{
			Init();
		}

		#region Overrides

		public override void Init()
		{
			_actionPreStartRequest = SimpleActionPreStartRequest.Instance;
		}

		public override bool Execute()
		{
			bool ret = false;
			try
			{
				var startInfo = new ProcessStartInfo("ipconfig");
				startInfo.Arguments = "/flushdns";
				startInfo.UseShellExecute = false;
				startInfo.ErrorDialog = false;
				startInfo.CreateNoWindow = true;
				// The process is not awaited, so a true result means ipconfig started, not that
				// the flush succeeded.
				Process.Start(startInfo);
				ret = true;
			}
			catch
			{ }
			return ret;
		}

		#endregion
	}
}
