/*
 * Runs queued HTTP requests on a fixed pool of requester objects, each paired with a thread-pool
 * worker, and hands each result to the UI thread. InitializeQueue creates the requesters and
 * workers; AddItem enqueues a request and wakes the workers, and a worker takes an item whenever a
 * requester is free. On completion, the handler registered for the request's m_unID runs through
 * BeginInvoke on the control given to SetMainControl, so both must be set before results arrive.
 * FinalizeQueue stops the workers.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace miroLio
{    
    public class wsCHttpRequestQueue
    {
        private wsCHttpRequestQueue()
        {
            Console.WriteLine("Construct wsCHttpRequestQueue");
        }
        private static Dictionary<uint, EventHandler<wsCHttpResultArgs>> m_DicHttpResultDispatch = new Dictionary<uint, EventHandler<wsCHttpResultArgs>>();
        private static Queue<ST_HTTPREQ_INFO> m_HttpRequestQueue = new Queue<ST_HTTPREQ_INFO>();
        /// <summary>
        /// A ManualResetEvent, so one Set releases every waiting worker at once; each worker resets
        /// it after waking.
        /// </summary>
        private static ManualResetEvent m_WaitHandle = new ManualResetEvent(false);
        private static List<wsCAsyncHttpRequester> m_HttpRequesters = new List<wsCAsyncHttpRequester>();
        private static bool m_bFinished = false;
        private static int m_nHttpRequesterCount = 5;
        private static Control m_MainControl = null;

        /// <summary>
        /// A second registration for the same ID replaces the first handler instead of adding to
        /// it.
        /// </summary>
        public static void RegisterHandler(uint a_unType, EventHandler<wsCHttpResultArgs> a_entHttpResult)
        {
            if (m_DicHttpResultDispatch.ContainsKey(a_unType))
                m_DicHttpResultDispatch.Remove(a_unType);
            m_DicHttpResultDispatch.Add(a_unType, a_entHttpResult);            
        }

        public static EventHandler<wsCHttpResultArgs> GetRegisterHandler(uint a_unType)
        {
            EventHandler<wsCHttpResultArgs> entHandler = null;
            if (m_DicHttpResultDispatch.ContainsKey(a_unType))
                entHandler = m_DicHttpResultDispatch[a_unType];
            return entHandler;
        }

        public static void UnRegisterHandler(uint a_unType)
        {
            if (m_DicHttpResultDispatch.ContainsKey(a_unType) == false)
                return;
            m_DicHttpResultDispatch.Remove(a_unType);
        }
                
        public static void SetMainControl(Control a_MainControl)
        {
            m_MainControl = a_MainControl;            
        }
        
        /// <summary>
        /// Each call adds another m_nHttpRequesterCount (five) requesters and five workers to the
        /// existing list.
        /// </summary>
        public static void InitializeQueue()
        {
            lock (m_HttpRequestQueue)
            {
                m_bFinished = false;                

                for (int ii = 0; ii < m_nHttpRequesterCount; ii++)
                {
                    wsCAsyncHttpRequester requester = new wsCAsyncHttpRequester();
                    requester.CompleteHttpPage += new EventHandler<wsCHttpResultArgs>(OnRequester_CompleteHttpPage);                    
                    
                    m_HttpRequesters.Add(requester);   

                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoHttpRequest));
                }
            };            
        }

        /// <summary>
        /// Marks the queue finished, drops handlers and pending requests, detaches the completion
        /// handler and cancels busy requesters. The Set after the lock wakes every waiting worker,
        /// so each one sees m_bFinished and leaves its loop.
        /// </summary>
        public static void FinalizeQueue()
        {
            lock (m_HttpRequestQueue)
            {
                m_bFinished = true;               
                m_DicHttpResultDispatch.Clear();
                m_HttpRequestQueue.Clear();
                
                foreach (wsCAsyncHttpRequester requester in m_HttpRequesters)
                {
                    // Removing a newly built delegate works because delegates compare equal when
                    // they wrap the same static method.
                    requester.CompleteHttpPage -= new EventHandler<wsCHttpResultArgs>(OnRequester_CompleteHttpPage);
                    if (requester.IsUsing)
                        requester.Cancel();
                }
            };            
            m_WaitHandle.Set();
        }

        public static void Clear()
        {
            lock (m_HttpRequestQueue)
            {
                m_HttpRequestQueue.Clear();
                foreach (wsCAsyncHttpRequester requester in m_HttpRequesters)
                {
                    if (requester.IsUsing)
                        requester.Cancel();
                }
            }
        }

        /// <summary>
        /// Runs on the requester's thread. A result is dropped when there is no main control or no
        /// handler for its ID; otherwise BeginInvoke queues the handler on the UI thread and
        /// returns at once, and Set wakes a worker to reuse the now free requester.
        /// </summary>
        private static void OnRequester_CompleteHttpPage(object sender, wsCHttpResultArgs e)
        {            
            if (m_MainControl == null)
                return;
                        
            EventHandler<wsCHttpResultArgs> entHandler = GetRegisterHandler(e.m_stHttpInfo.m_unID);
            
            if (entHandler == null)
                return;

            m_MainControl.BeginInvoke(entHandler, sender, e);
            m_WaitHandle.Set();
        }

        public static void AddItem(ST_HTTPREQ_INFO a_stHttpReq)
        {
            lock (m_HttpRequestQueue)
            {
                // Drops the request without notice once the queue is past 200: with 200 queued one
                // more is added, making 201, and later calls are ignored until items are taken.
                if (m_HttpRequestQueue.Count > 200)
                    return;                       
                m_HttpRequestQueue.Enqueue(a_stHttpReq);
            };
            m_WaitHandle.Set();
        }

        /// <summary>
        /// Loops until m_bFinished is set. When no work could be started it sleeps until the next
        /// Set, then resets the event so its next wait blocks again.
        /// </summary>
        private static void DoHttpRequest(object a_Obj)
        {
            while(true)
            {
                if (m_bFinished)
                    break;
                
                if(InternalHttpRequest() == false)
                {
                    m_WaitHandle.WaitOne();
                    m_WaitHandle.Reset();
                }           
            }
        }

        /// <summary>
        /// Returns true only after handing an item to a free requester; an empty queue or all
        /// requesters busy returns false and leaves the item queued. Choosing the requester and
        /// dequeuing share one lock, so two workers cannot take the same requester.
        /// </summary>
        private static bool InternalHttpRequest()
        {
            wsCAsyncHttpRequester requester = null;
            lock(m_HttpRequestQueue)
            {
                if (m_HttpRequestQueue.Count == 0)
                    return false;

                foreach(wsCAsyncHttpRequester req in m_HttpRequesters)
                {
                    if(!req.IsUsing)
                    {
                        requester = req;
                        break;
                    }
                }                

                if (requester == null)
                    return false;

                ST_HTTPREQ_INFO stHttpReq = m_HttpRequestQueue.Dequeue();                
                requester.RequestHttpPage(stHttpReq);
            }
            
            return true;
        }
    }    
}
