/*
 * Keeps bounded histories of monitoring samples for one host. CHostDataList holds host samples
 * capped at wsCDefine.MAXSAVEDATACOUNT. CHostDataSet combines that list with a summed virtual-host
 * history and one CVirtualHostDataList per domain. Before a host sample is stored, AddHostData
 * records how memory pool total, VSZ size and RSS changed since the last differing value. Domain
 * lists are padded toward the longest through m_nMaxCount: a new domain is back-filled with empty
 * markers, and CheckCountAndAddEmptyItem or AddEmptyItem extend the others.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia
{
    public class CHostDataList
    {
        public TreeNode m_tnNode;
        private List<ST_HOST_DATA> m_lstHost;
        private int m_nMaxSaveCount;
        
        public CHostDataList()
        {
            m_lstHost = new List<ST_HOST_DATA>();
            m_nMaxSaveCount = wsCDefine.MAXSAVEDATACOUNT;
        }

        public void Clear()
        {
            m_lstHost.Clear();
        }

        /// <summary>
        /// After appending, drops the oldest entries until the count is at most the cap, so the
        /// list acts as a rolling window: with a cap of 3 and items A, B, C, adding D leaves B, C,
        /// D.
        /// </summary>
        public void AddItem(ST_HOST_DATA a_stHost)
        {
            m_lstHost.Add(a_stHost);
            while (m_lstHost.Count > m_nMaxSaveCount)
            {
                m_lstHost.RemoveAt(0);
            }
        }

        /// <summary>
        /// Adds a gap marker: a sample stamped with the given time, whose memory pool comes from
        /// its true constructor and whose info is set empty.
        /// </summary>
        public void AddEmptyItem(DateTime a_dtTime)
        {
            ST_HOST_DATA stHost = new ST_HOST_DATA();
            stHost.m_stMemoryPool = new ST_HOST_MEMORY_POOL(true);
            stHost.m_dtTime = a_dtTime;
            stHost.m_stInfo.SetEmpty();
            AddItem(stHost);
        }

        /// <summary>
        /// Returns default(ST_HOST_DATA) when nothing is stored, rather than throwing.
        /// </summary>
        public ST_HOST_DATA GetLastItem()
        {
            if (m_lstHost.Count == 0)
            {
                return default(ST_HOST_DATA);
            }
            return m_lstHost[m_lstHost.Count - 1];
        }

        /// <summary>
        /// Returns a new array, so later adds or trims do not change what the caller holds.
        /// </summary>
        public ST_HOST_DATA[] GetItems()
        {
            return m_lstHost.ToArray();
        }
    }

    public class CHostDataSet
    {
        public String m_strUrl;
        public String m_strKey;
        public CHostDataList m_lstHost;
        public CVirtualHostDataList m_lstSumVirtualHost;
        public Dictionary<string, CVirtualHostDataList> m_DicVirtualHost;
        public ST_TEMP_DATA m_stTempData;
        /// <summary>
        /// Length of the longest domain list seen so far, raised by AddItem and AddEmptyItem and
        /// used for padding. It is only ever set from list counts, and every list trims to
        /// MAXSAVEDATACOUNT, so it never exceeds that cap.
        /// </summary>
        private int m_nMaxCount;
        /// <summary>
        /// Changed only by IncreaseFailCount, ResetFailCount and direct writes to this public
        /// field; Clear leaves it alone.
        /// </summary>
        public int m_nFailCount;

        public CHostDataSet()
        {
            this.m_strUrl = String.Empty;
            this.m_strKey = String.Empty;
            this.m_lstHost = new CHostDataList();
            this.m_lstSumVirtualHost = new CVirtualHostDataList();
            this.m_DicVirtualHost = new Dictionary<string, CVirtualHostDataList>();
            this.m_stTempData = new ST_TEMP_DATA(true);
            this.m_nFailCount = 0;
        }
        
        /// <summary>
        /// Empties each domain list but keeps the domain keys, so AddItem does not treat a known
        /// domain as new; m_nMaxCount drops to 0, while m_stTempData and the fail count are kept.
        /// </summary>
        public void Clear()
        {
            foreach (string key in m_DicVirtualHost.Keys)
            {
                m_DicVirtualHost[key].Clear();
            }
            m_nMaxCount = 0;
            m_lstSumVirtualHost.Clear();
            m_lstHost.Clear();
        }

        public void IncreaseFailCount()
        {
            m_nFailCount++;
        }

        public int GetFailCount()
        {
            return m_nFailCount;
        }

        public void ResetFailCount()
        {
            m_nFailCount = 0;
        }
        
        /// <summary>
        /// For each of the summed pool total, VSZ size and RSS, a change from the stored value
        /// records the difference and the current time. For example, a stored total of 100 and
        /// pools of 40, 50 and 40 give 130, so the gap becomes 30 and the stored total 130. An
        /// unchanged value keeps its old gap and time.
        /// </summary>
        public void AddHostData(ST_HOST_DATA a_stHost)
        {
            long TotalValue = 0;

            TotalValue += a_stHost.m_stMemoryPool.m_nSmallTotalPool;
            TotalValue += a_stHost.m_stMemoryPool.m_nMidTotalPool;
            TotalValue += a_stHost.m_stMemoryPool.m_nSpecTotalPool;
            if (m_stTempData.m_nMemPoolTotal != TotalValue)
            {
                m_stTempData.m_nChangeGabMemPoolTotal = TotalValue - m_stTempData.m_nMemPoolTotal;
                m_stTempData.m_nMemPoolTotal = TotalValue;
                m_stTempData.m_dtChangeMemPoolTotalTime = DateTime.Now;
            }
            if (m_stTempData.m_nVSZSize != a_stHost.m_stProcessMemory.m_nSize)
            {
                m_stTempData.m_nChangeGabVSZSize = a_stHost.m_stProcessMemory.m_nSize - m_stTempData.m_nVSZSize;
                m_stTempData.m_nVSZSize = a_stHost.m_stProcessMemory.m_nSize;
                m_stTempData.m_dtChangeVSZSizeTime = DateTime.Now;
            }
            if (m_stTempData.m_nRSS != a_stHost.m_stProcessMemory.m_nRss)
            {
                m_stTempData.m_nChangeGabRSS = a_stHost.m_stProcessMemory.m_nRss - m_stTempData.m_nRSS;
                m_stTempData.m_nRSS = a_stHost.m_stProcessMemory.m_nRss;
                m_stTempData.m_dtChangeRSSTime = DateTime.Now;
            }

            // Each sample carries the tracking values as updated by this sample.
            a_stHost.m_stTempData = m_stTempData;

            

            m_lstHost.AddItem(a_stHost);
        }

        public ST_HOST_DATA GetLastHostData()
        {
            return m_lstHost.GetLastItem();
        }

        public ST_HOST_DATA[] GetHostDatas()
        {
            return m_lstHost.GetItems();
        }

        public void AddSumItem(ST_HOST_VIRTUALHOST a_stVirtualHost)
        {
            m_lstSumVirtualHost.AddItem(a_stVirtualHost);
        }

        public ST_HOST_VIRTUALHOST GetLastSumItem()
        {
            return m_lstSumVirtualHost.GetLastItem();
        }

        public ST_HOST_VIRTUALHOST[] GetSumItems()
        {
            return m_lstSumVirtualHost.GetItems();
        }

        public CVirtualHostDataList GetVirtualhostDataList(string a_strDomain)
        {
            if (!m_DicVirtualHost.ContainsKey(a_strDomain))
            {
                return null;
            }
            return m_DicVirtualHost[a_strDomain];
        }

        /// <summary>
        /// Adds a sample to its domain's list. A domain not yet in the dictionary first gets
        /// m_nMaxCount minus one empty markers, one second apart and ending one second before now:
        /// with m_nMaxCount 5 it gets 4 markers and reaches 5 with the real sample. With
        /// m_nMaxCount 0 the count is -1 and no markers are added. a_bIsNewItem reports whether the
        /// domain was new.
        /// </summary>
        public void AddItem(ST_HOST_VIRTUALHOST a_stVirtualHost, out bool a_bIsNewItem)
        {
            CVirtualHostDataList lstVirtualHost = null;

            string strKey = a_stVirtualHost.m_strDomain;
            a_bIsNewItem = false;
            
            if (m_DicVirtualHost.ContainsKey(strKey))
            {
                lstVirtualHost = m_DicVirtualHost[strKey];
            }
            else
            {
                int nMaxCount = m_nMaxCount - 1;
                a_bIsNewItem = true;
                lstVirtualHost = new CVirtualHostDataList();
                DateTime dtTime = DateTime.Now.AddSeconds(-nMaxCount);
                for (int i = 0; i < nMaxCount; i++)
                {
                    lstVirtualHost.AddEmptyItem(dtTime);
                    dtTime = dtTime.AddSeconds(1);
                }
                m_DicVirtualHost.Add(strKey, lstVirtualHost);
            }

            lstVirtualHost.AddItem(a_stVirtualHost);

            if (lstVirtualHost.Count > m_nMaxCount)
            {
                m_nMaxCount = lstVirtualHost.Count;
            }
        }

        /// <summary>
        /// Pads every domain list shorter than m_nMaxCount with markers all stamped a_dtTime; a
        /// list of 3 under a maximum of 5 gets two. Each loop ends because m_nMaxCount never
        /// exceeds the cap that every list trims to.
        /// </summary>
        public void CheckCountAndAddEmptyItem(DateTime a_dtTime)
        {
            foreach (CVirtualHostDataList item in m_DicVirtualHost.Values)
            {
                while (item.Count < m_nMaxCount)
                {
                    item.AddEmptyItem(a_dtTime);
                }
            }
        }

        /// <summary>
        /// Unknown domains yield a default value here and an empty array from GetItems, while
        /// GetVirtualhostDataList returns null.
        /// </summary>
        public ST_HOST_VIRTUALHOST GetLastItem(string a_strDomain)
        {
            if (!m_DicVirtualHost.ContainsKey(a_strDomain))
            {
                return default(ST_HOST_VIRTUALHOST);
            }
            return m_DicVirtualHost[a_strDomain].GetLastItem();
        }

        public ST_HOST_VIRTUALHOST[] GetItems(string a_strDomain)
        {
            if (!m_DicVirtualHost.ContainsKey(a_strDomain))
            {
                return new ST_HOST_VIRTUALHOST[0];
            }
            return m_DicVirtualHost[a_strDomain].GetItems();
        }

        /// <summary>
        /// Adds a gap marker to every history so they stay aligned in time, and raises
        /// m_nMaxCount with them so a later new domain is padded to the same length.
        /// </summary>
        public void AddEmptyItem(DateTime a_dtTime)
        {
            m_lstHost.AddEmptyItem(a_dtTime);
            m_lstSumVirtualHost.AddEmptyItem(a_dtTime);

            foreach (string key in m_DicVirtualHost.Keys)
            {
                m_DicVirtualHost[key].AddEmptyItem(a_dtTime);
                if (m_DicVirtualHost[key].Count > m_nMaxCount)
                {
                    m_nMaxCount = m_DicVirtualHost[key].Count;
                }
            }
        }
    }
}
