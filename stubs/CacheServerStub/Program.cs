// Stand-in for the monitored cache server, for trying and testing TelsaTia where no cache server
// exists. It is not the real server: a small HTTP/1.1 server on 127.0.0.1 that answers
//   GET /monitoring/realtime?type=xml&extra=on  with one <Host> report of figures it measures itself,
//   GET /conf/server.xml, /conf/vhosts.xml and /conf/FILE.txt?vhost=NAME  from its settings folder,
//   any other GET whose Host header names a virtual host of conf/vhosts.xml  with a small text page.
// Usage: mono CacheServerStub.exe PORT [SETTINGS_FOLDER]   (the folder defaults to conf/ beside the exe)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace CacheServerStub
{
    // A pool of equal-sized buffers that the connections really rent and return; the report shows
    // its counts as one memory-pool entry.
    class BufferPool
    {
        public readonly int m_nType;
        private readonly Stack<byte[]> m_stkFree = new Stack<byte[]>();
        private int m_nTotal;

        public BufferPool(int a_nType) { m_nType = a_nType; }

        public byte[] Rent()
        {
            lock (m_stkFree)
            {
                if (m_stkFree.Count > 0) return m_stkFree.Pop();
                m_nTotal++;
            }
            return new byte[m_nType];
        }

        public void Return(byte[] a_arBuffer) { lock (m_stkFree) m_stkFree.Push(a_arBuffer); }

        public string ToXml(string a_strName)
        {
            lock (m_stkFree)
                return string.Format("<{0}><Pool Type='{1}' TotalCount='{2}' UseCount='{3}' RemainCount='{4}' /></{0}>",
                    a_strName, m_nType, m_nTotal, m_nTotal - m_stkFree.Count, m_stkFree.Count);
        }
    }

    // One answered request of a virtual host (or of an unknown host when m_strVhost is null).
    struct ServedRequest
    {
        public DateTime m_dtTime;
        public string m_strVhost;
        public long m_nReqHeaderSize, m_nReqBodySize, m_nResHeaderSize, m_nResBodySize;
        public int m_nCode;
        public int m_nTimeRes, m_nTimeComplete;
    }

    class Connection
    {
        public string m_strVhost;
    }

    class Program
    {
        static readonly DateTime s_dtStart = DateTime.Now;
        static string s_strConfPath;
        static string[] s_arVhosts;
        static readonly List<ServedRequest> s_lstServed = new List<ServedRequest>();
        static readonly List<Connection> s_lstConnections = new List<Connection>();
        static readonly BufferPool s_RecvPool = new BufferPool(4096);
        static readonly BufferPool s_SendPool = new BufferPool(65536);
        static int s_nAccepted, s_nClosed;
        static long[] s_arLastCpu;

        static void Main(string[] args)
        {
            int nPort = int.Parse(args[0]);
            s_strConfPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf");
            XmlDocument xmlVhosts = new XmlDocument();
            xmlVhosts.Load(Path.Combine(s_strConfPath, "vhosts.xml"));
            s_arVhosts = xmlVhosts.SelectNodes("//Vhost/@Name").Cast<XmlNode>().Select(n => n.Value).ToArray();
            s_arLastCpu = ReadCpu();

            TcpListener listener = new TcpListener(IPAddress.Loopback, nPort);
            listener.Start();
            Console.WriteLine("CacheServerStub listening on 127.0.0.1:{0}, virtual hosts: {1}", nPort, string.Join(", ", s_arVhosts));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Interlocked.Increment(ref s_nAccepted);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient a_Client)
        {
            Connection conn = new Connection();
            lock (s_lstConnections) s_lstConnections.Add(conn);
            byte[] arRecv = s_RecvPool.Rent();
            try
            {
                NetworkStream stream = a_Client.GetStream();
                int nFilled = 0;
                while (true)
                {
                    int nHeaderEnd;
                    while ((nHeaderEnd = IndexOfHeaderEnd(arRecv, nFilled)) < 0)
                    {
                        if (nFilled == arRecv.Length) return;
                        int nRead = stream.Read(arRecv, nFilled, arRecv.Length - nFilled);
                        if (nRead <= 0) return;
                        nFilled += nRead;
                    }
                    DateTime dtBegin = DateTime.Now;
                    string[] arLines = Encoding.ASCII.GetString(arRecv, 0, nHeaderEnd).Split(new[] { "\r\n" }, StringSplitOptions.None);
                    Dictionary<string, string> dicHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string strLine in arLines.Skip(1))
                    {
                        int nColon = strLine.IndexOf(':');
                        if (nColon > 0) dicHeaders[strLine.Substring(0, nColon).Trim()] = strLine.Substring(nColon + 1).Trim();
                    }
                    string strLength;
                    int nBody = dicHeaders.TryGetValue("Content-Length", out strLength) ? int.Parse(strLength) : 0;
                    int nConsumed = nHeaderEnd + 4;
                    // The request body is read and dropped; only its size is counted.
                    for (int nLeft = nBody - (nFilled - nConsumed); nLeft > 0; )
                    {
                        int nRead = stream.Read(arRecv, 0, Math.Min(nLeft, arRecv.Length));
                        if (nRead <= 0) return;
                        nLeft -= nRead;
                        nFilled = nConsumed = 0;
                    }
                    nConsumed = Math.Min(nConsumed + nBody, nFilled);
                    Buffer.BlockCopy(arRecv, nConsumed, arRecv, 0, nFilled - nConsumed);
                    nFilled -= nConsumed;

                    string[] arRequest = arLines[0].Split(' ');
                    string strHost;
                    dicHeaders.TryGetValue("Host", out strHost);
                    int nCode;
                    string strContentType;
                    byte[] arBody = Answer(arRequest.Length > 1 ? arRequest[1] : "/", (strHost ?? "").Split(':')[0], conn, out nCode, out strContentType);
                    bool bClose = dicHeaders.TryGetValue("Connection", out strLength) && strLength.Equals("close", StringComparison.OrdinalIgnoreCase);
                    byte[] arHeader = Encoding.ASCII.GetBytes(string.Format(
                        "HTTP/1.1 {0} {1}\r\nServer: CacheServerStub\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: {4}\r\n\r\n",
                        nCode, nCode == 200 ? "OK" : "Not Found", strContentType, arBody.Length, bClose ? "close" : "keep-alive"));
                    int nTimeRes = (int)(DateTime.Now - dtBegin).TotalMilliseconds;
                    stream.Write(arHeader, 0, arHeader.Length);
                    byte[] arSend = s_SendPool.Rent();
                    try
                    {
                        for (int nOffset = 0; nOffset < arBody.Length; nOffset += arSend.Length)
                        {
                            int nCount = Math.Min(arSend.Length, arBody.Length - nOffset);
                            Buffer.BlockCopy(arBody, nOffset, arSend, 0, nCount);
                            stream.Write(arSend, 0, nCount);
                        }
                    }
                    finally
                    {
                        s_SendPool.Return(arSend);
                    }
                    Console.WriteLine("{0:HH:mm:ss} {1} {2} {3}", DateTime.Now, strHost, arLines[0], nCode);
                    if (conn.m_strVhost != null || nCode == 404 && !IsOwnPath(arRequest[1]))
                    {
                        ServedRequest stServed = new ServedRequest();
                        stServed.m_dtTime = DateTime.Now;
                        stServed.m_strVhost = conn.m_strVhost;
                        stServed.m_nReqHeaderSize = nHeaderEnd + 4;
                        stServed.m_nReqBodySize = nBody;
                        stServed.m_nResHeaderSize = arHeader.Length;
                        stServed.m_nResBodySize = arBody.Length;
                        stServed.m_nCode = nCode;
                        stServed.m_nTimeRes = nTimeRes;
                        stServed.m_nTimeComplete = (int)(DateTime.Now - dtBegin).TotalMilliseconds;
                        lock (s_lstServed) s_lstServed.Add(stServed);
                    }
                    if (bClose) return;
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                s_RecvPool.Return(arRecv);
                lock (s_lstConnections) s_lstConnections.Remove(conn);
                Interlocked.Increment(ref s_nClosed);
                a_Client.Close();
            }
        }

        static bool IsOwnPath(string a_strPath)
        {
            return a_strPath.StartsWith("/monitoring/") || a_strPath.StartsWith("/conf/");
        }

        static int IndexOfHeaderEnd(byte[] a_arData, int a_nLength)
        {
            for (int i = 0; i + 3 < a_nLength; i++)
                if (a_arData[i] == '\r' && a_arData[i + 1] == '\n' && a_arData[i + 2] == '\r' && a_arData[i + 3] == '\n') return i;
            return -1;
        }

        static byte[] Answer(string a_strTarget, string a_strHost, Connection a_Conn, out int a_nCode, out string a_strContentType)
        {
            string[] arTarget = a_strTarget.Split(new[] { '?' }, 2);
            string strPath = Uri.UnescapeDataString(arTarget[0]);
            Dictionary<string, string> dicQuery = new Dictionary<string, string>();
            if (arTarget.Length > 1)
                foreach (string strPair in arTarget[1].Split('&'))
                {
                    string[] arPair = strPair.Split(new[] { '=' }, 2);
                    dicQuery[Uri.UnescapeDataString(arPair[0])] = arPair.Length > 1 ? Uri.UnescapeDataString(arPair[1]) : "";
                }

            a_nCode = 200;
            a_strContentType = "text/plain; charset=utf-8";
            a_Conn.m_strVhost = null;
            if (s_arVhosts.Contains(a_strHost))
            {
                a_Conn.m_strVhost = a_strHost;
                return Encoding.UTF8.GetBytes(string.Format("{0} served {1} at {2:yyyy-MM-dd HH:mm:ss}\n", a_strHost, strPath, DateTime.Now));
            }
            if (strPath == "/monitoring/realtime")
            {
                a_strContentType = "text/xml; charset=utf-8";
                return Encoding.UTF8.GetBytes(Report());
            }
            if (strPath.StartsWith("/conf/"))
            {
                string strFile = strPath.Substring("/conf/".Length);
                string strVhost;
                string strFilePath = null;
                if (dicQuery.TryGetValue("vhost", out strVhost))
                {
                    if (s_arVhosts.Contains(strVhost) && strFile.EndsWith(".txt")) strFilePath = Path.Combine(s_strConfPath, strVhost, strFile);
                }
                else if (strFile == "server.xml" || strFile == "vhosts.xml")
                {
                    strFilePath = Path.Combine(s_strConfPath, strFile);
                }
                if (strFilePath != null && strFile.IndexOfAny(new[] { '/', '\\' }) < 0 && File.Exists(strFilePath))
                {
                    if (strFile.EndsWith(".xml")) a_strContentType = "text/xml; charset=utf-8";
                    return File.ReadAllBytes(strFilePath);
                }
            }
            a_nCode = 404;
            return Encoding.UTF8.GetBytes("404 Not Found\n");
        }

        #region Report

        static string Report()
        {
            DateTime dtNow = DateTime.Now;
            ServedRequest[] arLastSecond;
            lock (s_lstServed)
            {
                s_lstServed.RemoveAll(r => r.m_dtTime < dtNow.AddSeconds(-10));
                arLastSecond = s_lstServed.Where(r => r.m_dtTime > dtNow.AddSeconds(-1)).ToArray();
            }
            string[] arConnVhosts;
            lock (s_lstConnections) arConnVhosts = s_lstConnections.Select(c => c.m_strVhost).ToArray();

            Dictionary<string, long> dicMem = ReadKeyValues("/proc/meminfo");
            Dictionary<string, long> dicSelf = ReadKeyValues("/proc/self/status");
            long[] arCpu = ReadCpu();
            long[] arDelta = arCpu.Zip(s_arLastCpu, (a, b) => a - b).ToArray();
            s_arLastCpu = arCpu;
            long nCpuTotal = Math.Max(1, arDelta.Sum());
            ServedRequest[] arAll = arLastSecond.Where(r => r.m_strVhost != null).ToArray();
            ServedRequest[] arUnknown = arLastSecond.Where(r => r.m_strVhost == null).ToArray();

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<Host Version='stub-1.0' Name='{0}' Status='Healthy' Uptime='{1}' ClientResTotalTimeRes='{2}' ClientResTotalTimeComplete='{3}'>",
                System.Security.SecurityElement.Escape(Environment.MachineName), (int)(dtNow - s_dtStart).TotalSeconds, Average(arAll, r => r.m_nTimeRes), Average(arAll, r => r.m_nTimeComplete));
            sb.Append("<Extra>");
            sb.AppendFormat("<Memory SystemFree='{0}' Secured='0' CacheLimit='0' />", Get(dicMem, "MemFree") * 1024);
            sb.AppendFormat("<UnknownVirtualHost><ClientTraffic>{0}</ClientTraffic>{1}</UnknownVirtualHost>", Sizes(arUnknown), Responses("HttpResponse", arUnknown));
            sb.AppendFormat("<SystemResource><CPU><Kernel>{0}</Kernel><User>{1}</User><Idle>{2}</Idle></CPU><Memory><Total>{3}</Total><Free>{4}</Free></Memory></SystemResource>",
                // CPU shares in hundredths of a percent.
                (arDelta[2] + arDelta[5] + arDelta[6]) * 10000 / nCpuTotal, (arDelta[0] + arDelta[1]) * 10000 / nCpuTotal, (arDelta[3] + arDelta[4]) * 10000 / nCpuTotal,
                Get(dicMem, "MemTotal") * 1024, Get(dicMem, "MemFree") * 1024);
            sb.AppendFormat("<MemoryPool>{0}{1}</MemoryPool>", s_RecvPool.ToXml("Small"), s_SendPool.ToXml("Mid"));
            sb.AppendFormat("<ProcessMemory Peak='{0}' Size='{1}' RSS='{2}' />", Get(dicSelf, "VmPeak"), Get(dicSelf, "VmSize"), Get(dicSelf, "VmRSS"));
            sb.Append("</Extra>");
            sb.AppendFormat("<System><ServerSocket Total='{0}' Closed='{1}' Accepted='{2}' Established='{3}' /></System>",
                s_nAccepted, s_nClosed, s_nAccepted, arConnVhosts.Length);
            foreach (string strVhost in s_arVhosts)
            {
                ServedRequest[] arServed = arAll.Where(r => r.m_strVhost == strVhost).ToArray();
                sb.AppendFormat("<VirtualHost Name='{0}' ClientResTotalTimeRes='{1}' ClientResTotalTimeComplete='{2}'>",
                    strVhost, Average(arServed, r => r.m_nTimeRes), Average(arServed, r => r.m_nTimeComplete));
                sb.AppendFormat("<ClientTraffics Depth='0'><TrafficCount>1</TrafficCount><Traffic><Path>/</Path>{0}{1}</Traffic></ClientTraffics>",
                    Sizes(arServed), Responses("Response", arServed));
                sb.AppendFormat("<Session Client='{0}' Origin='0' />", arConnVhosts.Count(v => v == strVhost));
                sb.Append("</VirtualHost>");
            }
            sb.Append("</Host>");
            return sb.ToString();
        }

        static string Sizes(ServedRequest[] a_arServed)
        {
            return string.Format("<HttpReqHeaderSize>{0}</HttpReqHeaderSize><HttpReqBodySize>{1}</HttpReqBodySize><HttpResHeaderSize>{2}</HttpResHeaderSize><HttpResBodySize>{3}</HttpResBodySize>",
                a_arServed.Sum(r => r.m_nReqHeaderSize), a_arServed.Sum(r => r.m_nReqBodySize), a_arServed.Sum(r => r.m_nResHeaderSize), a_arServed.Sum(r => r.m_nResBodySize));
        }

        static string Responses(string a_strName, ServedRequest[] a_arServed)
        {
            StringBuilder sb = new StringBuilder("<" + a_strName + ">");
            sb.Append(Code("ResTotal", a_arServed));
            for (int nClass = 2; nClass <= 5; nClass++)
                sb.Append(Code("Res" + nClass + "xx", a_arServed.Where(r => r.m_nCode / 100 == nClass).ToArray()));
            return sb.Append("</" + a_strName + ">").ToString();
        }

        static string Code(string a_strName, ServedRequest[] a_arServed)
        {
            return string.Format("<{0}><Count>{1}</Count><TimeRes>{2}</TimeRes><TimeComplete>{3}</TimeComplete></{0}>",
                a_strName, a_arServed.Length, Average(a_arServed, r => r.m_nTimeRes), Average(a_arServed, r => r.m_nTimeComplete));
        }

        static int Average(ServedRequest[] a_arServed, Func<ServedRequest, int> a_fnValue)
        {
            return a_arServed.Length == 0 ? 0 : (int)a_arServed.Average(a_fnValue);
        }

        // "Key:   1234 kB" lines of /proc files, values in kB as the kernel writes them.
        static Dictionary<string, long> ReadKeyValues(string a_strPath)
        {
            Dictionary<string, long> dic = new Dictionary<string, long>();
            foreach (string strLine in File.ReadAllLines(a_strPath))
            {
                string[] arParts = strLine.Split(new[] { ':', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                long nValue;
                if (arParts.Length > 1 && long.TryParse(arParts[1], out nValue)) dic[arParts[0]] = nValue;
            }
            return dic;
        }

        static long Get(Dictionary<string, long> a_dic, string a_strKey)
        {
            long nValue;
            return a_dic.TryGetValue(a_strKey, out nValue) ? nValue : 0;
        }

        // user, nice, system, idle, iowait, irq, softirq jiffies of the first line of /proc/stat.
        static long[] ReadCpu()
        {
            string[] arParts = File.ReadLines("/proc/stat").First().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return arParts.Skip(1).Take(7).Select(long.Parse).ToArray();
        }

        #endregion
    }
}
