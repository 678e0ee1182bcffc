/*
 * Defines a set of mutable statistics structs, the largest being ST_HOST_VIRTUALHOST, whose leaves
 * are counters, sizes, times and ratios. Every struct here offers the same pair of merge
 * operations: Sum adds another instance's values into this one, and Average replaces each value
 * with the integer mean of the two. Both recurse by calling the same-named method on each nested
 * struct field. Because these are structs, a merge changes only the variable it is called on, so
 * calling it on a copy read from a collection or property leaves the stored value unchanged. Time,
 * domain and path are not combined; they are taken from the argument.
 */
using System;
using System.Linq;
using System.Web;

namespace miroLio
{
    /// <summary>
    /// Virtual Host 정보를 저장할 구조체
    /// </summary>
    /// 
    #region ST_HOST_DISK

    public struct ST_HOST_DISK
    {
        public long m_nTotalSize;   //디스크 총 사용량 , KB 단위
        public long m_nRead;    //디스크 읽기 , KB 단위
        public long m_nWrite;   //디스크 쓰기, KB 단위
        public long m_nCreateCount;
        public long m_nOpenCount;
        public long m_nDeleteCount;
        public long m_nReadCount;
        public long m_nWriteCount;
        public long m_nReadSize;
        public long m_nWriteSize;
        public ST_HOST_DISK_DISTRIBUTION m_stDistribution;

        /// <summary>
        /// Adds all ten long fields from the argument into this instance, then merges the nested
        /// distribution through its own Sum. m_stDistribution is a field of this struct, so the
        /// call updates the stored value in place rather than a temporary copy. Adding a default
        /// instance leaves every long field unchanged.
        /// </summary>
        public void Sum(ST_HOST_DISK a_stHostDisk)
        {
            m_nTotalSize += a_stHostDisk.m_nTotalSize;
            m_nRead += a_stHostDisk.m_nRead;
            m_nWrite += a_stHostDisk.m_nWrite;
            m_nCreateCount += a_stHostDisk.m_nCreateCount;
            m_nOpenCount += a_stHostDisk.m_nOpenCount;
            m_nDeleteCount += a_stHostDisk.m_nDeleteCount;
            m_nReadCount += a_stHostDisk.m_nReadCount;
            m_nReadSize += a_stHostDisk.m_nReadSize;
            m_nWriteCount += a_stHostDisk.m_nWriteCount;
            m_nWriteSize += a_stHostDisk.m_nWriteSize;
            m_stDistribution.Sum(a_stHostDisk.m_stDistribution);
        }

        /// <summary>
        /// Replaces each field with the mean of the two values using integer division, which
        /// truncates toward zero: 7 and 4 give 5, and -3 and 0 give -1. The nested distribution is
        /// averaged last through its own Average.
        /// </summary>
        public void Average(ST_HOST_DISK a_stHostDisk)
        {
            m_nTotalSize = (m_nTotalSize + a_stHostDisk.m_nTotalSize) / 2;
            m_nRead = (m_nRead + a_stHostDisk.m_nRead) / 2;
            m_nWrite = (m_nWrite + a_stHostDisk.m_nWrite) / 2;
            m_nCreateCount = (m_nCreateCount + a_stHostDisk.m_nCreateCount) / 2;
            m_nOpenCount = (m_nOpenCount + a_stHostDisk.m_nOpenCount) / 2;
            m_nDeleteCount = (m_nDeleteCount + a_stHostDisk.m_nDeleteCount) / 2;
            m_nReadCount = (m_nReadCount + a_stHostDisk.m_nReadCount) / 2;
            m_nReadSize = (m_nReadSize + a_stHostDisk.m_nReadSize) / 2;
            m_nWriteCount = (m_nWriteCount + a_stHostDisk.m_nWriteCount) / 2;
            m_nWriteSize = (m_nWriteSize + a_stHostDisk.m_nWriteSize) / 2;
            m_stDistribution.Average(a_stHostDisk.m_stDistribution);
        }
    }

    #endregion

    #region ST_HOST_CLIENT_HTTP_TRAFFIC

    /// <summary>
    /// One result bucket holding a count and two time values, all int. Merged totals are therefore
    /// bounded by int range.
    /// </summary>
    public struct ST_HOST_CLIENT_HTTP_TRAFFIC_CODE
    {
        public int m_nCount;
        public int m_nTimeResponse;
        public int m_nTimeComplete;

        /// <summary>
        /// Adds the count and both times, so after several merges the times hold the total of every
        /// merged value rather than a single sample.
        /// </summary>
        public void Sum(ST_HOST_CLIENT_HTTP_TRAFFIC_CODE a_stClientHttpTrafficCode)
        {
            m_nCount += a_stClientHttpTrafficCode.m_nCount;
            m_nTimeResponse += a_stClientHttpTrafficCode.m_nTimeResponse;
            m_nTimeComplete += a_stClientHttpTrafficCode.m_nTimeComplete;
        }

