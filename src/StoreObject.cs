using System;
using System.Collections.Generic;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// What tasks.dat and an export file hold. An export leaves out the part not chosen.
    /// </summary>
    [Serializable]
    public class StoreObject
    {
        #region Public properties

        public List<Task> Tasks { get; set; }
        public Dictionary<string, object> Settings { get; set; }

        #endregion
    }
}
