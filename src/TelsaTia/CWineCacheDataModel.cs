/*
 * Polls a list of URLs on a Windows Forms timer and turns each response into per-item host
 * statistics. Each tick puts one GET request per registered URL into the static
 * wsCHttpRequestQueue under handler ID 450. Completions return to OnRequester_CompleteHttpPage,
 * which parses the response into a CHostDataSet keyed by item ID, holding per-virtual-host samples
 * and a summed sample, and can also write XML and CSV logs. On failure it appends an empty sample
 * to an existing data set. URL entries and data sets each keep a fail count and are dropped only
 * once it exceeds HOST_RETRY_COUNT, unless forced, and every change is reported through
 * WineCacheDataResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia
{
    public class CWineCacheDataModel
    {
        /// <summary>
        /// Data sets keyed by item ID. AddHostData creates an entry only after a successful parse,
        /// so an item that has never answered has no entry here.
        /// </summary>
        private Dictionary<ulong, CHostDataSet> m_DicHostDataSet;        

        private CLogWriter m_LogWriter;

        private Timer m_HttpRequestTimer;
        /// <summary>
        /// A single request description is reused for every request; the tick handler overwrites
        /// its URL and item ID before each enqueue.
        /// </summary>
        private ST_HTTPREQ_INFO m_stHttpInfo;

        /// <summary>
        /// Polled URL entries, each pairing a URL with an item ID and a fail count. The timer tick
        /// walks this list in order.
        /// </summary>
        private List<ST_HTTP_ADDURL> m_UrlList;

        public event EventHandler<WineCacheDataResultArgs> WineCacheDataResult;

        public CWineCacheDataModel()
        {
            m_HttpRequestTimer = new Timer();
            
            m_DicHostDataSet = new Dictionary<ulong, CHostDataSet>();            

            m_LogWriter = new CLogWriter();
            m_UrlList = new List<ST_HTTP_ADDURL>();
            
            m_stHttpInfo = new ST_HTTPREQ_INFO(true);
            // This ID matches the handler registered below, which is how completions of these
            // requests reach OnRequester_CompleteHttpPage.
            m_stHttpInfo.m_unID = 450;
            m_stHttpInfo.m_strMethod = "GET";
            m_stHttpInfo.m_strContentType = "text/xml";

            m_HttpRequestTimer.Tick += OnHttpRequestTimer_Tick;

            //www::Http
            wsCHttpRequestQueue.RegisterHandler(450, OnRequester_CompleteHttpPage);
        }

        public void InitializeControl()
        {
            
        }

        /// <summary>
        /// Empties both collections but leaves the timer running; polling continues with an empty
        /// list until StopTimer is called.
        /// </summary>
        public void FinalizeControl()
        {            
            m_DicHostDataSet.Clear();
            m_UrlList.Clear();
        }

        /// <summary>
        /// Rejects only an exact URL and item ID pair, so one URL may be registered under several
        /// item IDs. Returns true when the entry is appended.
        /// </summary>
        public bool AddUrl(string a_strUrl, ulong a_unItemID)
        {
            foreach (ST_HTTP_ADDURL stUrlData in m_UrlList)
            {
                if (stUrlData.m_szURL == a_strUrl && stUrlData.m_unItemID == a_unItemID)
                    return false;
            }

            var addUrl = new ST_HTTP_ADDURL();
            addUrl.m_szURL = a_strUrl;
            addUrl.m_unItemID = a_unItemID;
            addUrl.m_unFailCount = 0;

            m_UrlList.Add(addUrl);

            return true;
        }

        /// <summary>
        /// Matches on URL alone, whatever the item ID.
        /// </summary>
        public bool IsContainURL(string a_strUrl)
        {
            foreach (ST_HTTP_ADDURL stUrlData in m_UrlList)
            {
                if (stUrlData.m_szURL == a_strUrl)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Scans from the end and affects only the last entry with this item ID, then returns.
        /// Without force, each call counts one failure: with HOST_RETRY_COUNT of 3, the fourth call
        /// raises the count to 4 and removes the entry.
        /// </summary>
        public bool RemoveURLByID(ulong a_unItemID, bool a_bForceRemove = false)
        {
            for (int i = m_UrlList.Count -1; i >= 0; i--)
            {
                var stUrl = m_UrlList[i];

                if (stUrl.m_unItemID == a_unItemID)
                {
                    if (a_bForceRemove)
                    {
                        m_UrlList.RemoveAt(i);
                    }
                    else
                    {
                        stUrl.m_unFailCount++;
                        // Writes the updated entry back into the list so the incremented count
                        // persists before the removal check.
                        m_UrlList[i] = stUrl;
                        if (stUrl.m_unFailCount > wsCDefine.HOST_RETRY_COUNT)
                        {
                            m_UrlList.RemoveAt(i);
                        }
                    }
                   
                    return true;
                }
            }            

            return false;
        }

        /// <summary>
        /// Clears the fail count on both sides, the last matching URL entry and the item's data
        /// set, so both retry budgets restart together.
        /// </summary>
        public void ResetFailCount(ulong a_unItemID)
        {
            for (int i = m_UrlList.Count - 1; i >= 0; i--)
            {
                var stUrl = m_UrlList[i];

                if (stUrl.m_unItemID == a_unItemID)
                {
                    stUrl.m_unFailCount = 0;
                    m_UrlList[i] = stUrl;
                    break;
                }
            }

            CHostDataSet hostSets;
            if (m_DicHostDataSet.TryGetValue(a_unItemID, out hostSets) && hostSets != null)
                hostSets.ResetFailCount();
        }

        public void ClearUrl()
        {
            m_UrlList.Clear();
        }

        /// <summary>
        /// Keeps every key but replaces each data set's samples with a single empty sample stamped
        /// now.
        /// </summary>
        public void Clear()
        {
            // Only the data set objects change, not the dictionary, so enumerating the keys while
            // clearing is allowed.
            foreach (var iKey in m_DicHostDataSet.Keys)
            {
                CHostDataSet dataSet = m_DicHostDataSet[iKey];
                dataSet.Clear();
                dataSet.AddEmptyItem(DateTime.Now);
            }
        }

        public void ClearByKey(ulong a_unItemID)
        {
            if (false == m_DicHostDataSet.ContainsKey(a_unItemID))
                return;

            m_DicHostDataSet[a_unItemID].Clear();
            m_DicHostDataSet[a_unItemID].AddEmptyItem(DateTime.Now);
        }

        /// <summary>
        /// Mirrors RemoveURLByID for data sets: force removes at once, otherwise the entry goes
        /// only after its fail count passes HOST_RETRY_COUNT.
        /// </summary>
        public void RemoveByKey(ulong a_unItemID, bool a_bForceRemove = false)
        {
            if (false == m_DicHostDataSet.ContainsKey(a_unItemID))
                return;

            var hostDataSet = m_DicHostDataSet[a_unItemID];

            if (a_bForceRemove)
            {
                m_DicHostDataSet.Remove(a_unItemID);
                return;
            }

            hostDataSet.IncreaseFailCount();

            if (hostDataSet.GetFailCount() > wsCDefine.HOST_RETRY_COUNT)
            {
                m_DicHostDataSet.Remove(a_unItemID);
            }
        }

        public void StartTimer()
        {
            // Returns early if already running, so repeated calls neither reset the interval nor
            // restart the countdown.
            if (m_HttpRequestTimer.Enabled)
                return;

            // HTTP_REQ_TIME_SEC is in seconds; a value of 5 gives a 5000 ms poll.
            m_HttpRequestTimer.Interval = wsCDefine.HTTP_REQ_TIME_SEC * 1000;
            m_HttpRequestTimer.Start();
        }

        public void StopTimer()
        {
            m_HttpRequestTimer.Stop();

            // Stopping the timer stops new requests; the static queue is cleared as well.
            wsCHttpRequestQueue.Clear();
        }

        public bool HostDataContains(ulong a_unItemID)
        {
            return m_DicHostDataSet.ContainsKey(a_unItemID);
        }

        public bool VirtualHostDataContains(string a_strKey)
        {
            return false;
        }

        public CHostDataSet GetHostDataSet(ulong a_unItemID)
        {
            if (m_DicHostDataSet.ContainsKey(a_unItemID) == false)
                return null;

            return m_DicHostDataSet[a_unItemID];
        }

        public CVirtualHostDataSet GetVirtualHostDataSet(string a_strKey)
        {
            return null;
        }
        
        //www::Http
        private void OnRequester_CompleteHttpPage(object sender, wsCHttpResultArgs e)
        {
            // Starts as OK; only a non-Success web status switches it to FAIL.
            EWCSM_MSG eEventMsgType = EWCSM_MSG.eWCSM_OK;

            if (e.m_WebStatus != System.Net.WebExceptionStatus.Success)
            {
                eEventMsgType = EWCSM_MSG.eWCSM_FAIL;
                // A failed request adds an empty sample only when this item already has a data
                // set.
                AddEmptyHostData(e.m_stHttpInfo.m_strUrl, e.m_stHttpInfo.m_unItemID);
            }
            else
            {
                // The option is compared to the exact lowercase string "true"; any other value
                // disables the log.
                if ("true".Equals(OptionsForm.m_stManagerInfo.m_strXMLWrite))
                {
                    // The file name carries seconds, so each response goes to its own XML file.
                    // The CSV names below stop at the hour, so responses in the same hour share a
                    // name.
                    m_LogWriter.FileWrite(string.Format("[{0}]_{1:yyyy-MM-dd HHmmss}.xml", e.m_strHost, DateTime.Now), e.m_strResult);
                }

                var stWineHosts = new ST_HOST_STATISTICS[0];
                CWineCacheParse.MonitoringParse(e.m_strResult, out stWineHosts);

                for (int i = 0; i < stWineHosts.Length; i++)
                {
                    // Every parsed host is stamped with the requested host, so all entries from
                    // one response share the same key.
                    stWineHosts[i].m_stHostData.m_stInfo.m_strIPAddress = e.m_strHost;
                }

                MakeSaveHostInfo(stWineHosts, e.m_stHttpInfo.m_strUrl, e.m_stHttpInfo.m_unItemID);

                if ("true".Equals(OptionsForm.m_stManagerInfo.m_strCSVWrite))
                {
                    m_LogWriter.FileWrite(string.Format("[{0}]_{1:yyyy-MM-dd HH}.csv", e.m_strHost, DateTime.Now), stWineHosts, e.m_strHost);
                    m_LogWriter.MemoPoolWrite(string.Format("[{0}]_{1:yyyy-MM-dd HH} MemPool.csv", e.m_strHost, DateTime.Now), stWineHosts, e.m_strHost);
                }
            }

            // Sent for success and failure alike, after any data events raised while storing the
            // result.
            SendDataModelEventMessage(eEventMsgType, e.m_stHttpInfo.m_unItemID, e.m_strHost, e.m_WebStatus.ToString(), null);
        }

        /// <summary>
        /// Every parsed entry goes into the one data set for a_unItemID, because AddHostData keys
        /// by item ID rather than by host key.
        /// </summary>
        private void MakeSaveHostInfo(ST_HOST_STATISTICS[] a_stHostStatisticses, string a_strUrl, ulong a_unItemID)
        {
            string strHostKey = string.Empty;
            DateTime datetimeNow = DateTime.Now;

            foreach (var stHostStatisticses in a_stHostStatisticses)
            {
                var stHost = stHostStatisticses;
                // A new sum starts for each host, so virtual hosts are totalled per host and not
                // across the whole response.
                var stSumItem = new ST_HOST_VIRTUALHOST();
                strHostKey = stHost.m_stHostData.m_stInfo.m_strIPAddress;

                AddHostData(strHostKey, stHost.m_stHostData, a_strUrl, a_unItemID);

                foreach (ST_HOST_VIRTUALHOST stVhost in stHost.m_stVirtualHosts)
                {
                    stSumItem.Sum(stVhost);

                    // These ratio and time fields are overwritten with the host-level values on
                    // each pass, so the sum carries host figures rather than totals. With no
                    // virtual hosts, only the timestamp below is set.
                    stSumItem.m_nRequestHitRatio = stHost.m_stHostData.m_nRequestHitRatio;
                    stSumItem.m_nByteHitRatio = stHost.m_stHostData.m_nByteHitRatio;
                    stSumItem.m_nClientTimeComplete = stHost.m_stHostData.m_nClientTimeComplete;
                    stSumItem.m_nClientTimeResponse = stHost.m_stHostData.m_nClientTimeResponse;
                    stSumItem.m_nOriginTimeComplete = stHost.m_stHostData.m_nOriginTimeComplete;
                    stSumItem.m_nOriginTimeResponse = stHost.m_stHostData.m_nOriginTimeResponse;

                    var parseItem = stVhost;
                    // All samples from one response share one timestamp, so per-virtual-host and
                    // summed samples line up in time.
                    parseItem.m_dtTime = datetimeNow;
                    AddVirtualHostItem(strHostKey, a_unItemID, parseItem);
                }

                stSumItem.m_dtTime = datetimeNow;
                AddSumVirtualHostItem(strHostKey, a_unItemID, stSumItem);

                // Called after the virtual hosts and sum are added, so the data set can check its
                // sample counts for this timestamp.
                CheckNoneVirtualHostItem(strHostKey, a_unItemID, datetimeNow);
            }

            SendDataModelEventMessage(EWCSM_MSG.eWCSM_DATAMODEL_VALUE_ADD, a_unItemID, strHostKey, "", null);
        }

        
        private void RemoveVirtualHostData(string a_strHostKey, ulong a_unHostID, string a_strVirtualHostKey)
        {
            CHostDataSet hostDataSet = GetHostDataSet(a_unHostID);
            if (false == hostDataSet.m_DicVirtualHost.ContainsKey(a_strVirtualHostKey))
                return;

            hostDataSet.m_DicVirtualHost.Remove(a_strVirtualHostKey);
        }

        private void AddEmptyHostData(string a_strUrl, ulong a_unHostID)
        {
            
            // Only the data set of the failed item receives the empty sample, even when another
            // item polls the same URL; nothing is added when the host has never reported
            // successfully.
            foreach (var hostDataSet in m_DicHostDataSet.Values)
            {
                if (hostDataSet == GetHostDataSet(a_unHostID))
                {
                    hostDataSet.AddEmptyItem(DateTime.Now);
                    SendDataModelEventMessage(EWCSM_MSG.eWCSM_DATAMODEL_HOST_REQ_FAIL, a_unHostID, hostDataSet.m_strKey, "", null);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the item's data set, creating it on first use. Key and URL are recorded only at
        /// creation and are not updated on later responses.
        /// </summary>
        private CHostDataSet AddHostData(string a_strKey, ST_HOST_DATA a_stHostData, string a_strUrl, ulong a_unItemID)
        {
            CHostDataSet hostDataSet = null;
            bool bAddInfoMsg = false;

            if (m_DicHostDataSet.ContainsKey(a_unItemID))
            {
                hostDataSet = m_DicHostDataSet[a_unItemID];
            }
            else
            {
                bAddInfoMsg = true;
                hostDataSet = new CHostDataSet();
                hostDataSet.m_strKey = a_strKey;
                hostDataSet.m_strUrl = a_strUrl;
                m_DicHostDataSet.Add(a_unItemID, hostDataSet);
            }

            hostDataSet.AddHostData(a_stHostData);
            
            if (bAddInfoMsg)
            {
                // The host-added event is raised only for a new set and after the first data is
                // stored, so subscribers can read it at once.
                SendDataModelEventMessage(EWCSM_MSG.eWCSM_DATAMODEL_HOST_ADD, a_unItemID, a_strKey, a_stHostData.m_stInfo.m_strName, null);
            }

            return hostDataSet;
        }

        private void AddSumVirtualHostItem(string a_strKey, ulong a_unItemID, ST_HOST_VIRTUALHOST a_stVirtualHost)
        {
            // Not null here, because MakeSaveHostInfo calls AddHostData for this item earlier in
            // the same loop; calling this helper before that would fail.
            CHostDataSet hostDataSet = GetHostDataSet(a_unItemID);
            
            hostDataSet.AddSumItem(a_stVirtualHost);
        }

        private void AddVirtualHostItem(string a_strKey, ulong a_unItemID, ST_HOST_VIRTUALHOST a_stVirtualHost)
        {
            bool bAddInfoMsg = false;
            CHostDataSet hostDataSet = GetHostDataSet(a_unItemID);

            // The data set reports through the out flag whether to send the virtual-host-added
            // event.
            hostDataSet.AddItem(a_stVirtualHost, out bAddInfoMsg);

            if (bAddInfoMsg)
            {
                SendDataModelEventMessage(EWCSM_MSG.eWCSM_DATAMODEL_VIRTUALHOST_ADD, a_unItemID, a_strKey, a_stVirtualHost.m_strDomain, null);
            }
        }

        private void CheckNoneVirtualHostItem(string a_strKey, ulong a_unItemID, DateTime a_dtTime)
        {
            CHostDataSet hostDataSet = GetHostDataSet(a_unItemID);

            hostDataSet.CheckCountAndAddEmptyItem(a_dtTime);
        }

        //timer
        private void OnHttpRequestTimer_Tick(object sender, EventArgs e)
        {
            // Stopping before enqueueing and starting afterwards restarts the countdown, so the
            // next tick comes a full interval after the enqueue.
            m_HttpRequestTimer.Stop();
            
            foreach (var stUrlData in m_UrlList)
            {
                m_stHttpInfo.m_strUrl = stUrlData.m_szURL;
                m_stHttpInfo.m_unItemID = stUrlData.m_unItemID;

                wsCHttpRequestQueue.AddItem(m_stHttpInfo);
            }
            
            m_HttpRequestTimer.Start();
        }

        private void SendDataModelEventMessage(EWCSM_MSG a_eMsgType, ulong a_unHostID, string a_strKey, string a_strTempData, object a_objTag)
        {
            // Copies the delegate to a local so the null check and the call use the same
            // subscriber list. With no subscribers, no arguments are built.
            var handler = WineCacheDataResult;
            if (handler == null)
                return;

            var Args = new WineCacheDataResultArgs();
            Args.m_eMsgType = a_eMsgType;
            Args.m_strKey = a_strKey;
            Args.m_strTempData = a_strTempData;
            Args.m_objTag = a_objTag;
            Args.m_unHostID = a_unHostID;

            handler(this, Args);
        }
    }
}
