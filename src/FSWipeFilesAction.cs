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
			bool result = false;

			try
			{
				// Each file gets the task's number of overwrite passes. A missing folder or a similar
				// exception ends the loop and skips every remaining entry.
				foreach ( WipeEntry entry in this.Task.WipeInfo.WipeEntries )
				{
					if ( entry.FileSystemEntryType == FileSystemEntryType.FILE )
					{
						Wipe.WipeFile( entry.Path, this.Task.WipeInfo.PassesNumber );
					}
					else
					if ( entry.FileSystemEntryType == FileSystemEntryType.FOLDER )
					{
						WipeFolder( entry.Path );
					}
				}
			}
			catch{}

			return result;
		}

		/// <summary>
		/// Depth-first: files in this folder are wiped, then subfolders, then the emptied tree is
		/// removed. Anything left behind is taken by the recursive Directory.Delete, whose failures
		/// are swallowed.
		/// </summary>
		private void WipeFolder( string dirPath )
		{
			string[] files = Directory.GetFiles( dirPath );
			foreach( string filePath in files )
			{
				Wipe.WipeFile( filePath, this.Task.WipeInfo.PassesNumber );
			}
			string[] dirs = Directory.GetDirectories( dirPath );
			foreach( string dirP in dirs )
			{
				WipeFolder( dirP );
			}
			try
			{	
				Directory.Delete( dirPath, true );
			}
			catch{}
		}
	}
}
