/*
 * Carries the outcome of one HTTP request as event data: the network status, the response text,
 * the host, the request record it answers and a time stamp.
 */
using System;
using System.Net;
using miroLio;

namespace miroLio
{
    /// <summary>
    /// http redsults
    /// </summary>
    public class wsCHttpResultArgs : EventArgs
    {
        public WebExceptionStatus m_WebStatus;
        public string m_strResult;
        public string m_strHost;
        public ST_HTTPREQ_INFO m_stHttpInfo;
        public DateTime m_dtTime;                  //완료된 시간

        public wsCHttpResultArgs()
        {
            // Defaults to Success, so a result whose status is never assigned reads as successful.
            m_WebStatus = WebExceptionStatus.Success;
            m_strResult = string.Empty;
            m_strHost = string.Empty;
            m_stHttpInfo = new ST_HTTPREQ_INFO(true);
            m_dtTime = DateTime.Now;
        }
    }
}
