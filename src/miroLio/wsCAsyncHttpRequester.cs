/*
 * Sends one HTTP request asynchronously and reports the outcome through the base class's
 * CompleteCallback. RequestHttpPage builds the request, writes any body synchronously, then starts
 * a timer and begins waiting for the response. AsyncResponseCallBack stops the timer, reads the
 * whole response as text and reports it with its status. If the timer fires first, Cancel aborts
 * the request, and the pending response call then finishes with a WebException that is reported
 * like any other failure. Each instance tracks one request through m_WebRequest, so a new request
 * replaces the reference to the previous one.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;

namespace miroLio
{
    public class wsCAsyncHttpRequester : wsCHttpRequester
    {
        private AsyncCallback m_AsyncResponseCallback;
        private System.Timers.Timer m_CheckAsyncTime;

        public wsCAsyncHttpRequester()
        {
            m_AsyncResponseCallback = new AsyncCallback(AsyncResponseCallBack);
            m_CheckAsyncTime = new System.Timers.Timer();
            // The same value serves as the timer interval here and as HttpWebRequest.Timeout
            // below; both are measured in milliseconds.
            m_CheckAsyncTime.Interval = m_nTimeoutSec;
            m_CheckAsyncTime.Elapsed += new System.Timers.ElapsedEventHandler(OnCheckAsyncTime_Elapsed);
        }

        private void OnCheckAsyncTime_Elapsed(Object sender, ElapsedEventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// The timer is stopped first so it does not call Cancel again. Abort is skipped once a
        /// response has arrived, so that response can still be read normally.
        /// </summary>
        public override void Cancel()
        {
            if (m_CheckAsyncTime.Enabled == true)
            {
                m_CheckAsyncTime.Stop();
            }

            if (m_WebRequest == null)
            {
                return;
            }
            if (m_WebRequest.HaveResponse == true)
            {
                return;
            }
            m_WebRequest.Abort();
        }

        public override void RequestHttpPage(ST_HTTPREQ_INFO a_stHttpInfo)
        {            
            try
            {
                int nHashCode = this.GetHashCode();
                int nThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
                
                m_bIsUsing = true;
                // Create the request object. 
                m_WebRequest = (HttpWebRequest)WebRequest.Create(a_stHttpInfo.m_strUrl);

                // Set values for the request back
                var body = Encoding.Default.GetBytes(a_stHttpInfo.m_strBody);

                m_WebRequest.Method = a_stHttpInfo.m_strMethod;
                m_WebRequest.UserAgent = m_strUserAgent;
                m_WebRequest.Timeout = m_nTimeoutSec;
                m_WebRequest.ContentLength = body.Length;
                // Allows up to 100 connections at once on this host's service point, which every
                // request to that host shares.
                m_WebRequest.ServicePoint.ConnectionLimit = 100;
                m_WebRequest.KeepAlive = true;
                if (string.IsNullOrEmpty(a_stHttpInfo.m_strContentType) == false)
                {
                    m_WebRequest.ContentType = a_stHttpInfo.m_strContentType;
                }
                
                if (body.Length > 0)
                {
                    // The body is written before the timer starts, so the timer covers only the
                    // wait for the response.
                    using (Stream stream = m_WebRequest.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }

                // Send the request to the Internet resource and return the 
                // the response object.                     
                m_CheckAsyncTime.Start();
                m_WebRequest.BeginGetResponse(m_AsyncResponseCallback, a_stHttpInfo);                
            }
            catch (Exception e)
            {
                // Any failure while building or sending the request is reported through the same
                // completion path, with UnknownError and the exception message.
                wsCHttpResultArgs stHttpResult = new wsCHttpResultArgs();
                stHttpResult.m_stHttpInfo = a_stHttpInfo;
                stHttpResult.m_WebStatus = WebExceptionStatus.UnknownError;
                stHttpResult.m_strResult = e.Message;
                CompleteCallback(stHttpResult);
            }
        }

        private void AsyncResponseCallBack(IAsyncResult a_AsyncResult)
        {
            wsCHttpResultArgs stHttpResult = new wsCHttpResultArgs();
            stHttpResult.m_stHttpInfo = (ST_HTTPREQ_INFO)a_AsyncResult.AsyncState;
            // Stopped before reading so that a slow body read cannot trigger Cancel on a request
            // that has already answered.
            m_CheckAsyncTime.Stop();
            try
            {
                stHttpResult.m_strHost = m_WebRequest.Address.Host;
                m_WebResponse = (HttpWebResponse)m_WebRequest.EndGetResponse(a_AsyncResult);

                // Grab the response
                using (StreamReader reader = new StreamReader(m_WebResponse.GetResponseStream()))
                {
                    stHttpResult.m_strResult = reader.ReadToEnd();
                    stHttpResult.m_WebStatus = WebExceptionStatus.Success;
                    m_WebResponse.Close();
                    reader.Close();
                }                
            }
            catch (WebException e)
            {                
                // An abort from Cancel arrives here with status RequestCanceled. An HTTP error
                // status from the server also arrives here as a WebException.
                stHttpResult.m_WebStatus = e.Status;
                stHttpResult.m_strResult = e.Message;                
            }
            catch (UriFormatException e)
            {
                stHttpResult.m_WebStatus = WebExceptionStatus.UnknownError;
                stHttpResult.m_strResult = e.Message;
            }
            catch (IOException e)
            {
                // A connection dropped while the body is read still completes the request.
                stHttpResult.m_WebStatus = WebExceptionStatus.UnknownError;
                stHttpResult.m_strResult = e.Message;
            }
            CompleteCallback(stHttpResult);
        }        
    }
}