        /// <summary>
        /// Each field becomes the truncated mean of the pair: counts 3 and 4 give 3. The addition
        /// happens before the halving, so int operands such as int.MaxValue and 1 overflow in the
        /// sum before the division runs.
        /// </summary>
        public void Average(ST_HOST_CLIENT_HTTP_TRAFFIC_CODE a_stClientHttpTrafficCode)
        {
            m_nCount = (m_nCount + a_stClientHttpTrafficCode.m_nCount) / 2;
            m_nTimeResponse = (m_nTimeResponse + a_stClientHttpTrafficCode.m_nTimeResponse) / 2;
            m_nTimeComplete = (m_nTimeComplete + a_stClientHttpTrafficCode.m_nTimeComplete) / 2;
        }
    }

    /// <summary>
    /// Groups two timeout counters with a total bucket and one bucket per status class. The total
    /// is its own field, so neither merge derives it from the four class buckets.
    /// </summary>
    public struct ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE
    {
        public int m_nConnectTimeout;
        public int m_nReceiveTimeout;
        public ST_HOST_CLIENT_HTTP_TRAFFIC_CODE m_stClientHttpTrafficCodeTotal;
        public ST_HOST_CLIENT_HTTP_TRAFFIC_CODE m_stClientHttpTrafficCode2xx;
        public ST_HOST_CLIENT_HTTP_TRAFFIC_CODE m_stClientHttpTrafficCode3xx;
        public ST_HOST_CLIENT_HTTP_TRAFFIC_CODE m_stClientHttpTrafficCode4xx;
        public ST_HOST_CLIENT_HTTP_TRAFFIC_CODE m_stClientHttpTrafficCode5xx;

        /// <summary>
        /// Merges the two timeout counters, then each of the five buckets through its own Sum,
        /// updating the stored buckets in place.
        /// </summary>
        public void Sum(ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE a_stClientHttpTrafficResponse)
        {
            m_nConnectTimeout += a_stClientHttpTrafficResponse.m_nConnectTimeout;
            m_nReceiveTimeout += a_stClientHttpTrafficResponse.m_nReceiveTimeout;
            m_stClientHttpTrafficCodeTotal.Sum(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCodeTotal);
            m_stClientHttpTrafficCode2xx.Sum(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx);
            m_stClientHttpTrafficCode3xx.Sum(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCode3xx);
            m_stClientHttpTrafficCode4xx.Sum(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCode4xx);
            m_stClientHttpTrafficCode5xx.Sum(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCode5xx);

        }

        /// <summary>
        /// Averages the timeouts, then each bucket independently and in the same order as Sum.
        /// Because each bucket truncates on its own, the total's count can drift from the sum of
        /// the class counts. For example, 2xx counts 3 and 4 give 3, and 3xx counts 3 and 4 also
        /// give 3, but totals 6 and 8 give 7 rather than 6.
        /// </summary>
        public void Average(ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE a_stClientHttpTrafficResponse)
        {
            m_nConnectTimeout = (m_nConnectTimeout + a_stClientHttpTrafficResponse.m_nConnectTimeout) / 2;
            m_nReceiveTimeout = (m_nReceiveTimeout + a_stClientHttpTrafficResponse.m_nReceiveTimeout) / 2;
            m_stClientHttpTrafficCodeTotal.Average(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCodeTotal);
            m_stClientHttpTrafficCode2xx.Average(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx);
            m_stClientHttpTrafficCode3xx.Average(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCode3xx);
            m_stClientHttpTrafficCode4xx.Average(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCode4xx);
            m_stClientHttpTrafficCode5xx.Average(a_stClientHttpTrafficResponse.m_stClientHttpTrafficCode5xx);

        }
    }

    /// <summary>
    /// Received and sent SSL size counters, shared by the per-path client traffic and the
    /// unknown-host client traffic.
    /// </summary>
    public struct ST_HOST_CLIENT_SSL_TRAFFIC
    {
        public long m_nSslRecvSize;
        public long m_nSslSendSize;

        public void Sum(ST_HOST_CLIENT_SSL_TRAFFIC a_stClientSslTraffic)
        {
            m_nSslRecvSize += a_stClientSslTraffic.m_nSslRecvSize;
            m_nSslSendSize += a_stClientSslTraffic.m_nSslSendSize;
        }

        /// <summary>
        /// Long fields halved with truncation: 5 and 6 give 5.
        /// </summary>
        public void Average(ST_HOST_CLIENT_SSL_TRAFFIC a_stClientSslTraffic)
        {
            m_nSslRecvSize = (m_nSslRecvSize + a_stClientSslTraffic.m_nSslRecvSize) / 2;
            m_nSslSendSize = (m_nSslSendSize + a_stClientSslTraffic.m_nSslSendSize) / 2;
        }
    }

    /// <summary>
    /// Client-side figures for one path. Instances serve as the root entry and as array elements in
    /// ST_HOST_CLIENT_HTTP_TRAFFICS, and are also nested in ST_HOST_URL_BYPASS.
    /// </summary>
    public struct ST_HOST_CLIENT_HTTP_TRAFFIC
    {
        public string m_strPath;
        public long m_nHttpReqSize; //Client Http Req Size KB단위
        public long m_nHttpResSize; //Client Http Resp Size KB단위
        public long m_nBodySize;
        /// <summary>
        /// The only floating-point field in these structs, so its Average keeps fractions: 1.5 and
        /// 2.0 give 1.75.
        /// </summary>
        public double m_dClientResponseTime;
        public ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE m_stClientHttpTrafficResponse;
        public ST_HOST_CLIENT_SSL_TRAFFIC m_stSslTraffic;
        public ST_HOST_CLIENT_FILESYSTEM m_stFileSystem;

