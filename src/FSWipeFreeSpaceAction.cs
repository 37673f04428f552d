/*
 * Wipes unused space on each drive in the task's wipe settings by running the Windows cipher /w
 * command, one drive at a time, waiting for each run to finish. The static flags are shared with
 * other code: _cipherStarted gates the kill of a leftover cipher process, and _isCancelRequested,
 * checked between drives, stops the loop before the next drive starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class FSWipeFreeSpaceAction : ActionBase
    {
        private static bool _cipherStarted;
        public static bool _isCancelRequested = false;

        public FSWipeFreeSpaceAction()
        {
            Init();
        }

        public override void Init()
        {
            _actionPreStartRequest = SimpleActionPreStartRequest.Instance;
        }

        public override bool Execute()
        {
            bool result = false;
            _cipherStarted = true;

            try
            {
                List<string> drives = this.Task.WipeInfo.WipeDrives;
                foreach (string drive in drives)
                {
                    // A cancel only takes effect between drives; a cipher run already in progress
                    // is waited for.
                    if (_isCancelRequested)
                        break;

                    WipeFreeSpace(drive.ToUpper());
                }

                result = true;
            }
            catch
            {

            }

            return result;
        }

        public static void WipeFreeSpace(string drive)
        {
            // Accepts only a single letter such as "c", which Execute has already turned into "C";
            // "C:" or "CD" throws, Execute's catch returns false and the remaining drives are
            // skipped.
            if (drive.Length != 1 || !char.IsLetter(drive[0]))
            {
                throw new Exception("Incorrect drive name");
            }

            // For drive "C" this runs cipher /w:C hidden, with C:\ as the working directory.
            ProcessStartInfo startInfo = new ProcessStartInfo("cipher", string.Format(@"/w:{0}", drive));
            startInfo.UseShellExecute = false;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;
            startInfo.WorkingDirectory = string.Format(@"{0}:\", drive);

            Process proc = new Process();
            proc.StartInfo = startInfo;
            proc.Start();
            proc.WaitForExit();
            proc.Close();

            CheckAndKillCipherProcess();
        }

        public static void CheckAndKillCipherProcess()
        {
            if (_cipherStarted)
            {
                Process[] processes = Process.GetProcessesByName("cipher");
                if (processes.Length > 0)
                {
                    // Kills at most the first process named cipher still listed, whichever program
                    // started it.
                    processes[0].Kill();
                }
            }
        }
    }
}
