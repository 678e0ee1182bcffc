/*
 * Wraps one TCP client socket in begin/end calls and reports each outcome through four events.
 * AsyncConnect, AsyncSend and AsyncReceive each stamp a start time and start an operation. Each
 * operation's callback clears that stamp and raises a success event. A one-second timer compares
 * the stamps with a five-second limit and turns an overdue one into an error. Timeouts and errors
 * thrown in the async calls go through FireError, which disconnects first and raises OnFireError
 * only while a socket was still open, so one connection reports at most one error. A single lock
 * object guards the socket reference, which the timer thread, the socket callbacks and outside
 * callers all touch.
 */
using System;
using System.Net.Sockets;
using System.Timers;

namespace miroLio
{
    public class AsyncSocket
    {
        /// <summary>
        /// Handlers run on whichever thread finishes the work. The three success events run on a
        /// socket callback thread. OnFireError runs on the timer thread, a callback thread or the
        /// thread of the caller whose call failed.
        /// </summary>
        public event EventHandler<AsyncSocketResultEventArgs> OnConnected;
        public event EventHandler<AsyncSocketResultEventArgs> OnSended;
        public event EventHandler<AsyncSocketResultEventArgs> OnReceived;
        public event EventHandler<AsyncSocketResultEventArgs> OnFireError;

        /// <summary>
        /// Current socket, or null when there is none; read and replaced only under m_objLock. The
        /// connect and send callbacks compare against its identity to spot completions that belong
        /// to an older socket.
        /// </summary>
        private Socket i_Socket;
        private string i_strIPAddress;
        private int m_nPort;
        /// <summary>
        /// Limit in seconds for any one pending operation, set to 5 by the constructor.
        /// </summary>
        private int m_nTimeoutGabSec;
        /// <summary>
        /// Start times of the pending connect, send and receive. DateTime.MinValue means nothing is
        /// pending. Each is set when its operation begins and cleared by its callback and by
        /// DisConnect.
        /// </summary>
        private DateTime m_dtLastConnectTime;
        private DateTime m_dtLastSendTime;
        private DateTime m_dtLastReceiveTime;
        /// <summary>
        /// Checks the three stamps once per second while a connection is in use. AsyncConnect
        /// starts it and DisConnect stops it.
        /// </summary>
        private System.Timers.Timer m_CheckTimeout;
        private object m_objLock;