        /// <summary>
        /// Overwrites m_strPath with the argument's path instead of combining it, so after a series
        /// of Sum calls the path is the last merged one. Merging a default instance sets it to
        /// null. All numeric fields are added, and the three nested structs are merged through
        /// their own Sum.
        /// </summary>
        public void Sum(ST_HOST_CLIENT_HTTP_TRAFFIC a_stClientHttpTraffic)
        {
            m_strPath = a_stClientHttpTraffic.m_strPath;
            m_nHttpReqSize += a_stClientHttpTraffic.m_nHttpReqSize;
            m_nHttpResSize += a_stClientHttpTraffic.m_nHttpResSize;
            m_nBodySize += a_stClientHttpTraffic.m_nBodySize;
            m_dClientResponseTime += a_stClientHttpTraffic.m_dClientResponseTime;
            m_stClientHttpTrafficResponse.Sum(a_stClientHttpTraffic.m_stClientHttpTrafficResponse);
            m_stSslTraffic.Sum(a_stClientHttpTraffic.m_stSslTraffic);
            m_stFileSystem.Sum(a_stClientHttpTraffic.m_stFileSystem);
        }

        /// <summary>
        /// Takes the path from the argument exactly as Sum does, halves the numeric fields, and
        /// averages the three nested structs.
        /// </summary>
        public void Average(ST_HOST_CLIENT_HTTP_TRAFFIC a_stClientHttpTraffic)
        {
            m_strPath = a_stClientHttpTraffic.m_strPath;
            m_nHttpReqSize = (m_nHttpReqSize + a_stClientHttpTraffic.m_nHttpReqSize) / 2;
            m_nHttpResSize = (m_nHttpResSize + a_stClientHttpTraffic.m_nHttpResSize) / 2;
            m_nBodySize = (m_nBodySize + a_stClientHttpTraffic.m_nBodySize) / 2;
            m_dClientResponseTime = (m_dClientResponseTime + a_stClientHttpTraffic.m_dClientResponseTime) / 2;
            m_stClientHttpTrafficResponse.Average(a_stClientHttpTraffic.m_stClientHttpTrafficResponse);
            m_stSslTraffic.Average(a_stClientHttpTraffic.m_stSslTraffic);
            m_stFileSystem.Average(a_stClientHttpTraffic.m_stFileSystem);
        }
    }

    #endregion

    #region ST_HOST_ORIGIN_HTTP_TRAFFIC

    /// <summary>
    /// Same layout and arithmetic as the client bucket but a distinct type, so a client bucket
    /// cannot be passed to an origin bucket's Sum or Average, or the reverse.
    /// </summary>
    public struct ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE
    {
        public int m_nCount;
        public int m_nTimeResponse;
        public int m_nTimeComplete;

        /// <summary>
        /// Adds the count and both times field by field.
        /// </summary>
        public void Sum(ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE a_stOriginHttpTrafficCode)
        {
            m_nCount += a_stOriginHttpTrafficCode.m_nCount;
            m_nTimeResponse += a_stOriginHttpTrafficCode.m_nTimeResponse;
            m_nTimeComplete += a_stOriginHttpTrafficCode.m_nTimeComplete;
        }

        /// <summary>
        /// Truncated mean of each pair, with the sum formed in int before halving.
        /// </summary>
        public void Average(ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE a_stOriginHttpTrafficCode)
        {
            m_nCount = (m_nCount + a_stOriginHttpTrafficCode.m_nCount) / 2;
            m_nTimeResponse = (m_nTimeResponse + a_stOriginHttpTrafficCode.m_nTimeResponse) / 2;
            m_nTimeComplete = (m_nTimeComplete + a_stOriginHttpTrafficCode.m_nTimeComplete) / 2;
        }
    }

    /// <summary>
    /// Origin counterpart of the client response type, with two timeout counters, a separate total
    /// bucket and four status-class buckets.
    /// </summary>
    public struct ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE
    {
        public int m_nConnectTimeout;
        public int m_nReceiveTimeout;
        public ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE m_stOriginHttpTrafficCodeTotal;
        public ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE m_stOriginHttpTrafficCode2xx;
        public ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE m_stOriginHttpTrafficCode3xx;
        public ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE m_stOriginHttpTrafficCode4xx;
        public ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE m_stOriginHttpTrafficCode5xx;

        /// <summary>
        /// Adds the timeouts, then merges each of the five buckets in place through its Sum.
        /// </summary>
        public void Sum(ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE a_stOriginHttpTrafficResponse)
        {
            m_nConnectTimeout += a_stOriginHttpTrafficResponse.m_nConnectTimeout;
            m_nReceiveTimeout += a_stOriginHttpTrafficResponse.m_nReceiveTimeout;
            m_stOriginHttpTrafficCodeTotal.Sum(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCodeTotal);
            m_stOriginHttpTrafficCode2xx.Sum(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode2xx);
            m_stOriginHttpTrafficCode3xx.Sum(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode3xx);
            m_stOriginHttpTrafficCode4xx.Sum(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode4xx);
            m_stOriginHttpTrafficCode5xx.Sum(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode5xx);

        }

