/*
 * A WebClient whose requests use a settable timeout in milliseconds, one second by default.
 * GetWebRequest applies the current value to each request it creates, so changing Timeout affects
 * only requests made afterwards.
 */
using System.Net;

namespace AdvancedSchedulePro
{
    public class WebDownload : WebClient
    {
        private int _timeout;

        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public WebDownload()
        {
            _timeout = 1000;
        }

        public WebDownload(int timeout)
        {
            _timeout = timeout;
        }

        protected override WebRequest GetWebRequest(System.Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = _timeout;

            return request;
        }
    }
}
