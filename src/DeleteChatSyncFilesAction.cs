/*
 * Empties the "chatsync" subfolder of every account folder in the chat client's data directory
 * under APPDATA. Execute enumerates the subfolders of that directory and skips three fixed names.
 * For each remaining folder it passes every directory inside chatsync to DeleteDirectory. An
 * exception in the outer enumeration ends the sweep silently, and the action still returns true.
 */
using System;
using System.IO;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class DeleteChatSyncFilesAction : ActionBase
    {
        #region Public methods

        public DeleteChatSyncFilesAction()
        {
            Init();
        }

        #endregion

        #region ActionBase overrides

        public override void Init()
        {
            _actionPreStartRequest = SkypeActionPreStartRequest.Instance;
        }
        public override bool Execute()
        {
            try
            {
                string separator = Path.DirectorySeparatorChar.ToString();

                string skypeAppPath = Path.Combine(Environment.GetEnvironmentVariable("APPDATA"), "Skype");
                string[] entries = Directory.GetDirectories(skypeAppPath);
                foreach (var entry in entries)
                {
                    // Strips the parent path and separator to leave only the folder name, so
                    // "<root>\alice" becomes "alice".
                    string skypeAccount = entry.Replace(skypeAppPath + separator, "");
                    // Three fixed folder names are excluded, and every other subfolder is treated
                    // as an account.
                    if ((skypeAccount != "Content") && (skypeAccount != "My Skype Received Files") && (skypeAccount != "Pictures"))
                    {
                        string chatSyncDirectoryPath = skypeAppPath + separator + skypeAccount + separator + "chatsync";
                        // An account folder without a chatsync subfolder has nothing to clean.
                        string[] chatSyncDirectories = Directory.Exists(chatSyncDirectoryPath) ? Directory.GetDirectories(chatSyncDirectoryPath) : new string[0];
                        foreach (var chatSyncDirectory in chatSyncDirectories)
                        {
                            DeleteDirectory(chatSyncDirectory);
                        }
                    }
                }
            }
            catch
            {
            }            

            // Returns true even when the root folder was missing or enumeration threw and nothing
            // was deleted.
            return true;
        }

        #endregion

        /// <summary>
        /// Deletes the files first, each inside its own try so that one failure does not stop the
        /// rest. It then recurses into each subdirectory and finally removes the folder itself.
        /// Exceptions from GetFiles or GetDirectories here reach the caller.
        /// </summary>
        void DeleteDirectory(string dir)
        {
            string[] files = Directory.GetFiles(dir);
            foreach (var file in files)
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
            {
                string[] subDirs = Directory.GetDirectories(dir);
                foreach (var subDir in subDirs)
                {
                    try
                    {
                        DeleteDirectory(subDir);
                    }
                    catch
                    {
                    }
                }
                try
                {
                    // The recursive flag lets this call retry any entries that the loops above
                    // could not remove. A failure is ignored and leaves the folder in place.
                    Directory.Delete(dir, true);
                }
                catch
                {
                }
            }
        }
    }
}
