/*
 * Deletes the cookies.sqlite file from every Firefox profile folder under the roaming application
 * data directory, with FFActionPreStartRequest as its pre-start request. Each profile is handled
 * in its own try, so one locked file does not stop the rest.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class FF_CookiesAction : ActionBase
    {
        public FF_CookiesAction()
        {
            Init();
        }

        public override void Init()
        {
            _actionPreStartRequest = FFActionPreStartRequest.Instance;
        }

        public override bool Execute()
        {
            bool result = false;

            try
            {
                string rootPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Mozilla\Firefox\Profiles");
                // If the Profiles folder does not exist, GetDirectories throws and Execute returns
                // false; an existing folder with no profiles still returns true.
                string[] dirPaths = Directory.GetDirectories(rootPath);

                foreach (string dirPath in dirPaths)
                {
                    try
                    {
                        string filePath = System.IO.Path.Combine(dirPath, @"cookies.sqlite");
                        // File.Delete does not throw when the file is absent, so profiles without
                        // cookies pass silently.
                        System.IO.File.Delete(filePath);
                    }
                    catch
                    {

                    }
                }

                result = true;
            }
            catch
            {

            }

            return result;
        }
    }
}
