using System;
using System.Net;

namespace Core
{
    /// <summary>
    /// The WebClient the downloads use, with a request timeout in milliseconds (100 s unless set).
    /// </summary>
    public class CWC : WebClient
    {
        public CWC()
        {
            RequestTimeout = 100000;
        }

        public int RequestTimeout { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (request != null)
            {
                request.Timeout = RequestTimeout;
                var http = request as HttpWebRequest;
                if (http != null) http.ReadWriteTimeout = RequestTimeout;
            }
            return request;
        }
    }

    /// <summary>
    /// The name Anns uses for CWC.
    /// </summary>
    public class TimeoutWebClient : CWC
    {
    }
}