        /// <summary>
        /// Averages each bucket independently, so truncation can leave the total's count different
        /// from the sum of the class counts.
        /// </summary>
        public void Average(ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE a_stOriginHttpTrafficResponse)
        {
            m_nConnectTimeout = (m_nConnectTimeout + a_stOriginHttpTrafficResponse.m_nConnectTimeout) / 2;
            m_nReceiveTimeout = (m_nReceiveTimeout + a_stOriginHttpTrafficResponse.m_nReceiveTimeout) / 2;
            m_stOriginHttpTrafficCodeTotal.Average(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCodeTotal);
            m_stOriginHttpTrafficCode2xx.Average(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode2xx);
            m_stOriginHttpTrafficCode3xx.Average(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode3xx);
            m_stOriginHttpTrafficCode4xx.Average(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode4xx);
            m_stOriginHttpTrafficCode5xx.Average(a_stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode5xx);
        }
    }

    /// <summary>
    /// Origin-side sizes with one nested response. Unlike the client type it has no path, SSL or
    /// filesystem part, so merging touches only three long fields and the response.
    /// </summary>
    public struct ST_HOST_ORIGIN_HTTP_TRAFFIC
    {
        public long m_nHttpReqSize;
        public long m_nHttpResSize;
        public long m_nBodySize;
        public ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE m_stOriginHttpTrafficResponse;

        /// <summary>
        /// Adds the three sizes, then merges the nested response.
        /// </summary>
        public void Sum(ST_HOST_ORIGIN_HTTP_TRAFFIC a_stOriginHttpTraffic)
        {
            m_nHttpReqSize += a_stOriginHttpTraffic.m_nHttpReqSize;
            m_nHttpResSize += a_stOriginHttpTraffic.m_nHttpResSize;
            m_nBodySize += a_stOriginHttpTraffic.m_nBodySize;
            m_stOriginHttpTrafficResponse.Sum(a_stOriginHttpTraffic.m_stOriginHttpTrafficResponse);
        }

        /// <summary>
        /// Halves the three sizes with truncation, then averages the nested response.
        /// </summary>
        public void Average(ST_HOST_ORIGIN_HTTP_TRAFFIC a_stOriginHttpTraffic)
        {
            m_nHttpReqSize = (m_nHttpReqSize + a_stOriginHttpTraffic.m_nHttpReqSize) / 2;
            m_nHttpResSize = (m_nHttpResSize + a_stOriginHttpTraffic.m_nHttpResSize) / 2;
            m_nBodySize = (m_nBodySize + a_stOriginHttpTraffic.m_nBodySize) / 2;
            m_stOriginHttpTrafficResponse.Average(a_stOriginHttpTraffic.m_stOriginHttpTrafficResponse);
        }
    }
    #endregion

    #region ST_UrlBypass
    /// <summary>
    /// Pairs a session counter with client and origin traffic. The client part carries a path, so
    /// both merges also replace that path with the argument's.
    /// </summary>
    public struct ST_HOST_URL_BYPASS
    {
        public long m_nSession;
        public ST_HOST_CLIENT_HTTP_TRAFFIC m_stClientHttpTraffic;
        public ST_HOST_ORIGIN_HTTP_TRAFFIC m_stOriginHttpTraffic;

        /// <summary>
        /// Adds the session count, then merges client and origin traffic through their Sum.
        /// </summary>
        public void Sum(ST_HOST_URL_BYPASS a_stUrlBypass)
        {
            m_nSession += a_stUrlBypass.m_nSession;
            m_stClientHttpTraffic.Sum(a_stUrlBypass.m_stClientHttpTraffic);
            m_stOriginHttpTraffic.Sum(a_stUrlBypass.m_stOriginHttpTraffic);
        }

        /// <summary>
        /// Halves the session count and averages both traffic parts.
        /// </summary>
        public void Average(ST_HOST_URL_BYPASS a_stUrlBypass)
        {
            m_nSession = (m_nSession + a_stUrlBypass.m_nSession) / 2;
            m_stClientHttpTraffic.Average(a_stUrlBypass.m_stClientHttpTraffic);
            m_stOriginHttpTraffic.Average(a_stUrlBypass.m_stOriginHttpTraffic);
        }
    }
    #endregion

    #region ST_HOST_SESSION
    /// <summary>
    /// Five long session counters, merged field by field.
    /// </summary>
    public struct ST_HOST_SESSION
    {
        public long m_nClient;
        public long m_nOrigin;
        public long m_nSslClient;
        public long m_nActiveOrigin;
        public long m_nActiveClient;

        /// <summary>
        /// Adds each counter from the argument, so a default instance leaves all five unchanged.
        /// </summary>
        public void Sum(ST_HOST_SESSION a_stHostSession)
        {
            m_nClient += a_stHostSession.m_nClient;
            m_nOrigin += a_stHostSession.m_nOrigin;
            m_nSslClient += a_stHostSession.m_nSslClient;
            m_nActiveOrigin += a_stHostSession.m_nActiveOrigin;
            m_nActiveClient += a_stHostSession.m_nActiveClient;
        }

