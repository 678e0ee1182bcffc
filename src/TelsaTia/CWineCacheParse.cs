/*
 * Turns XML replies from a cache server into login values and monitoring records. For login, the
 * code reads a challenge or result as the text of a reply's root element, and hashes a password
 * together with that challenge. For monitoring, MonitoringParse loads a statistics document and
 * passes its root to GetHostParse, which builds one record per host element through
 * GetHostStatistics. That method sends each attribute and child element, by lower-cased name, to a
 * small reader that fills one structure and returns it. No state is shared between calls, and
 * exceptions raised anywhere below MonitoringParse are caught there, written to the console and
 * turned into a false return.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TelsaTia
{
    /// <summary>
    /// The class has no fields, so each method works only on its arguments, its locals and the
    /// miroLio helpers it calls.
    /// </summary>
    public class CWineCacheParse
    {
        /// <summary>
        /// 로그인 비밀번호 응답값을 반환한다.
        /// </summary>
        /// <param name="strBody"></param>
        /// <param name="a_strPwd"></param>
        /// <returns></returns>
        public static string GetLoginHashPwd(string strBody, string a_strPwd)
        {
            // strChallenge receives the root text of the reply, and strPwd collects the hex form
            // of the password digest.
            string strChallenge = string.Empty;
            string strPwd = string.Empty;
            // One SHA1 object serves both hashing rounds below, because ComputeHash can be called
            // more than once on the same instance.
            System.Security.Cryptography.SHA1 sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            // If the reply is not well-formed XML, the challenge parse fails and the method
            // returns an empty string instead of a hash. Callers must treat an empty result as a
            // failed login step, not as a hash.
            if (LoginChallengeParse(strBody, out strChallenge) == false)
            {
                return string.Empty;
            }
            // Encoding.Default turns the password into bytes with the process's default encoding.
            // A password with non-ASCII characters can therefore give different bytes, and a
            // different hash, under a different default.
            byte[] pwd = System.Text.Encoding.Default.GetBytes(a_strPwd);
            // Each of the 20 SHA1 digest bytes becomes two hex digits forced to upper case, giving
            // 40 characters. For example, byte 0x0a is formatted as "0a" and then raised to "0A".
            foreach (byte b in sha1.ComputeHash(pwd))
            {
                strPwd += string.Format("{0:x2}", b).ToUpper();
            }
            // The second round hashes the challenge text followed directly by the 40-character
            // password digest, with no separator. The result therefore changes whenever either the
            // server's challenge or the password changes.
            byte[] text = System.Text.Encoding.Default.GetBytes(strChallenge + strPwd);
            // The same SHA1 instance is reused here; the first digest has already been fully
            // consumed into strPwd, so nothing from the first round carries over except that text.
            byte[] hash = sha1.ComputeHash(text);
            string strHashValue = string.Empty;
            // The final digest is formatted the same way as the password digest, so a successful
            // call returns exactly 40 upper-case hex characters.
            foreach (byte b in hash)
            {
                strHashValue += string.Format("{0:x2}", b).ToUpper();
            }
            return strHashValue;
        }

        /// <summary>
        /// 로그인 결과값을 반환한다.
        /// </summary>
        /// <param name="a_strXmlData"></param>
        /// <param name="a_strLoginResult"></param>
        /// <returns></returns>
        public static bool LoginResultParse(string a_strXmlData, out string a_strLoginResult)
        {
            // The out value is set to empty first, so it has a defined value even when loading
            // fails and the method returns false.
            a_strLoginResult = string.Empty;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // LoadXml throws on empty or malformed text, for example a reply cut off
                // mid-element; the catch below turns that into a false return.
                xmlDoc.LoadXml(a_strXmlData);

                XmlNode xmlNode = xmlDoc.DocumentElement;
                // The root's InnerText joins the text of all its descendants. A reply of
                // <result>OK</result> yields "OK", while nested elements would have their texts
                // run together without separators.
                a_strLoginResult = xmlNode.InnerText;
            }
            catch (Exception ex)
            {
               // Only the exception message goes to the console; the caller sees just the false
               // result and the empty out value set at the top.
               Console.WriteLine("CWineCacheParse.LoginResultParse : " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 로그인 챌린지 값을 반환한다.
        /// </summary>
        /// <param name="a_strXmlData"></param>
        /// <param name="a_strChallenge"></param>
        /// <returns></returns>
        public static bool LoginChallengeParse(string a_strXmlData, out string a_strChallenge)
        {
            // Same pattern as the result parser: the out value starts empty and is replaced only
            // after the document loads and its root is read.
            a_strChallenge = string.Empty;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(a_strXmlData);

                XmlNode xmlNode = xmlDoc.DocumentElement;
                // The challenge is taken as the root element's whole text content, without
                // trimming. Any whitespace inside the element therefore becomes part of the bytes
                // hashed in GetLoginHashPwd.
                a_strChallenge = xmlNode.InnerText;
            }
            catch (Exception ex)
            {
                Console.WriteLine("CWineCacheParse.LoginChallengeParse : " + ex.Message);
                // A false return here is what makes GetLoginHashPwd give back an empty string
                // instead of a hash.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 모니터링 정보를 반환한다.
        /// </summary>
        /// <param name="a_strXmlData"></param>
        /// <param name="a_stHostStatisticses"></param>
        /// <returns></returns>
        public static bool MonitoringParse(string a_strXmlData, out miroLio.ST_HOST_STATISTICS[] a_stHostStatisticses)
        {
            // The out value starts as a zero-length array, so callers get a non-null array on
            // every return path. That includes the early false return and any exception thrown
            // before the assignment below completes.
            a_stHostStatisticses = new miroLio.ST_HOST_STATISTICS[0];

            try
            {
                // Null or empty input is rejected before LoadXml is called, so this case returns
                // false without writing a console message.
                if (string.IsNullOrEmpty(a_strXmlData))
                {
                    return false;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(a_strXmlData);

                // Any exception raised while building host records propagates to this call and
                // lands in the catch below. For example, a non-numeric uptime attribute ends
                // there. One bad value thus discards the whole result, and the out value stays as
                // the empty array.
                a_stHostStatisticses = GetHostParse(xmlDoc.DocumentElement);
            }
            catch (Exception ex)
            {
                Console.WriteLine("CWineCacheParse.MonitoringParse : " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// XML 문서의 호스트 정보를 분석
        /// </summary>
        /// <param name="a_RootNode">분석할 RootNode</param>
        /// <returns>분석 결과 호스트 정보 리스트</returns>
        public static miroLio.ST_HOST_STATISTICS[] GetHostParse(XmlNode a_RootNode)
        {
            //에러 처리
            if (a_RootNode == null)
                return new miroLio.ST_HOST_STATISTICS[0];

            //가상 호스트 카운트 검색하기
            miroLio.ST_HOST_STATISTICS[] stHostStatisticses;

            // The result array is sized by the count helper before the walk, and each matching
            // node fills the next slot in document order.
            int nLoops = miroLio.wsCXml.GetNextXmlNodeCount(a_RootNode, "host");
            int nIndex = 0;

            stHostStatisticses = new miroLio.ST_HOST_STATISTICS[nLoops];
            // The walk starts at the node passed in and follows NextSibling. It therefore examines
            // that node and the nodes after it on the same level, not its children. With
            // DocumentElement as the input, the root itself is the first candidate.
            XmlNode node = a_RootNode;
            while (node != null)//첫번째 노드부터 마지막 노드까지 반복 검색
            {
                // Names are lower-cased before comparison, so elements named "Host" or "HOST" are
                // treated the same as "host".
                string strMessage = node.Name.ToLower();
                if (strMessage == "host")
                {
                    // nIndex advances only on a match, so siblings with other names take no slot
                    // and the filled entries stay contiguous from index 0.
                    stHostStatisticses[nIndex++] = GetHostStatistics(node);
                }
                node = node.NextSibling;
            }
            return stHostStatisticses;
        }

        /// <summary>
        /// XML 문서의 호스트 정보를 분석
        /// </summary>
        /// <param name="a_XmlNode">분석할 RootNode</param>
        /// <returns>분석 결과 호스트 정보</returns>
        private static miroLio.ST_HOST_STATISTICS GetHostStatistics(XmlNode a_XmlNode)
        {
            // The record is assembled in two passes over the host element: its attributes give the
            // summary values, then its child elements give nested sections and the virtual hosts.
            miroLio.ST_HOST_STATISTICS stHostStatistics = new miroLio.ST_HOST_STATISTICS();
            miroLio.ST_HOST_INFO stStatus = new miroLio.ST_HOST_INFO();

            // The virtual host array is sized up front from the count of virtualhost children. The
            // child loop further down fills it in order through nIndex, which is separate from the
            // nIndex used in GetHostParse.
            int nCount = miroLio.wsCXml.GetChildXmlNodeCount(a_XmlNode, "virtualhost");
            int nIndex = 0;

            stHostStatistics.m_stVirtualHosts = new miroLio.ST_HOST_VIRTUALHOST[nCount];
            // The three info strings start empty, so a host element lacking the status, name or
            // ipaddress attribute still yields empty strings rather than null for display code.
            stStatus.m_strStatus = string.Empty;
            stStatus.m_strName = string.Empty;
            stStatus.m_strIPAddress = string.Empty;

            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                // Every attribute of the host element is visited; names not listed in the switch
                // are ignored, and a recognised name simply overwrites its field.
                XmlAttribute attri = a_XmlNode.Attributes[i];
                string strMessage = attri.Name.ToLower();
                switch (strMessage)
                {
                    case "status":
                        // Status, name and ip address are collected into the local stStatus and
                        // stored into the record once, after this loop.
                        stStatus.m_strStatus = attri.InnerText;
                        break;
                    case "name":
                        stStatus.m_strName = attri.InnerText;
                        break;
                    case "ipaddress":
                        stStatus.m_strIPAddress = attri.InnerText;
                        break;
                    case "version":
                        // The version is kept as raw text, with no conversion.
                        stHostStatistics.m_stHostData.m_strVersion = attri.InnerText;
                        break;
                    case "requesthitratio":
                        // The hit ratios and the four response-time totals are converted with the
                        // shared integer helper. What they become for text that helper cannot
                        // convert is decided by the helper, not here.
                        stHostStatistics.m_stHostData.m_nRequestHitRatio = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "bytehitratio":
                        stHostStatistics.m_stHostData.m_nByteHitRatio = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "clientrestotaltimeres":
                        stHostStatistics.m_stHostData.m_nClientTimeResponse = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "clientrestotaltimecomplete":
                        stHostStatistics.m_stHostData.m_nClientTimeComplete = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "originrestotaltimeres":
                        stHostStatistics.m_stHostData.m_nOriginTimeResponse = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "originrestotaltimecomplete":
                        stHostStatistics.m_stHostData.m_nOriginTimeComplete = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "uptime":
                        // new DateTime() is the minimum date, so adding the seconds and then
                        // subtracting the same base turns the uptime count into a TimeSpan without
                        // involving any calendar date.
                        DateTime baseTime = new DateTime();
                        // int.Parse throws on empty or non-numeric text, unlike the helper used
                        // for the other fields. A negative count makes AddSeconds throw, because
                        // the result would fall before the minimum date. Both cases end in
                        // MonitoringParse's catch.
                        int nSecond = int.Parse(attri.InnerText);

                        TimeSpan span = baseTime.AddSeconds(nSecond) - baseTime;
                        // For a whole number of seconds, TimeSpan.ToString gives "d.hh:mm:ss" when
                        // there is at least one day and "hh:mm:ss" otherwise, with no fractional
                        // part.
                        string strSpan = span.ToString();
                        // Without a day part, the string gets "00." in front. Splitting on '.' and
                        // ':' therefore always produces exactly four pieces, one for each of the
                        // four unit labels.
                        if (strSpan.IndexOf('.') < 0)
                        {
                            strSpan = "00." + strSpan;
                        }
                        char[] splitChar = { '.', ':' };
                        string[] strUnit = { "일 ", "시간 ", "분 ", "초" };
                        // Trace for 90061 seconds: the span is 1 day 1 hour 1 minute 1 second,
                        // ToString gives "1.01:01:01", and the split yields "1", "01", "01", "01".
                        // For 3661 seconds, "01:01:01" first becomes "00.01:01:01".
                        string[] strSplitDatas = strSpan.Split(splitChar);

                        string strTime = string.Empty;
                        for (int j = 0; j < strSplitDatas.Length; j++)
                        {
                            // Each piece is followed by its unit label in order. The 90061-second
                            // case becomes "1일 01시간 01분 01초", and hours, minutes and seconds keep
                            // their leading zeros.
                            strTime += string.Format("{0}{1}", strSplitDatas[j].ToString(), strUnit[j]);
                        }
                        stHostStatistics.m_stHostData.m_strUpTimeString = strTime;
                        break;
                }
            }
            // The timestamp is the local clock at the moment of parsing, not a value read from the
            // document.
            stHostStatistics.m_stHostData.m_dtTime = DateTime.Now;
            stHostStatistics.m_stHostData.m_stInfo = stStatus;
            // The memory pool and temp data get their (true)-constructed defaults before the child
            // loop. A host without a memorypool element still carries an initialised pool, and a
            // memorypool element found later replaces it.
            stHostStatistics.m_stHostData.m_stMemoryPool = new miroLio.ST_HOST_MEMORY_POOL(true);
            stHostStatistics.m_stHostData.m_stTempData = new miroLio.ST_TEMP_DATA(true);

            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode childNode = a_XmlNode.ChildNodes[i];
                string strNodeName = childNode.Name.ToLower();
                // Each child element's lower-cased name picks a section. extra and system hold
                // nested counters, each virtualhost adds one array entry, and filesystem fills the
                // host-level file system figures. Other names are skipped.
                switch (strNodeName)
                {
                    case "extra":
                        // Each child of extra is matched by lower-cased name. Plain counters are
                        // read from the element text with the 64-bit helper, while composite nodes
                        // go to their own reader, and the returned structure replaces the field.
                        for (int j = 0; j < childNode.ChildNodes.Count; j++)
                        {
                            XmlNode node = childNode.ChildNodes[j];
                            switch (node.Name.ToLower())
                            {
                                case "stonmemory":
                                    stHostStatistics.m_stHostData.m_nStonMemory = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "estimatedmemory":
                                    stHostStatistics.m_stHostData.m_nEstimatedMemory = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "memory":
                                    // This memory element is read from its attributes by
                                    // GetHostMemory. It is distinct from the memory element inside
                                    // systemresource, which GetHostSystemResourceMemory reads from
                                    // child elements.
                                    stHostStatistics.m_stHostData.m_stMemory = GetHostMemory(node);
                                    break;
                                case "delpending":
                                    stHostStatistics.m_stHostData.m_nDelPending = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "unknownvirtualhost":
                                    stHostStatistics.m_stHostData.m_stUnknownVirtualHost = GetHostUnknownVirtualHost(node);
                                    break;
                                case "socket":
                                    stHostStatistics.m_stHostData.m_stSocket = GetHostSocket(node);
                                    break;
                                case "garbageparts":
                                    stHostStatistics.m_stHostData.m_stGarbageParts = GetHostGarbageParts(node);
                                    break;
                                // Here eventqlen is stored in m_nEQ, while the eq element under
                                // system is stored in m_nEventQLen. Any change to either field has
                                // to keep these two tags apart.
                                case "eventqlen":
                                    stHostStatistics.m_stHostData.m_nEQ = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "eventcountin":
                                    stHostStatistics.m_stHostData.m_nEventCountIn = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "eventcountout":
                                    stHostStatistics.m_stHostData.m_nEventCountOut = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "eventcountusr":
                                    stHostStatistics.m_stHostData.m_nEventCountUsr = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "waitingfiles2write":
                                    // Only the counter nested in m_stWaitingFiles2Write is set,
                                    // taken from this element's own text; the element's children
                                    // are not examined.
                                    stHostStatistics.m_stHostData.m_stWaitingFiles2Write.m_nWaitingFiles2Write = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "systemresource":
                                    stHostStatistics.m_stHostData.m_stSystemResource = GetHostSystemResource(node);
                                    break;
                                case "memorypool":
                                    stHostStatistics.m_stHostData.m_stMemoryPool = GetHostMemoryPool(node);
                                    break;
                                case "unmanagedheapcount":
                                    // unmanagedheapcount is read with the 32-bit integer helper,
                                    // while the surrounding counters use the 64-bit one, so the
                                    // target field sizes differ.
                                    stHostStatistics.m_stHostData.m_nUnManagedHeapCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                                    break;
                                case "processmemory":
                                    stHostStatistics.m_stHostData.m_stProcessMemory = GetHostProcessMemory(node);
                                    break;
                                case "contentsheap":
                                    stHostStatistics.m_stHostData.m_stContentsHeap = GetHostContentsHeap(node);
                                    break;
                                case "dbstatus":
                                    stHostStatistics.m_stHostData.m_stDBStatus = GetHostDBStatus(node);
                                    break;
                                case "repository":
                                    stHostStatistics.m_stHostData.m_stRepository = GetRepository(node);
                                    break;
                            }
                        }
                        break;
                    case "system":
                        // The system section holds the server and client socket nodes, whose
                        // readers take their values from attributes, and the eq counter, which is
                        // read from element text.
                        for (int j = 0; j < childNode.ChildNodes.Count; j++)
                        {
                            XmlNode node = childNode.ChildNodes[j];
                            switch (node.Name.ToLower())
                            {
                                case "serversocket":
                                    stHostStatistics.m_stHostData.m_stServerSocket = GetServerSocket(node);
                                    break;
                                case "clientsocket":
                                    stHostStatistics.m_stHostData.m_stClientSocket = GetClientSocket(node);
                                    break;
                                case "eq":
                                    stHostStatistics.m_stHostData.m_nEventQLen = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                            }
                        }
                        break;
                    case "virtualhost":
                        // The array was sized from the count of virtualhost children, so each
                        // virtualhost child takes the next slot in document order.
                        stHostStatistics.m_stVirtualHosts[nIndex++] = GetHostVirtualHost(childNode);
                        break;
                    case "filesystem":
                        // The host-level filesystem element is read in place into m_stFileSystem,
                        // field by field, using the same tag names that GetHostFileSystem uses for
                        // each virtual host.
                        for (int j = 0; j < childNode.ChildNodes.Count; j++)
                        {
                            XmlNode node = childNode.ChildNodes[j];
                            switch (node.Name.ToLower())
                            {
                                case "requesthitratio":
                                    stHostStatistics.m_stHostData.m_stFileSystem.m_nRequestHitRatio = miroLio.wsCConvert.GetintParse(node.InnerText);
                                    break;
                                case "bytehitratio":
                                    stHostStatistics.m_stHostData.m_stFileSystem.m_nByteHitRatio = miroLio.wsCConvert.GetintParse(node.InnerText);
                                    break;
                                case "outbound":
                                    stHostStatistics.m_stHostData.m_stFileSystem.m_lOutBound = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                                    break;
                                case "session":
                                    stHostStatistics.m_stHostData.m_stFileSystem.m_nSession = miroLio.wsCConvert.GetintParse(node.InnerText);
                                    break;
                            }
                        }
                        break;
                }
            }
            return stHostStatistics;
        }

        /// <summary>
        /// ST_HOST_PROCESS_MEMORY 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_PROCESS_MEMORY GetHostProcessMemory(XmlNode a_XmlNode)
        {
            // Peak, size and rss come from attributes of the processmemory element as 64-bit
            // values. Attributes that are absent leave the new structure's default values in
            // place.
            miroLio.ST_HOST_PROCESS_MEMORY stHostProcess = new miroLio.ST_HOST_PROCESS_MEMORY();

            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "peak":
                        stHostProcess.m_nPeak = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "size":
                        stHostProcess.m_nSize = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "rss":
                        stHostProcess.m_nRss = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                }
            }
            return stHostProcess;
        }

        /// <summary>
        /// ST_HOST_CONTENTS_HEAP 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CONTENTS_HEAP GetHostContentsHeap(XmlNode a_XmlNode)
        {
            // The contents heap figures come from child elements named size, total and use rather
            // than from attributes, each read as a 64-bit value.
            miroLio.ST_HOST_CONTENTS_HEAP stContentsHeap = new miroLio.ST_HOST_CONTENTS_HEAP();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "size":
                        stContentsHeap.m_nContentsSize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "total":
                        stContentsHeap.m_nContentsTotal = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "use":
                        stContentsHeap.m_nContentsUse = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                }
            }
            return stContentsHeap;
        }

        /// <summary>
        /// ST_HOST_DB_STATUS 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_DB_STATUS GetHostDBStatus(XmlNode a_XmlNode)
        {
            // The database status counters queued, update and select are child elements read with
            // the 32-bit helper. A repeated element overwrites the value read earlier.
            miroLio.ST_HOST_DB_STATUS stPool = new miroLio.ST_HOST_DB_STATUS();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "queued":
                        stPool.m_nQueued = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "update":
                        stPool.m_nUpdate = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "select":
                        stPool.m_nSelect = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                }
            }
            return stPool;
        }

        /// <summary>
        /// ST_HOST_REPOSITORY 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_REPOSITORY GetRepository(XmlNode a_XmlNode)
        {
            // Read timing, the failure deny counts and the read and write fail percentages are
            // child elements, all read with the 32-bit helper. Unlisted children are ignored.
            miroLio.ST_HOST_REPOSITORY stPool = new miroLio.ST_HOST_REPOSITORY();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "readavgtime":
                        stPool.m_nReadAvgTime = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "readfailuredenycount":
                        stPool.m_nReadFailureDenyCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;

                    case "readfailpercent":
                        stPool.m_nReadFailPercent = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;

                    case "writefailpercent":
                        stPool.m_nWriteFailPercent = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;

                    case "writefailuredenycount":
                        stPool.m_nWriteFailureDenyCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                }
            }
            return stPool;
        }

        /// <summary>
        /// ST_HOST_SERVER_SOCKET 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_SERVER_SOCKET GetServerSocket(XmlNode a_XmlNode)
        {
            // The server socket counts come from attributes of the serversocket element. The
            // accepted count is read only on this side; the client socket reader reads connected
            // in its place.
            miroLio.ST_HOST_SERVER_SOCKET sts = new miroLio.ST_HOST_SERVER_SOCKET();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "total":
                        sts.m_nTotal = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "closed":
                        sts.m_nClosed = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "accepted":
                        sts.m_nAccepted = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "established":
                        sts.m_nEstablished = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                }
            }
            return sts;
        }

        /// <summary>
        /// ST_HOST_CLIENT_SOCKET 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CLIENT_SOCKET GetClientSocket(XmlNode a_XmlNode)
        {
            // Client socket counts come from attributes; total, closed and established use the
            // same names as the server side, and connected fills the one field specific to
            // clients.
            miroLio.ST_HOST_CLIENT_SOCKET sts = new miroLio.ST_HOST_CLIENT_SOCKET();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "total":
                        sts.m_nTotal = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "closed":
                        sts.m_nClosed = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "connected":
                        sts.m_nConnected = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "established":
                        sts.m_nEstablished = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                }
            }
            return sts;
        }

        /// <summary>
        /// ST_HOST_MEMORY_POOL 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_MEMORY_POOL GetHostMemoryPool(XmlNode a_XmlNode)
        {
            // The pool starts from the (true) constructor, and the small, mid and spec sections
            // add onto its total, remain and use fields. The sums therefore build on whatever
            // values that constructor sets.
            miroLio.ST_HOST_MEMORY_POOL stPool = new miroLio.ST_HOST_MEMORY_POOL(true);
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                string strMessage = node.Name.ToLower();
                switch (strMessage)
                {
                    case "small":
                        // Each entry adds its type times its count to the pool figures and its
                        // plain count to the count figures. Entries (type 64, total 100, use 30,
                        // remain 70) and (type 128, total 10, use 4, remain 6) give total pool
                        // 7680, use pool 2432, remain pool 5248, total count 110.
                        stPool.m_arSmall = GetHostMemoryPoolData(node);

                        for (int j = 0; j < stPool.m_arSmall.Length; j++)
                        {
                            miroLio.ST_HOST_MEMORY_POOL_DATA stTmp = stPool.m_arSmall[j];
                            stPool.m_nSmallTotalPool += stTmp.m_nType * stTmp.m_nTotalCount;
                            stPool.m_nSmallRemainPool += stTmp.m_nType * stTmp.m_nRemainCount;
                            stPool.m_nSmallUsePool += stTmp.m_nType * stTmp.m_nUseCount;

                            stPool.m_nSmallTotalCount += stTmp.m_nTotalCount;
                            stPool.m_nSmallRemainCount += stTmp.m_nRemainCount;
                            stPool.m_nSmallUseCount += stTmp.m_nUseCount;
                        }
                        break;
                    case "mid":
                        // Mid entries are read by the same pool data reader and summed into the
                        // mid fields exactly as the small entries are summed above.
                        stPool.m_arMid = GetHostMemoryPoolData(node);
                        for (int j = 0; j < stPool.m_arMid.Length; j++)
                        {
                            miroLio.ST_HOST_MEMORY_POOL_DATA stTmp = stPool.m_arMid[j];
                            stPool.m_nMidTotalPool += stTmp.m_nType * stTmp.m_nTotalCount;
                            stPool.m_nMidRemainPool += stTmp.m_nType * stTmp.m_nRemainCount;
                            stPool.m_nMidUsePool += stTmp.m_nType * stTmp.m_nUseCount;

                            stPool.m_nMidTotalCount += stTmp.m_nTotalCount;
                            stPool.m_nMidRemainCount += stTmp.m_nRemainCount;
                            stPool.m_nMidUseCount += stTmp.m_nUseCount;
                        }
                        break;
                    case "spec":
                        // Spec entries follow the same rule: type times count goes to the spec
                        // pool figures, and each plain count goes to the spec count figures.
                        stPool.m_arSpec = GetHostMemoryPoolData(node);
                        for (int j = 0; j < stPool.m_arSpec.Length; j++)
                        {
                            miroLio.ST_HOST_MEMORY_POOL_DATA stTmp = stPool.m_arSpec[j];
                            stPool.m_nSpecTotalPool += stTmp.m_nType * stTmp.m_nTotalCount;
                            stPool.m_nSpecRemainPool += stTmp.m_nType * stTmp.m_nRemainCount;
                            stPool.m_nSpecUsePool += stTmp.m_nType * stTmp.m_nUseCount;

                            stPool.m_nSpecTotalCount += stTmp.m_nTotalCount;
                            stPool.m_nSpecRemainCount += stTmp.m_nRemainCount;
                            stPool.m_nSpecUseCount += stTmp.m_nUseCount;
                        }
                        break;
                }
            }
            return stPool;
        }

        /// <summary>
        /// ST_HOST_MEMORY_POOL_DATA 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_MEMORY_POOL_DATA[] GetHostMemoryPoolData(XmlNode a_XmlNode)
        {
            // Each child node of a section becomes one entry, in document order. Its type,
            // totalcount, usecount and remaincount come from the child's attributes as 64-bit
            // values, and attributes that are absent keep the entry's default.
            List<miroLio.ST_HOST_MEMORY_POOL_DATA> stPool = new List<miroLio.ST_HOST_MEMORY_POOL_DATA>();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];

                miroLio.ST_HOST_MEMORY_POOL_DATA stData = new miroLio.ST_HOST_MEMORY_POOL_DATA();
                for (int j = 0; j < node.Attributes.Count; j++)
                {
                    XmlAttribute attri = node.Attributes[j];
                    switch (attri.Name.ToLower())
                    {
                        case "type":
                            stData.m_nType = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                            break;

                        case "totalcount":
                            stData.m_nTotalCount = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                            break;

                        case "usecount":
                            stData.m_nUseCount = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                            break;

                        case "remaincount":
                            stData.m_nRemainCount = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                            break;
                    }
                }
                // The entry is added after its attributes are read, so the returned array has one
                // element per child node visited, even when none of the attribute names matched.
                stPool.Add(stData);
            }
            return stPool.ToArray();
        }

        /// <summary>
        /// ST_HOST_GARBAGEPARTS 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_GARBAGEPARTS GetHostGarbageParts(XmlNode a_XmlNode)
        {
            // Total count and available come from child elements of garbageparts, read as 64-bit
            // values; other children are ignored.
            miroLio.ST_HOST_GARBAGEPARTS stPool = new miroLio.ST_HOST_GARBAGEPARTS();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "totalcount":
                        stPool.m_nTotalCount = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "available":
                        stPool.m_nAvailable = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                }
            }
            return stPool;
        }

        /// <summary>
        /// ST_HOST_SYSTEM_RESOURCE_CPU 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_SYSTEM_RESOURCE_CPU GetHostSystemResourceCPU(XmlNode a_XmlNode)
        {
            // The kernel, user and idle figures are child elements read as 64-bit values. This
            // reader is reached only through GetHostSystemResource's cpu case.
            miroLio.ST_HOST_SYSTEM_RESOURCE_CPU stPool = new miroLio.ST_HOST_SYSTEM_RESOURCE_CPU();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "kernel":
                        stPool.m_nKernel = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "user":
                        stPool.m_nUser = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "idle":
                        stPool.m_nIdle = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                }
            }
            return stPool;
        }

        /// <summary>
        /// ST_HOST_SYSTEM_RESOURCE_MEMORY 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_SYSTEM_RESOURCE_MEMORY GetHostSystemResourceMemory(XmlNode a_XmlNode)
        {
            // The total and free figures are child elements of the systemresource memory node,
            // read as 64-bit values.
            miroLio.ST_HOST_SYSTEM_RESOURCE_MEMORY stPool = new miroLio.ST_HOST_SYSTEM_RESOURCE_MEMORY();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "total":
                        stPool.m_nTotal = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "free":
                        stPool.m_nFree = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                }
            }
            return stPool;
        }

        /// <summary>
        /// ST_HOST_SYSTEM_RESOURCE 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_SYSTEM_RESOURCE GetHostSystemResource(XmlNode a_XmlNode)
        {
            // The system resource section passes its cpu and memory children to their own readers
            // and stores the returned structures; other children are skipped.
            miroLio.ST_HOST_SYSTEM_RESOURCE stPool = new miroLio.ST_HOST_SYSTEM_RESOURCE();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "cpu":
                        stPool.m_stSystemCPU = GetHostSystemResourceCPU(node);
                        break;
                    case "memory":
                        stPool.m_stSystemMemory = GetHostSystemResourceMemory(node);
                        break;
                }
            }
            return stPool;
        }

        /// <summary>
        /// ST_HOST_WAITINGFILES2WRITE 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_WAITINGFILES2WRITE GetHostWaitingFiles2Write(XmlNode a_XmlNode)
        {
            // Searches the children of the given node for elements named waitingfiles2write and
            // stores their text as a 64-bit count. A later match overwrites an earlier one.
            miroLio.ST_HOST_WAITINGFILES2WRITE waitingFiles2Write = new miroLio.ST_HOST_WAITINGFILES2WRITE();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                string strMessage = node.Name.ToLower();
                if (strMessage == "waitingfiles2write")
                {
                    waitingFiles2Write.m_nWaitingFiles2Write = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                }
            }
            return waitingFiles2Write;
        }

        /// <summary>
        /// ST_HOST_SOCKET 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_SOCKET GetHostSocket(XmlNode a_XmlNode)
        {
            // Pool, in and out counts are child elements of the socket node, read as 64-bit
            // values.
            miroLio.ST_HOST_SOCKET stHostSocket = new miroLio.ST_HOST_SOCKET();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "pool":
                        stHostSocket.m_nPool = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "in":
                        stHostSocket.m_nIn = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "out":
                        stHostSocket.m_nOut = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                }
            }
            return stHostSocket;
        }

        /// <summary>
        /// ST_HOST_MEMORY 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_MEMORY GetHostMemory(XmlNode a_XmlNode)
        {
            // System free, secured and cache limit come from attributes of the memory element
            // under extra, read as 64-bit values.
            miroLio.ST_HOST_MEMORY stHostMemory = new miroLio.ST_HOST_MEMORY();
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "systemfree":
                        stHostMemory.m_nSystemFree = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "secured":
                        stHostMemory.m_nSecured = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "cachelimit":
                        stHostMemory.m_nCacheLimit = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                }
            }
            return stHostMemory;
        }

        /// <summary>
        /// ST_HOST_UNKNOWN_VIRTUALHOST 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_UNKNOWN_VIRTUALHOST GetHostUnknownVirtualHost(XmlNode a_XmlNode)
        {
            // The unknown virtual host section holds client traffic and an httpresponse node. That
            // node is read by the same response reader used for per-path client traffic.
            miroLio.ST_HOST_UNKNOWN_VIRTUALHOST stHostUnknownVirtualHost = new miroLio.ST_HOST_UNKNOWN_VIRTUALHOST();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];

                switch (node.Name.ToLower())
                {
                    case "clienttraffic":
                        stHostUnknownVirtualHost.m_stClientTraffic = GetHostUnknownClientTraffic(node);
                        break;
                    case "httpresponse":
                        stHostUnknownVirtualHost.m_stClientHttpTrafficResponse = GetHostClientHttpTrafficResponse(node);
                        break;
                }
            }
            return stHostUnknownVirtualHost;
        }

        /// <summary>
        /// ST_HOST_UNKNOWN_CLIENTTRAFFIC 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_UNKNOWN_CLIENTTRAFFIC GetHostUnknownClientTraffic(XmlNode a_XmlNode)
        {
            // The request size is built by adding header and body. A header of 300 and a body of
            // 1200 give 1500, and repeated request elements keep adding. The response header and
            // body go to separate fields and are assigned, so a repeat replaces the value.
            miroLio.ST_HOST_UNKNOWN_CLIENTTRAFFIC stHostUnknownTraffic = new miroLio.ST_HOST_UNKNOWN_CLIENTTRAFFIC();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "httpreqheadersize":
                        stHostUnknownTraffic.m_nHttpReqSize += miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpreqbodysize":
                        stHostUnknownTraffic.m_nHttpReqSize += miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpresheadersize":
                        stHostUnknownTraffic.m_nHttpResSize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpresbodysize":
                        stHostUnknownTraffic.m_nBodySize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "ssl":
                        // The SSL receive and send sizes are read from attributes of the ssl
                        // element by the shared SSL reader.
                        stHostUnknownTraffic.m_stSslTraffic = GetHostClientSslTraffic(node);
                        break;
                }
            }
            return stHostUnknownTraffic;
        }

        /// <summary>
        /// ST_HOST_CLIENT_HTTP_TRAFFICS 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CLIENT_HTTP_TRAFFICS GetHostClientHttpTraffics(XmlNode a_XmlNode)
        {
            // Gathers every traffic child into an array and then derives one root summary from it.
            // How the summary is derived depends on the depth and accum attributes.
            miroLio.ST_HOST_CLIENT_HTTP_TRAFFICS stTraffic = new miroLio.ST_HOST_CLIENT_HTTP_TRAFFICS();
            List<miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC> lstTraffics = new List<miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC>();
            string strAccumulate = string.Empty;
            int nAccumulateDepth = 0;

            // When the depth and accum attributes are missing, depth stays 0 and accum stays
            // empty. Missing attributes therefore lead to the root-path search below, not to
            // summing.
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "depth":
                        nAccumulateDepth = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "accum":
                        strAccumulate = attri.InnerText;
                        break;
                }
            }
            // The trafficcount element is stored as given; it is not compared with the number of
            // traffic elements collected.
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "trafficcount":
                        stTraffic.m_nTrafficCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "traffic":
                        lstTraffics.Add(GetHostClientHttpTraffic(node));
                        break;
                }
            }
            stTraffic.m_stClientTraffics = lstTraffics.ToArray();
            // The root summary's path starts empty, so if no "/" entry is found in the search
            // branch, the summary keeps an empty path and its default counters.
            stTraffic.m_stClientRootTraffic.m_strPath = string.Empty;

            // With accum "on" in any letter case, or a depth of 0, the root is a copy of the first
            // entry whose trimmed path is exactly "/". Otherwise every entry is folded in through
            // Sum: accum="off" with depth="2" and three entries calls Sum three times.
            if (strAccumulate.ToUpper().Equals("ON") || nAccumulateDepth == 0)
            {
                foreach (miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC data in stTraffic.m_stClientTraffics)
                {
                    if ("/".Equals(data.m_strPath))
                    {
                        stTraffic.m_stClientRootTraffic = data;
                        // The search stops at the first "/" entry, so later entries with the same
                        // path do not replace it.
                        break;
                    }
                }
            }
            else
            {
                foreach (miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC data in stTraffic.m_stClientTraffics)
                {
                    stTraffic.m_stClientRootTraffic.Sum(data);
                }
            }
            return stTraffic;
        }

        /// <summary>
        /// ST_HOST_CLIENT_HTTP_TRAFFIC 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC GetHostClientHttpTraffic(XmlNode a_XmlNode)
        {
            // Each traffic element is read from its children: the path, request and response
            // sizes, nested response codes, SSL sizes, average response time and file system
            // counts.
            miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC stHostClientTraffics = new miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "path":
                        // The path is trimmed, so text such as " / " still matches the exact "/"
                        // test used to pick the root entry.
                        stHostClientTraffics.m_strPath = node.InnerText.Trim();
                        break;
                    case "httpreqheadersize":
                        // Request header and body are added into one request size, as in the
                        // unknown virtual host reader. The response header and body are assigned
                        // to separate fields just below.
                        stHostClientTraffics.m_nHttpReqSize += miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpreqbodysize":
                        stHostClientTraffics.m_nHttpReqSize += miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpresheadersize":
                        stHostClientTraffics.m_nHttpResSize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpresbodysize":
                        stHostClientTraffics.m_nBodySize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "response":
                        stHostClientTraffics.m_stClientHttpTrafficResponse = GetHostClientHttpTrafficResponse(node);
                        break;
                    case "ssl":
                        stHostClientTraffics.m_stSslTraffic = GetHostClientSslTraffic(node);
                        break;
                    case "avgrestime":
                        // avgrestime is read with the double helper, so fractional average times
                        // are kept; all other values here are whole numbers.
                        stHostClientTraffics.m_dClientResponseTime = miroLio.wsCConvert.GetDoubleParse(node.InnerText);
                        break;
                    case "filesystem":
                        stHostClientTraffics.m_stFileSystem = GetHostClientFileSystemTraffic(node);
                        break;
                }
            }
            return stHostClientTraffics;
        }

        /// <summary>
        /// ST_HOST_CLIENT_SSL_TRAFFIC 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CLIENT_SSL_TRAFFIC GetHostClientSslTraffic(XmlNode a_XmlNode)
        {
            // recvsize and sendsize are attributes read with the 32-bit helper, unlike the 64-bit
            // sizes used for the HTTP headers and bodies.
            miroLio.ST_HOST_CLIENT_SSL_TRAFFIC stHostClientSsl = new miroLio.ST_HOST_CLIENT_SSL_TRAFFIC();
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "recvsize":
                        stHostClientSsl.m_nSslRecvSize = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "sendsize":
                        stHostClientSsl.m_nSslSendSize = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                }
            }
            return stHostClientSsl;
        }

        /// <summary>
        /// ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE GetHostClientHttpTrafficResponse(XmlNode a_XmlNode)
        {
            // restotal and res2xx through res5xx each go to their own slot, all parsed by the same
            // code reader. Classes missing from the document leave that slot at its default.
            miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE stHostClientResponse = new miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "restotal":
                        stHostClientResponse.m_stClientHttpTrafficCodeTotal = GetHostClientHttpTrafficResponseCode(node);
                        break;
                    case "res2xx":
                        stHostClientResponse.m_stClientHttpTrafficCode2xx = GetHostClientHttpTrafficResponseCode(node);
                        break;
                    case "res3xx":
                        stHostClientResponse.m_stClientHttpTrafficCode3xx = GetHostClientHttpTrafficResponseCode(node);
                        break;
                    case "res4xx":
                        stHostClientResponse.m_stClientHttpTrafficCode4xx = GetHostClientHttpTrafficResponseCode(node);
                        break;
                    case "res5xx":
                        stHostClientResponse.m_stClientHttpTrafficCode5xx = GetHostClientHttpTrafficResponseCode(node);
                        break;
                }
            }
            return stHostClientResponse;
        }

        /// <summary>
        /// ST_HOST_CLIENT_FILESYSTEM 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CLIENT_FILESYSTEM GetHostClientFileSystemTraffic(XmlNode a_XmlNode)
        {
            // The getattr, open and read counts are child elements of the per-path filesystem
            // node, read with the 32-bit helper.
            miroLio.ST_HOST_CLIENT_FILESYSTEM stHostFilesystem = new miroLio.ST_HOST_CLIENT_FILESYSTEM();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "getattr":
                        stHostFilesystem.m_nGetAttrCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "open":
                        stHostFilesystem.m_nOpenCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "read":
                        stHostFilesystem.m_nReadCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                }
            }
            return stHostFilesystem;
        }

        /// <summary>
        /// ST_HOST_CLIENT_HTTP_TRAFFIC_CODE 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC_CODE GetHostClientHttpTrafficResponseCode(XmlNode a_XmlNode)
        {
            // Count, response time and completion time for one status class are child elements
            // read with the 32-bit helper.
            miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC_CODE stHostClientTrafficCode = new miroLio.ST_HOST_CLIENT_HTTP_TRAFFIC_CODE();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "count":
                        stHostClientTrafficCode.m_nCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "timeres":
                        stHostClientTrafficCode.m_nTimeResponse = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "timecomplete":
                        stHostClientTrafficCode.m_nTimeComplete = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                }
            }
            return stHostClientTrafficCode;
        }

        /// <summary>
        /// ST_HOST_VIRTUALHOST 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_VIRTUALHOST GetHostVirtualHost(XmlNode a_XmlNode)
        {
            // The domain starts empty, so a virtualhost element without a name attribute still
            // yields an empty string rather than null.
            miroLio.ST_HOST_VIRTUALHOST stVirtualHostData = new miroLio.ST_HOST_VIRTUALHOST();
            stVirtualHostData.m_strDomain = string.Empty;

            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                // The summary attributes use the same names as the host-level ones, and the name
                // attribute fills m_strDomain. Each one is read the same way as at host level.
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "name":
                        stVirtualHostData.m_strDomain = attri.InnerText;
                        break;
                    case "requesthitratio":
                        stVirtualHostData.m_nRequestHitRatio = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "bytehitratio":
                        stVirtualHostData.m_nByteHitRatio = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "clientrestotaltimeres":
                        stVirtualHostData.m_nClientTimeResponse = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "clientrestotaltimecomplete":
                        stVirtualHostData.m_nClientTimeComplete = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "originrestotaltimeres":
                        stVirtualHostData.m_nOriginTimeResponse = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "originrestotaltimecomplete":
                        stVirtualHostData.m_nOriginTimeComplete = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                }
            }

            // Each child section of a virtual host has its own reader, whose result replaces the
            // matching field. Sections not present keep their default values.
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "memory":
                        // Memory here is a single 64-bit value taken from the element text, unlike
                        // the host's memory element under extra, which carries attributes.
                        stVirtualHostData.m_nMemory = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "disk":
                        // The disk section goes to GetHostDisk, which reads sizes and counters
                        // from children and the size buckets from a distribution node.
                        stVirtualHostData.m_stDisk = GetHostDisk(node);
                        break;
                    case "clienttraffics":
                        // Client traffics go through the reader that also picks or sums the root
                        // path summary, so the depth and accum rules apply per virtual host.
                        stVirtualHostData.m_stClientHttpTraffics = GetHostClientHttpTraffics(node);
                        break;
                    case "origintraffic":
                        stVirtualHostData.m_stOriginHttpTraffic = GetHostOriginHttpTraffic(node);
                        break;
                    case "urlbypass":
                        stVirtualHostData.m_stUrlBypass = GetHostUrlBypass(node);
                        break;
                    case "session":
                        stVirtualHostData.m_stSession = GetHostSession(node);
                        break;
                    case "file":
                        stVirtualHostData.m_stFile = GetHostFile(node);
                        break;
                    case "filesystem":
                        stVirtualHostData.m_stFileSystem = GetHostFileSystem(node);
                        break;
                    case "cached":
                        stVirtualHostData.m_stCached = GetHostCached(node);
                        break;
                    case "dims":
                        stVirtualHostData.m_stDims = GetHostDims(node);
                        break;
                    case "compression":
                        stVirtualHostData.m_stCompression = GetHostCompression(node);
                        break;
                    case "cachefileevent":
                        stVirtualHostData.m_stCacheFileEvent = GetHostCacheFileEvent(node);
                        break;
                }
            }
            return stVirtualHostData;
        }
        /// <summary>
        /// 가상호스트의 서버 디스크 정보를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_DISK GetHostDisk(XmlNode a_XmlNode)
        {
            // The total size and the create, open, delete, read and write figures are child
            // elements read as 64-bit values; distribution is passed to its own reader.
            miroLio.ST_HOST_DISK stDisk = new miroLio.ST_HOST_DISK();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "totalsize":
                        stDisk.m_nTotalSize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "create":
                        stDisk.m_nCreateCount = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "open":
                        stDisk.m_nOpenCount = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "delete":
                        stDisk.m_nDeleteCount = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "readcount":
                        stDisk.m_nReadCount = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "readsize":
                        stDisk.m_nReadSize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "writecount":
                        stDisk.m_nWriteCount = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "writesize":
                        stDisk.m_nWriteSize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "distribution":
                        stDisk.m_stDistribution = GetHostDiskDistribution(node);
                        break;
                }
            }
            return stDisk;
        }

        /// <summary>
        /// 가상호스트의 서버 디스크 분포도 정보를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_DISK_DISTRIBUTION GetHostDiskDistribution(XmlNode a_XmlNode)
        {
            // Each size-bucket attribute fills the like-named field with the 32-bit helper.
            // Attributes outside the listed names are ignored, and buckets that are missing keep
            // their default.
            miroLio.ST_HOST_DISK_DISTRIBUTION stDiskDistribution = new miroLio.ST_HOST_DISK_DISTRIBUTION();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "zero":
                        stDiskDistribution.m_nZero = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u4k":
                        stDiskDistribution.m_nUnder4K = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u16k":
                        stDiskDistribution.m_nUnder16K = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u32k":
                        stDiskDistribution.m_nUnder32K = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u64k":
                        stDiskDistribution.m_nUnder64K = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u128k":
                        stDiskDistribution.m_nUnder128K = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u256k":
                        stDiskDistribution.m_nUnder256K = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u1m":
                        stDiskDistribution.m_nUnder1M = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u10m":
                        stDiskDistribution.m_nUnder10M = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u100m":
                        stDiskDistribution.m_nUnder100M = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u512m":
                        stDiskDistribution.m_nUnder512M = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u1g":
                        stDiskDistribution.m_nUnder1G = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "u4g":
                        stDiskDistribution.m_nUnder4G = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "o4g":
                        stDiskDistribution.m_nOver4G = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                }
            }
            return stDiskDistribution;
        }

        /// <summary>
        /// 가상호스트의 서버의 원본서버 트래픽 정보를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC GetHostOriginHttpTraffic(XmlNode a_XmlNode)
        {
            // Origin traffic follows the client rule: the request header and body are added
            // together, while the response header and body are assigned to separate fields.
            // Response codes and timeouts come from the response child.
            miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC stOriginTraffic = new miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "httpreqheadersize":
                        stOriginTraffic.m_nHttpReqSize += miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpreqbodysize":
                        stOriginTraffic.m_nHttpReqSize += miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpresheadersize":
                        stOriginTraffic.m_nHttpResSize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "httpresbodysize":
                        stOriginTraffic.m_nBodySize = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "response":
                        stOriginTraffic.m_stOriginHttpTrafficResponse = GetHostOriginHttpTrafficResponse(node);
                        break;
                }
            }
            return stOriginTraffic;
        }

        /// <summary>
        /// 가상호스트의 서버의 바이패스 정보를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_URL_BYPASS GetHostUrlBypass(XmlNode a_XmlNode)
        {
            // The URL bypass section reuses the per-path client traffic reader and the origin
            // traffic reader for its nested nodes, so the same tag names and size rules apply
            // inside it.
            miroLio.ST_HOST_URL_BYPASS stOriginTraffic = new miroLio.ST_HOST_URL_BYPASS();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "session":
                        stOriginTraffic.m_nSession = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "clienttraffic":
                        stOriginTraffic.m_stClientHttpTraffic = GetHostClientHttpTraffic(node);
                        break;

                    case "origintraffic":
                        stOriginTraffic.m_stOriginHttpTraffic = GetHostOriginHttpTraffic(node);
                        break;
                }
            }
            return stOriginTraffic;
        }

        /// <summary>
        /// ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE GetHostOriginHttpTrafficResponse(XmlNode a_XmlNode)
        {
            // Besides the five status-class slots, the origin response reads connecttimeout and
            // receivetimeout from element text with the 32-bit helper.
            miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE stHostClientResponse = new miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "restotal":
                        stHostClientResponse.m_stOriginHttpTrafficCodeTotal = GetHostOriginHttpTrafficResponseCode(node);
                        break;
                    case "res2xx":
                        stHostClientResponse.m_stOriginHttpTrafficCode2xx = GetHostOriginHttpTrafficResponseCode(node);
                        break;
                    case "res3xx":
                        stHostClientResponse.m_stOriginHttpTrafficCode3xx = GetHostOriginHttpTrafficResponseCode(node);
                        break;
                    case "res4xx":
                        stHostClientResponse.m_stOriginHttpTrafficCode4xx = GetHostOriginHttpTrafficResponseCode(node);
                        break;
                    case "res5xx":
                        stHostClientResponse.m_stOriginHttpTrafficCode5xx = GetHostOriginHttpTrafficResponseCode(node);
                        break;
                    case "connecttimeout":
                        stHostClientResponse.m_nConnectTimeout = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "receivetimeout":
                        stHostClientResponse.m_nReceiveTimeout = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                }
            }
            return stHostClientResponse;
        }

        /// <summary>
        /// ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE GetHostOriginHttpTrafficResponseCode(XmlNode a_XmlNode)
        {
            // Count, response time and completion time for one origin status class are child
            // elements read with the 32-bit helper, matching the client code reader.
            miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE stHostClientTraffic = new miroLio.ST_HOST_ORIGIN_HTTP_TRAFFIC_CODE();
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "count":
                        stHostClientTraffic.m_nCount = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "timeres":
                        stHostClientTraffic.m_nTimeResponse = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "timecomplete":
                        stHostClientTraffic.m_nTimeComplete = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                }
            }
            return stHostClientTraffic;
        }

        /// <summary>
        /// 가상호스트 세션 정보를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_SESSION GetHostSession(XmlNode a_XmlNode)
        {
            // The active origin, origin, client, active client and SSL client counts come from
            // attributes of the session element, read as 64-bit values.
            miroLio.ST_HOST_SESSION stSession = new miroLio.ST_HOST_SESSION();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "activeorigin":
                        stSession.m_nActiveOrigin = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "origin":
                        stSession.m_nOrigin = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "client":
                        stSession.m_nClient = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "activeclient":
                        stSession.m_nActiveClient = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "sslclient":
                        stSession.m_nSslClient = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                }
            }
            return stSession;
        }

        /// <summary>
        /// ST_HOST_FILE 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_FILE GetHostFile(XmlNode a_XmlNode)
        {
            // The opened, total and instance counts are attributes of the file element, read as
            // 64-bit values.
            miroLio.ST_HOST_FILE stFile = new miroLio.ST_HOST_FILE();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "opened":
                        stFile.m_nOpened = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "total":
                        stFile.m_nTotal = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "instance":
                        stFile.m_nInstance = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                }
            }
            return stFile;
        }

        /// <summary>
        /// ST_HOST_FILESYSTEM 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_FILESYSTEM GetHostFileSystem(XmlNode a_XmlNode)
        {
            // The hit ratios and session count use the 32-bit helper, while outbound uses the
            // 64-bit one. These are the same tags the host-level filesystem loop reads.
            miroLio.ST_HOST_FILESYSTEM stFileSystem = new miroLio.ST_HOST_FILESYSTEM();

            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = a_XmlNode.ChildNodes[i];
                switch (node.Name.ToLower())
                {
                    case "requesthitratio":
                        stFileSystem.m_nRequestHitRatio = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "bytehitratio":
                        stFileSystem.m_nByteHitRatio = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                    case "outbound":
                        stFileSystem.m_lOutBound = miroLio.wsCConvert.GetInt64Parse(node.InnerText);
                        break;
                    case "session":
                        stFileSystem.m_nSession = miroLio.wsCConvert.GetintParse(node.InnerText);
                        break;
                }
            }
            return stFileSystem;
        }

        /// <summary>
        /// ST_HOST_CACHED 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CACHED GetHostCached(XmlNode a_XmlNode)
        {
            // The error, wait, restore, hit, new and filefault counts are attributes of the cached
            // element, read as 64-bit values.
            miroLio.ST_HOST_CACHED stCached = new miroLio.ST_HOST_CACHED();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "error":
                        stCached.m_nError = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "wait":
                        stCached.m_nWait = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "restore":
                        stCached.m_nRestore = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "hit":
                        stCached.m_nHit = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "new":
                        stCached.m_nNew = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "filefault":
                        stCached.m_nFileFault = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                }
            }
            return stCached;
        }

        /// <summary>
        /// ST_HOST_DIMS 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_DIMS GetHostDims(XmlNode a_XmlNode)
        {
            // The request, converted, failed and not-modified counts and the average sizes and
            // time are attributes of the dims element, read with the 32-bit helper.
            miroLio.ST_HOST_DIMS stDims = new miroLio.ST_HOST_DIMS();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "requests":
                        stDims.m_nRequests = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "converted":
                        stDims.m_nConverted = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "failed":
                        stDims.m_nFailed = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "notmodified":
                        stDims.m_nNotModified = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                    case "avgsrcsize":
                        stDims.m_nAvgSrcSize = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "avgdestsize":
                        stDims.m_nAvgDestSize = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "avgtime":
                        stDims.m_nAvgTime = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                }
            }
            return stDims;
        }

        /// <summary>
        /// ST_HOST_COMPRESSION 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_COMPRESSION GetHostCompression(XmlNode a_XmlNode)
        {
            // The compression attributes are read like those of dims, with the same names except
            // notmodified, which this element does not carry here.
            miroLio.ST_HOST_COMPRESSION stCompression = new miroLio.ST_HOST_COMPRESSION();
            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "requests":
                        stCompression.m_nRequests = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "converted":
                        stCompression.m_nConverted = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "failed":
                        stCompression.m_nFailed = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "avgsrcsize":
                        stCompression.m_nAvgSrcSize = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "avgdestsize":
                        stCompression.m_nAvgDestSize = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;

                    case "avgtime":
                        stCompression.m_nAvgTime = miroLio.wsCConvert.GetintParse(attri.InnerText);
                        break;
                }
            }
            return stCompression;
        }

        /// <summary>
        /// ST_HOST_CACHE_FILE_EVENT 구조체 데이터를 반환한다.
        /// </summary>
        /// <param name="a_XmlNode"></param>
        /// <returns></returns>
        private static miroLio.ST_HOST_CACHE_FILE_EVENT GetHostCacheFileEvent(XmlNode a_XmlNode)
        {
            // The create, swap, erase, purge and expire counts are attributes of the
            // cachefileevent element, read as 64-bit values. Unlisted attributes are ignored.
            miroLio.ST_HOST_CACHE_FILE_EVENT stEvent = new miroLio.ST_HOST_CACHE_FILE_EVENT();

            //서버 상태 정보 추출
            for (int i = 0; i < a_XmlNode.Attributes.Count; i++)
            {
                XmlAttribute attri = a_XmlNode.Attributes[i];
                switch (attri.Name.ToLower())
                {
                    case "create":
                        stEvent.m_nCreate = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "swap":
                        stEvent.m_nSwap = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "erase":
                        stEvent.m_nErase = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "purge":
                        stEvent.m_nPurge = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                    case "expire":
                        stEvent.m_nExpire = miroLio.wsCConvert.GetInt64Parse(attri.InnerText);
                        break;
                }
            }
            return stEvent;
        }
    }
}
