using System;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class HibernateAction : ActionBase
	{
		public HibernateAction()
		{
			Init();
		}

		public override void Init()
		{
			_warningMessageFlag = true;
			_actionPreStartRequest = SimpleActionPreStartRequest.Instance;
		}

		/// <summary>
		/// Hibernates with force and with wake events disabled, like StandByAction suspends.
		/// </summary>
		public override bool Execute()
		{
			Application.SetSuspendState( PowerState.Hibernate, true, true );
			return true;
		}
	}
}
