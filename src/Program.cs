/*
 * Runs either a one-off install or uninstall step chosen by the first argument, or the
 * single-instance scheduler UI. A named mutex picks the process that shows the form; a later
 * launch sets a named auto-reset event instead, which the first process waits on through the
 * thread pool to bring its form forward. The /minimized argument starts the form fully transparent
 * and keeps a later launch from signalling.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Microsoft.Win32;


namespace AdvancedSchedulePro
{
	public static class Program
	{
		private static MainForm _mainForm = null;
		private static object _syncObj = new object();
		private const string MINIMIZED_COMMAND = "/minimized";
		private const string APP_MUTEX = "AdvancedScheduleProMutex";
		private const string BRING_TO_FRONT_EVENT = "asp_event_bringtofront";

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			if (args != null && args.Length > 0 && args[0].ToLower() == "-PostInstall".ToLower())
			{
				// finalize installation stuff...
				try
				{
					// Example: an argument C:\Program?Files\App.exe is stored as C:\Program
					// Files\App.exe; with no second argument the exception is caught and nothing
					// is written.
					string exePath = args[1].Replace("?", " ");

					var subKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\PC Cleanup Scheduler", RegistryKeyPermissionCheck.ReadWriteSubTree);
					if (subKey == null)
					{
						subKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\PC Cleanup Scheduler");
					}
					subKey.SetValue("ExePath", exePath);
					subKey.Close();
				}
				catch { }
				return;
			}
			else if (args != null && args.Length > 0 && args[0].ToLower() == "-PostUninstall".ToLower())
			{
				// remove app data directory
				try
				{
					// The startup entry goes first, so a data file in use cannot keep it.
					CommonUtils.RemoveApplicationFromStartup();

					string appDir = CommonUtils.GetAppDataDir();
					if (Directory.Exists(appDir))
					{
						Directory.Delete(appDir, true);
					}

				}
				catch { }
				return;
			}

			using (var mutex = new Mutex(false, APP_MUTEX))
			{
				bool isMinimized = args != null && args.Length > 0 && args[0].ToLower() == MINIMIZED_COMMAND;

				// Zero timeout: only the process that takes the mutex first runs the form, and it
				// holds the mutex until Application.Run returns.
				if (mutex.WaitOne(0, false))
				{
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					_mainForm = new MainForm();
					_mainForm.Opacity = isMinimized ? 0 : 1;
					OnStartup();
					Application.Run(_mainForm);
				}
				else
				{
					if (!isMinimized)
					{
						TryBringToFront();
					}
				}
			}
		}

		private static void TryBringToFront()
		{
			try
			{
				// Throws if no running instance created the event; the catch turns that into a
				// silent no-op.
				var handle = EventWaitHandle.OpenExisting(BRING_TO_FRONT_EVENT);
				handle.Set();
			}
			catch
			{ }
		}

		private static void OnStartup()
		{
			try
			{
				var handle = new EventWaitHandle(false, EventResetMode.AutoReset, BRING_TO_FRONT_EVENT);
				// With timeout -1 and executeOnlyOnce false, the callback runs on a pool thread
				// each time the event is set, not just once.
				ThreadPool.RegisterWaitForSingleObject(handle, (a, t) =>
				{
					lock (_syncObj)
					{
						if (_mainForm != null && !_mainForm.IsDisposed)
						{
							_mainForm.ExecuteBringToFrontCommand();
						}
					}
				}, ThreadState.Unstarted, -1, false);
			}
			catch
			{ }
		}
	}
}
