/*
 * Turns the monitors off by sending WM_SYSCOMMAND with SC_MONITORPOWER to the main form's window,
 * as a scheduled power action.
 */
using System;
using System.Runtime.InteropServices; 

namespace AdvancedSchedulePro
{
	[Serializable]
	public class TurnDisplayOffAction : ActionBase
	{
		#region Imports

		[DllImport("user32.dll", SetLastError = false)]
		private static extern int SendMessage(int hWnd, // handle to destination window 
		  int hMsg, // message 
		  int wParam, // first message parameter 
		  int lParam // second message parameter 
		  );

		public int WM_SYSCOMMAND = 0x112;
		public int SC_MONITORPOWER = 0xF170;

		#endregion

		public TurnDisplayOffAction()
			: base()
		{
			Init();
		}

		#region Overrides

		public override void Init()
		{
			_warningMessageFlag = true;
			_actionPreStartRequest = SimpleActionPreStartRequest.Instance;
		}

		public override bool Execute()
		{
			// An lParam of 2 asks to power the display off (1 is low power, -1 on); the
			// SendMessage result is ignored, so Execute always reports success.
			SendMessage((int)MainForm.GetInstance().Handle, WM_SYSCOMMAND, SC_MONITORPOWER, 2);
			return true;
		}

		#endregion

	}
}
