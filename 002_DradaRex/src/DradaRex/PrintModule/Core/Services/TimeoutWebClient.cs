using System;
using System.Net;

namespace DradaRex.PrintModule.Core.Services
{
    internal class TimeoutWebClient : WebClient
    {
        private TimeSpan _timeout;
        public TimeSpan Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        public TimeoutWebClient()
        {
            Timeout = TimeSpan.FromSeconds( 30 );
        }

        protected override WebRequest GetWebRequest( Uri address )
        {
            WebRequest request = base.GetWebRequest( address );
            if (request != null)
                request.Timeout = (int)Timeout.TotalMilliseconds;
            return request;
        }
    }
}