        /// <summary>
        /// Averaging three samples by repeated calls weights later samples more heavily. The
        /// sequence a, b, c yields ((a + b) / 2 + c) / 2, roughly a/4 + b/4 + c/2. With 0, 0 and 8
        /// the result is 4, not the three-way mean of about 2.67.
        /// </summary>
        public void Average(ST_HOST_SESSION a_stHostSession)
        {
            m_nClient = (m_nClient + a_stHostSession.m_nClient) / 2;
            m_nOrigin = (m_nOrigin + a_stHostSession.m_nOrigin) / 2;
            m_nSslClient = (m_nSslClient + a_stHostSession.m_nSslClient) / 2;
            m_nActiveOrigin = (m_nActiveOrigin + a_stHostSession.m_nActiveOrigin) / 2;
            m_nActiveClient = (m_nActiveClient + a_stHostSession.m_nActiveClient) / 2;
        }
    }
    #endregion

    #region ST_HOST_FILE
    /// <summary>
    /// Three long file counters merged field by field.
    /// </summary>
    public struct ST_HOST_FILE
    {
        public long m_nTotal;
        public long m_nOpened;
        public long m_nInstance;

        /// <summary>
        /// Adds the total, opened and instance counts from the argument.
        /// </summary>
        public void Sum(ST_HOST_FILE a_stFile)
        {
            m_nTotal += a_stFile.m_nTotal;
            m_nOpened += a_stFile.m_nOpened;
            m_nInstance += a_stFile.m_nInstance;
        }

        /// <summary>
        /// Truncated mean of each of the three counters.
        /// </summary>
        public void Average(ST_HOST_FILE a_stFile)
        {
            m_nTotal = (m_nTotal + a_stFile.m_nTotal) / 2;
            m_nOpened = (m_nOpened + a_stFile.m_nOpened) / 2;
            m_nInstance = (m_nInstance + a_stFile.m_nInstance) / 2;
        }

    }
    #endregion

    #region ST_HOST_CACHED
    /// <summary>
    /// Six long cache-outcome counters, merged field by field.
    /// </summary>
    public struct ST_HOST_CACHED
    {
        public long m_nFileFault;
        public long m_nNew;
        public long m_nHit;
        public long m_nRestore;
        public long m_nWait;
        public long m_nError;

        /// <summary>
        /// Adds all six counters from the argument into this instance.
        /// </summary>
        public void Sum(ST_HOST_CACHED a_stHostCached)
        {
            m_nFileFault += a_stHostCached.m_nFileFault;
            m_nNew += a_stHostCached.m_nNew;
            m_nHit += a_stHostCached.m_nHit;
            m_nRestore += a_stHostCached.m_nRestore;
            m_nWait += a_stHostCached.m_nWait;
            m_nError += a_stHostCached.m_nError;
        }

        /// <summary>
        /// Halves the pairwise sum of each of the six counters, truncating: 9 and 4 give 6.
        /// </summary>
        public void Average(ST_HOST_CACHED a_stHostCached)
        {
            m_nFileFault = (m_nFileFault + a_stHostCached.m_nFileFault) / 2;
            m_nNew = (m_nNew + a_stHostCached.m_nNew) / 2;
            m_nHit = (m_nHit + a_stHostCached.m_nHit) / 2;
            m_nRestore = (m_nRestore + a_stHostCached.m_nRestore) / 2;
            m_nWait = (m_nWait + a_stHostCached.m_nWait) / 2;
            m_nError = (m_nError + a_stHostCached.m_nError) / 2;
        }
    }
    #endregion

    #region ST_HOST_CACHE_FILE_EVENT
    /// <summary>
    /// Five long counters of cache file events, merged field by field.
    /// </summary>
    public struct ST_HOST_CACHE_FILE_EVENT
    {
        public long m_nCreate;
        public long m_nSwap;
        public long m_nErase;
        public long m_nPurge;
        public long m_nExpire;

        /// <summary>
        /// Adds each of the five event counters from the argument.
        /// </summary>
        public void Sum(ST_HOST_CACHE_FILE_EVENT a_stHostFileEvent)
        {
            m_nCreate += a_stHostFileEvent.m_nCreate;
            m_nSwap += a_stHostFileEvent.m_nSwap;
            m_nErase += a_stHostFileEvent.m_nErase;
            m_nPurge += a_stHostFileEvent.m_nPurge;
            m_nExpire += a_stHostFileEvent.m_nExpire;
        }

        /// <summary>
        /// Truncated mean of each of the five event counters.
        /// </summary>
        public void Average(ST_HOST_CACHE_FILE_EVENT a_stHostFileEvent)
        {
            m_nCreate = (m_nCreate + a_stHostFileEvent.m_nCreate) / 2;
            m_nSwap = (m_nSwap + a_stHostFileEvent.m_nSwap) / 2;
            m_nErase = (m_nErase + a_stHostFileEvent.m_nErase) / 2;
            m_nPurge = (m_nPurge + a_stHostFileEvent.m_nPurge) / 2;
            m_nExpire = (m_nExpire + a_stHostFileEvent.m_nExpire) / 2;
        }
    }
    #endregion

