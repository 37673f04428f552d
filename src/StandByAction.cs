using System;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class StandByAction : ActionBase
	{
		#region ActionBase methods

		public StandByAction()
		{
			Init();
		}

		public override void Init()
		{
			// Unlike the cleanup actions, this one sets _warningMessageFlag.
			_warningMessageFlag = true;
			_actionPreStartRequest = SimpleActionPreStartRequest.Instance;
		}

		/// <summary>
		/// Suspends with force and with wake events disabled. The bool from SetSuspendState is
		/// discarded, so Execute always reports true.
		/// </summary>
		public override bool Execute()
		{	
			// actual stand by implementation
			Application.SetSuspendState( PowerState.Suspend, true, true );

			return true;
		}

		#endregion
	}
}
