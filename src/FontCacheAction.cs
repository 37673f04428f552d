using System;
using System.IO;

namespace AdvancedSchedulePro
{
	[Serializable]
	public class FontCacheAction : ActionBase
	{
		public FontCacheAction()
		{
			Init();
		}
		
		public override void Init()
		{
			// font cache could be cleared at anytime
			_actionPreStartRequest = SimpleActionPreStartRequest.Instance;
		}
		
		/// <summary>
		/// Deletes AdobeFnt*.lst under Common Program Files\Adobe\TypeSpt, then fntcache.dat in the
		/// System folder. Missing folders or files are skipped.
		/// </summary>
		public override bool Execute()
		{
			bool result = false;

			try
			{
				string programFilesCommon = Environment.GetFolderPath( 
					Environment.SpecialFolder.CommonProgramFiles );
				
				//Get the folder where you will start
				string fontCacheFolder = Path.Combine(
					programFilesCommon, @"Adobe\TypeSpt");
				
				//Check if the folder exist.
				if (Directory.Exists(fontCacheFolder))
				{
					//Seek all the latest Cache Files
					string[] cacheFiles = Directory.GetFiles(
						fontCacheFolder,"AdobeFnt*.lst");
					// One file that cannot be deleted ends the whole action with false and leaves
					// fntcache.dat in place.
					foreach( string fn in cacheFiles )
						//Delete them
						File.Delete(fn);
				}
					
				//Get the full path to the fntcache.dat file
				string fntcache = Path.Combine(Environment.GetFolderPath(
					Environment.SpecialFolder.System), "fntcache.dat");
				//Delete it if it exists
				if (File.Exists(fntcache))
					File.Delete(fntcache);	
					
				result = true;
			}
			catch
			{
			}			
			
			return result;
		}
	}
}
