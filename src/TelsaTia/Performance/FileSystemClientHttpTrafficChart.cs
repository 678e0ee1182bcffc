using System;
using System.Windows.Forms;
using System.Drawing;
using miroLio;

namespace TelsaTia.Performance
{
    /// <summary>
    /// Line chart of file-system client response traffic. For the server-host node it also includes
    /// unknown-virtual-host client traffic.
    /// </summary>
    public class FileSystemClientHttpTrafficChart : LineChartControl
    {
        private uint m_unResSizeID;

        /// <summary>
        /// Sets the title, the single response line and the bitrate scale, then calls PostInitGraph
        /// last.
        /// </summary>
        protected override void InitializeChart()
        {
            m_strTitle = "FileSystem Client Traffic";

            m_unResSizeID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));   // 그리기라인ID 생성

            // This chart has no per-line visibility handling, so the legend's "Res" entry only
            // labels the line.
            AddLineChartInfo("Res", m_LineChart.GetLineColor(m_unResSizeID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;        // 화면에 그려질 라인들의 MaxCount를 설정한다.
            m_LineChart.ShowLabel = true;               // 기본적으로 라벨표시를 할 것인지 설정합니다.
            m_LineChart.FixedTickStepMin = 1;       // 좌표 라인의 사이값을 설정합니다.
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;       // 고정틱좌표선의 텍스트를 찍습니다.
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;       // 고정틱좌표선의 텍스트 Unit값.
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;   // 틱과 틱사이에 보여줄 간격설정
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;     // 한번에 보여지는 라인의 그래프 수를 설정합니다.

            m_LineChart.LabelForMax = "10Kbps";                   // 각 그래프용 Title
            m_LineChart.LabelForMin = "0Kbps";                    // 각그래프용 Title

            // Limit steps are in Kbps, as for the bypassed-URL traffic chart. For example,
            // 1,000,000 shows "500Mbps" at mid height and "1Gbps" at the top.
            m_LineChart.AddLimitString(10, "5Kbps", "10Kbps");             // Label Limit 추가
            m_LineChart.AddLimitString(20, "10Kbps", "20Kbps");            // Label Limit 추가
            m_LineChart.AddLimitString(50, "25Kbps", "50Kbps");            // Label Limit 추가
            m_LineChart.AddLimitString(100, "50Kbps", "100Kbps");           // Label Limit 추가
            m_LineChart.AddLimitString(200, "100Kbps", "200Kbps");           // Label Limit 추가
            m_LineChart.AddLimitString(500, "250Kbps", "500Kbps");           // Label Limit 추가
            m_LineChart.AddLimitString(1000, "0.5Mbps", "1Mbps");           // Label Limit 추가
            m_LineChart.AddLimitString(2000, "1Mbps", "2Mbps");            // Label Limit 추가
            m_LineChart.AddLimitString(5000, "2.5Mbps", "5Mbps");           // Label Limit 추가
            m_LineChart.AddLimitString(10000, "5Mbps", "10Mbps");           // Label Limit 추가
            m_LineChart.AddLimitString(20000, "10Mbps", "20Mbps");           // Label Limit 추가
            m_LineChart.AddLimitString(50000, "25Mbps", "50Mbps");           // Label Limit 추가
            m_LineChart.AddLimitString(100000, "50Mbps", "100Mbps");          // Label Limit 추가
            m_LineChart.AddLimitString(200000, "100Mbps", "200Mbps");          // Label Limit 추가
            m_LineChart.AddLimitString(500000, "250Mbps", "500Mbps");          // Label Limit 추가
            m_LineChart.AddLimitString(1000000, "500Mbps", "1Gbps");          // Label Limit 추가
            m_LineChart.AddLimitString(2000000, "1Gbps", "2Gbps");           // Label Limit 추가
            m_LineChart.AddLimitString(5000000, "2.5Gbps", "5Gbps");          // Label Limit 추가
            m_LineChart.AddLimitString(10000000, "5Gbps", "10Gbps");          // Label Limit 추가
            m_LineChart.AddLimitString(20000000, "10Gbps", "20Gbps");          // Label Limit 추가
            m_LineChart.AddLimitString(50000000, "25Gbps", "50Gbps");          // Label Limit 추가
            m_LineChart.AddLimitString(100000000, "50Gbps", "100Gbps");         // Label Limit 추가
            m_LineChart.AddLimitString(200000000, "100Gbps", "200Gbps");         // Label Limit 추가
            m_LineChart.AddLimitString(500000000, "250Gbps", "500Gbps");         // Label Limit 추가
            m_LineChart.AddLimitString(1000000000, "0.5Tbps", "1Tbps");          // Label Limit 추가
            m_LineChart.AddLimitString(2000000000, "1Tbps", "2Tbps");           // Label Limit 추가

            m_LineChart.PostInitGraph();       // 모든 초기화가 완료되면 호출됩니다.
        }

        /// <summary>
        /// For the server-host node, adds unknown-virtual-host response and body bytes to the
        /// file-system outbound bytes. Other nodes plot the outbound bytes alone.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_FILESYSTEM stFileSystem = a_stGraphHostItem.m_stVirtualHost.m_stFileSystem;
            // The node type is taken from the node item here, but UpdateGraphLabel takes it from
            // its own parameter. Both must name the same node for the line and the label to agree.
            if (a_stNodeItem.m_eCtrlType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                ST_HOST_UNKNOWN_CLIENTTRAFFIC stClientTraffic = a_stGraphHostItem.m_stHostData.m_stUnknownVirtualHost.m_stClientTraffic;
                
                // Example: outbound 1000, response 200 and body 300 bytes are summed to 1500 bytes
                // before conversion to Kbps.
                m_LineChart.AddValue(m_unResSizeID, wsCConvert.GetByteToKBps(stFileSystem.m_lOutBound + stClientTraffic.m_nHttpResSize + stClientTraffic.m_nBodySize));
            }
            else
            {
                m_LineChart.AddValue(m_unResSizeID, wsCConvert.GetByteToKBps(stFileSystem.m_lOutBound));
            }
        }

        /// <summary>
        /// Builds the "Res" summary from the same sum used for the plotted point, chosen by the
        /// passed control type.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_FILESYSTEM stFileSystem = a_stGraphHostItem.m_stVirtualHost.m_stFileSystem;
            string strLineInformation = string.Empty;

            if (a_eType == EWCSM_CONTROL_TYPE.eWCSM_SERVER_HOST)
            {
                ST_HOST_UNKNOWN_CLIENTTRAFFIC stClientTraffic = a_stGraphHostItem.m_stHostData.m_stUnknownVirtualHost.m_stClientTraffic;
                strLineInformation = string.Format("Res: {0}", wsCConvert.GetByteToBpsSize(stFileSystem.m_lOutBound + stClientTraffic.m_nHttpResSize + stClientTraffic.m_nBodySize));
            }
            else
            {
                strLineInformation = string.Format("Res: {0}", wsCConvert.GetByteToBpsSize(stFileSystem.m_lOutBound));
            }
            // The label is assigned only when the text changes.
            if (!m_LineChart.LabelForInformation.Equals(strLineInformation))
            {
                m_LineChart.LabelForInformation = strLineInformation;
            }

        }

        /// <summary>
        /// Empties the line and seeds it with a 0, so plotting restarts from zero.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unResSizeID);
            m_LineChart.AddValue(m_unResSizeID, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ClientHttpTrafficChart
            // 
            this.Name = "ClientHttpTrafficChart";
            this.ResumeLayout(false);
        }
    }
}
