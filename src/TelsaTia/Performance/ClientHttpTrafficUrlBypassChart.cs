using System;
using System.Windows.Forms;
using System.Drawing;
using miroLio;

namespace TelsaTia.Performance
{
    /// <summary>
    /// Line chart of bypassed-URL client HTTP traffic for one virtual host, with one line for
    /// request size and one for response size.
    /// </summary>
    public class ClientHttpTrafficUrlBypassChart : LineChartControl
    {
        private uint m_unReqSizeID;
        private uint m_unResSizeID;

        /// <summary>
        /// Builds the lines, their legend entries and the scale labels. PostInitGraph is called
        /// last, so every setting and limit is in place before it runs.
        /// </summary>
        protected override void InitializeChart()
        {
            // The response line is added before the request line. The IDs come from AddLine, so
            // the fields must keep the IDs it returns, not an assumed order.
            m_unResSizeID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));   // 그리기라인ID 생성
            m_unReqSizeID = m_LineChart.AddLine(Color.Red);   // 그리기라인ID 생성

            // The legend text "Req" and "Res" must match the case labels in AddVirtualHostItem, or
            // the visibility toggle for that line is silently ignored.
            AddLineChartInfo("Req", m_LineChart.GetLineColor(m_unReqSizeID));
            AddLineChartInfo("Res", m_LineChart.GetLineColor(m_unResSizeID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;        // 화면에 그려질 라인들의 MaxCount를 설정한다.
            m_LineChart.ShowLabel = true;               // 기본적으로 라벨표시를 할 것인지 설정합니다.
            m_LineChart.FixedTickStepMin = 1;       // 좌표 라인의 사이값을 설정합니다.
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;       // 고정틱좌표선의 텍스트를 찍습니다.
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;       // 고정틱좌표선의 텍스트 Unit값.
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;   // 틱과 틱사이에 보여줄 간격설정
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;     // 한번에 보여지는 라인의 그래프 수를 설정합니다.

            // These starting scale labels match the smallest limit step, which is 10 for "10Kbps".
            m_LineChart.LabelForMax = "10Kbps";                   // 각 그래프용 Title
            m_LineChart.LabelForMin = "0Kbps";                    // 각그래프용 Title

            // Each step pairs a top value with a half-scale label and a full-scale label. For
            // example, 1000 shows "0.5Mbps" at mid height and "1Mbps" at the top, so 1000 Kbps
            // reads as 1 Mbps. The steps rise in order from 10 to 2,000,000,000.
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
        /// Called once per sample. It applies the legend's visibility choices and then adds one
        /// point to each line.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_CLIENT_HTTP_TRAFFIC stClientHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_stClientHttpTraffic;
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Req": m_LineChart.SetLineVisible(m_unReqSizeID, stLineChartInfo.m_LineDisplay); break;
                    case "Res": m_LineChart.SetLineVisible(m_unResSizeID, stLineChartInfo.m_LineDisplay); break;
                    // Legend entries with any other description are ignored.
                    default: break;
                }
            }

            // Plotted points use Kbps so that they match the limit steps. The text summary uses
            // GetByteToBpsSize on the same byte counts instead.
            m_LineChart.AddValue(m_unReqSizeID, wsCConvert.GetByteToKBps(stClientHttpTraffic.m_nHttpReqSize));

            // Response traffic is the response size plus the body size, and the summary label uses
            // the same sum.
            m_LineChart.AddValue(m_unResSizeID, wsCConvert.GetByteToKBps(stClientHttpTraffic.m_nHttpResSize + stClientHttpTraffic.m_nBodySize));

        }

        /// <summary>
        /// Rebuilds the summary text from the same bypassed-URL traffic that is plotted.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_CLIENT_HTTP_TRAFFIC stClientHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_stClientHttpTraffic;
            string strLineInformation = string.Empty;

            strLineInformation = string.Format("Req: {0}, Res: {1}", wsCConvert.GetByteToBpsSize(stClientHttpTraffic.m_nHttpReqSize), wsCConvert.GetByteToBpsSize(stClientHttpTraffic.m_nHttpResSize + stClientHttpTraffic.m_nBodySize));

            // The label is assigned only when the text changes, so an unchanged sample does not
            // reassign it.
            if (!m_LineChart.LabelForInformation.Equals(strLineInformation))
            {
                m_LineChart.LabelForInformation = strLineInformation;
            }

        }

        /// <summary>
        /// Empties both lines and then seeds each with a 0, so both start again from zero rather
        /// than from no points.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unReqSizeID);
            m_LineChart.ClearLineValue(m_unResSizeID);
            m_LineChart.AddValue(m_unReqSizeID, 0);
            m_LineChart.AddValue(m_unResSizeID, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();


            this.ResumeLayout(false);
        }
    }
}
