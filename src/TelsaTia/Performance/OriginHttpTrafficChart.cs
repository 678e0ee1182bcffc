/*
 * Charts a virtual host's origin HTTP traffic as two lines: request size, and response size taken
 * as header bytes plus body bytes. InitializeChart creates the lines (Res first, then Req), stores
 * their ids, adds the legend in Req, Res order and sets a bit-rate threshold table.
 * AddVirtualHostItem converts the byte counts with wsCConvert.GetByteToKBps before plotting.
 * UpdateGraphLabel formats the same figures with GetByteToBpsSize. The id fields are 0 until
 * InitializeChart runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
	public class OriginHttpTrafficChart : LineChartControl
	{
        #region Variables
        /// <summary>
        /// Line ids assigned in InitializeChart and used by every other override.
        /// </summary>
        uint m_unReqSizeID = 0;
        uint m_unResSizeID = 0;
        #endregion

        #region Protected
        protected override void InitializeChart()
        {
            m_strTitle = "Origin Traffic";

            // Http Traffic Res Size
            m_unResSizeID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));

            // Http Traffic Req Size
            m_unReqSizeID = m_LineChart.AddLine(Color.Red);

            // The legend order differs from the AddLine order. Each entry reads its colour through
            // its own id, so the colours still match their lines. The text must equal the case
            // labels 'Req' and 'Res'.
            AddLineChartInfo("Req", m_LineChart.GetLineColor(m_unReqSizeID));
            AddLineChartInfo("Res", m_LineChart.GetLineColor(m_unResSizeID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // The axis labels attach Kbps to the plotted number, so a plotted 10 reads as 10Kbps.
            m_LineChart.LabelForMax = "10Kbps";
            m_LineChart.LabelForMin = "0Kbps";

            // Add Max
            m_LineChart.AddLimitString(10, "5Kbps", "10Kbps");
            // Same 1-2-5 thresholds as the count charts, labelled as bit rates that move up a
            // prefix every factor of 1000. The 1000 entry reads 0.5Mbps/1Mbps, and 1,000,000 reads
            // 500Mbps/1Gbps.
            m_LineChart.AddLimitString(20, "10Kbps", "20Kbps");
            m_LineChart.AddLimitString(50, "25Kbps", "50Kbps");
            m_LineChart.AddLimitString(100, "50Kbps", "100Kbps");
            m_LineChart.AddLimitString(200, "100Kbps", "200Kbps");
            m_LineChart.AddLimitString(500, "250Kbps", "500Kbps");
            m_LineChart.AddLimitString(1000, "0.5Mbps", "1Mbps");
            m_LineChart.AddLimitString(2000, "1Mbps", "2Mbps");
            m_LineChart.AddLimitString(5000, "2.5Mbps", "5Mbps");
            m_LineChart.AddLimitString(10000, "5Mbps", "10Mbps");
            m_LineChart.AddLimitString(20000, "10Mbps", "20Mbps");
            m_LineChart.AddLimitString(50000, "25Mbps", "50Mbps");
            m_LineChart.AddLimitString(100000, "50Mbps", "100Mbps");
            m_LineChart.AddLimitString(200000, "100Mbps", "200Mbps");
            m_LineChart.AddLimitString(500000, "250Mbps", "500Mbps");
            m_LineChart.AddLimitString(1000000, "500Mbps", "1Gbps");
            m_LineChart.AddLimitString(2000000, "1Gbps", "2Gbps");
            m_LineChart.AddLimitString(5000000, "2.5Gbps", "5Gbps");
            m_LineChart.AddLimitString(10000000, "5Gbps", "10Gbps");
            m_LineChart.AddLimitString(20000000, "10Gbps", "20Gbps");
            m_LineChart.AddLimitString(50000000, "25Gbps", "50Gbps");
            m_LineChart.AddLimitString(100000000, "50Gbps", "100Gbps");
            m_LineChart.AddLimitString(200000000, "100Gbps", "200Gbps");
            m_LineChart.AddLimitString(500000000, "250Gbps", "500Gbps");
            m_LineChart.AddLimitString(1000000000, "0.5Tbps", "1Tbps");
            m_LineChart.AddLimitString(2000000000, "1Tbps", "2Tbps");

            // Called last, after the lines, legend and thresholds are set.
            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// Copies the traffic struct once, then applies visibility and appends the two samples.
        /// </summary>
        public override void AddVirtualHostItem(miroLio.ST_GRAPH_HOST_ITEM a_stGraphHostItem, miroLio.ST_NODE_ITEM a_stNodeItem, miroLio.ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_ORIGIN_HTTP_TRAFFIC stOriginHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stOriginHttpTraffic;

            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Req":
                        m_LineChart.SetLineVisible(m_unReqSizeID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Res":
                        m_LineChart.SetLineVisible(m_unResSizeID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            m_LineChart.AddValue(m_unReqSizeID, wsCConvert.GetByteToKBps(stOriginHttpTraffic.m_nHttpReqSize));
            // Response traffic is the sum of header size and body size. The same sum is used for
            // the label in UpdateGraphLabel.
            m_LineChart.AddValue(m_unResSizeID, wsCConvert.GetByteToKBps(stOriginHttpTraffic.m_nHttpResSize + stOriginHttpTraffic.m_nBodySize));
        }

        /// <summary>
        /// Formats the current request and response byte counts through GetByteToBpsSize, again
        /// taking the response as header plus body size.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, miroLio.ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_ORIGIN_HTTP_TRAFFIC stOriginHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stOriginHttpTraffic;

            String strInformation = String.Empty;
            strInformation = String.Format("Req: {0}, Res: {1}", 
                                            wsCConvert.GetByteToBpsSize(stOriginHttpTraffic.m_nHttpReqSize),
                                            wsCConvert.GetByteToBpsSize(stOriginHttpTraffic.m_nHttpResSize + stOriginHttpTraffic.m_nBodySize));
            // Reassigned only when the text changes. A null LabelForInformation would make Equals
            // throw.
            if (!m_LineChart.LabelForInformation.Equals(strInformation))
                m_LineChart.LabelForInformation = strInformation;
        }

        /// <summary>
        /// Clears both lines, then seeds each with a 0 sample.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unReqSizeID);
            m_LineChart.ClearLineValue(m_unResSizeID);
            m_LineChart.AddValue(m_unReqSizeID, 0);
            m_LineChart.AddValue(m_unResSizeID, 0);
        }
        #endregion
        #region Private
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
        #endregion
        #region Constructor
        #endregion
	}
}
