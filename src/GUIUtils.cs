using System;
using System.Drawing;
using Microsoft.Win32;

namespace AdvancedSchedulePro
{
	public class GUIUtils
	{
		/// <summary>
		/// Raises hWnd above other windows even when another thread owns the foreground window.
		/// </summary>
		public static void ForceForegroundWindow( IntPtr hWnd )
		{
			// get the thread ID for the current foreground window
			UInt32 foregroundThreadID = WinAPI.GetWindowThreadProcessId( WinAPI.GetForegroundWindow(), IntPtr.Zero );
			// get the current application's thread ID
			UInt32 appThreadID = WinAPI.GetCurrentThreadId();			

			// Input of this thread is attached to the foreground thread only for the two window
			// calls and then detached. Left attached, the two threads would keep sharing input
			// state.
			if ( foregroundThreadID != appThreadID )
			{
				// attach this application thread's input processing to the 
				// thread associated with specified window.
				WinAPI.AttachThreadInput( foregroundThreadID, appThreadID, true );
				// now the window should be focused.
				WinAPI.BringWindowToTop( hWnd );
				WinAPI.ShowWindow( hWnd, ShowWindowCommands.Show );				
				// detach our thread from the foreground window's thread
				WinAPI.AttachThreadInput( foregroundThreadID, appThreadID, false );
			}
			else
			{
				// the window was to focus
				WinAPI.BringWindowToTop( hWnd );
				WinAPI.ShowWindow( hWnd, ShowWindowCommands.Show );
			}
		}	
		
		/// <summary>
		/// Returns the user's double-click interval from HKCU\Control Panel\Mouse, or 0 when the
		/// key or value is absent. A non-numeric value makes Convert.ToInt32 throw.
		/// </summary>
		public static int GetDoubleClickSpeed()
		{
			//Open the Registry
			int result = 0;
			RegistryKey regKey = Registry.CurrentUser.OpenSubKey( @"Control Panel\Mouse", false );
			if ( regKey != null )
			{
				// Get the Key content and convert it to an int
				result = Convert.ToInt32( regKey.GetValue( "DoubleClickSpeed" ) );
				regKey.Close();
			}
			return result;
		}

		/// <summary>
		/// Parses "x;y;w;h", split on semicolons or commas; surrounding spaces are tolerated. For
		/// example, "5; 36; 60;23" gives X=5, Y=36, W=60, H=23. Fewer than four numbers throws
		/// IndexOutOfRangeException.
		/// </summary>
		private static Rectangle GetRectangle( string str )
		{	
			Rectangle position = new Rectangle();
			string[] positionParams = str.Split( new string[]{";", ","}, StringSplitOptions.RemoveEmptyEntries );
			int idx = 0;
			int x = Convert.ToInt32( positionParams[idx++] );
			int y = Convert.ToInt32( positionParams[idx++] );
			int w = Convert.ToInt32( positionParams[idx++] );
			int h = Convert.ToInt32( positionParams[idx++] );			
			
			position.X = x; position.Y = y;
			position.Width = w; position.Height = h;

			return position;
		}

		/// <summary>
		/// Returns a button image like:
		/// string buttonImagePath =  "4;21;63;23" - basePosition
		/// string buttonImagePath =  "69;21;63;23" - clickPosition
		/// string buttonImagePath =  "134;21;63;23" - mousOverPosition
		/// </summary>
		/// <param name="positionStr"></param>
		/// <returns></returns>
		public static Bitmap GetImage( string positionStr, Image sourceImg )
		{
			Rectangle rcPosition = GetRectangle( positionStr );
			Bitmap result = null;
			// A zero width or height, as in the "0;0;0;0" disabled positions, returns null.
			// Otherwise the rectangle picks a block of the sprite sheet: "71; 36; 60;23" copies
			// 60x23 pixels from (71,36) into the bitmap's origin.
			if ( sourceImg != null && rcPosition.Width > 0 && rcPosition.Height > 0 )
			{
				// create a new bitmap image
				Bitmap img= new Bitmap(rcPosition.Width, rcPosition.Height);
				// creating a graphics element from the bitmap - then you can fill it with any color or draw text or ...
				Graphics graph = Graphics.FromImage( img );
				// draw the background image from right position
				graph.DrawImage( sourceImg, 0, 0, rcPosition, GraphicsUnit.Pixel);
				graph.Dispose();
				result = img;
			}				
			return result;
		}
	}
}