    #region UnKnown Virtual Host
    /// <summary>
    /// Not a field of ST_HOST_VIRTUALHOST, so merging host records never touches it. It reuses the
    /// client response type for its status buckets and has its own traffic type without a path.
    /// </summary>
    public struct ST_HOST_UNKNOWN_VIRTUALHOST
    {
        public ST_HOST_UNKNOWN_CLIENTTRAFFIC m_stClientTraffic;
        public ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE m_stClientHttpTrafficResponse;

        /// <summary>
        /// Delegates to the traffic and response Sum methods, in that order.
        /// </summary>
        public void Sum(ST_HOST_UNKNOWN_VIRTUALHOST a_strVirtualHost)
        {
            m_stClientTraffic.Sum(a_strVirtualHost.m_stClientTraffic);
            m_stClientHttpTrafficResponse.Sum(a_strVirtualHost.m_stClientHttpTrafficResponse);
        }

        /// <summary>
        /// Delegates to the traffic and response Average methods, in that order.
        /// </summary>
        public void Average(ST_HOST_UNKNOWN_VIRTUALHOST a_strVirtualHost)
        {
            m_stClientTraffic.Average(a_strVirtualHost.m_stClientTraffic);
            m_stClientHttpTrafficResponse.Average(a_strVirtualHost.m_stClientHttpTrafficResponse);
        }
    }

    /// <summary>
    /// A reduced client traffic record holding only three sizes and SSL figures, with no path,
    /// response time, response buckets or filesystem part.
    /// </summary>
    public struct ST_HOST_UNKNOWN_CLIENTTRAFFIC
    {
        public long m_nHttpReqSize;
        public long m_nHttpResSize;
        public long m_nBodySize;
        public ST_HOST_CLIENT_SSL_TRAFFIC m_stSslTraffic;

        /// <summary>
        /// Adds the three sizes, then merges the SSL counters.
        /// </summary>
        public void Sum(ST_HOST_UNKNOWN_CLIENTTRAFFIC a_stClientTraffic)
        {
            m_nHttpReqSize += a_stClientTraffic.m_nHttpReqSize;
            m_nHttpResSize += a_stClientTraffic.m_nHttpResSize;
            m_nBodySize += a_stClientTraffic.m_nBodySize;
            m_stSslTraffic.Sum(a_stClientTraffic.m_stSslTraffic);
        }

        /// <summary>
        /// Halves the three sizes with truncation, then averages the SSL counters.
        /// </summary>
        public void Average(ST_HOST_UNKNOWN_CLIENTTRAFFIC a_stClientTraffic)
        {
            m_nHttpReqSize = (m_nHttpReqSize + a_stClientTraffic.m_nHttpReqSize) / 2;
            m_nHttpResSize = (m_nHttpResSize + a_stClientTraffic.m_nHttpResSize) / 2;
            m_nBodySize = (m_nBodySize + a_stClientTraffic.m_nBodySize) / 2;
            m_stSslTraffic.Average(a_stClientTraffic.m_stSslTraffic);
        }
    }
    #endregion
    #region ST_HOST_CLIENT_HTTP_TRAFFICS
    /// <summary>
    /// Holds a count, a root entry and an array of per-path client entries.
    /// </summary>
    public struct ST_HOST_CLIENT_HTTP_TRAFFICS
    {
        /// <summary>
        /// Nothing in this struct ties this count to the array length. Sum adds counts without
        /// joining arrays, so merging instances with counts 2 and 3 gives 5 while the array keeps
        /// only this instance's entries.
        /// </summary>
        public int m_nTrafficCount;
        public ST_HOST_CLIENT_HTTP_TRAFFIC m_stClientRootTraffic;
        /// <summary>
        /// A reference-type field inside a struct. Copying the struct copies only the reference, so
        /// the copies share one array and element changes made through either copy show in both.
        /// The default value is null.
        /// </summary>
        public ST_HOST_CLIENT_HTTP_TRAFFIC[] m_stClientTraffics;

        /// <summary>
        /// Combines only the count and the root entry; the per-path array is left as it was on this
        /// instance.
        /// </summary>
        public void Sum(ST_HOST_CLIENT_HTTP_TRAFFICS a_stVirtualHost)
        {
            m_nTrafficCount += a_stVirtualHost.m_nTrafficCount;
            m_stClientRootTraffic.Sum(a_stVirtualHost.m_stClientRootTraffic);
        }

        /// <summary>
        /// Halves the count with truncation and averages the root entry; the array is again left
        /// untouched.
        /// </summary>
        public void Average(ST_HOST_CLIENT_HTTP_TRAFFICS a_stVirtualHost)
        {
            m_nTrafficCount = (m_nTrafficCount + a_stVirtualHost.m_nTrafficCount) / 2;
            m_stClientRootTraffic.Average(a_stVirtualHost.m_stClientRootTraffic);
        }
    }
    #endregion

