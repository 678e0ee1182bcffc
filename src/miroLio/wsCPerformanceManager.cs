/*
 * Defines the value types the program passes around: saved options and server entries, tree-node
 * keys, a raw HTTP request builder, window layout and the per-host statistics sample. Structs with
 * counters have paired Sum and Average methods: Sum adds another sample's fields into this one,
 * and Average replaces each field with the integer mean of the two. Composite structs forward
 * these calls to their nested parts, while snapshot fields are copied or left as they are.
 * Constructors taking an unused bool exist to give non-default starting values, because new T() on
 * these structs leaves every field at its default.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace miroLio
{
    /// <summary>
    /// Both flags are text, "true" or "false"; the bool constructor turns XML writing off and CSV
    /// writing on, while the default value leaves both null.
    /// </summary>
    public struct ST_MANAGER_INFO
    {
        public string m_strXMLWrite;
        public string m_strCSVWrite;

        public ST_MANAGER_INFO(bool a_bInitialize)
        {
            m_strXMLWrite = "false";
            m_strCSVWrite = "true";
        }
    }

    public struct ST_SERVER_INFO
    {
        public string    m_szType;
	    public string    m_szName;
	    public string    m_szIP;
        public string    m_szDisplayName;
	    public uint      m_unPort;
	    public string    m_szDesc;
        public bool      m_bExpanded;

        /// <summary>
        /// Sets every string to empty rather than null, the port to a_unPort and the expanded flag
        /// to false.
        /// </summary>
        public ST_SERVER_INFO(uint a_unPort = 10040)
        {
            m_szType = string.Empty;
            m_szName = string.Empty;   
            m_szIP = string.Empty;
            m_szDisplayName = string.Empty;
            m_unPort = a_unPort;
            m_szDesc = string.Empty;
            m_bExpanded = false;        
        }
    }

    /// <summary>
    /// Request fields for the raw request text built by ToString.
    /// </summary>
    public struct ST_CLIENT_HTTP_INFO
    {
        public string m_strHeader;
        public string m_strBody;
        public string m_strMethod;
        public string m_strContentType;
        public string m_strHost;
        public string m_strConnection;
        public int m_nContentLength;
        public uint m_unID;

        /// <summary>
        /// Starts as a POST with text/xml content and empty strings; the default value leaves every
        /// string null, which ToString cannot handle.
        /// </summary>
        public ST_CLIENT_HTTP_INFO(bool a_bInitialize)
        {
            m_strHeader = "";
            m_strBody = "";
            m_strMethod = "POST";
            m_strContentType = "text/xml";
            m_strHost = "";
            m_strConnection = "";
            m_nContentLength = 0;
            m_unID = 0;
        }

        /// <summary>
        /// Builds HTTP/1.1 request text: a request line for path /, four headers, a blank line,
        /// then the body. Method "post", host "h" and body "&lt;a/&gt;" give "POST /
        /// HTTP/1.1\r\nContent-Type: text/xml\r\nHost: h\r\nContent-Length: 4\r\nConnection:
        /// Keep-Alive\r\n\r\n&lt;a/&gt;". Content-Length is the character count of m_strBody,
        /// m_strHeader, m_strConnection and m_nContentLength are not read, and a null method or
        /// body throws NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            string strHttpReqHeader = string.Empty;
            strHttpReqHeader = strHttpReqHeader + string.Format("{0} / HTTP/1.1\r\n", m_strMethod.ToUpper());
            strHttpReqHeader = strHttpReqHeader + string.Format("Content-Type: {0}\r\n", m_strContentType);
            strHttpReqHeader = strHttpReqHeader + string.Format("Host: {0}\r\n", m_strHost);
            strHttpReqHeader = strHttpReqHeader + string.Format("Content-Length: {0}\r\n", m_strBody.Length);
            strHttpReqHeader = strHttpReqHeader + string.Format("Connection: Keep-Alive\r\n");
            strHttpReqHeader = strHttpReqHeader + string.Format("\r\n");
            strHttpReqHeader = strHttpReqHeader + m_strBody;

            return strHttpReqHeader;
        }
    }

    /// <summary>
    /// Display text and control type exposed as properties over private fields.
    /// </summary>
    public struct ST_PERFORMANCE_MENU_ITEM
    {
        private string m_strDisplay;
        private EWCSM_CONTROL_TYPE m_eCtrlType;

        public string Display
        {
            get { return m_strDisplay; }
            set { m_strDisplay = value; }
        }

        public EWCSM_CONTROL_TYPE CtrlType
        {
            get { return m_eCtrlType; }
            set { m_eCtrlType = value; }
        }
    }

    public struct ST_MEMORYPOOL_ITEM
    {
        public string  m_strMemoryType;
        public long    m_nMemoryID;

        /// <summary>
        /// An overload, not an override of object.Equals, so it runs only when the argument is
        /// typed as ST_MEMORYPOOL_ITEM. The type strings compare ordinally and case-sensitively, so
        /// "A" and "a" differ.
        /// </summary>
        public bool Equals(ST_MEMORYPOOL_ITEM a_stItem)
        {
            if (this.m_strMemoryType != a_stItem.m_strMemoryType)
                return false;

            if (this.m_nMemoryID != a_stItem.m_nMemoryID)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Keys and display data of one tree node; the two IDs link a node to its parent host.
    /// </summary>
    public struct ST_NODE_ITEM
    {
        public EWCSM_CONTROL_TYPE      m_eCtrlType;
        public string                  m_strHostKey;
        public string                  m_strVirtualHostKey;
        public string                  m_szHostName;
        public uint                    m_unHostPort;
        
        public string                  m_szDisplayName;
        public string                  m_szDesc;
        public EWCSM_CONNECT_STATE     m_eConnectState;
        public ulong                   m_unItemID;
        public ulong                   m_unParentHostID;

        /// <summary>
        /// Identity check: only the control type and both keys count, so a node whose display name
        /// or connect state has changed still equals its old copy; CompleteEquals tells the two
        /// apart.
        /// </summary>
        public bool Equals(ST_NODE_ITEM a_stNodeItem)
        {
            if (this.m_eCtrlType != a_stNodeItem.m_eCtrlType) return false;
            if (this.m_strHostKey != a_stNodeItem.m_strHostKey) return false;
            if (this.m_strVirtualHostKey != a_stNodeItem.m_strVirtualHostKey) return false;

            return true;
        }

        /// <summary>
        /// Compares all ten fields, IDs first, so any edit to a node makes it unequal to its
        /// earlier copy.
        /// </summary>
        public bool CompleteEquals(ST_NODE_ITEM a_pstItem)
        {
            if (this.m_unItemID != a_pstItem.m_unItemID) return false;
            if (this.m_unParentHostID != a_pstItem.m_unParentHostID) return false;
            if (this.m_eCtrlType != a_pstItem.m_eCtrlType) return false;
            if (this.m_strHostKey != a_pstItem.m_strHostKey) return false;
            if (this.m_strVirtualHostKey != a_pstItem.m_strVirtualHostKey) return false;
            if (this.m_szHostName != a_pstItem.m_szHostName) return false;
            if (this.m_unHostPort != a_pstItem.m_unHostPort) return false;
            if (this.m_eConnectState != a_pstItem.m_eConnectState) return false;
            if (this.m_szDisplayName != a_pstItem.m_szDisplayName) return false;
            if (this.m_szDesc != a_pstItem.m_szDesc) return false;

            return true;
        }

        /// <summary>
        /// Copies all ten fields, the same result as plain struct assignment; the string fields
        /// refer to the same immutable strings.
        /// </summary>
        public ST_NODE_ITEM(ST_NODE_ITEM a_pstItem)
        {
            m_eCtrlType = a_pstItem.m_eCtrlType;
            m_strHostKey = a_pstItem.m_strHostKey;
            m_strVirtualHostKey = a_pstItem.m_strVirtualHostKey;
            m_szHostName = a_pstItem.m_szHostName;
            m_unHostPort = a_pstItem.m_unHostPort;
            m_eConnectState = a_pstItem.m_eConnectState;
            m_szDisplayName = a_pstItem.m_szDisplayName;
            m_szDesc = a_pstItem.m_szDesc;
            m_unItemID = a_pstItem.m_unItemID;
            m_unParentHostID = a_pstItem.m_unParentHostID;
        }


    }

    /// <summary>
    /// One graph point made of a host sample and a virtual-host sample; Sum and Average merge both
    /// halves in one call.
    /// </summary>
    public struct ST_GRAPH_HOST_ITEM
    {
        public ST_HOST_DATA           m_stHostData;
        public ST_HOST_VIRTUALHOST    m_stVirtualHost;

        public void Sum(ST_GRAPH_HOST_ITEM a_stItem)
        {
            this.m_stHostData.Sum(a_stItem.m_stHostData);
            this.m_stVirtualHost.Sum(a_stItem.m_stVirtualHost);
        }

        public void Average(ST_GRAPH_HOST_ITEM a_stItem)
        {
            this.m_stHostData.Average(a_stItem.m_stHostData);
            this.m_stVirtualHost.Average(a_stItem.m_stVirtualHost);
        }
    }

    /// <summary>
    /// One host sample. Only the fields named in Sum and Average take part in merging; the rest,
    /// such as m_dtTime, the event counters, m_strVersion and the hit ratios, keep this instance's
    /// values.
    /// </summary>
    public struct ST_HOST_DATA
    {
        public DateTime                        m_dtTime;
        public long                            m_nEQ;
        public long                            m_nDelPending;
        public long                            m_nStonMemory;
        public long                            m_nEstimatedMemory;
        
        public ST_HOST_INFO                    m_stInfo;
        public ST_HOST_PROCESS_MEMORY          m_stProcessMemory;
        public ST_HOST_MEMORY                  m_stMemory;
        public ST_HOST_SOCKET                  m_stSocket;
        public ST_HOST_GARBAGEPARTS            m_stGarbageParts;
        public ST_HOST_WAITINGFILES2WRITE      m_stWaitingFiles2Write;
        public ST_HOST_SYSTEM_RESOURCE         m_stSystemResource;
        public ST_HOST_UNKNOWN_VIRTUALHOST     m_stUnknownVirtualHost;
        
        /// <summary>
        /// Replaced by the incoming sample in Sum and left unchanged by Average, never added.
        /// </summary>
        public ST_HOST_MEMORY_POOL             m_stMemoryPool;
        public ST_HOST_CONTENTS_HEAP           m_stContentsHeap;
        
        public ST_HOST_DB_STATUS               m_stDBStatus;
        public ST_HOST_REPOSITORY              m_stRepository;

        public long m_nEventQLen;
        public long m_nEventCountIn;
        public long m_nEventCountOut;
        public long m_nEventCountUsr;

        public ST_TEMP_DATA             m_stTempData;
        
        public int                      m_nUnManagedHeapCount;
        public string                   m_strVersion;
        public string                   m_strUpTimeString;
        public int                      m_nRequestHitRatio;
        public int                      m_nByteHitRatio;
        public int                      m_nClientTimeResponse;
        public int                      m_nClientTimeComplete;
        public int                      m_nOriginTimeResponse;
        public int                      m_nOriginTimeComplete;

        public ST_HOST_SERVER_SOCKET    m_stServerSocket;


        public ST_HOST_CLIENT_SOCKET    m_stClientSocket;

        public ST_HOST_FILESYSTEM       m_stFileSystem;

        /// <summary>
        /// Adds the counters of a_stData into this sample but copies m_stMemoryPool, m_stTempData
        /// and m_stInfo from it, so those hold the latest sample instead of a total. The sums are
        /// long and wrap on overflow unless checked arithmetic is enabled.
        /// </summary>
        public void Sum(ST_HOST_DATA a_stData)
        {
            this.m_stMemoryPool = a_stData.m_stMemoryPool;       //set the recent value only!
            this.m_stTempData = a_stData.m_stTempData;           //set the recent value only!

            this.m_nEQ += a_stData.m_nEQ;
            this.m_nDelPending += a_stData.m_nDelPending;
            this.m_stInfo = a_stData.m_stInfo;
            this.m_nStonMemory += a_stData.m_nStonMemory;
            this.m_nEstimatedMemory += a_stData.m_nEstimatedMemory;
            this.m_nUnManagedHeapCount += a_stData.m_nUnManagedHeapCount;

            this.m_stFileSystem.Sum(a_stData.m_stFileSystem);
            this.m_stSocket.Sum(a_stData.m_stSocket);
            this.m_stGarbageParts.Sum(a_stData.m_stGarbageParts);
            this.m_stMemory.Sum(a_stData.m_stMemory);
            this.m_stWaitingFiles2Write.Sum(a_stData.m_stWaitingFiles2Write);
            this.m_stSystemResource.Sum(a_stData.m_stSystemResource);
            this.m_stUnknownVirtualHost.Sum(a_stData.m_stUnknownVirtualHost);
        }

        /// <summary>
        /// Pairwise mean with integer division, not a running mean: merging 10, 20 and 30 in turn
        /// gives (10+20)/2 = 15, then (15+30)/2 = 22, where the true mean is 20. Unlike Sum,
        /// m_stMemoryPool and m_stTempData keep this instance's values here, while m_stInfo still
        /// takes the incoming one.
        /// </summary>
        public void Average(ST_HOST_DATA a_stData)
        {
            this.m_nEQ                  = (m_nEQ                  + a_stData.m_nEQ)                  / 2;
            this.m_nDelPending          = (m_nDelPending          + a_stData.m_nDelPending)          / 2;
            this.m_stInfo               = a_stData.m_stInfo;
            this.m_nStonMemory          = (m_nStonMemory          + a_stData.m_nStonMemory)          / 2;
            this.m_nEstimatedMemory     = (m_nEstimatedMemory     + a_stData.m_nEstimatedMemory)     / 2;
            this.m_nUnManagedHeapCount  = (m_nUnManagedHeapCount  + a_stData.m_nUnManagedHeapCount)  / 2;

            this.m_stFileSystem.Average(a_stData.m_stFileSystem);
            this.m_stSocket.Average(a_stData.m_stSocket);
            this.m_stGarbageParts.Average(a_stData.m_stGarbageParts);
            this.m_stMemory.Average(a_stData.m_stMemory);
            this.m_stWaitingFiles2Write.Average(a_stData.m_stWaitingFiles2Write);
            this.m_stSystemResource.Average(a_stData.m_stSystemResource);
            this.m_stUnknownVirtualHost.Average(a_stData.m_stUnknownVirtualHost);
        }
    }

    /// <summary>
    /// Each of the three values has a Gab companion and the time of its change.
    /// </summary>
    public struct ST_TEMP_DATA
    {
        public long     m_nMemPoolTotal;
        public long     m_nChangeGabMemPoolTotal;
        public DateTime m_dtChangeMemPoolTotalTime;

        public long     m_nVSZSize;
        public long     m_nChangeGabVSZSize;
        public DateTime m_dtChangeVSZSizeTime;
        
        public long     m_nRSS;
        public long     m_nChangeGabRSS;
        public DateTime m_dtChangeRSSTime;

        /// <summary>
        /// Zeros the values and stamps each change time with local DateTime.Now; the three calls
        /// are separate, so the stamps can differ by a few ticks. The default value would leave the
        /// times at DateTime.MinValue instead.
        /// </summary>
        public ST_TEMP_DATA(bool a_bInitialize)
        {
            m_nMemPoolTotal = 0;
            m_nChangeGabMemPoolTotal = 0;
            m_dtChangeMemPoolTotalTime = DateTime.Now;
            m_nVSZSize = 0;
            m_nChangeGabVSZSize = 0;
            m_dtChangeVSZSizeTime = DateTime.Now;
            m_nRSS = 0;
            m_nChangeGabRSS = 0;
            m_dtChangeRSSTime = DateTime.Now;
            
        }
    }

    /// <summary>
    /// Three pool groups, each with a per-entry array and six totals.
    /// </summary>
    public struct ST_HOST_MEMORY_POOL
    {
        public ST_HOST_MEMORY_POOL_DATA[]  m_arSmall;
        public ST_HOST_MEMORY_POOL_DATA[]  m_arMid;
        public ST_HOST_MEMORY_POOL_DATA[]  m_arSpec;
        
        public long                        m_nSmallTotalPool;
        public long                        m_nSmallRemainPool;
        public long                        m_nSmallUsePool;
        public long                        m_nSmallTotalCount;
        public long                        m_nSmallRemainCount;
        public long                        m_nSmallUseCount;

        public long                        m_nMidTotalPool;
        public long                        m_nMidRemainPool;
        public long                        m_nMidUsePool;
        public long                        m_nMidTotalCount;
        public long                        m_nMidRemainCount;
        public long                        m_nMidUseCount;

        public long                        m_nSpecTotalPool;
        public long                        m_nSpecRemainPool;
        public long                        m_nSpecUsePool;
        public long                        m_nSpecTotalCount;
        public long                        m_nSpecRemainCount;
        public long                        m_nSpecUseCount;
        
        /// <summary>
        /// Starts the arrays empty rather than null, so Length and foreach work before real data
        /// arrives; the default value leaves them null.
        /// </summary>
        public ST_HOST_MEMORY_POOL(bool a_bInitialize)
        {
            m_arSmall = new ST_HOST_MEMORY_POOL_DATA[0];
            m_arMid = new ST_HOST_MEMORY_POOL_DATA[0];
            m_arSpec = new ST_HOST_MEMORY_POOL_DATA[0];
             
            m_nSmallTotalPool = 0;
            m_nSmallRemainPool = 0;
            m_nSmallUsePool = 0;
            m_nSmallTotalCount = 0;
            m_nSmallRemainCount = 0;
            m_nSmallUseCount = 0;

            m_nMidTotalPool = 0;
            m_nMidRemainPool = 0;
            m_nMidUsePool = 0;
            m_nMidTotalCount = 0;
            m_nMidRemainCount = 0;
            m_nMidUseCount = 0;

            m_nSpecTotalPool = 0;
            m_nSpecRemainPool = 0;
            m_nSpecUsePool = 0;
            m_nSpecTotalCount = 0;
            m_nSpecRemainCount = 0;
            m_nSpecUseCount = 0;
        }
    }

    /// <summary>
    /// Has no Sum or Average, so ST_HOST_DATA merging leaves it at this instance's value; its
    /// constructor gives the same zeros as the default value.
    /// </summary>
    public struct ST_HOST_CONTENTS_HEAP
    {
        public long m_nContentsSize;
        public long m_nContentsTotal;
        public long m_nContentsUse;

        public ST_HOST_CONTENTS_HEAP(bool a_bInitialize)
        {
            m_nContentsSize = 0;
            m_nContentsTotal = 0;
            m_nContentsUse = 0;
        }
    }

    public struct ST_HOST_WAITINGFILES2WRITE
    {
        public long m_nWaitingFiles2Write;

        public void Sum(ST_HOST_WAITINGFILES2WRITE a_stFileQueue)
        {
            this.m_nWaitingFiles2Write += a_stFileQueue.m_nWaitingFiles2Write;
        }

        /// <summary>
        /// Integer halving rounds toward zero: 3 and 4 average to 3, and -3 and -4 to -3.
        /// </summary>
        public void Average(ST_HOST_WAITINGFILES2WRITE a_stFileQueue)
        {
            this.m_nWaitingFiles2Write = (m_nWaitingFiles2Write + a_stFileQueue.m_nWaitingFiles2Write) / 2;
        }
    }

    /// <summary>
    /// Forwards merging to its CPU and memory parts.
    /// </summary>
    public struct ST_HOST_SYSTEM_RESOURCE
    {
        public ST_HOST_SYSTEM_RESOURCE_CPU    m_stSystemCPU;
        public ST_HOST_SYSTEM_RESOURCE_MEMORY m_stSystemMemory;

        public void Sum(ST_HOST_SYSTEM_RESOURCE a_stData)
        {
            this.m_stSystemCPU.Sum(a_stData.m_stSystemCPU);
            this.m_stSystemMemory.Sum(a_stData.m_stSystemMemory);
        }
        public void Average(ST_HOST_SYSTEM_RESOURCE a_stData)
        {
            this.m_stSystemCPU.Average(a_stData.m_stSystemCPU);
            this.m_stSystemMemory.Average(a_stData.m_stSystemMemory);
        }
    }

    public struct ST_HOST_SYSTEM_RESOURCE_CPU
    {
        public long m_nKernel;
        public long m_nUser;
        public long m_nIdle;

        /// <summary>
        /// Sums the three time counters field by field; Average below halves each pair the same
        /// way.
        /// </summary>
        public void Sum(ST_HOST_SYSTEM_RESOURCE_CPU a_stCPU)
        {
            this.m_nKernel += a_stCPU.m_nKernel;
            this.m_nUser += a_stCPU.m_nUser;
            this.m_nIdle += a_stCPU.m_nIdle;
        }
        public void Average(ST_HOST_SYSTEM_RESOURCE_CPU a_stCPU)
        {
            this.m_nKernel = (this.m_nKernel + a_stCPU.m_nKernel) / 2;
            this.m_nUser = (this.m_nUser + a_stCPU.m_nUser) / 2;
            this.m_nIdle = (this.m_nIdle + a_stCPU.m_nIdle) / 2;
        }

    }

    public struct ST_HOST_SYSTEM_RESOURCE_MEMORY
    {
        public long m_nTotal;
        public long m_nFree;

        public void Sum(ST_HOST_SYSTEM_RESOURCE_MEMORY a_stMemory)
        {
            this.m_nTotal += a_stMemory.m_nTotal;
            this.m_nFree += a_stMemory.m_nFree;
        }
        public void Average(ST_HOST_SYSTEM_RESOURCE_MEMORY a_stMemory)
        {
            this.m_nTotal = (this.m_nTotal + a_stMemory.m_nTotal) / 2;
            this.m_nFree = (this.m_nFree + a_stMemory.m_nFree) / 2;
        }
    }

    /// <summary>
    /// Copied as a whole by ST_HOST_DATA, never summed or averaged.
    /// </summary>
    public struct ST_HOST_INFO
    {
        public string m_strName;
        public string m_strIPAddress;
        public string m_strStatus;

        /// <summary>
        /// Marks the entry empty with the status text "empty", not an empty string, so a status
        /// check sees that text.
        /// </summary>
        public void SetEmpty()
        {
            m_strName = string.Empty;
            m_strIPAddress = string.Empty;
            m_strStatus = "empty";
        }
    }

    /// <summary>
    /// Like the other counter structs here, Sum adds each field and Average halves each pair.
    /// </summary>
    public struct ST_HOST_MEMORY
    {
        public long m_nSystemFree;
        public long m_nSecured;
        public long m_nCacheLimit;

        public void Sum(ST_HOST_MEMORY a_stMemory)
        {
            this.m_nSystemFree += a_stMemory.m_nSystemFree;
            this.m_nSecured += a_stMemory.m_nSecured;
            this.m_nCacheLimit += a_stMemory.m_nCacheLimit;
        }
        public void Average(ST_HOST_MEMORY a_stMemory)
        {
            this.m_nSystemFree = (this.m_nSystemFree + a_stMemory.m_nSystemFree) / 2;
            this.m_nSecured = (this.m_nSecured + a_stMemory.m_nSecured) / 2;
            this.m_nCacheLimit = (this.m_nCacheLimit + a_stMemory.m_nCacheLimit) / 2;
        }
    }

    public struct ST_HOST_SOCKET
    {
        public long m_nPool;
        public long m_nIn;
        public long m_nOut;

        public void Sum(ST_HOST_SOCKET a_stSocket)
        {
            this.m_nPool += a_stSocket.m_nPool;
            this.m_nIn += a_stSocket.m_nIn;
            this.m_nOut += a_stSocket.m_nOut;
        }
        public void Average(ST_HOST_SOCKET a_stSocket)
        {
            this.m_nPool = (this.m_nPool + a_stSocket.m_nPool) / 2;
            this.m_nIn = (this.m_nIn + a_stSocket.m_nIn) / 2;
            this.m_nOut = (this.m_nOut + a_stSocket.m_nOut) / 2;
        }
    }
    public struct ST_HOST_GARBAGEPARTS
    {
        public long m_nTotalCount;
        public long m_nAvailable;

        public void Sum(ST_HOST_GARBAGEPARTS a_stGarbageParts)
        {
            this.m_nTotalCount += a_stGarbageParts.m_nTotalCount;
            this.m_nAvailable += a_stGarbageParts.m_nAvailable;
        }
        public void Average(ST_HOST_GARBAGEPARTS a_stGarbageParts)
        {
            this.m_nTotalCount = (this.m_nTotalCount + a_stGarbageParts.m_nTotalCount) / 2;
            this.m_nAvailable = (this.m_nAvailable + a_stGarbageParts.m_nAvailable) / 2;
        }
    }
    
    /// <summary>
    /// One count per size bucket named by its field. The fields are int, unlike the long counters
    /// elsewhere, so Sum wraps past int.MaxValue unless checked arithmetic is enabled.
    /// </summary>
    public struct ST_HOST_DISK_DISTRIBUTION
    {
        public int m_nZero;
        public int m_nUnder4K;
        public int m_nUnder16K;
        public int m_nUnder32K;
        public int m_nUnder64K;
        public int m_nUnder128K;
        public int m_nUnder256K;
        public int m_nUnder1M;
        public int m_nUnder10M;
        public int m_nUnder100M;
        public int m_nUnder512M;
        public int m_nUnder1G;
        public int m_nUnder4G;
        public int m_nOver4G;
        
        public void Sum(ST_HOST_DISK_DISTRIBUTION a_stDistribution)
        {
            this.m_nZero += a_stDistribution.m_nZero;
            this.m_nUnder4K += a_stDistribution.m_nUnder4K;
            this.m_nUnder16K += a_stDistribution.m_nUnder16K;
            this.m_nUnder32K += a_stDistribution.m_nUnder32K;
            this.m_nUnder64K += a_stDistribution.m_nUnder64K;
            this.m_nUnder128K += a_stDistribution.m_nUnder128K;
            this.m_nUnder256K += a_stDistribution.m_nUnder256K;
            this.m_nUnder1M += a_stDistribution.m_nUnder1M;
            this.m_nUnder10M += a_stDistribution.m_nUnder10M;
            this.m_nUnder100M += a_stDistribution.m_nUnder100M;
            this.m_nUnder512M += a_stDistribution.m_nUnder512M;
            this.m_nUnder1G += a_stDistribution.m_nUnder1G;
            this.m_nUnder4G += a_stDistribution.m_nUnder4G;
            this.m_nOver4G += a_stDistribution.m_nOver4G;
        }
        public void Average(ST_HOST_DISK_DISTRIBUTION a_stDistribution)
        {
            this.m_nZero = (this.m_nZero + a_stDistribution.m_nZero) / 2;
            this.m_nUnder4K = (this.m_nUnder4K + a_stDistribution.m_nUnder4K) / 2;
            this.m_nUnder16K = (this.m_nUnder16K + a_stDistribution.m_nUnder16K) / 2;
            this.m_nUnder32K = (this.m_nUnder32K + a_stDistribution.m_nUnder32K) / 2;
            this.m_nUnder64K = (this.m_nUnder64K + a_stDistribution.m_nUnder64K) / 2;
            this.m_nUnder128K = (this.m_nUnder128K + a_stDistribution.m_nUnder128K) / 2;
            this.m_nUnder256K = (this.m_nUnder256K + a_stDistribution.m_nUnder256K) / 2;
            this.m_nUnder1M = (this.m_nUnder1M + a_stDistribution.m_nUnder1M) / 2;
            this.m_nUnder10M = (this.m_nUnder10M + a_stDistribution.m_nUnder10M) / 2;
            this.m_nUnder100M = (this.m_nUnder100M + a_stDistribution.m_nUnder100M) / 2;
            this.m_nUnder512M = (this.m_nUnder512M + a_stDistribution.m_nUnder512M) / 2;
            this.m_nUnder1G = (this.m_nUnder1G + a_stDistribution.m_nUnder1G) / 2;
            this.m_nUnder4G = (this.m_nUnder4G + a_stDistribution.m_nUnder4G) / 2;
            this.m_nOver4G = (this.m_nOver4G + a_stDistribution.m_nOver4G) / 2;
        }
    }

    /// <summary>
    /// Window position, size, state and three distances as plain ints, with no methods.
    /// </summary>
    public struct ST_FORMVIEW_INFO
    {
        public int m_nLeft;
        public int m_nTop;
        public int m_nWidth;
        public int m_nHeight;
        public int m_nWindowState;
        public int m_nMainDistance;
        public int m_nLeftMainDistance;
        public int m_nLeftDownDistance;
    }

    /// <summary>
    /// One host sample with its virtual hosts; the array is null in the default value.
    /// </summary>
    public struct ST_HOST_STATISTICS
    {
        public ST_HOST_DATA m_stHostData;
        public ST_HOST_VIRTUALHOST[] m_stVirtualHosts;
    }

    /// <summary>
    /// One entry of the arrays in ST_HOST_MEMORY_POOL.
    /// </summary>
    public struct ST_HOST_MEMORY_POOL_DATA
    {
        public long m_nType;
        public long m_nTotalCount;
        public long m_nUseCount;
        public long m_nRemainCount;
    }

    /// <summary>
    /// Like ST_HOST_DB_STATUS, ST_HOST_REPOSITORY and both socket structs below, this has no merge
    /// methods, and ST_HOST_DATA's Sum and Average leave it at this instance's value.
    /// </summary>
    public struct ST_HOST_PROCESS_MEMORY
    {
        public long m_nPeak;
        public long m_nSize;
        public long m_nRss;
    }

    public struct ST_HOST_DB_STATUS
    {
        public int m_nQueued;
        public int m_nUpdate;
        public int m_nSelect;
    }

    public struct ST_HOST_REPOSITORY
    {
        public int m_nReadAvgTime;
        public int m_nReadFailureDenyCount;
        public int m_nWriteFailureDenyCount;
        public int m_nReadFailPercent;
        public int m_nWriteFailPercent;
    }

    /// <summary>
    /// Held in ST_HOST_DATA as m_stServerSocket; plain counts.
    /// </summary>
    public struct ST_HOST_SERVER_SOCKET
    {
        public int m_nTotal;
        public int m_nClosed;
        public int m_nAccepted;
        public int m_nEstablished;
    }

    /// <summary>
    /// Held in ST_HOST_DATA as m_stClientSocket; same shape as the server socket struct but with
    /// m_nConnected in place of m_nAccepted.
    /// </summary>
    public struct ST_HOST_CLIENT_SOCKET
    {
        public int m_nTotal;
        public int m_nClosed;
        public int m_nConnected;
        public int m_nEstablished;
    }
}
