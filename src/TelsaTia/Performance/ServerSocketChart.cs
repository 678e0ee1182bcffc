/*
 * Charts server socket activity as three lines, for established, accepted and closed counts.
 * InitializeChart creates the lines in that order, registers their legend names and loads the axis
 * limit table. AddVirtualHostItem applies the visibility flags from the info array and then plots
 * one sample per line from the host's server-socket record. UpdateGraphLabel also reports a total
 * count that has no line of its own.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using miroLio;

#endregion Using Directives

namespace TelsaTia.Performance
{
    public class ServerSocketChart : LineChartControl
    {
        /// <summary>
        /// ID of the established-count line; it is 0 until InitializeChart runs.
        /// </summary>
        private uint m_unIDEstablished = 0;
        /// <summary>
        /// ID of the accepted-count line, set in InitializeChart.
        /// </summary>
        private uint m_unIDAccepted = 0;
        /// <summary>
        /// ID of the closed-count line, set in InitializeChart.
        /// </summary>
        private uint m_unIDClosed = 0;

        protected override void InitializeChart()
        {
            m_strTitle = "Server Socket (Client > STON)";

            // Each returned ID is kept because every later call addresses its line by ID, not by
            // name or color.
            m_unIDEstablished = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unIDAccepted = m_LineChart.AddLine(Color.Yellow);
            m_unIDClosed = m_LineChart.AddLine(Color.Red);

            // These three names are the same strings that AddVirtualHostItem matches, so a change
            // to one must be made in both places.
            AddLineChartInfo("Established", m_LineChart.GetLineColor(m_unIDEstablished));
            AddLineChartInfo("Accepted", m_LineChart.GetLineColor(m_unIDAccepted));
            AddLineChartInfo("Closed", m_LineChart.GetLineColor(m_unIDClosed));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;

            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // The limits climb in a 1-2-5 pattern to 2000000000, each paired with half-value and
            // full-value texts such as 2.5M and 5M for 5000000.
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

            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            foreach (ST_LINECHART_INFO vStat in a_arrLineChartInfos)
            {
                // Visibility is applied before the new values are added; descriptions outside the
                // three cases are ignored because the switch has no default.
                switch (vStat.m_strDescription)
                {
                    case "Established":
                        m_LineChart.SetLineVisible(m_unIDEstablished, vStat.m_LineDisplay);
                        break;
                    case "Accepted":
                        m_LineChart.SetLineVisible(m_unIDAccepted, vStat.m_LineDisplay);
                        break;
                    case "Closed":
                        m_LineChart.SetLineVisible(m_unIDClosed, vStat.m_LineDisplay);
                        break;
                }
            }

            // Socket counts are plotted unscaled; m_nTotal is not plotted and appears only in the
            // label.
            m_LineChart.AddValue(m_unIDEstablished, a_stGraphHostItem.m_stHostData.m_stServerSocket.m_nEstablished);
            m_LineChart.AddValue(m_unIDAccepted, a_stGraphHostItem.m_stHostData.m_stServerSocket.m_nAccepted);
            m_LineChart.AddValue(m_unIDClosed, a_stGraphHostItem.m_stHostData.m_stServerSocket.m_nClosed);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // With total 12, established 8, accepted 3 and closed 1, the text reads "Total: 12,
            // Established: 8, Accepted: 3, Closed: 1".
            string strLabel = string.Format("Total: {0}, Established: {1}, Accepted: {2}, Closed: {3}",
                a_stGraphHostItem.m_stHostData.m_stServerSocket.m_nTotal,
                a_stGraphHostItem.m_stHostData.m_stServerSocket.m_nEstablished,
                a_stGraphHostItem.m_stHostData.m_stServerSocket.m_nAccepted,
                a_stGraphHostItem.m_stHostData.m_stServerSocket.m_nClosed);

            // The text is assigned only when it differs from the current label.
            if (false == m_LineChart.LabelForInformation.Equals(strLabel))
                m_LineChart.LabelForInformation = strLabel;
        }

        public override void ClearLineValue()
        {
            // Each of the three lines is cleared and seeded with one zero sample, so every series
            // restarts from 0.
            m_LineChart.ClearLineValue(m_unIDEstablished);
            m_LineChart.AddValue(m_unIDEstablished, 0);
            m_LineChart.ClearLineValue(m_unIDAccepted);
            m_LineChart.AddValue(m_unIDAccepted, 0);
            m_LineChart.ClearLineValue(m_unIDClosed);
            m_LineChart.AddValue(m_unIDClosed, 0);
         }
    }
}
