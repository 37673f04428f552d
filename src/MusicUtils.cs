using System.IO;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{	
	public class MusicUtils
	{		
		/// <summary>
		/// Maps indexes 0-4 to notify1-5 and 5-9 to alarm1-5 in AlarmSounds next to the executing
		/// assembly. Extensions differ per file. Any other index leaves musicFilePath empty, so the
		/// result is the assembly folder itself. Existence is never checked.
		/// </summary>
		public static string GetStandardSoundFileNameByIndex( int index )
		{
			string result = string.Empty;
			string basePath = Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location );
			string musicFilePath=string.Empty;
			switch( index )
			{
				case 0:
					musicFilePath = Path.Combine( "AlarmSounds", "notify1.mp3" );
					break;
				case 1:
					musicFilePath =  Path.Combine( "AlarmSounds", "notify2.wav" );
					break;
				case 2:
					musicFilePath =  Path.Combine( "AlarmSounds", "notify3.wav" );
					break;
				case 3:
					musicFilePath =  Path.Combine( "AlarmSounds", "notify4.mp3" );
					break;
				case 4:
					musicFilePath =  Path.Combine( "AlarmSounds", "notify5.mp3" );
					break;					
				case 5:
					musicFilePath =  Path.Combine( "AlarmSounds", "alarm1.mp3" );
					break;
				case 6:
					musicFilePath =  Path.Combine( "AlarmSounds", "alarm2.mp3" );
					break;
				case 7:
					musicFilePath =  Path.Combine( "AlarmSounds", "alarm3.mp3" );
					break;
				case 8:
					musicFilePath =  Path.Combine( "AlarmSounds", "alarm4.mp3" );
					break;
				case 9:
					musicFilePath =  Path.Combine( "AlarmSounds", "alarm5.mp3" );
					break;					
			}
			result = Path.Combine( basePath, musicFilePath );
			return result;
		}		
	}
}