    #region ST_HOST_VIRTUALHOST
    /// <summary>
    /// Record for one host at one point in time, combining every per-host struct in this file
    /// except the unknown-host ones.
    /// </summary>
    public struct ST_HOST_VIRTUALHOST
    {
        public DateTime m_dtTime;
        public string m_strDomain;
        public long m_nMemory;//memory cache size KB단위
        /// <summary>
        /// Integer ratios. The merges treat them as plain numbers, with no weighting by request or
        /// byte volume.
        /// </summary>
        public int m_nRequestHitRatio;
        public int m_nByteHitRatio;
        public int m_nClientTimeResponse;
        public int m_nClientTimeComplete;
        public int m_nOriginTimeResponse;
        public int m_nOriginTimeComplete;
        public ST_HOST_DISK m_stDisk;
        public ST_HOST_CLIENT_HTTP_TRAFFICS m_stClientHttpTraffics;
        public ST_HOST_ORIGIN_HTTP_TRAFFIC m_stOriginHttpTraffic;
        public ST_HOST_URL_BYPASS m_stUrlBypass;
        public ST_HOST_SESSION m_stSession;
        public ST_HOST_FILE m_stFile;
        public ST_HOST_CACHED m_stCached;
        public ST_HOST_CACHE_FILE_EVENT m_stCacheFileEvent;
        public ST_HOST_FILESYSTEM m_stFileSystem;
        public ST_HOST_DIMS m_stDims;
        public ST_HOST_COMPRESSION m_stCompression;

        /// <summary>
        /// Takes time and domain from the argument and adds memory and the two hit ratios as plain
        /// integers, so 80 and 90 become 170. Each nested struct is then merged through its Sum.
        /// The four client and origin time fields are not touched here and keep this instance's
        /// values; Average is the only method that combines them.
        /// </summary>
        public void Sum(ST_HOST_VIRTUALHOST a_stVirtualHost)
        {
            m_dtTime = a_stVirtualHost.m_dtTime;
            m_strDomain = a_stVirtualHost.m_strDomain;
            m_nMemory += a_stVirtualHost.m_nMemory;
            m_nRequestHitRatio += a_stVirtualHost.m_nRequestHitRatio;
            m_nByteHitRatio += a_stVirtualHost.m_nByteHitRatio;
            m_stFile.Sum(a_stVirtualHost.m_stFile);
            m_stFileSystem.Sum(a_stVirtualHost.m_stFileSystem);
            m_stDisk.Sum(a_stVirtualHost.m_stDisk);
            m_stClientHttpTraffics.Sum(a_stVirtualHost.m_stClientHttpTraffics);
            m_stOriginHttpTraffic.Sum(a_stVirtualHost.m_stOriginHttpTraffic);
            m_stSession.Sum(a_stVirtualHost.m_stSession);
            m_stCached.Sum(a_stVirtualHost.m_stCached);
            m_stCacheFileEvent.Sum(a_stVirtualHost.m_stCacheFileEvent);
            m_stUrlBypass.Sum(a_stVirtualHost.m_stUrlBypass);
            m_stDims.Sum(a_stVirtualHost.m_stDims);
            m_stCompression.Sum(a_stVirtualHost.m_stCompression);
        }

        /// <summary>
        /// Follows the same order as Sum, but halves memory, both ratios and the four time fields
        /// as well. Ratios 80 and 91 give 85, and time and domain again come from the argument.
        /// </summary>
        public void Average(ST_HOST_VIRTUALHOST a_stVirtualHost)
        {
            m_dtTime = a_stVirtualHost.m_dtTime;
            m_strDomain = a_stVirtualHost.m_strDomain;
            m_nMemory = (m_nMemory + a_stVirtualHost.m_nMemory) / 2;
            m_nRequestHitRatio = (m_nRequestHitRatio + a_stVirtualHost.m_nRequestHitRatio) / 2;
            m_nByteHitRatio = (m_nByteHitRatio + a_stVirtualHost.m_nByteHitRatio) / 2;
            m_nClientTimeResponse = (m_nClientTimeResponse + a_stVirtualHost.m_nClientTimeResponse) / 2;
            m_nClientTimeComplete = (m_nClientTimeComplete + a_stVirtualHost.m_nClientTimeComplete) / 2;
            m_nOriginTimeResponse = (m_nOriginTimeResponse + a_stVirtualHost.m_nOriginTimeResponse) / 2;
            m_nOriginTimeComplete = (m_nOriginTimeComplete + a_stVirtualHost.m_nOriginTimeComplete) / 2;
            m_stFile.Average(a_stVirtualHost.m_stFile);
            m_stFileSystem.Average(a_stVirtualHost.m_stFileSystem);
            m_stDisk.Average(a_stVirtualHost.m_stDisk);
            m_stClientHttpTraffics.Average(a_stVirtualHost.m_stClientHttpTraffics);
            m_stOriginHttpTraffic.Average(a_stVirtualHost.m_stOriginHttpTraffic);
            m_stSession.Average(a_stVirtualHost.m_stSession);
            m_stCached.Average(a_stVirtualHost.m_stCached);
            m_stCacheFileEvent.Average(a_stVirtualHost.m_stCacheFileEvent);
            m_stUrlBypass.Average(a_stVirtualHost.m_stUrlBypass);
            m_stDims.Average(a_stVirtualHost.m_stDims);
            m_stCompression.Average(a_stVirtualHost.m_stCompression);
        }
    }
    #endregion

