/*
 * Sends one HTTP request with HttpWebRequest, reads the whole response as text and reports the
 * outcome through the CompleteHttpPage event, for success and failure alike. RequestHttpPage fills
 * a wsCHttpResultArgs with the text and a WebExceptionStatus, then CompleteCallback clears IsUsing
 * and raises the event.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;

namespace miroLio
{
    public class wsCHttpRequester
    {
        protected bool           m_bIsUsing;
        protected HttpWebRequest m_WebRequest;
        protected HttpWebResponse m_WebResponse;
        protected String         m_strUserAgent;
        protected int            m_nTimeoutSec;

        public event EventHandler<wsCHttpResultArgs> CompleteHttpPage;

        public string UserAgent
        {
            get { return this.m_strUserAgent; }
            set { this.m_strUserAgent = value; }
        }

        /// <summary>
        /// The setter takes seconds but stores milliseconds, and the getter returns milliseconds:
        /// setting 3 makes TimeoutSec read 3000, which RequestHttpPage passes to
        /// HttpWebRequest.Timeout as milliseconds.
        /// </summary>
        public int TimeoutSec
        {
            get { return this.m_nTimeoutSec; }
            set { this.m_nTimeoutSec = 1000 * value; }
        }

        public bool IsUsing
        {
            get { return m_bIsUsing; }
        }

        public wsCHttpRequester()
        {
            this.CompleteHttpPage = null;
            this.m_WebRequest = null;
            this.m_WebResponse = null;
            this.UserAgent =string.Empty;
            // Written to the field directly, so this default is already in milliseconds.
            this.m_nTimeoutSec = 5000;             // 5sec
            m_bIsUsing = false;
        }

        /// <summary>
        /// Takes object to fit thread-callback signatures; an argument of another type throws
        /// InvalidCastException.
        /// </summary>
        public void RequestHttpPage(object a_object)
        {
            ST_HTTPREQ_INFO stHttpInfo = (ST_HTTPREQ_INFO)a_object;
            RequestHttpPage(stHttpInfo);
        }

        /// <summary>
        /// Does nothing in this class.
        /// </summary>
        public virtual void Cancel()
        {

        }

        /// <summary>
        /// Sets IsUsing true until CompleteCallback clears it. Any failure, such as a null body, a
        /// body on GET or a read error, is reported through the callback as well.
        /// </summary>
        public virtual void RequestHttpPage(ST_HTTPREQ_INFO a_stHttpInfo)
        {
            wsCHttpResultArgs args = new wsCHttpResultArgs();
            args.m_stHttpInfo = a_stHttpInfo;

            m_bIsUsing = true;
            try
            {
                // ContentLength below is the byte length in the platform default encoding, not the
                // string's character count.
                byte[] bytepostdata = Encoding.Default.GetBytes(a_stHttpInfo.m_strBody);

                m_WebRequest = (HttpWebRequest)HttpWebRequest.Create(a_stHttpInfo.m_strUrl);
                m_WebRequest.Method = a_stHttpInfo.m_strMethod;
                m_WebRequest.UserAgent = this.UserAgent;
                m_WebRequest.Timeout = this.TimeoutSec;
                m_WebRequest.ContentLength = bytepostdata.Length;
                // Raises the connection limit of the ServicePoint shared by requests to the same
                // host, so parallel requesters to one server are not held to the lower default.
                m_WebRequest.ServicePoint.ConnectionLimit = 100;

                if (string.IsNullOrEmpty(a_stHttpInfo.m_strContentType)==false)
                    m_WebRequest.ContentType = a_stHttpInfo.m_strContentType;

                // An empty body skips the request stream entirely.
                if (bytepostdata.Length > 0)
                {
                    using(Stream poststream = m_WebRequest.GetRequestStream())
                    {
                        poststream.Write(bytepostdata, 0, bytepostdata.Length);
                    }
                }

                m_WebResponse = (HttpWebResponse)m_WebRequest.GetResponse();
                // Disposing the reader closes the response, also when reading fails.
                using (StreamReader reader = new StreamReader(m_WebResponse.GetResponseStream()))
                {
                    args.m_strResult = reader.ReadToEnd();
                    args.m_WebStatus = WebExceptionStatus.Success;

                    m_WebResponse.Close();
                    reader.Close();
                }
            }
            catch (WebException we)
            {
                // WebException keeps its specific status, such as Timeout or ConnectFailure; the
                // other catches map to UnknownError. In each case the exception message becomes
                // the result text.
                args.m_WebStatus = we.Status;
                args.m_strResult = we.Message;
            }
            catch (UriFormatException ue)
            {
                args.m_WebStatus = WebExceptionStatus.UnknownError;
                args.m_strResult = ue.Message;
            }
            catch (Exception e)
            {
                args.m_WebStatus = WebExceptionStatus.UnknownError;
                args.m_strResult = e.Message;
            }

            CompleteCallback(args);
        }

        /// <summary>
        /// IsUsing is cleared before the event runs, so a subscriber that looks for a free
        /// requester by IsUsing can already choose this one. The handler is copied first so an
        /// unsubscribe between the check and the call cannot leave it null.
        /// </summary>
        protected void CompleteCallback(wsCHttpResultArgs e)
        {
            EventHandler<wsCHttpResultArgs> entHandler = this.CompleteHttpPage;
            m_bIsUsing = false;
            if (entHandler != null)
            {
                entHandler(this, e);
            }
        }
    }
}
