using System;
using System.IO;


namespace AdvancedSchedulePro
{
	[Serializable]
	public class FSWipeFilesAction : ActionBase
	{	
		public FSWipeFilesAction()
		{
			Init();
		}
		public override void Init()
		{
			// pre start request - files and folders could be deleted at any time
			_actionPreStartRequest = SimpleActionPreStartRequest.Instance;
		}
		public override bool Execute()
		{
			bool result = true;

			try
			{
				// Each file gets the task's number of overwrite passes, and a file that fails makes
				// the result false. A missing folder or a similar exception ends the loop and skips
				// every remaining entry.
				foreach ( WipeEntry entry in this.Task.WipeInfo.WipeEntries )
				{
					if ( entry.FileSystemEntryType == FileSystemEntryType.FILE )
					{
						result &= Wipe.WipeFile( entry.Path, this.Task.WipeInfo.PassesNumber );
					}
					else
					if ( entry.FileSystemEntryType == FileSystemEntryType.FOLDER )
					{
						result &= WipeFolder( entry.Path );
					}
				}
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Depth-first: files in this folder are wiped, then subfolders, then the emptied tree is
		/// removed. Anything left behind is taken by the recursive Directory.Delete, whose failures
		/// are swallowed. False when a file in the tree could not be wiped.
		/// </summary>
		private bool WipeFolder( string dirPath )
		{
			bool result = true;
			string[] files = Directory.GetFiles( dirPath );
			foreach( string filePath in files )
			{
				result &= Wipe.WipeFile( filePath, this.Task.WipeInfo.PassesNumber );
			}
			string[] dirs = Directory.GetDirectories( dirPath );
			foreach( string dirP in dirs )
			{
				result &= WipeFolder( dirP );
			}
			try
			{	
				Directory.Delete( dirPath, true );
			}
			catch{}
			return result;
		}
	}
}