    #region ST_HOST_FILESYSTEM
    /// <summary>
    /// Host-level filesystem figures, separate from the per-path ST_HOST_CLIENT_FILESYSTEM. Its hit
    /// ratios, like the host's, are added by Sum and halved by Average.
    /// </summary>
    public struct ST_HOST_FILESYSTEM
    {
        /// <summary>
        /// Statistics for each virtual host configured in Avatar 
        /// </summary>
        public int m_nSession;
        /// <summary>
        /// The only long field here; the three int fields bound their merged totals to int range.
        /// </summary>
        public long m_lOutBound;
        public int m_nByteHitRatio;
        public int m_nRequestHitRatio;

        /// <summary>
        /// Adds session, outbound and both ratios, so two ratios of 50 become 100.
        /// </summary>
        public void Sum(ST_HOST_FILESYSTEM a_stFileSystem)
        {
            m_nSession += a_stFileSystem.m_nSession;
            m_lOutBound += a_stFileSystem.m_lOutBound;
            m_nByteHitRatio += a_stFileSystem.m_nByteHitRatio;
            m_nRequestHitRatio += a_stFileSystem.m_nRequestHitRatio;
        }

        /// <summary>
        /// Halves each pair with truncation; ratios 50 and 51 give 50.
        /// </summary>
        public void Average(ST_HOST_FILESYSTEM a_stFileSystem)
        {
            m_nSession = (m_nSession + a_stFileSystem.m_nSession) / 2;
            m_lOutBound = (m_lOutBound + a_stFileSystem.m_lOutBound) / 2;
            m_nByteHitRatio = (m_nByteHitRatio + a_stFileSystem.m_nByteHitRatio) / 2;
            m_nRequestHitRatio = (m_nRequestHitRatio + a_stFileSystem.m_nRequestHitRatio) / 2;
        }
    }
    #endregion

    #region ST_HOST_CLIENT_FILESYSTEM
    /// <summary>
    /// Three per-path int counters merged field by field. The type is nested only in
    /// ST_HOST_CLIENT_HTTP_TRAFFIC.
    /// </summary>
    public struct ST_HOST_CLIENT_FILESYSTEM
    {
        public int m_nGetAttrCount;
        public int m_nOpenCount;
        public int m_nReadCount;

        /// <summary>
        /// Adds the three counters from the argument.
        /// </summary>
        public void Sum(ST_HOST_CLIENT_FILESYSTEM a_stClientFileSystem)
        {
            m_nGetAttrCount += a_stClientFileSystem.m_nGetAttrCount;
            m_nOpenCount += a_stClientFileSystem.m_nOpenCount;
            m_nReadCount += a_stClientFileSystem.m_nReadCount;
        }
        /// <summary>
        /// Truncated mean of each of the three counters.
        /// </summary>
        public void Average(ST_HOST_CLIENT_FILESYSTEM a_stClientFileSystem)
        {
            m_nGetAttrCount = (m_nGetAttrCount + a_stClientFileSystem.m_nGetAttrCount) / 2;
            m_nOpenCount = (m_nOpenCount + a_stClientFileSystem.m_nOpenCount) / 2;
            m_nReadCount = (m_nReadCount + a_stClientFileSystem.m_nReadCount) / 2;
        }

    }
    #endregion

    #region ST_HOST_DIMS
    /// <summary>
    /// Four int outcome counters plus three fields named as averages, all merged with the same
    /// arithmetic.
    /// </summary>
    public struct ST_HOST_DIMS
    {
        public int m_nRequests;
        public int m_nConverted;
        public int m_nFailed;
        public int m_nNotModified;
        public int m_nAvgSrcSize;
        public int m_nAvgDestSize;
        public int m_nAvgTime;

        /// <summary>
        /// The three m_nAvg fields are added like the counters. Merging values 100 and 300 leaves
        /// 400 in such a field, whereas Average on the same pair gives 200.
        /// </summary>
        public void Sum(ST_HOST_DIMS a_stDims)
        {
            m_nRequests += a_stDims.m_nRequests;
            m_nConverted += a_stDims.m_nConverted;
            m_nFailed += a_stDims.m_nFailed;
            m_nNotModified += a_stDims.m_nNotModified;
            m_nAvgSrcSize += a_stDims.m_nAvgSrcSize;
            m_nAvgDestSize += a_stDims.m_nAvgDestSize;
            m_nAvgTime += a_stDims.m_nAvgTime;
        }
        /// <summary>
        /// Replaces each of the seven fields with the truncated mean of the pair, forming the int
        /// sum before halving.
        /// </summary>
        public void Average(ST_HOST_DIMS a_stDims)
        {
            m_nRequests = (m_nRequests + a_stDims.m_nRequests) / 2;
            m_nConverted = (m_nConverted + a_stDims.m_nConverted) / 2;
            m_nFailed = (m_nFailed + a_stDims.m_nFailed) / 2;
            m_nNotModified = (m_nNotModified + a_stDims.m_nNotModified) / 2;
            m_nAvgSrcSize = (m_nAvgSrcSize + a_stDims.m_nAvgSrcSize) / 2;
            m_nAvgDestSize = (m_nAvgDestSize + a_stDims.m_nAvgDestSize) / 2;
            m_nAvgTime = (m_nAvgTime + a_stDims.m_nAvgTime) / 2;
        }
    }
    #endregion
}
