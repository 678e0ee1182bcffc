/*
 * Appends log data to files under a Temp folder next to the executable. Free text goes to
 * Temp\XMLLog, and host statistics go to CSV files in Temp\CSVLog, in a subfolder named after the
 * given IP address. Each write method creates any missing folders and appends to the file. When
 * the file does not exist yet, it creates it and, for the CSV files, writes header lines first,
 * then adds its rows. Exceptions are printed to the console rather than thrown, and the writer is
 * closed after the try block whether or not writing succeeded. The two CSV writers turn an array
 * of host statistics into one comma-separated row per host on each call.
 */
using System;
using System.IO;

namespace miroLio
{
    public class CLogWriter
    {
        string m_strDirTempPath;
        string m_strDirXMLLogPath;
        string m_strDirCSVLogPath;

        public CLogWriter()
        {
            // Application.StartupPath is the folder of the executable, so the logs follow the
            // installation rather than the current directory.
            m_strDirTempPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "Temp");
            m_strDirXMLLogPath = Path.Combine(m_strDirTempPath, "XMLLog");
            m_strDirCSVLogPath = Path.Combine(m_strDirTempPath, "CSVLog");
        }

        /// <summary>
        /// Writes a_strData followed by a newline to the named file in the XMLLog folder, creating
        /// Temp and XMLLog first when they are absent.
        /// </summary>
        public void FileWrite(string a_strFileName, string a_strData)
        {
            StreamWriter sw = null;
            string strPath = Path.Combine(m_strDirXMLLogPath, a_strFileName);
            try
            {
                if (Directory.Exists(m_strDirTempPath) == false)
                {
                    Directory.CreateDirectory(m_strDirTempPath);
                }
                if (Directory.Exists(m_strDirXMLLogPath) == false)
                {
                    Directory.CreateDirectory(m_strDirXMLLogPath);
                }

                // An existing file is appended to and a missing one is created, so earlier content
                // is never overwritten.
                if (File.Exists(strPath) == true)
                {
                    sw = File.AppendText(strPath);
                }
                else
                {
                    sw = new StreamWriter(strPath);
                }
                sw.WriteLine(a_strData);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CLogWriter : " + e.Message);
            }

            // Close sits outside the try so the file handle is released even when writing threw.
            // sw stays null if opening the file failed.
            if (sw != null)
            {
                sw.Close();
            }
        }

