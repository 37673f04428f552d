/*
 * Defines three serializable cleanup actions derived from ActionBase. Each Execute returns true
 * when no exception reaches its outer catch, and false otherwise. The two Internet Explorer
 * actions share IEActionPreStartRequest.Instance as their pre-start request, and the Firefox
 * action uses FFActionPreStartRequest.Instance. Each constructor calls Init, so the request is set
 * as soon as the object exists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// Class that represents the action to clear Internet Explorer's temporary files folder
    /// </summary>

    [Serializable]
    public class IE_TemporaryInternetFilesAction : ActionBase
    {
        public IE_TemporaryInternetFilesAction()
            : base()
        {
            Init();
        }
        public override void Init()
        {
            _actionPreStartRequest = IEActionPreStartRequest.Instance;
        }
        public override Boolean Execute()
        {
            bool retVal = false;
            try
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                // An exception from the folder lookup or the emptying is swallowed and leaves
                // retVal false, so callers see failure only as a false result.
                CommonUtils.EmptyFolderRecursive(folder);
                retVal = true;
            }
            catch
            {
            }

            return retVal;
        }
    }

    /// <summary>
    /// Class that represents the action to clear Internet Explorer's "index.dat" file
    /// </summary>
    [Serializable]
    public class IE_IndexDatFilesAction : ActionBase
    {
        public IE_IndexDatFilesAction()
            : base()
        {
            Init();
        }

        public override void Init()
        {
            _actionPreStartRequest = IEActionPreStartRequest.Instance;
        }
        public override Boolean Execute()
        {
            bool retVal = false;
            try
            {
                string lappfolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The search starts at the root of the local application data folder, not at a
                // browser-specific subfolder.
                CommonUtils.EmptyFolderRecursiveWithPattern(lappfolder, "index.dat");
                retVal = true;
            }
            catch
            {
            }

            return retVal;
        }
    }


    /// <summary>
    /// Class that represents the action to clear Firefox's "signons.sqlite" file (which contains password data)
    /// </summary>
    [Serializable]
    public class FF_SavedPasswordsAction : ActionBase
    {
        public FF_SavedPasswordsAction()
            : base()
        {
            Init();
        }

        public override void Init()
        {
            _actionPreStartRequest = FFActionPreStartRequest.Instance;
        }

        public override Boolean Execute()
        {
            bool retVal = false;
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Mozilla\Firefox\Profiles");
                // If the Profiles folder is missing, GetDirectories throws
                // DirectoryNotFoundException, which the outer catch turns into a false result.
                foreach (string profilefolder in Directory.GetDirectories(folder))
                {
                    try
                    {
                        string targetFile = Path.Combine(profilefolder, "signons.sqlite");
                        // File.Delete does nothing when the file is absent. Any other error is
                        // swallowed per profile, so the remaining profiles are still processed.
                        File.Delete(targetFile);
                    }
                    catch
                    {
                    }
                }
                // This line is reached even if some deletions failed, so true only means the
                // profile list was read.
                retVal = true;
            }
            catch
            {
            }

            return retVal;
        }
    }
}
