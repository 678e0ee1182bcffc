/*
 * Holds one domain's virtual-host history for CHostDataSet: CVirtualHostDataList appends samples,
 * drops the oldest once the count passes wsCDefine.MAXSAVEDATACOUNT, and marks gaps with entries
 * whose domain is "empty". CVirtualHostDataSet has no members.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia
{
    public class CVirtualHostDataSet
    {

    }

    public class CVirtualHostDataList
    {
        public TreeNode m_tnNode;
        private List<ST_HOST_VIRTUALHOST> m_lstVirtualHost;
        private int m_nMaxSaveCount;

        public CVirtualHostDataList()
        {
            m_lstVirtualHost = new List<ST_HOST_VIRTUALHOST>();
            m_nMaxSaveCount = wsCDefine.MAXSAVEDATACOUNT;
        }

        /// <summary>
        /// Read by CHostDataSet to pad shorter lists and track the longest one.
        /// </summary>
        public int Count
        {
            get { return m_lstVirtualHost.Count; }
        }

        public void Clear()
        {
            m_lstVirtualHost.Clear();
        }

        public void AddItem(ST_HOST_VIRTUALHOST a_stVirtualHost)
        {
            m_lstVirtualHost.Add(a_stVirtualHost);
            while (m_lstVirtualHost.Count > m_nMaxSaveCount)
            {
                m_lstVirtualHost.RemoveAt(0);
            }
        }

        /// <summary>
        /// Only domain and time are set on the marker; other fields keep the values of a new
        /// ST_HOST_VIRTUALHOST.
        /// </summary>
        public void AddEmptyItem(DateTime a_dtTime)
        {
            ST_HOST_VIRTUALHOST stVirtualHost = new ST_HOST_VIRTUALHOST();            
            stVirtualHost.m_strDomain = "empty";            
            stVirtualHost.m_dtTime = a_dtTime;
            AddItem(stVirtualHost);
        }

        public ST_HOST_VIRTUALHOST GetLastItem()
        {
            if (m_lstVirtualHost.Count == 0)
            {
                return default(ST_HOST_VIRTUALHOST);
            }
            return m_lstVirtualHost[m_lstVirtualHost.Count - 1];
        }

        public ST_HOST_VIRTUALHOST[] GetItems()
        {
            return m_lstVirtualHost.ToArray();
        }
    }
}