        /// <summary>
        /// Reflects Socket.Connected, which gives the state as of the last I/O operation rather
        /// than probing the peer. A link that dropped silently can therefore read true until a send
        /// or receive fails.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                lock (m_objLock)
                {
                    if (i_Socket == null)
                    {
                        return false;
                    }
                    return i_Socket.Connected;
                }
            }
        }

        public AsyncSocket()
        {
            i_Socket = null;
            i_strIPAddress = string.Empty;
            m_nPort = 0;
            m_nTimeoutGabSec = 5;
            m_objLock = new object();
            m_dtLastConnectTime = DateTime.MinValue;
            m_dtLastSendTime = DateTime.MinValue;
            m_dtLastReceiveTime = DateTime.MinValue;
            // The timer is created disabled. Once enabled, System.Timers.Timer raises Elapsed on a
            // thread-pool thread every 1000 ms, so the checks run at the same time as the socket
            // callbacks.
            m_CheckTimeout = new System.Timers.Timer();
            m_CheckTimeout.Interval = 1000;
            m_CheckTimeout.Elapsed += new System.Timers.ElapsedEventHandler(OnCheckTimeout_Elapsed);
        }

        /// <summary>
        /// Checks connect, then send, then receive, and reports only the first one that is overdue.
        /// FireError disconnects and clears all three stamps anyway.
        /// </summary>
        private void OnCheckTimeout_Elapsed(Object sender, ElapsedEventArgs e)
        {
            // 커넥트 타임아웃
            if (CheckConnectTimeout(e.SignalTime) == true)
            {
                FireError(ESOCKET_STATUS.eSOCKET_TIMEOUT_CONNECT, new Exception("Connect timeout"));
                return;
            }
            // 샌드 타임아웃
            if (CheckSendTimeout(e.SignalTime) == true)
            {
                FireError(ESOCKET_STATUS.eSOCKET_TIMEOUT_SEND, new Exception("Send timeout"));
                return;
            }
            // 리시브 타임아웃
            if (CheckReceiveTimeout(e.SignalTime) == true)
            {
                FireError(ESOCKET_STATUS.eSOCKET_TIMEOUT_RECEIVE, new Exception("Receive timeout"));
                return;
            }
        }

        /// <summary>
        /// Enabled is tested first, so a start while running or a stop while stopped does nothing.
        /// </summary>
        private void StartCheckTimeout()
        {
            if (m_CheckTimeout.Enabled == true)
            {
                return;
            }
            m_CheckTimeout.Enabled = true;
        }
        private void StopCheckTimeout()
        {
            if (m_CheckTimeout.Enabled == false)
            {
                return;
            }
            m_CheckTimeout.Enabled = false;
        }

        private bool CheckConnectTimeout(DateTime a_CurDateTime)
        {
            // MinValue means no connect is pending, so nothing can time out.
            if (m_dtLastConnectTime.Equals(DateTime.MinValue) == true)
            {
                return false;
            }
            // Uses the Seconds component of the elapsed TimeSpan. A stamp set 5.4 s before the
            // tick gives 5, which is not below the limit of 5, so the check fires; 4.9 s gives 4
            // and passes. The send and receive checks below follow the same rule.
            if ((a_CurDateTime - m_dtLastConnectTime).Seconds < m_nTimeoutGabSec)
            {
                return false;
            }
            return true;
        }
        private bool CheckSendTimeout(DateTime a_CurDateTime)
        {
            if (m_dtLastSendTime.Equals(DateTime.MinValue) == true)
            {
                return false;
            }
            if ((a_CurDateTime - m_dtLastSendTime).Seconds < m_nTimeoutGabSec)
            {
                return false;
            }
            return true;
        }
        private bool CheckReceiveTimeout(DateTime a_CurDateTime)
        {
            if (m_dtLastReceiveTime.Equals(DateTime.MinValue) == true)
            {
                return false;
            }
            if ((a_CurDateTime - m_dtLastReceiveTime).Seconds < m_nTimeoutGabSec)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Detaches every subscriber before closing, so callbacks still in flight for this socket
        /// raise no events afterwards.
        /// </summary>
        public void Clear()
        {
            OnConnected = null;
            OnSended = null;
            OnReceived = null;
            OnFireError = null;
            DisConnect();
        }

        /// <summary>
        /// Stops the timer and clears the stamps before taking the lock, then closes and drops the
        /// socket. Returns false only when there was no socket to close, which FireError uses to
        /// hold back a second error report. Any other exception is logged and still yields true.
        /// </summary>
        public bool DisConnect()
        {
            StopCheckTimeout();
            m_dtLastConnectTime = DateTime.MinValue;
            m_dtLastSendTime = DateTime.MinValue;
            m_dtLastReceiveTime = DateTime.MinValue;

            try
            {
                lock (m_objLock)
                {
                    if (i_Socket == null)
                    {
                        return false;
                    }

                    if (i_Socket.Connected == true)
                    {
                        // A broken connection throws here; the socket is still closed below.
                        try
                        {
                            i_Socket.Disconnect(false);
                        }
                        catch (SocketException e)
                        {
                            System.Console.WriteLine("AsyncSocket.DisConnect : " + e.Message);
                        }
                    }
                    // Close runs whether or not Disconnect succeeded. Setting the field to null
                    // makes IsConnected and the callback checks see the disconnect.
                    i_Socket.Close();
                    i_Socket = null;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("AsyncSocket.DisConnect : " + e.Message);
            }
            return true;
        }

        /// <summary>
        /// Drops any earlier socket first, so a repeated call starts over. Late callbacks of the
        /// old socket are then recognised by their AsyncState and ignored.
        /// </summary>
        public void AsyncConnect(string a_strIPAddress, int a_nPort)
        {
            try
            {
                DisConnect();
                // The timer starts before the stamp is set; a tick in between sees MinValue and
                // does nothing.
                StartCheckTimeout();

                lock (m_objLock)
                {
                    i_strIPAddress = a_strIPAddress;
                    m_nPort = a_nPort;
                    m_dtLastConnectTime = System.DateTime.Now;

                    i_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // The socket itself is passed as AsyncState so AsyncConnectCallback can tell
                    // whether it is still the current one. BeginConnect takes a host name or an
                    // address string, and the timer limits the whole resolve and connect to the
                    // timeout.
                    i_Socket.BeginConnect(a_strIPAddress, a_nPort, new AsyncCallback(this.AsyncConnectCallback), i_Socket);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("AsyncSocket.AsyncConnect : {0}", e.Message);
                FireError(ESOCKET_STATUS.eSOCKET_FAIL_CONNECT, e);
                return;
            }
        }

        private void AsyncConnectCallback(IAsyncResult a_Result)
        {
            try
            {
                lock (m_objLock)
                {
                    // A late callback of a socket that DisConnect has since replaced, for example
                    // after a timeout and a reconnect, is ignored and leaves the new one alone.
                    if (i_Socket != null && i_Socket != a_Result.AsyncState)
                    {
                        return;
                    }
                    // The stamp is cleared before EndConnect, so the timer cannot report a timeout
                    // for an attempt that has already finished, whether it succeeded or failed.
                    m_dtLastConnectTime = DateTime.MinValue;
                    if (i_Socket == null)
                    {
                        // Null here means DisConnect ran in the meantime; the completion is
                        // dropped without any event.
                        return;
                    }
                    i_Socket.EndConnect(a_Result);
                }
                // Raised outside the lock so a handler that runs long does not keep other threads
                // waiting on m_objLock.
                Connected();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("AsyncSocket.AsyncConnect : {0}", e.Message);
                FireError(ESOCKET_STATUS.eSOCKET_FAIL_CONNECT, e);
                return;
            }
        }

        /// <summary>
        /// Returns quietly when there is no socket. Overlapping sends share one stamp: the first
        /// completion clears it for all of them.
        /// </summary>
        public void AsyncSend(byte[] a_sendBytes, int a_nOffset, int a_nSize)
        {
            try
            {
                lock (m_objLock)
                {
                    if (i_Socket == null)
                    {
                        return;
                    }
                    m_dtLastSendTime = System.DateTime.Now;
                    i_Socket.BeginSend(a_sendBytes, a_nOffset, a_nSize, SocketFlags.None, new AsyncCallback(this.AsyncSendCallback), i_Socket);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("AsyncSocket.AsyncSend : {0}", e.Message);
                FireError(ESOCKET_STATUS.eSOCKET_FAIL_SEND, e);
                return;
            }
        }

        private void AsyncSendCallback(IAsyncResult a_Result)
        {
            int nSend = 0;

            try
            {
                lock (m_objLock)
                {
                    // The send callback of a socket that has since been replaced is ignored.
                    if (i_Socket != null && i_Socket != a_Result.AsyncState)
                    {
                        return;
                    }
                    m_dtLastSendTime = DateTime.MinValue;
                    if (i_Socket == null)
                    {
                        return;
                    }
                    // EndSend returns the number of bytes actually sent, which reaches the handler
                    // as m_nSize.
                    nSend = i_Socket.EndSend(a_Result);
                }

                Sended(nSend);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("AsyncSocket.AsyncSendCallback : {0}", e.Message);
                FireError(ESOCKET_STATUS.eSOCKET_FAIL_SEND, e);
                return;
            }
        }

        /// <summary>
        /// Data is written into a_recvBytes starting at a_nOffset. The buffer is passed as
        /// AsyncState so the callback can hand it back to the handler.
        /// </summary>
        public void AsyncReceive(byte[] a_recvBytes, int a_nOffset, int a_nSize)
        {
            try
            {
                lock (m_objLock)
                {
                    if (i_Socket == null)
                    {
                        return;
                    }
                    m_dtLastReceiveTime = System.DateTime.Now;
                    i_Socket.BeginReceive(a_recvBytes, a_nOffset, a_nSize, SocketFlags.None, new AsyncCallback(this.AsyncReceiveCallback), a_recvBytes);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("AsyncSocket.AsyncReceive : {0}", e.Message);
                FireError(ESOCKET_STATUS.eSOCKET_FAIL_RECEIVE, e);
                return;
            }
        }

        private void AsyncReceiveCallback(IAsyncResult a_Result)
        {
            int nReceive = 0;
            byte[] arData = new byte[0];

            try
            {
                lock (m_objLock)
                {
                    m_dtLastReceiveTime = DateTime.MinValue;
                    if (i_Socket == null)
                    {
                        return;
                    }
                    // A count of 0, which a TCP socket returns once the peer has shut down its
                    // side, is passed to OnReceived like any other count. The handler gets the
                    // whole buffer, and the new bytes start at the offset given to AsyncReceive.
                    nReceive = i_Socket.EndReceive(a_Result);
                    arData = a_Result.AsyncState as byte[];
                }
                Received(nReceive, arData);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("AsyncSocket.AsyncReceiveCallback : {0}", e.Message);
                FireError(ESOCKET_STATUS.eSOCKET_FAIL_RECEIVE, e);
                return;
            }
        }

        private void Connected()
        {
            // The handler is copied to a local before the null check, so an unsubscribe on another
            // thread between the check and the call cannot lead to a null invocation. Sended and
            // Received do the same.
            EventHandler<AsyncSocketResultEventArgs> conHandle = OnConnected;
            if (conHandle == null)
            {
                return;
            }

            AsyncSocketResultEventArgs arg = new AsyncSocketResultEventArgs();
            arg.m_eStatus = ESOCKET_STATUS.eSOCKET_SUCCESS_CONNECT;
            conHandle(this, arg);
        }

        private void Sended(int a_nSendSize)
        {
            EventHandler<AsyncSocketResultEventArgs> conHandle = OnSended;
            if (conHandle == null)
            {
                return;
            }

            AsyncSocketResultEventArgs arg = new AsyncSocketResultEventArgs();
            arg.m_eStatus = ESOCKET_STATUS.eSOCKET_SUCCESS_SEND;
            arg.m_nSize = a_nSendSize;
            conHandle(this, arg);
        }

        private void Received(int a_nReceiveSize, byte[] a_arData)
        {
            EventHandler<AsyncSocketResultEventArgs> conHandle = OnReceived;
            if (conHandle == null)
            {
                return;
            }

            AsyncSocketResultEventArgs arg = new AsyncSocketResultEventArgs();
            arg.m_eStatus = ESOCKET_STATUS.eSOCKET_SUCCESS_RECEIVE;
            arg.m_nSize = a_nReceiveSize;
            arg.m_arReceiveData = a_arData;
            conHandle(this, arg);
        }

        /// <summary>
        /// Disconnects first. If the socket was already gone, the error is dropped, so a second
        /// failure on the same closed connection raises nothing.
        /// </summary>
        private void FireError(ESOCKET_STATUS a_eStatus, Exception a_Exception)
        {
            if (DisConnect() == false)
            {
                return;
            }

            EventHandler<AsyncSocketResultEventArgs> conHandle = OnFireError;
            if (conHandle == null)
            {
                return;
            }

            AsyncSocketResultEventArgs arg = new AsyncSocketResultEventArgs();
            arg.m_eStatus = a_eStatus;
            arg.m_Exception = a_Exception;
            conHandle(this, arg);
        }
    }

    /// <summary>
    /// Result codes carried in AsyncSocketResultEventArgs. Success codes come with the success
    /// events; fail and timeout codes come only with OnFireError.
    /// </summary>
    public enum ESOCKET_STATUS
    {
        eSOCKET_SUCCESS_CONNECT,
        eSOCKET_SUCCESS_SEND,
        eSOCKET_SUCCESS_RECEIVE,
        eSOCKET_FAIL_CONNECT,
        eSOCKET_FAIL_SEND,
        eSOCKET_FAIL_RECEIVE,
        eSOCKET_TIMEOUT_CONNECT,
        eSOCKET_TIMEOUT_SEND,
        eSOCKET_TIMEOUT_RECEIVE
    }

    /// <summary>
    /// Only the fields that match the status are set: m_nSize for send and receive, m_arReceiveData
    /// for receive, and m_Exception for errors. The rest keep their default values.
    /// </summary>
    public class AsyncSocketResultEventArgs : EventArgs
    {
        public ESOCKET_STATUS m_eStatus;
        public int m_nSize;
        public byte[] m_arReceiveData;
        public Exception m_Exception;
    }
}
