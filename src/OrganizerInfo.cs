/*
 * Holds a task's reminder settings as plain serializable data: the text, a sound given as a
 * standard index or a custom file, a repeat count, and a pause split into minutes and seconds.
 */
using System;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class OrganizerInfo
    {
        #region Public properties

        public string RemindAboutText { get; set; }
        public SoundMode SoundMode { get; set; }
        public int StandardSoundIndex { get; set; }
        public string CustomSoundFileName { get; set; }
        public int SoundRepeatAmount { get; set; }
        public int PauseMinutes { get; set; }
        public int PauseSeconds { get; set; }

        #endregion
    }
}
