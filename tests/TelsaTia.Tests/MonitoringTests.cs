/*
 * Tests CWineCacheDataModel and its helpers without the main form. It covers live polling of a
 * StandIn through the request queue, parsing of the fixed REPORT by
 * CWineCacheParse.MonitoringParse, and summing of virtual hosts per report. It also covers gap
 * marking after a failed poll, averaging, and a request that cannot connect. Two tests pass a
 * hand-built wsCHttpResultArgs to OnRequester_CompleteHttpPage, so no network is involved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using miroLio;
using Xunit;

namespace TelsaTia.Tests
{
    public class MonitoringTests
    {
        /// <summary>
        /// REPORT holds known figures. Uptime 90061 is 86400+3600+60+1 seconds, one each of day,
        /// hour, minute and second. Small pools total 64*10+128*2 = 896 with 4+1 = 5 in use. a.test
        /// and b.test add up to 2+5 = 7 client sessions, 100+50 = 150 request header bytes and 3+1
        /// = 4 responses.
        /// </summary>
        const string REPORT =
            "<Host Name='edge' Status='Healthy' Uptime='90061' ClientResTotalTimeRes='7'>" +
            "<Extra><ProcessMemory Peak='300' Size='200' RSS='100' />" +
            "<MemoryPool><Small><Pool Type='64' TotalCount='10' UseCount='4' RemainCount='6' /><Pool Type='128' TotalCount='2' UseCount='1' RemainCount='1' /></Small></MemoryPool></Extra>" +
            "<System><ServerSocket Total='5' Closed='2' Accepted='5' Established='3' /></System>" +
            "<VirtualHost Name='a.test'><ClientTraffics Depth='0'><Traffic><Path>/</Path><HttpReqHeaderSize>100</HttpReqHeaderSize><HttpResBodySize>40</HttpResBodySize>" +
            "<Response><ResTotal><Count>3</Count></ResTotal><Res2xx><Count>2</Count></Res2xx><Res4xx><Count>1</Count></Res4xx></Response></Traffic></ClientTraffics><Session Client='2' Origin='1' /></VirtualHost>" +
            "<VirtualHost Name='b.test'><ClientTraffics Depth='0'><Traffic><Path>/</Path><HttpReqHeaderSize>50</HttpReqHeaderSize>" +
            "<Response><ResTotal><Count>1</Count></ResTotal><Res2xx><Count>1</Count></Res2xx></Response></Traffic></ClientTraffics><Session Client='5' Origin='0' /></VirtualHost>" +
            "</Host>";

        [Fact]
        public void PollsTheStandInAndKeepsItsHostAndVirtualHosts()
        {
            using (StandIn standIn = new StandIn())
            using (Form mainControl = new Form())
            {
                // Joined as MainForm joins them: the queue hands results to the main control's thread.
                UI.InitializeQueueOnce();
                // The control is shown before SetMainControl so that its thread can receive queued
                // results.
                mainControl.Show();
                wsCHttpRequestQueue.SetMainControl(mainControl);
                CWineCacheDataModel model = new CWineCacheDataModel();
                model.InitializeControl();
                List<WineCacheDataResultArgs> results = new List<WineCacheDataResultArgs>();
                model.WineCacheDataResult += (s, e) => results.Add(e);

                standIn.Get("/index.html", "www.stub.local");
                // The item ID 11 labels this host in every result and is the key for
                // GetHostDataSet.
                Assert.True(model.AddUrl(string.Format("http://127.0.0.1:{0}/monitoring/realtime?type=xml&extra=on", standIn.m_nPort), 11));
                model.StartTimer();
                // Two VALUE_ADD results mean two polls completed; StopTimer follows so that no
                // poll changes the data set while it is asserted.
                Assert.True(UI.Pump(() => results.Count(r => r.m_eMsgType == EWCSM_MSG.eWCSM_DATAMODEL_VALUE_ADD) >= 2));
                model.StopTimer();

                Assert.Contains(results, r => r.m_eMsgType == EWCSM_MSG.eWCSM_DATAMODEL_HOST_ADD && r.m_unHostID == 11);
                // Virtual-host names arrive in m_strTempData in no fixed order, hence the sort.
                Assert.Equal(new[] { "img.stub.local", "www.stub.local" },
                    results.Where(r => r.m_eMsgType == EWCSM_MSG.eWCSM_DATAMODEL_VIRTUALHOST_ADD).Select(r => r.m_strTempData).OrderBy(s => s));
                CHostDataSet hostDataSet = model.GetHostDataSet(11);
                Assert.Equal("127.0.0.1", hostDataSet.m_strKey);
                Assert.Equal("Healthy", hostDataSet.GetLastHostData().m_stInfo.m_strStatus);
                Assert.True(hostDataSet.GetLastHostData().m_stProcessMemory.m_nRss > 0);
            }
        }

        [Fact]
        public void ReportIsReadIntoHostAndVirtualHostFigures()
        {
            ST_HOST_STATISTICS[] arHosts;
            Assert.True(CWineCacheParse.MonitoringParse(REPORT, out arHosts));
            ST_HOST_STATISTICS stHost = Assert.Single(arHosts);
            Assert.Equal("1일 01시간 01분 01초", stHost.m_stHostData.m_strUpTimeString);
            Assert.Equal(7, stHost.m_stHostData.m_nClientTimeResponse);
            Assert.Equal(100, stHost.m_stHostData.m_stProcessMemory.m_nRss);
            Assert.Equal(3, stHost.m_stHostData.m_stServerSocket.m_nEstablished);
            Assert.Equal(64 * 10 + 128 * 2, stHost.m_stHostData.m_stMemoryPool.m_nSmallTotalPool);
            Assert.Equal(5, stHost.m_stHostData.m_stMemoryPool.m_nSmallUseCount);
            Assert.Equal(new[] { "a.test", "b.test" }, stHost.m_stVirtualHosts.Select(v => v.m_strDomain));
            ST_HOST_CLIENT_HTTP_TRAFFIC stRoot = stHost.m_stVirtualHosts[0].m_stClientHttpTraffics.m_stClientRootTraffic;
            Assert.Equal(100, stRoot.m_nHttpReqSize);
            Assert.Equal(1, stRoot.m_stClientHttpTrafficResponse.m_stClientHttpTrafficCode4xx.m_nCount);
        }

        [Fact]
        public void SummedItemAddsTheVirtualHostsOfOneReport()
        {
            CWineCacheDataModel model = new CWineCacheDataModel();
            wsCHttpResultArgs result = new wsCHttpResultArgs();
            result.m_strHost = "127.0.0.1";
            result.m_strResult = REPORT;
            result.m_stHttpInfo.m_strUrl = "http://127.0.0.1:1/monitoring/realtime";
            result.m_stHttpInfo.m_unItemID = 3;
            // The item ID 3 set above decides which host data set receives the parsed report.
            UI.Call(model, "OnRequester_CompleteHttpPage", null, result);

            CHostDataSet hostDataSet = model.GetHostDataSet(3);
            ST_HOST_VIRTUALHOST stSum = hostDataSet.GetLastSumItem();
            Assert.Equal(7, stSum.m_stSession.m_nClient);
            Assert.Equal(150, stSum.m_stClientHttpTraffics.m_stClientRootTraffic.m_nHttpReqSize);
            Assert.Equal(4, stSum.m_stClientHttpTraffics.m_stClientRootTraffic.m_stClientHttpTrafficResponse.m_stClientHttpTrafficCodeTotal.m_nCount);
            // GetLastItem still gives b.test on its own, so summing leaves the per-virtual-host
            // items intact.
            Assert.Equal(5, hostDataSet.GetLastItem("b.test").m_stSession.m_nClient);
        }

        [Fact]
        public void AFailedPollMarksTheGapInItsOwnHostWhenTwoHostsShareTheUrl()
        {
            CWineCacheDataModel model = new CWineCacheDataModel();
            wsCHttpResultArgs result = new wsCHttpResultArgs();
            result.m_strHost = "127.0.0.1";
            result.m_strResult = REPORT;
            result.m_stHttpInfo.m_strUrl = "http://127.0.0.1:1/monitoring/realtime";
            // One result with one URL is delivered for items 3 and 4, as if two hosts polled the
            // same address.
            foreach (ulong unItemID in new ulong[] { 3, 4 })
            {
                result.m_stHttpInfo.m_unItemID = unItemID;
                UI.Call(model, "OnRequester_CompleteHttpPage", null, result);
            }

            // Only the status changes; m_unItemID is still 4 from the loop, so the failure is
            // recorded against host 4 and host 3 keeps its Healthy reading.
            result.m_WebStatus = System.Net.WebExceptionStatus.ConnectFailure;
            UI.Call(model, "OnRequester_CompleteHttpPage", null, result);
            Assert.Equal("empty", model.GetHostDataSet(4).GetLastHostData().m_stInfo.m_strStatus);
            Assert.Equal("Healthy", model.GetHostDataSet(3).GetLastHostData().m_stInfo.m_strStatus);
        }

        [Fact]
        public void AveragedReadingHalvesItsTimesAndMegabytesDivideTwice()
        {
            ST_HOST_VIRTUALHOST stReading = new ST_HOST_VIRTUALHOST { m_nClientTimeResponse = 10, m_nOriginTimeComplete = 40 };
            // Average takes the mean with the other reading: (10+30)/2 = 20 and (40+0)/2 = 20.
            stReading.Average(new ST_HOST_VIRTUALHOST { m_nClientTimeResponse = 30, m_nOriginTimeComplete = 0 });
            Assert.Equal(20, stReading.m_nClientTimeResponse);
            Assert.Equal(20, stReading.m_nOriginTimeComplete);
            // 3*1024*1024 bytes divided by 1024 twice gives 3.
            Assert.Equal(3, wsCConvert.GetBytesToMB(3 * 1024 * 1024));
        }

        [Fact]
        public void RequestThatCannotBeSentStillCompletes()
        {
            wsCHttpRequester requester = new wsCHttpRequester();
            wsCHttpResultArgs result = null;
            requester.CompleteHttpPage += (s, e) => result = e;
            ST_HTTPREQ_INFO stHttpInfo = new ST_HTTPREQ_INFO(true);
            stHttpInfo.m_strUrl = "http://127.0.0.1:1/";
            stHttpInfo.m_strMethod = "GET";
            stHttpInfo.m_strBody = null;
            requester.RequestHttpPage(stHttpInfo);
            // result is read right after RequestHttpPage, so CompleteHttpPage has already fired
            // even though sending failed.
            Assert.NotEqual(System.Net.WebExceptionStatus.Success, result.m_WebStatus);
            // IsUsing goes back to false after the failed request.
            Assert.False(requester.IsUsing);
        }

        [Fact]
        public void ReportThatDoesNotParseGivesNoHosts()
        {
            ST_HOST_STATISTICS[] arHosts;
            // An unclosed tag with a non-numeric Uptime gives false and an empty array rather than
            // null.
            Assert.False(CWineCacheParse.MonitoringParse("<Host Uptime='soon'>", out arHosts));
            Assert.Empty(arHosts);
            // A non-numeric Uptime in a closed Host, or an empty string, also gives false.
            Assert.False(CWineCacheParse.MonitoringParse("<Host Uptime='x1'></Host>", out arHosts));
            Assert.False(CWineCacheParse.MonitoringParse("", out arHosts));
        }
    }
}
