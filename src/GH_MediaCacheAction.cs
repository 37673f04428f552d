/*
 * Empties the Chrome Default profile's Media Cache folder under local application data, gated by
 * the Chrome pre-start request. Any exception from building the path or from EmptyFolderRecursive
 * makes Execute return false instead of reaching the worker thread.
 */
using System;

namespace AdvancedSchedulePro
{
    [Serializable]
    public class GH_MediaCacheAction : ActionBase
    {
        public GH_MediaCacheAction()
        {
            Init();
        }

        public override void Init()
        {
            _actionPreStartRequest = GHActionPreStartRequest.Instance;
        }

        public override bool Execute()
        {
            bool result = false;
            try
            {
                string dirPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Google\Chrome\User Data\Default\Media Cache\");
                CommonUtils.EmptyFolderRecursive(dirPath);

                result = true;
            }
            catch
            {

            }

            return result;
        }
    }
}
