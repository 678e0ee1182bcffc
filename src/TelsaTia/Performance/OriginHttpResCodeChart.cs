/*
 * Plots the origin response counts of one virtual host as four stacked lines, one per HTTP status
 * class from 2xx to 5xx. InitializeChart creates the lines and their legend entries, sets the axis
 * and scale labels, and calls PostInitGraph last. For each sample, AddVirtualHostItem first
 * applies the legend's visibility settings and then adds one cumulative point per line.
 * UpdateGraphLabel shows the raw, unstacked counts as text, and ClearLineValue resets every line
 * to a single zero point.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelsaTia.Performance
{
    using miroLio;

    public class OriginHttpResCodeChart : LineChartControl
    {
        /// <summary>
        /// Line IDs returned by AddLine. Every other method uses them to address its line, so
        /// InitializeChart must have run first.
        /// </summary>
        private uint m_unR2xxID;
        private uint m_unR3xxID;
        private uint m_unR4xxID;
        private uint m_unR5xxID;

        protected override void InitializeChart()
        {
            m_strTitle = "Origin RPS";
            m_unR2xxID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unR3xxID = m_LineChart.AddLine(Color.Yellow);
            m_unR4xxID = m_LineChart.AddLine(Color.Red);
            m_unR5xxID = m_LineChart.AddLine(Color.FromArgb(176, 196, 222));

            // These description strings are also the keys matched by the switch in
            // AddVirtualHostItem. If one is renamed here and not there, that line's visibility is
            // never updated.
            AddLineChartInfo("2xx", m_LineChart.GetLineColor(m_unR2xxID));
            AddLineChartInfo("3xx", m_LineChart.GetLineColor(m_unR3xxID));
            AddLineChartInfo("4xx", m_LineChart.GetLineColor(m_unR4xxID));
            AddLineChartInfo("5xx", m_LineChart.GetLineColor(m_unR5xxID));
            

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // Each entry pairs a limit with text for half of it and text for the limit itself, for
            // example 1000 with "500" and "1K". The limits rise in a 1-2-5 pattern from 10 to
            // 2,000,000,000.
            m_LineChart.AddLimitString(10, "5", "10");
            m_LineChart.AddLimitString(20, "10", "20");
            m_LineChart.AddLimitString(50, "25", "50");
            m_LineChart.AddLimitString(100, "50", "100");
            m_LineChart.AddLimitString(200, "100", "200");
            m_LineChart.AddLimitString(500, "250", "500");
            m_LineChart.AddLimitString(1000, "500", "1K");
            m_LineChart.AddLimitString(2000, "1K", "2K");
            m_LineChart.AddLimitString(5000, "2.5K", "5K");
            m_LineChart.AddLimitString(10000, "5K", "10K");
            m_LineChart.AddLimitString(20000, "10K", "20K");
            m_LineChart.AddLimitString(50000, "25K", "50K");
            m_LineChart.AddLimitString(100000, "50K", "100K");
            m_LineChart.AddLimitString(200000, "100K", "200K");
            m_LineChart.AddLimitString(500000, "250K", "500K");
            m_LineChart.AddLimitString(1000000, "500K", "1M");
            m_LineChart.AddLimitString(2000000, "1M", "2M");
            m_LineChart.AddLimitString(5000000, "2.5M", "5M");
            m_LineChart.AddLimitString(10000000, "5M", "10M");
            m_LineChart.AddLimitString(20000000, "10M", "20M");
            m_LineChart.AddLimitString(50000000, "25M", "50M");
            m_LineChart.AddLimitString(100000000, "50M", "100M");
            m_LineChart.AddLimitString(200000000, "100M", "200M");
            m_LineChart.AddLimitString(500000000, "250M", "500M");
            m_LineChart.AddLimitString(1000000000, "0.5G", "1G");
            m_LineChart.AddLimitString(2000000000, "1G", "2G");
            // Comes after every AddLine, AddLimitString and property set above, so the chart is
            // finalised with all of them.
            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            int nTotalCount = 0;

            ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE stTempResponse = a_stGraphHostItem.m_stVirtualHost.m_stOriginHttpTraffic.m_stOriginHttpTrafficResponse;

            // Legend entries whose description is not one of the four class names are ignored.
            // Visibility is set before the new values are added.
            foreach (ST_LINECHART_INFO stLineInfo in a_arrLineChartInfos)
            {
                switch (stLineInfo.m_strDescription)
                {
                    case "2xx":
                        m_LineChart.SetLineVisible(m_unR2xxID, stLineInfo.m_LineDisplay);
                        break;
                    case "3xx":
                        m_LineChart.SetLineVisible(m_unR3xxID, stLineInfo.m_LineDisplay);
                        break;
                    case "4xx":
                        m_LineChart.SetLineVisible(m_unR4xxID, stLineInfo.m_LineDisplay);
                        break;
                    case "5xx":
                        m_LineChart.SetLineVisible(m_unR5xxID, stLineInfo.m_LineDisplay);
                        break;
                }
            }


            // The sum runs from 5xx upward, so each line holds its own class plus every class
            // drawn beneath it. With 5xx=1, 4xx=2, 3xx=3 and 2xx=10, the points are 1, 3, 6 and
            // 16. Hiding a line does not remove its count from the lines above it, and changing
            // this order changes which class sits at the bottom.
            nTotalCount = nTotalCount + stTempResponse.m_stOriginHttpTrafficCode5xx.m_nCount;
            m_LineChart.AddValue(m_unR5xxID, nTotalCount);
            nTotalCount = nTotalCount + stTempResponse.m_stOriginHttpTrafficCode4xx.m_nCount;
            m_LineChart.AddValue(m_unR4xxID, nTotalCount);
            nTotalCount = nTotalCount + stTempResponse.m_stOriginHttpTrafficCode3xx.m_nCount;
            m_LineChart.AddValue(m_unR3xxID, nTotalCount);
            nTotalCount = nTotalCount + stTempResponse.m_stOriginHttpTrafficCode2xx.m_nCount;
            m_LineChart.AddValue(m_unR2xxID, nTotalCount);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strUpdateStatus = string.Empty;

            ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE stTempResponse = a_stGraphHostItem.m_stVirtualHost.m_stOriginHttpTraffic.m_stOriginHttpTrafficResponse;

            // Gives the per-class counts unstacked. The RPS figure is read from its own Total
            // field rather than summed from the four classes.
            strUpdateStatus = string.Format("RPS: {0} (2xx: {1}, 3xx: {2}, 4xx: {3}, 5xx: {4})", 
                stTempResponse.m_stOriginHttpTrafficCodeTotal.m_nCount, stTempResponse.m_stOriginHttpTrafficCode2xx.m_nCount, stTempResponse.m_stOriginHttpTrafficCode3xx.m_nCount, 
                stTempResponse.m_stOriginHttpTrafficCode4xx.m_nCount, stTempResponse.m_stOriginHttpTrafficCode5xx.m_nCount);


            // The label is assigned only when the text changes. LabelForInformation must not be
            // null here, because Equals is called on it.
            if (!m_LineChart.LabelForInformation.Equals(strUpdateStatus))
            {
                m_LineChart.LabelForInformation = strUpdateStatus;
            }

        }

        public override void ClearLineValue()
        {
            // Each line is emptied and then given one 0 point, so after clearing it starts from
            // zero rather than from no data.
            m_LineChart.ClearLineValue(m_unR2xxID);
            m_LineChart.AddValue(m_unR2xxID, 0);
            m_LineChart.ClearLineValue(m_unR3xxID);
            m_LineChart.AddValue(m_unR3xxID, 0);
            m_LineChart.ClearLineValue(m_unR4xxID);
            m_LineChart.AddValue(m_unR4xxID, 0);
            m_LineChart.ClearLineValue(m_unR5xxID);
            m_LineChart.AddValue(m_unR5xxID, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
    }
}
