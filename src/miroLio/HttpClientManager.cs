/*
 * Sends HTTP requests one at a time over a single shared AsyncSocket and passes each parsed
 * response to a handler chosen by the request's ID. InitializeManager subscribes to the socket
 * events and starts DoHttpRequest on the thread pool; AddItem queues a request and signals
 * m_WaitHandle, and the loop sends it through Send. The socket callbacks then run OnSended and
 * repeated OnReceived calls until TryParse reports a complete header and body. Results reach the
 * UI thread through BeginInvoke on the control given to SetMainControl, and are dropped when none
 * is set.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

namespace miroLio
{
    public struct ST_HOST_COMPRESSION
    {
        public Int32 m_nRequests;
        public Int32 m_nConverted;
        public Int32 m_nFailed;
        public Int32 m_nAvgSrcSize;
        public Int32 m_nAvgDestSize;
        public Int32 m_nAvgTime;
        /// <summary>
        /// Adds every field, the three average fields included, so after summing those hold totals
        /// of averages.
        /// </summary>
        public void Sum(ST_HOST_COMPRESSION a_stCompression)
        {
            this.m_nRequests += a_stCompression.m_nRequests;
            this.m_nConverted += a_stCompression.m_nConverted;
            this.m_nFailed += a_stCompression.m_nFailed;
            this.m_nAvgSrcSize += a_stCompression.m_nAvgSrcSize;
            this.m_nAvgDestSize += a_stCompression.m_nAvgDestSize;
            this.m_nAvgTime += a_stCompression.m_nAvgTime;
        }
        /// <summary>
        /// Replaces each field by the integer mean of the two values, truncated toward zero: 3 and
        /// 4 give 3. Applied repeatedly, the newest sample weighs one half and each earlier one
        /// half as much as the next.
        /// </summary>
        public void Average(ST_HOST_COMPRESSION a_stCompression)
        {
            this.m_nRequests = (this.m_nRequests + a_stCompression.m_nRequests) / 2;
            this.m_nConverted = (this.m_nConverted + a_stCompression.m_nConverted) / 2;
            this.m_nFailed = (this.m_nFailed + a_stCompression.m_nFailed) / 2;
            this.m_nAvgSrcSize = (this.m_nAvgSrcSize + a_stCompression.m_nAvgSrcSize) / 2;
            this.m_nAvgDestSize = (this.m_nAvgDestSize + a_stCompression.m_nAvgDestSize) / 2;
            this.m_nAvgTime = (this.m_nAvgTime + a_stCompression.m_nAvgTime) / 2;
        }
    }

    public class wsHttpClientResultArgs : EventArgs
    {
        public ST_CLIENT_HTTP_INFO m_stHttpRequest;
        public ST_CLIENT_HTTP_INFO m_stHttpResponse;

        public wsHttpClientResultArgs()
        {
            this.m_stHttpRequest = new ST_CLIENT_HTTP_INFO(true);
            this.m_stHttpResponse = new ST_CLIENT_HTTP_INFO(true);
        }
    }

    public class wsHttpClientManager
    {
        /// <summary>
        /// Maps a request ID (ST_CLIENT_HTTP_INFO.m_unID) to the one handler CompleteHttpData
        /// invokes for it.
        /// </summary>
        private static Dictionary<UInt32, EventHandler<wsHttpClientResultArgs>> m_DicHttpResultDispatch = new Dictionary<UInt32, EventHandler<wsHttpClientResultArgs>>();
        public static event EventHandler<AsyncSocketResultEventArgs> OnAsyncSocketResult;

        private static AsyncSocket m_AsyncSocket = new AsyncSocket();

        /// <summary>
        /// The request in flight and the response being assembled for it; Send replaces both, and
        /// OnReceived fills the response across calls.
        /// </summary>
        private static ST_CLIENT_HTTP_INFO m_stHttpRequest = new ST_CLIENT_HTTP_INFO(true);
        private static ST_CLIENT_HTTP_INFO m_stHttpResponse = new ST_CLIENT_HTTP_INFO(true);
        /// <summary>
        /// Pending requests; this object is also the lock for the queue and for m_bIsBusy.
        /// </summary>
        private static Queue<ST_CLIENT_HTTP_INFO> m_HttpRequestQueue = new Queue<ST_CLIENT_HTTP_INFO>();
        /// <summary>
        /// Manual-reset signal the request loop sleeps on; set on enqueue, completion, error and
        /// shutdown.
        /// </summary>
        private static ManualResetEvent m_WaitHandle = new ManualResetEvent(false);

        private static Control m_MainControl = null;
        /// <summary>
        /// The 2 MB buffer each receive writes into; its bytes are copied into m_lstReceiveData
        /// before the next receive is posted.
        /// </summary>
        private static Byte[] m_arReceiveData = new Byte[1024 * 1024 * 2];
        /// <summary>
        /// All bytes received for the current response, kept across OnReceived calls until a full
        /// message is parsed or an error occurs.
        /// </summary>
        private static List<Byte> m_lstReceiveData = new List<Byte>();
        private static string m_strHttpText = String.Empty;
        private static bool m_bFinished = false;
        /// <summary>
        /// True from Send until the response is complete or an error arrives; InternalHttpRequest
        /// sends nothing while it is set.
        /// </summary>
        private static bool m_bIsBusy = false;

        private static string m_strUserID = String.Empty;
        private static string m_strUserPWD = String.Empty;

        private static Stopwatch m_StopWatch = new Stopwatch();

        private wsHttpClientManager() { }

        /// <summary>
        /// Must run before requests are queued; a second call would subscribe every handler again
        /// and start a second loop.
        /// </summary>
        public static void InitializeManager()
        {
            m_AsyncSocket.OnConnected += OnAsyncSocket_OnConnected;
            m_AsyncSocket.OnSended += OnAsyncSocket_OnSended;
            m_AsyncSocket.OnReceived += OnAsyncSocket_OnReceived;
            m_AsyncSocket.OnFireError += OnAsyncSocket_OnFireError;

            ThreadPool.QueueUserWorkItem(DoHttpRequest);
        }

        /// <summary>
        /// Sets m_bFinished and signals the wait handle, so the loop wakes, sees the flag and
        /// exits; queued requests and registered handlers are discarded and the socket is
        /// disconnected.
        /// </summary>
        public static void FinalizeManager()
        {
            lock (m_HttpRequestQueue)
            {
                m_DicHttpResultDispatch.Clear();
                m_HttpRequestQueue.Clear();
                m_bFinished = true;

                m_AsyncSocket.OnConnected -= OnAsyncSocket_OnConnected;
                m_AsyncSocket.OnSended -= OnAsyncSocket_OnSended;
                m_AsyncSocket.OnReceived -= OnAsyncSocket_OnReceived;
                m_AsyncSocket.OnFireError -= OnAsyncSocket_OnFireError;

                m_AsyncSocket.DisConnect();

                m_WaitHandle.Set();
            }
        }

        /// <summary>
        /// Registering an ID that already has a handler replaces it.
        /// </summary>
        public static void RegisterHandler(UInt32 a_unType, EventHandler<wsHttpClientResultArgs> a_entHttpResult)
        {
            if (m_DicHttpResultDispatch.ContainsKey(a_unType))
            {
                m_DicHttpResultDispatch.Remove(a_unType);
            }
            m_DicHttpResultDispatch.Add(a_unType, a_entHttpResult);
        }

        public static EventHandler<wsHttpClientResultArgs> GetRegisterHandler(UInt32 a_unType)
        {
            EventHandler<wsHttpClientResultArgs> entRet = null;
            if (m_DicHttpResultDispatch.ContainsKey(a_unType))
            {
                entRet = m_DicHttpResultDispatch[a_unType];
            }
            return entRet;
        }

        public static void UnRegisterHandler(UInt32 a_unType)
        {
            if (!m_DicHttpResultDispatch.ContainsKey(a_unType))
            {
                return;
            }
            m_DicHttpResultDispatch.Remove(a_unType);
        }

        public static void SetMainControl(Control a_MainControl)
        {
            m_MainControl = a_MainControl;
        }

        public static void AddItem(ST_CLIENT_HTTP_INFO a_stHttpInfo)
        {
            lock (m_HttpRequestQueue)
            {
                m_HttpRequestQueue.Enqueue(a_stHttpInfo);
            }
            m_WaitHandle.Set();
        }

        /// <summary>
        /// Each pass tries to send one request and then waits. The Reset after WaitOne is needed
        /// because a ManualResetEvent stays signaled; without it the loop would keep running
        /// without waiting.
        /// </summary>
        private static void DoHttpRequest(object a_Obj)
        {
            while (true)
            {
                if (m_bFinished == true)
                {
                    break;
                }

                InternalHttpRequest();
                
                m_WaitHandle.WaitOne();
                m_WaitHandle.Reset();
            }
        }

        /// <summary>
        /// Returns false without sending while a request is in flight or the queue is empty; the
        /// dequeued request is sent outside the lock.
        /// </summary>
        private static bool InternalHttpRequest()
        {
            ST_CLIENT_HTTP_INFO stHttpInfo;
            lock (m_HttpRequestQueue)
            {
                if (m_bIsBusy == true)
                {
                    return false;
                }

                if (m_HttpRequestQueue.Count == 0)
                {
                    return false;
                }

                stHttpInfo = m_HttpRequestQueue.Dequeue();
            }
            Send(stHttpInfo);
            return true;
        }

        /// <summary>
        /// Works on all bytes received so far. The first call scans for CR LF CR LF and stores the
        /// header text in the response, so later calls skip the scan. The message is complete when
        /// the bytes after the header equal Content-Length; otherwise a_nRemainderSize gets the
        /// shortfall and the result is false. For example, a 120-character header, 150 bytes
        /// received and Content-Length 50 give a body of 30 and a remainder of 20.
        /// </summary>
        private static bool TryParse(Byte[] arBytes, int a_nSize, out int a_nRemainderSize, ref ST_CLIENT_HTTP_INFO a_stHttpInfo)
        {
            string strHeader = a_stHttpInfo.m_strHeader;
            int nTotalWorkSize = a_nSize;
            int nHeaderSize = 0;
            int nBodySize = 0;

            a_nRemainderSize = Int32.MaxValue;

            if (string.IsNullOrEmpty(strHeader))
            {
                for(int i=0; i<nTotalWorkSize; i++)
                {
                    if (arBytes[i] == 0x0D)
                    {
                        int nTempIndex = i + 3;
                        // When fewer than four bytes remain from this CR, the terminator cannot be
                        // checked yet, so the call reports incomplete with a remainder of
                        // Int32.MaxValue.
                        if (nTempIndex >= nTotalWorkSize)
                        {
                            return false;
                        }
                        if (0x0D == arBytes[i + 0]
                            && 0x0A == arBytes[i + 1]
                            && 0x0D == arBytes[i + 2]
                            && 0x0A == arBytes[i + 3])
                        {
                            // The header length includes the four-byte terminator.
                            nHeaderSize = nTempIndex + 1;
                            break;
                        }
                    }
                }

                // If no terminator was found, nHeaderSize is still 0 and the stored header is
                // empty, so the next call scans again.
                strHeader = Encoding.Default.GetString(arBytes, 0, nHeaderSize);
                a_stHttpInfo.m_strHeader = strHeader;
            }

            nHeaderSize = strHeader.Length;
            nBodySize = a_nSize - nHeaderSize;

            string[] arr = strHeader.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string item in arr)
            {
                if (string.IsNullOrEmpty(item))
                {
                    continue;
                }

                string[] arrItem = item.Split(':');
                // Only lines with exactly one colon are read, and the name is matched without
                // regard to case; Int32.Parse throws on a non-numeric length.
                if (arrItem.Length != 2)
                {
                    continue;
                }
                string firstValue = arrItem[0].ToLower();
                if (firstValue == "content-length")
                {
                    a_stHttpInfo.m_nContentLength = Int32.Parse(arrItem[1].Trim());
                }
            }

            if (a_stHttpInfo.m_nContentLength != nBodySize)
            {
                a_nRemainderSize = a_stHttpInfo.m_nContentLength - nBodySize;
                return false;
            }
            a_stHttpInfo.m_strBody = Encoding.Default.GetString(arBytes, nHeaderSize, nBodySize);
            return true;
        }

        /// <summary>
        /// Drops pending requests before connecting to the configured address and port; the connect
        /// result reaches the UI through OnAsyncSocketResult.
        /// </summary>
        public static void TryLogin()
        {
            lock (m_HttpRequestQueue)
            {
                m_HttpRequestQueue.Clear();
            }

            m_AsyncSocket.AsyncConnect(wsCDefine.HTTP_REQ_IPADDRESS, wsCDefine.HTTP_REQ_PORT);
        }

        /// <summary>
        /// Marks the manager busy, starts a fresh response and receive buffer, and sets the Host
        /// value to the configured address and port. It then sends the request's ToString text
        /// encoded with Encoding.Default; receiving starts in OnSended.
        /// </summary>
        private static void Send(ST_CLIENT_HTTP_INFO a_stHttpInfo)
        {
            lock (m_HttpRequestQueue)
            {
                m_bIsBusy = true;
            }
            m_stHttpResponse = new ST_CLIENT_HTTP_INFO(true);
            m_stHttpRequest = a_stHttpInfo;

            m_lstReceiveData.Clear();

            m_stHttpRequest.m_strHost = String.Format("{0}:{1}", wsCDefine.HTTP_REQ_IPADDRESS, wsCDefine.HTTP_REQ_PORT);

            Byte[] ar = Encoding.Default.GetBytes(m_stHttpRequest.ToString());
            m_AsyncSocket.AsyncSend(ar, 0, ar.Length);
        }

        /// <summary>
        /// Discards partial response data, forwards the event to the UI, clears the busy flag and
        /// wakes the loop so the next queued request is tried; the failed request gets no handler
        /// call.
        /// </summary>
        private static void OnAsyncSocket_OnFireError(object sender, AsyncSocketResultEventArgs e)
        {
            m_lstReceiveData.Clear();
            AsyncSocketResult(sender, e);
            lock (m_HttpRequestQueue)
            {
                m_bIsBusy = false;
            }
            m_WaitHandle.Set();
        }

        /// <summary>
        /// Appends the new bytes and parses the whole accumulation again; while incomplete it posts
        /// another receive into the same buffer and returns with the busy flag still set.
        /// </summary>
        private static void OnAsyncSocket_OnReceived(object sender, AsyncSocketResultEventArgs e)
        {
            int nRetSize = 0;
            for (int i = 0; i < e.m_nSize; i++)
            {
                m_lstReceiveData.Add(e.m_arReceiveData[i]);
            }
            if (false == TryParse(m_lstReceiveData.ToArray(), m_lstReceiveData.Count, out nRetSize, ref m_stHttpResponse))
            {
                if (nRetSize > m_arReceiveData.Length)
                {
                    nRetSize = m_arReceiveData.Length;
                }
                m_AsyncSocket.AsyncReceive(m_arReceiveData, 0, m_arReceiveData.Length);
                return;
            }
            m_lstReceiveData.Clear();

            CompleteHttpData(m_stHttpRequest, m_stHttpResponse);
            lock (m_HttpRequestQueue)
            {
                m_bIsBusy = false;
            }
            m_WaitHandle.Set();
        }

        private static void OnAsyncSocket_OnSended(object sender, AsyncSocketResultEventArgs e)
        {
            m_AsyncSocket.AsyncReceive(m_arReceiveData, 0, m_arReceiveData.Length);
        }

        private static void OnAsyncSocket_OnConnected(object sender, AsyncSocketResultEventArgs e)
        {
            AsyncSocketResult(sender, e);
        }

        private static void AsyncSocketResult(object sender, AsyncSocketResultEventArgs e)
        {
            if (m_MainControl == null)
            {
                return;
            }
            // The event is copied to a local before the null check, so it cannot become null
            // between the check and the call.
            EventHandler<AsyncSocketResultEventArgs> entResult = OnAsyncSocketResult;
            if (entResult == null)
            {
                return;
            }
            // BeginInvoke queues the handler on the control's thread and returns without waiting.
            m_MainControl.BeginInvoke(entResult, sender, e);
        }

        private static void CompleteHttpData(ST_CLIENT_HTTP_INFO a_stHttpRequest, ST_CLIENT_HTTP_INFO a_stHttpResponse)
        {
            if (m_MainControl == null)
            {
                return;
            }
            // The handler is chosen by the ID of the request that was sent, and a response for an
            // unregistered ID is dropped; the handler receives null as sender.
            EventHandler<wsHttpClientResultArgs> entHttpEventHandler = GetRegisterHandler(a_stHttpRequest.m_unID);
            if (entHttpEventHandler == null)
            {
                return;
            }
            wsHttpClientResultArgs HttpResult = new wsHttpClientResultArgs();
            HttpResult.m_stHttpRequest = a_stHttpRequest;
            HttpResult.m_stHttpResponse = a_stHttpResponse;

            m_MainControl.BeginInvoke(entHttpEventHandler, null, HttpResult);
        }
    }
}