        /// <summary>
        /// Logs memory-pool totals per host. A new file first gets two header lines per host: group
        /// names, then item types. Every call then appends one row of m_nTotalCount values per
        /// host, in the order Small, Mid, Spec.
        /// </summary>
        public void MemoPoolWrite(string a_strFileName, ST_HOST_STATISTICS[] a_arHostStatistics, string a_strIPAddress)
        {
            StreamWriter sw = null;
            string strIPPath = Path.Combine(m_strDirCSVLogPath, a_strIPAddress);
            string strPath = Path.Combine(strIPPath, a_strFileName);

            try
            {
                if (Directory.Exists(m_strDirTempPath) == false)
                {
                    Directory.CreateDirectory(m_strDirTempPath);
                }
                if (Directory.Exists(m_strDirCSVLogPath) == false)
                {
                    Directory.CreateDirectory(m_strDirCSVLogPath);
                }
                if (Directory.Exists(strIPPath) == false)
                {
                    Directory.CreateDirectory(strIPPath);
                }

                if (File.Exists(strPath) == true)
                {
                    sw = File.AppendText(strPath);
                }
                else
                {
                    sw = new StreamWriter(strPath);
                    foreach(ST_HOST_STATISTICS stHostStatistics in a_arHostStatistics)
                    {
                        string strHeaderLine = string.Empty;
                        string strTypeLine = string.Empty;

                        if (stHostStatistics.m_stHostData.m_stMemoryPool.m_arSmall.Length > 0)
                        {
                            strHeaderLine += "Small";
                        }
                        foreach (var innerItem in stHostStatistics.m_stHostData.m_stMemoryPool.m_arSmall)
                        {
                            strTypeLine += string.Format("{0},", innerItem.m_nType);
                            strHeaderLine += ",";
                        }

                        if (stHostStatistics.m_stHostData.m_stMemoryPool.m_arMid.Length > 0)
                        {
                            strHeaderLine += "Mid";
                        }
                        foreach (var innerItem in stHostStatistics.m_stHostData.m_stMemoryPool.m_arMid)
                        {
                            strTypeLine += string.Format("{0},", innerItem.m_nType);
                            strHeaderLine += ",";
                        }

                        if (stHostStatistics.m_stHostData.m_stMemoryPool.m_arSpec.Length > 0)
                        {
                            strHeaderLine += "Spec";
                        }
                        foreach (var innerItem in stHostStatistics.m_stHostData.m_stMemoryPool.m_arSpec)
                        {
                            strTypeLine += string.Format("{0},", innerItem.m_nType);
                            strHeaderLine += ",";
                        }
                        sw.WriteLine(strHeaderLine);
                        sw.WriteLine(strTypeLine);
                    }
                }

                // Data rows are written on every call, whether the file is new or not, one per
                // host in array order.
                foreach (ST_HOST_STATISTICS stHostStatistics in a_arHostStatistics)
                {
                    string strLine = string.Empty;

                    foreach (var innerItem in stHostStatistics.m_stHostData.m_stMemoryPool.m_arSmall)
                    {
                        strLine += string.Format("{0},", innerItem.m_nTotalCount);
                    }
                    foreach (var innerItem in stHostStatistics.m_stHostData.m_stMemoryPool.m_arMid)
                    {
                        strLine += string.Format("{0},", innerItem.m_nTotalCount);
                    }
                    foreach (var innerItem in stHostStatistics.m_stHostData.m_stMemoryPool.m_arSpec)
                    {
                        strLine += string.Format("{0},", innerItem.m_nTotalCount);
                    }
                    // Only data rows have their trailing comma trimmed. With the example above a
                    // row reads 40,12,9 while the two header lines keep their final comma.
                    sw.WriteLine(strLine.TrimEnd(','));
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CLogWriter : " + e.Message);
            }

            if (sw != null)
            {
                sw.Close();
            }
        }

        /// <summary>
        /// Logs one wide statistics row per host to the per-IP CSV file, writing the header only
        /// when the file is created. The section labels Client, Origin, SSL, File, Event and Disk
        /// have no values of their own. Each string below that opens one of these sections
        /// therefore starts with a comma, which leaves the label's column empty and keeps every
        /// value under its heading.
        /// </summary>
        public void FileWrite(string a_strFileName, ST_HOST_STATISTICS[] a_arHostStatistics, string a_strIPAddress)
        {
            StreamWriter sw = null;
            string strIPPath = Path.Combine(m_strDirCSVLogPath, a_strIPAddress);
            string strPath = Path.Combine(strIPPath, a_strFileName);

            try
            {
                if (Directory.Exists(m_strDirTempPath) == false)
                {
                    Directory.CreateDirectory(m_strDirTempPath);
                }
                if (Directory.Exists(m_strDirCSVLogPath) == false)
                {
                    Directory.CreateDirectory(m_strDirCSVLogPath);
                }
                if (Directory.Exists(strIPPath) == false)
                {
                    Directory.CreateDirectory(strIPPath);
                }

                if (File.Exists(strPath) == true)
                {
                    sw = File.AppendText(strPath);
                }
                else
                {
                    sw = new StreamWriter(strPath);
                    string strtmp = "Date,Time,Kernel,User,Idle,Client,Time(R),Time(C),Req,Res,Body,2xx,3xx,4xx,5xx,Session,Origin,Time(R),Time(C),Req,Res,Body,2xx,3xx,4xx,5xx,CT,RT,Session,SSL,In,Out,Session,Hit Ratio,Socket(In),Socket(Out),File,Instance,Create,Open,Read,Write,Delete,Wait,Event,Create,Swap,Erase,Purge,Expire,Disk,Read,Write,VSZ Peak,VSZ Size,RSS,Free,Pool,Used";
                    sw.WriteLine(strtmp);
                }

                foreach (ST_HOST_STATISTICS stHostStatistics in a_arHostStatistics)
                {
                    // Traffic, session, file, disk and cache-event figures are summed over every
                    // virtual host with Sum. CPU, socket, memory and waiting-file figures come
                    // straight from the host-wide data.
                    ST_HOST_VIRTUALHOST stSumVirtualHost = new ST_HOST_VIRTUALHOST();
                    ST_HOST_SYSTEM_RESOURCE_CPU stSystemCPU = stHostStatistics.m_stHostData.m_stSystemResource.m_stSystemCPU;
                    ST_HOST_SOCKET stSocket = stHostStatistics.m_stHostData.m_stSocket;
                    ST_HOST_SESSION stSession;
                    ST_HOST_WAITINGFILES2WRITE stWaitingFiles2Write = stHostStatistics.m_stHostData.m_stWaitingFiles2Write;

                    ST_HOST_CLIENT_HTTP_TRAFFIC stClientSumHttpTraffic;
                    ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE stClientHttpTrafficResponse;
                    ST_HOST_ORIGIN_HTTP_TRAFFIC stOriginSumHttpTraffic;
                    ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE stOriginHttpTrafficResponse;
                    int nOriginHitResult;
                    double dOriginHitRatio;
                    long nMemSize;
                    long nMemUsed;

                    foreach (var innerItem in stHostStatistics.m_stVirtualHosts)
                    {                        
                        stSumVirtualHost.Sum(innerItem);
                    }

                    stSession = stSumVirtualHost.m_stSession;

                    stClientSumHttpTraffic = stSumVirtualHost.m_stClientHttpTraffics.m_stClientRootTraffic;
                    stClientHttpTrafficResponse = stClientSumHttpTraffic.m_stClientHttpTrafficResponse;

                    stOriginSumHttpTraffic = stSumVirtualHost.m_stOriginHttpTraffic;
                    stOriginHttpTrafficResponse = stOriginSumHttpTraffic.m_stOriginHttpTrafficResponse;
                    nOriginHitResult = stClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx.m_nCount - stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode2xx.m_nCount;
                    if (stClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx.m_nCount != 0 && nOriginHitResult > 0)
                    {
                        dOriginHitRatio = (double)nOriginHitResult / stClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx.m_nCount;
                    }

                    // Pool size and usage are the totals of the Small, Mid and Spec pools.
                    nMemSize = 0;
                    nMemUsed = 0;

                    nMemSize += stHostStatistics.m_stHostData.m_stMemoryPool.m_nSmallTotalPool;
                    nMemSize += stHostStatistics.m_stHostData.m_stMemoryPool.m_nMidTotalPool;
                    nMemSize += stHostStatistics.m_stHostData.m_stMemoryPool.m_nSpecTotalPool;

                    nMemUsed += stHostStatistics.m_stHostData.m_stMemoryPool.m_nSmallUsePool;
                    nMemUsed += stHostStatistics.m_stHostData.m_stMemoryPool.m_nMidUsePool;
                    nMemUsed += stHostStatistics.m_stHostData.m_stMemoryPool.m_nSpecUsePool;

                    // Date and time are taken at the moment of writing, not from the statistics.
                    // The comma inside the format splits them into the Date and Time columns.
                    string strDate = string.Format("{0:yyyy-MM-dd,HH:mm:ss},", DateTime.Now);
                    // Divides each CPU value by 100 and rounds it, and the User column holds user
                    // plus kernel. Example: kernel 1260 and user 3000 give 13 in Kernel and 43 in
                    // User.
                    string strCPU = string.Format("{0},{1},{2},", Math.Round((double)(stSystemCPU.m_nKernel) / 100), Math.Round((double)((stSystemCPU.m_nUser + stSystemCPU.m_nKernel)) / 100), Math.Round((double)(stSystemCPU.m_nIdle) / 100));
                    string strClient = string.Format(",{0},{1},{2},{3},{4},", stHostStatistics.m_stHostData.m_nClientTimeResponse, stHostStatistics.m_stHostData.m_nClientTimeComplete, stClientSumHttpTraffic.m_nHttpReqSize, stClientSumHttpTraffic.m_nHttpResSize, stClientSumHttpTraffic.m_nBodySize);
                    string strClientRes = string.Format("{0},{1},{2},{3},", stClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx.m_nCount, stClientHttpTrafficResponse.m_stClientHttpTrafficCode3xx.m_nCount, stClientHttpTrafficResponse.m_stClientHttpTrafficCode4xx.m_nCount, stClientHttpTrafficResponse.m_stClientHttpTrafficCode5xx.m_nCount);
                    string strClientSession = string.Format("{0},", stSession.m_nClient);

                    string strOrigin = string.Format(",{0},{1},{2},{3},{4},", stHostStatistics.m_stHostData.m_nOriginTimeResponse, stHostStatistics.m_stHostData.m_nOriginTimeComplete, stOriginSumHttpTraffic.m_nHttpReqSize, stOriginSumHttpTraffic.m_nHttpResSize, stOriginSumHttpTraffic.m_nBodySize);
                    // Besides the 2xx to 5xx counts, this fills the CT and RT columns with the
                    // connect and receive timeout counts.
                    string strOriginRes = string.Format("{0},{1},{2},{3},{4},{5},", stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode2xx.m_nCount, stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode3xx.m_nCount, stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode4xx.m_nCount, stOriginHttpTrafficResponse.m_stOriginHttpTrafficCode5xx.m_nCount, stOriginHttpTrafficResponse.m_nConnectTimeout, stOriginHttpTrafficResponse.m_nReceiveTimeout);
                    string strOriginSession = string.Format("{0},", stSession.m_nOrigin);

                    string strSSL = string.Format(",{0},{1},{2},", stClientSumHttpTraffic.m_stSslTraffic.m_nSslRecvSize, stClientSumHttpTraffic.m_stSslTraffic.m_nSslSendSize, stSession.m_nSslClient);

                    // The hit-ratio value is divided by 1000 before it is written.
                    string strHitRate = string.Format("{0},", stHostStatistics.m_stHostData.m_nRequestHitRatio / 1000);

                    string strSocket = string.Format("{0},{1},", stSocket.m_nIn, stSocket.m_nOut);

                    string strFile = string.Format(",{0},{1},{2},{3},{4},{5},{6},", stSumVirtualHost.m_stFile.m_nInstance, stSumVirtualHost.m_stDisk.m_nCreateCount, stSumVirtualHost.m_stDisk.m_nOpenCount, stSumVirtualHost.m_stDisk.m_nReadCount, stSumVirtualHost.m_stDisk.m_nWriteCount, stSumVirtualHost.m_stDisk.m_nDeleteCount, stWaitingFiles2Write.m_nWaitingFiles2Write);
                    string strFileEvent = string.Format(",{0},{1},{2},{3},{4},", stSumVirtualHost.m_stCacheFileEvent.m_nCreate, stSumVirtualHost.m_stCacheFileEvent.m_nSwap, stSumVirtualHost.m_stCacheFileEvent.m_nErase, stSumVirtualHost.m_stCacheFileEvent.m_nPurge, stSumVirtualHost.m_stCacheFileEvent.m_nExpire);
                    string strIOSize = string.Format(",{0},{1},", stSumVirtualHost.m_stDisk.m_nReadSize, stSumVirtualHost.m_stDisk.m_nWriteSize);

                    // Process memory figures are divided by 1024 once, and system free memory and
                    // the pool totals twice. nMemSize and nMemUsed are long, so their division
                    // truncates: a pool total of 5767168 becomes 5.
                    string strMEM = string.Format("{0},{1},{2},{3},{4},{5},", stHostStatistics.m_stHostData.m_stProcessMemory.m_nPeak / 1024, stHostStatistics.m_stHostData.m_stProcessMemory.m_nSize / 1024, stHostStatistics.m_stHostData.m_stProcessMemory.m_nRss / 1024, stHostStatistics.m_stHostData.m_stMemory.m_nSystemFree / 1024 / 1024, nMemSize / 1024 / 1024, nMemUsed / 1024 / 1024);

                    // Sections are written in header order, and only the last one uses WriteLine,
                    // which ends the host's row.
                    sw.Write(strDate);
                    sw.Write(strCPU);
                    sw.Write(strClient);
                    sw.Write(strClientRes);
                    sw.Write(strClientSession);                    

                    sw.Write(strOrigin);
                    sw.Write(strOriginRes);
                    sw.Write(strOriginSession);                    

                    sw.Write(strSSL);

                    sw.Write(strHitRate);

                    sw.Write(strSocket);
                    sw.Write(strFile);
                    sw.Write(strFileEvent);
                    sw.Write(strIOSize);
                    sw.WriteLine(strMEM);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CLogWriter : " + e.Message);
            }

            if (sw != null)
            {
                sw.Close();
            }
        }
    }
}
